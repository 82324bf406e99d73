/*
 * Data shapes for a sample lookup. SampleInfoGetInfoData holds one sample with its barcodes,
 * patient and directive lines, and each SampleInfoGetInfoDataDirectiveLine holds its devices and
 * SampleInfoTestData results. InfoLines flattens lines and tests into one ISampleInfoLine array;
 * it inserts line rows only when some line carries more than one test, and it adds a placeholder
 * row for lines with no tests. The array getters backed by fields return empty arrays instead of
 * null, while Tests may be null and is checked at each use. SampleInfoGetInfoFilters carries a
 * single Code value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessBase;
using LISDataAccess.Entities.PersonEntities;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Entities.ResourceEntities;
using LISDataAccess.Entities.SampleEntities;
using LISDataAccess.Enums;
using Utilities;

namespace LISDataAccess.DataProviders.AnaliticProviders
{
    public class SampleInfoGetInfoData : BasicEntity<long>, ISample
    {
        public String Code { get; set; }
        public String AlternativeBarcode1 { get; set; }
        public String AlternativeBarcode2 { get; set; }
        public String AlternativeBarcode3 { get; set; }

        /// <summary>
        /// Yields Code alone, or Code followed by the alternative barcodes in parentheses; with
        /// Code "S1", AlternativeBarcode1 "A", AlternativeBarcode2 empty and AlternativeBarcode3
        /// "C", the result is "S1 (A, C)".
        /// </summary>
        public String SampleBarcodes
        {
            get
            {
                // The conditional operator binds the whole concatenation to AlternativeBarcode1,
                // so when that is null or empty the second and third barcodes are left out as
                // well.
                var alternative = String.IsNullOrEmpty(AlternativeBarcode1) ? "" : AlternativeBarcode1 +
                                  (String.IsNullOrEmpty(AlternativeBarcode2) ? "" : ", " + AlternativeBarcode2) +
                                  (String.IsNullOrEmpty(AlternativeBarcode3) ? "" : ", " + AlternativeBarcode3);
                if (!String.IsNullOrEmpty(alternative))
                {
                    return string.Format("{0} ({1})", Code, alternative);
                }
                return Code;
            }
        }

        public DateTime CreatedOn { get; set; }

        public String ExternalCode { get; set; }

        public String  BiomaterialType { get; set; }

        public String[] Comments { get; set; }

        public String DirectiveBarcode { get; set; }

        public String[] DirectiveComments { get; set; }

        private SampleInfoGetInfoDataDirectiveLine[] _directiveLines;

        /// <summary>
        /// Never returns null: a null field is replaced by an empty array and stored, which lets
        /// InfoLines and IsResultsGrouped enumerate without checks.
        /// </summary>
        public SampleInfoGetInfoDataDirectiveLine[] DirectiveLines
        {
            get => _directiveLines ?? (_directiveLines = new SampleInfoGetInfoDataDirectiveLine[0]);
            set => _directiveLines = value;
        }

        public PersonMini Patient { get; set; }

        public String PatientLastName { get; set; }
        public String PatientFirstName { get; set; }
        public String PatientPatronymic { get; set; }

        public String ExternalId { get; set; }

        public String Department { get; set;}

        public String AdditionalData00 { get; set; }
        public String AdditionalData01 { get; set; }
        public String AdditionalData02 { get; set; }
        public String AdditionalData03 { get; set; }
        public String AdditionalData04 { get; set; }
        public String AdditionalData05 { get; set; }
        public String AdditionalData06 { get; set; }
        public String AdditionalData07 { get; set; }
        public String AdditionalData08 { get; set; }
        public String AdditionalData09 { get; set; }
        public String AdditionalData10 { get; set; }

        private ISampleInfoLine[] _infoLines;

        /// <summary>
        /// Flattens DirectiveLines into one list. For example, L1 with tests a and b plus L2 with
        /// no tests gives L1, a, b, L2, placeholder, while L1 with just a plus an empty L2 gives a,
        /// placeholder.
        /// </summary>
        public ISampleInfoLine[] InfoLines
        {
            get
            {
                // The cache is reused only while its length equals the line count plus the total
                // test count, which the grouped layout meets when every line has at least one
                // test. Other layouts mostly rebuild on each read, and edits that keep that total
                // unchanged reuse the old array.
                if ((this._infoLines == null) || (this._infoLines.Length != (this.DirectiveLines.Length + this.DirectiveLines.Sum(dl => dl.Tests == null ? 0 : dl.Tests.Length))))
                {
                    var infolines = new List<ISampleInfoLine>();
                    // Grouping is decided once for the whole sample: if any line has more than one
                    // test, every line with a Tests array is emitted as a row ahead of its tests.
                    var anyGroupedDl = this.DirectiveLines.Any(dl => (dl.Tests != null) && (dl.Tests.Count() > 1));
                    foreach (var dl in this.DirectiveLines)
                    {
                        // Lines whose Tests is null contribute no rows, not even a placeholder.
                        if (dl.Tests != null)
                        {
                            if (anyGroupedDl)
                            {
                                infolines.Add(dl);
                                if (dl.Tests.Length == 0)
                                {
                                    // An empty Tests array yields a placeholder test row with a
                                    // fixed name, whose DirectiveLine points back at this line.
                                    infolines.Add(new SampleInfoTestData { Name = "Результатов нет", DirectiveLine = dl });
                                }
                                else
                                {
                                    infolines.AddRange(dl.Tests);
                                }
                            }
                            else
                            {
                                // Without grouping, the line itself is omitted and only its tests
                                // or the placeholder appear.
                                if (dl.Tests.Length == 0)
                                {
                                    infolines.Add(new SampleInfoTestData { Name = "Результатов нет", DirectiveLine = dl });
                                }
                                else
                                {
                                    infolines.AddRange(dl.Tests);
                                }
                            }
                        }
                    }
                    this._infoLines = infolines.ToArray();
                }
                return this._infoLines;
            }
        }

        /// <summary>
        /// Uses the same more-than-one-test rule as the grouping choice in InfoLines; the null
        /// check always passes because the DirectiveLines getter substitutes an empty array.
        /// </summary>
        public bool IsResultsGrouped
        {
            get
            {
                if (this.DirectiveLines != null)
                {
                    return this.DirectiveLines.Any(dl => (dl.Tests != null) && (dl.Tests.Length > 1));
                }
                return false;
            }
        }
    }

    public class SampleInfoGetInfoDataDevice
    {
        public Boolean IsDefault { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// A row for one directive line, with its research, method, status, devices and test results.
    /// </summary>
    public class SampleInfoGetInfoDataDirectiveLine : ISampleInfoLine
    {
        public Int64 Id { get; set; }

        public DirectiveLineStatus Status { get; set; }

        public String Research { get; set; }

        public String Method { get; set; }

        public String[] Comments { get; set; }

        private SampleInfoGetInfoDataDevice[] _devices;

        /// <summary>
        /// Like DirectiveLines, never null on read.
        /// </summary>
        public SampleInfoGetInfoDataDevice[] Devices
        {
            get => _devices ?? (_devices = new SampleInfoGetInfoDataDevice[0]);
            set => _devices = value;
        }

        /// <summary>
        /// May be null; InfoLines skips such a line, and TestsResult returns null for it.
        /// </summary>
        public SampleInfoTestData[] Tests { get; set; }

        /// <summary>
        /// Returns one text line per test, in reverse order of Tests, because each new line is put
        /// in front of the text built so far. The bracket holds the helper's pseudo-graphic for
        /// RefValueResult, or "-" when it is absent; c and f count comments and files. An empty
        /// Tests array also returns null.
        /// </summary>
        public String TestsResult
        {
            get
            {
                if (this.Tests != null)
                {
                    String part2 = null;
                    bool first = true;
                    foreach (var test in this.Tests)
                    {
                        String part1 = string.Format("{0} {1}, {2} [{3}], (c:{4}, f:{5})",
                            test.Name,
                            test.Value,
                            test.Norm,
                            test.RefValueResult.HasValue ? TestRefValueResultViewHelper.ToPseudoGraphic02(test.RefValueResult.Value) : "-",
                            test.Comments != null ? test.Comments.Count() : 0,
                            test.Files != null ? test.Files.Count() : 0);

                        if (first)
                        {
                            first       = false;
                            part2 = part1;
                        }
                        else
                        {
                            part2 = part1 + Environment.NewLine + part2;
                        }
                    }
                    return part2;
                }
                return null;
            }
        }

        /// <summary>
        /// Formats as Research-Method, Status; research "CBC" and method "M1" give "CBC-M1, "
        /// followed by the enum member name of Status.
        /// </summary>
        public String DirectiveLineInfo => String.Format("{0}-{1}, {2}", this.Research, this.Method, this.Status.ToString());
    }

    public class SampleInfoGetInfoFilters
    {
        public String Code { get; set; }
    }

    public class SampleInfoTestData : ISampleInfoLine
    {
        public SampleInfoGetInfoDataDirectiveLine DirectiveLine { get; set; }

        public TestResultStatus Status { get; set; }

        public String Name { get; set; }

        public String Value { get; set; }

        public String Norm { get; set; }

        public TestRefValueResult? RefValueResult { get; set; }

        public String[] Comments { get; set; }

        public Resource[] Files { get; set; }

        /// <summary>
        /// The same pseudo-graphic that TestsResult uses, or null when no RefValueResult is set.
        /// </summary>
        public String RefIntervalString
        {
            get
            {
                if (RefValueResult.HasValue)
                {
                    return TestRefValueResultViewHelper.ToPseudoGraphic02(RefValueResult.Value);
                }
                return null;
            }
        }
    }
}
