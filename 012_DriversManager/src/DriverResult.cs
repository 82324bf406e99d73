/*
 * Pairs a typed test result value with the driver's test code.
 */
using LISDataAccess.Entities.ResultTypeEntities;

namespace DriversManager
{
    public class DriverResult
    {
        public ITestResultTypeValue Value { get; set; }
        public string DriverTestCode { get; set; }
    }
}
