/*
 * Resolves a report template to a local file path. It looks up a report record by system name and
 * downloads its resource file. If no usable file exists, it falls back to a supplied system path,
 * registers that path as the report's resource (creating the record if needed) and uploads it.
 * Guid lookups use ReportType.Other with the Guid text as the system name, while type lookups use
 * the enum name. GetReportById downloads by record id and returns null on any failure.
 */
using System;
using System.IO;
using System.Linq;
using DataAccessBase.DataFilters;
using Utilities.Converters;
using LISDataAccess.DataProviders.ResourceProviders;
using LISDataAccess.Entities.ReportFileEntities;
using LISDataAccess.Entities.ResourceEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.ReportFileProviders
{
    public class ReportsManager
    {
        /// <summary>
        /// A single shared filter on the SystemName property. Its Text is overwritten for each
        /// lookup, so every use must hold the lock on this object.
        /// </summary>
        private static readonly TextFilterValue FSystemName = new TextFilterValue("", TextFilterMode.Equal, "SystemName");

        private static readonly IReportFileDP ReportsDP = DataAccess.GetDataProvider<IReportFileDP>();
        private static readonly IReportFileManager Reportsmanager = DataAccess.GetDataProvider<IReportFileManager>();

        public static string GetReportByName(Guid guid, string systemPath, string reportTitle = null)
        {
            return GetReportByName(guid.ToString(), ReportType.Other, systemPath, reportTitle);
        }

        public static string GetReportByName(ReportType type, string systemPath)
        {
            return GetReportByName(type.ToString(), type, systemPath, null);
        }

        private static string GetReportByName(string reportName, ReportType type, string systemPath, string reportTitle)
        {
            ReportFile reportFile;
            // The lock stops a concurrent call from changing the filter text between setting it
            // and running the query.
            lock (FSystemName)
            {
                FSystemName.Text = reportName;
                reportFile = ReportsDP.Get(FSystemName).SingleOrDefault();
            }

            string path;
            try
            {
                path = reportFile == null ? null : reportFile.ResourceFile.Download();
            }
            catch (Exception)
            {
                // A failed download returns the fallback path directly without registering it,
                // even when systemPath is null.
                return systemPath;
            }
            // File.Exists(null) is false, so a missing record leads to the fallback.
            if (!File.Exists(path) && systemPath != null)
            {
                reportFile = reportFile
                             ?? new ReportFile
                             {
                                 SystemName = reportName,
                                 Name = reportTitle ?? type.StaticConvertToString(),
                                 Type = type,
                                 ResourceFile =
                                     {
                                         Name = systemPath,
                                         Version = -1
                                     }
                             };
                // Replaces any resource the record had. Version -1 makes a later Download of this
                // resource return its Name, the local fallback path, without fetching.
                reportFile.ResourceFile = new Resource { Name = systemPath, Version = -1 };
                Reportsmanager.Save(reportFile);
                reportFile.ResourceFile.Save();
                path = systemPath;
            }

            return path;
        }

        public static string GetReportById(ReportType type, long id)
        {
            var reportFile = ReportsDP.GetById(id);
            try
            {
                return reportFile == null ? null : reportFile.ResourceFile.Download();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
