/*
 * Holds one control sample and the statistics derived from its result strings. Results1 to
 * Results4 store doubles as semicolon-separated text; ResultsStat10 uses Results1, ResultsStat20
 * uses Results1 with Results2, and both are computed on first read against Xa and then cached. The
 * control card statistic starts from Results4, or from Results1 plus Results2 when Results4 is
 * empty, and replaces values flagged AwayFromX3S with those in Results3. Building it rewrites
 * Results3 and Results4. Static helpers convert between the text form and arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LISDataAccess.DataProviders.QualityControlProviders;
using LISDataAccess.Entities.Base;
using Utilities.Parsing;

namespace LISDataAccess.Entities.QualityControlEntities
{
    public class ControlSample : BasicEntity, IControlSample
    {
        #region Properties

        public long? IdSample { get; set; }

        public string Barcode { get; set; }

        public ControlMaterialList ControlMaterial { get; set; }

        public long IdQualityControlStage { get; set; }

        public List<ControlDirectiveLine> ControlDirectiveLines { get; set; }

        public double? Xa { get; set; }

        public string Results1 { get; set; }
        public string Results2 { get; set; }
        public string Results3 { get; set; }
        public string Results4 { get; set; }

        private ResultStatDetailed _resultsStat10;
        public ResultStatDetailed ResultsStat10
        {
            get
            {
                // Cached after the first build; later edits to Results1 or Xa do not refresh it.
                if (_resultsStat10 == null && !String.IsNullOrEmpty(Results1))
                {
                    _resultsStat10 = new ResultStatDetailed(StringToResults(Results1), Xa);
                }
                return _resultsStat10;
            }
        }

        private ResultStatDetailed _resultsStat20;
        public ResultStatDetailed ResultsStat20
        {
            get
            {
                // Needs both series; if either is empty this stays null and ResultsStat falls back
                // to ResultsStat10.
                if (_resultsStat20 == null && !String.IsNullOrEmpty(Results1) && !String.IsNullOrEmpty(Results2))
                {
                    _resultsStat20 = new ResultStatDetailed(StringToResults(Results1).Concat(StringToResults(Results2)).ToArray(), Xa);
                }
                return _resultsStat20;
            }
        }


        private ResultStatDetailed _resultsStatControlCardBuilding;

        /// <summary>
        /// Builds the control card statistic once; while Results4 cannot be formed it stays null
        /// and each later call tries again.
        /// </summary>
        public void BuildControlCardStat()
        {
            if (_resultsStatControlCardBuilding == null)
            {
                if (String.IsNullOrEmpty(Results4))
                {
                    // Null when Results1 or Results2 is missing, in which case nothing is built.
                    Results4 = ConcatResultStrings(Results1, Results2);
                }

                if (Results4 != null)
                {
                    var stat = new ResultStatDetailed(StringToResults(Results4), Xa);

                    if (!String.IsNullOrEmpty(Results3))
                    {
                        // Results3 holds replacement values: flagged results are dropped, Results3
                        // is appended and the merged list becomes Results4. Example: Results4
                        // "1;2;9" with 9 flagged AwayFromX3S and Results3 "3" gives Results4
                        // "1;2;3".
                        var goodResults = stat.DetailedResults.Where(o => o.Status != DetailResultStatus.AwayFromX3S).Select(o => o.Value);

                        Results4 = ResultsToString(goodResults.Concat(StringToResults(Results3)).ToArray());
                        // Cleared so the replacement is applied only once and not repeated on a
                        // later build.
                        Results3 = null;

                        _resultsStatControlCardBuilding = new ResultStatDetailed(StringToResults(Results4), Xa);    
                    }
                    else
                    {
                        _resultsStatControlCardBuilding = stat;    
                    }
                }
            }
        }

        /// <summary>
        /// Reading this has side effects: it may rewrite Results3 and Results4 through
        /// BuildControlCardStat.
        /// </summary>
        public ResultStatDetailed ResultsStatControlCardBulding
        {
            get
            {
                BuildControlCardStat();
                return _resultsStatControlCardBuilding;
            }
        }

        #endregion

        public ControlSample()
        {
            ControlDirectiveLines = new List<ControlDirectiveLine>();
        }

        public static string ResultsToString(double[] results)
        {
            // Each value uses the default double-to-string conversion and values are joined with
            // ";".
            return String.Join(";", results.Select(x => x + "").ToArray());
        }

        public static double[] StringToResults(string str)
        {
            // Null or empty input gives null rather than an empty array.
            if (String.IsNullOrEmpty(str))
            {
                return null;
            }
            // Empty entries are skipped, so "1.5;;2" gives [1.5, 2]; any entry that does not parse
            // throws, failing the whole string.
            return str.Split(';').Where(x => !String.IsNullOrEmpty(x)).Select(x =>
            {
                double res;
                if (DoubleParse.TryParse(x, out res))
                {
                    return res;
                }
                throw (new Exception("Can't parse as double value: " + x));
            }).ToArray();
        }

        public static string ConcatResultStrings(string s1, string s2)
        {
            var results1 = StringToResults(s1);
            var results2 = StringToResults(s2);
            // Both strings must hold results; one missing makes the result null, not just the
            // other half.
            if (results1 == null || results2 == null)
            {
                return null;
            }
            return ResultsToString(results1.Concat(results2).ToArray());
        }

        public ResultStat ResultsStat
        {
            // The statistic over both series wins over the one over Results1 alone.
            get { return ResultsStat20 ?? ResultsStat10; }
        }

        public bool IsControlCardResultsNotAwayFromX3S
        {
            get
            {
                // False when no control card statistic can be built; otherwise true only if no
                // detailed result is flagged AwayFromX3S.
                if (ResultsStatControlCardBulding != null)
                {
                    return ResultsStatControlCardBulding.DetailedResults.All(x => x.Status != DetailResultStatus.AwayFromX3S);
                }
                return false;
            }
        }
    }
}
