/*
 * Data for a plate report: the report file plus one entry per directive line with sample code,
 * research, method, biomaterial type, taking time, patient name fields, external patient id and
 * named test results.
 */
using System;
using LISDataAccess.Entities.ReportFileEntities;

namespace LISDataAccess.DataProviders.ReactionBlockProviders
{
    public class PlateReportData
    {
        public ReportFile PlateReportFile { get; set; }

        public DirLineInfo[] DirLines { get; set; }

        /// <summary>
        /// Name and value are both plain strings, so any numeric formatting is done before they are
        /// put here.
        /// </summary>
        public class TestResult
        {
            public string Name { get; set; }

            public string Value { get; set; }
        }

        /// <summary>
        /// One directive line on the plate, identified by DirLineId.
        /// </summary>
        public class DirLineInfo
        {
            public long DirLineId { get; set; }

            public string SampleCode { get; set; }

            public string Research { get; set; }

            public string Method { get; set; }

            public string BmType { get; set; }

            public DateTime TakingTime { get; set; }

            public TestResult[] TestResults { get; set; }

            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string Patronymic { get; set; }
            public string PatientExternalId { get; set; }

            public string Data00 { get; set; }

        }
    }
}
