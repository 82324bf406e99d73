/*
 * Sample entry for the reaction-block data: method and directive line ids, the device test card, a
 * Cito flag, the sample code, an AllreadyInOtherRack flag and patient fields.
 */
using LISDataAccess.Entities.DirectiveLineDeviceEntities;

namespace LISDataAccess.DataProviders.ReactionBlockProviders
{
    public class SampleData
    {
        public long IdMethod { get; set; }
        public long IdDirectiveLine { get; set; }
        public DirectiveLineDeviceTestCardData TestCard { get; set; }
        public bool Cito { get; set; }
        public string SampleCode { get; set; }
        public bool AllreadyInOtherRack { get; set; }

        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string Patronymic { get; set; }
        public string ExternalId { get; set; }
        public string Department { get; set; }

    }
}
