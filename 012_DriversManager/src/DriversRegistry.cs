/*
 * Holds the list of driver registration records, created empty in the constructor.
 */
using System.Collections.Generic;

namespace DriversManager
{
    public class DriversRegistry
    {
        public List<DriverRegistrationData> Data { get; set; }
        
        public DriversRegistry()
        {
            Data = new List<DriverRegistrationData>();
        }
    }
}
