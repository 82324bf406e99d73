/*
 * Matches directive lines' tests to test collations by test id. A collation tied to the line's own
 * method is preferred, and method-less collations are used only as a fallback. Both methods run
 * this matching first on unchanged tests and turn to changed tests only when nothing matched. One
 * returns a result per matched test, the other returns the lines themselves.
 */
using DataAccessWeb;
using DriversBase;
using LISDataAccess.Entities.DriverManagerEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Utilities;
using Utilities.Helpers;

namespace DriversManager
{
    public partial class DriverManager : Utilities.Helpers.InquiryHelper.IInquiryHolder
    {
		#region Series Files/TestResult/Test Calculations

		/// <summary>
		/// Yields one DirectiveLineTestResult per joined line, test and collation triple, keeping
		/// the line's own method id.
		/// </summary>
		private ICollection<DirectiveLineTestResult> ExtractDirectiveLineTestResultByCollations(ICollection<WebDriverDirectiveLine> samplerequests, ICollection<DriverTestCollation> testCollations)
        {
            var query = new Func<bool, ICollection<DirectiveLineTestResult>>(IsChanged =>
            {
                var result = (from sr in samplerequests
                              from t in sr.Tests
                              join collation in testCollations on t.TestId equals collation.SystemEntityId
                              where sr.IdMethod == collation.MethodId && t.IsChanged == IsChanged
                              select new DirectiveLineTestResult(sr.Id, t, sr.IdMethod))
                            .ToArray();

                // Reached only when no method-specific match exists at all. For example, a line
                // with method 5 and a collation for the same test with method 7 fail the first
                // pass, but a collation with method null or 0 matches here.
                if (result.Length == 0)
                    result = (from sr in samplerequests
                              from t in sr.Tests
                              join collation in testCollations on t.TestId equals collation.SystemEntityId
                              where (collation.MethodId == null || collation.MethodId == 0) && t.IsChanged == IsChanged
                              select new DirectiveLineTestResult(sr.Id, t, sr.IdMethod))
                            .ToArray();

                return result;
            });

            // The unchanged-test results (IsChanged false).
            var unchangedResult = query(false);

            // Changed tests are examined only when no unchanged test matched, so the result never
            // mixes the two.
            if (unchangedResult.Count == 0)
                return query(true);
            else
                return unchangedResult;
        }

        /// <summary>
        /// Returns whole lines, one entry per matching test, so a line can appear more than once.
        /// </summary>
        private ICollection<WebDriverDirectiveLine> ExtractBacDirectiveLineTestResultByCollations(ICollection<WebDriverDirectiveLine> samplerequests, ICollection<DriverTestCollation> testCollations)
        {
            var query = new Func<bool, ICollection<WebDriverDirectiveLine>>(IsChanged =>
            {
                var result = (from sr in samplerequests
                              from t in sr.Tests
                              join collation in testCollations on t.TestId equals collation.SystemEntityId
                              where sr.IdMethod == collation.MethodId && t.IsChanged == IsChanged
                              select sr)
                                .ToArray();

                // Here only a null MethodId counts as method-less; a collation with MethodId 0
                // does not match in this pass.
                if (result.Length == 0)
                    result = (from sr in samplerequests
                              from t in sr.Tests
                              join collation in testCollations on t.TestId equals collation.SystemEntityId
                              where collation.MethodId == null && t.IsChanged == IsChanged
                              select sr)
                                .ToArray();

                // With no match in either pass, every line is returned regardless of IsChanged.
                if (result.Length == 0)
                    result = (from sr in samplerequests
                              select sr)
                                .ToArray();

                return result;
            });

            var unchangedResult = query(false);

            // Because of that final fallback, query(false) is empty only for empty input, and then
            // query(true) is empty too.
            if (unchangedResult.Count == 0)
                return query(true);
            else
                return unchangedResult;
        }

        #endregion
    }
}
