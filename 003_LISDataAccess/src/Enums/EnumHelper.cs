/*
 * Supplies value lists for selection controls: fixed subsets of two enums and the full value sets
 * of two others, each typed as Array.
 */
using System;
using LISDataAccess.Entities.PreanaliticEntities;

namespace LISDataAccess.Enums
{
    /// <summary>
    /// Класс - хелпер, содержащий функционал для конвертации больших энумераторов
    /// ревертирования примененных к ним конвертов и т.д.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Returns the same static array on every read, so all callers share these two report
        /// types.
        /// </summary>
        public static Array ReportTypes { get { return reportTypes; } }

        private static readonly ReportType[] reportTypes = new[]
                                                       {
                                                           ReportType.ResearchResultBlank,
                                                           ReportType.Plate,
                                                       };

        public static Array DirectiveLineStates4Print {
            get
            {
                // Unlike ReportTypes, builds a new two-element array on every read.
                return new[]
                           {
                               DirectiveLineStatus.Approved,
                               DirectiveLineStatus.Declined
                           };
            }
        }

        public static Array PrintedStates
        {
            // Enum.GetValues yields every declared value, so adding an enum member adds it here.
            get { return Enum.GetValues(typeof(PrintedState)); }
        }

        public static Array AutoValidationModes
        {
            get { return Enum.GetValues(typeof(AutoValidationMode)); }
        }
    }
}
