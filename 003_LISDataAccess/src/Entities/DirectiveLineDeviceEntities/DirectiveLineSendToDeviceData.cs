/*
 * Lists devices by id and name for directive lines. Each device carries its test card data and its
 * XML test card settings, and an optional default device id goes alongside.
 */
using LISDataAccess.Entities.TestCardEntities;

namespace LISDataAccess.Entities.DirectiveLineDeviceEntities
{
    public class DirectiveLineSendToDeviceData
    {
        public class DeviceInfo
        {
            public long Id { get; set; }
            public string Name { get; set; }
            public TestCardsData TestCards { get; set; }
            public DirectiveLineDeviceTestCardSettings TestCardSettings { get; set; }
        }        
        public DeviceInfo[] Devices { get; set; }
        public long? IdDefaultDevice { get; set; }
    }
}
