/*
 * Assigns one device and its test card settings to several directive lines at once, given by id.
 */
namespace LISDataAccess.Entities.DirectiveLineDeviceEntities
{
    public class SaveDirectiveLineDeviceData
    {
        public long[] IdDirectiveLine { get; set; }
        public long IdDevice { get; set; }
        public DirectiveLineDeviceTestCardSettings TestCardSettings { get; set; }
    }
}
