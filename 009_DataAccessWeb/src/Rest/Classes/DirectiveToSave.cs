/*
 * Carries one directive to store: a sample barcode, a list of test ids, a device, and optional
 * biomaterial and person ids.
 */
namespace DataAccessWeb.Rest.Classes
{
    using System.Collections.Generic;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    public class DirectiveToSave
    {
        public long? IdBiomaterial { get; set; }
        public List<long> Tests { get; set; }

        public string SampleBarcode { get; set; }

        public long? IdPerson { get; set; }

        public long IdDevice { get; set; }

      public  string DeviceSystemName { get; set; }
    }
}
