/*
 * Pairs a driver test with a system test, each given by id, code and name, together with the
 * device and method involved. Every id is nullable, so any side may be absent. The inherited
 * change-notification base raises nothing for these auto-properties.
 */
using Utilities.Helpers;

namespace LISDataAccess.Entities.DriverManagerEntities
{
    public class ReportTestCollation : NotifyPropertyChanged
    {
        public long? IdDriverTest { get; set; }
        public string DriverTestCode { get; set; }
        public string DriverTestName { get; set; }
        public long? IdSystemTest { get; set; }
        public string SystemTestCode { get; set; }
        public string SystemTestName { get; set; }
        public long? IdDevice { get; set; }
        public string DeviceName { get; set; }
        public long? IdMethod { get; set; }
        public string MethodName { get; set; }
    }
}
