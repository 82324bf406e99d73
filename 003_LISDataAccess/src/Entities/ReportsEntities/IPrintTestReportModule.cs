/*
 * Module that lists the report types it supports and prints a test report for a given ReportFile.
 */
using System.Collections.Generic;
using LISDataAccess.Entities.ReportFileEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.Entities.ReportsEntities
{
	public interface IPrintTestReportModule
	{
		IEnumerable<ReportType> SupportedReportTypes { get; }
		void PrintTestReport(ReportFile reportFile);
	}
}
