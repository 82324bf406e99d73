/*
 * Models an order reply as a tree: the answer holds device orders, each order holds directive
 * lines for samples, and each line lists its tests with values. FromJson parses the whole tree,
 * and Serialize.ToJson writes it back with the same settings, so both use the same key names. Date
 * and birth-date fields are strings, and because the shared settings disable date parsing, their
 * text is kept exactly as received.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DataAccessWeb.Rest.Classes
{
    public class GetOrderAnswer
    {
        [JsonProperty("DeviceOrders")]
        public DeviceOrder[] DeviceOrders { get; set; }

        /// <summary>
        /// Expects a JSON object with a DeviceOrders array; if the array is absent, DeviceOrders
        /// stays null rather than empty.
        /// </summary>
        public static GetOrderAnswer FromJson(string json) => JsonConvert.DeserializeObject<GetOrderAnswer>(json, Converter.Settings);
    }
    public class DeviceOrder
    {
        [JsonProperty("Id")]
        public long Id { get; set; }

        [JsonProperty("DeviceSystemName")]
        public string DeviceSystemName { get; set; }

        [JsonProperty("DirectiveLines")]
        public DirectiveLine[] DirectiveLines { get; set; }
    }
    /// <summary>
    /// Each line describes one sample on a device: its barcode, rack position, patient details and
    /// its tests.
    /// </summary>
    public class DirectiveLine
    {
        [JsonProperty("Id")]
        public long Id { get; set; }

        [JsonProperty("IdMethod")]
        public long? IdMethod { get; set; }

        [JsonProperty("IdSample")]
        public long? IdSample { get; set; }

        [JsonProperty("IdDevice")]
        public long? IdDevice { get; set; }

        [JsonProperty("DeviceSystemName")]
        public string DeviceSystemName { get; set; }

        [JsonProperty("SampleBarcode")]
        public string SampleBarcode { get; set; }

        /// <summary>
        /// The rack column and row are nullable, so a sample without a position keeps null rather
        /// than 0.
        /// </summary>
        [JsonProperty("NumCol")]
        public long? NumCol { get; set; }

        [JsonProperty("NumRow")]
        public long? NumRow { get; set; }

        [JsonProperty("RackName")]
        public string RackName { get; set; }

        [JsonProperty("PatientAge")]
        public int? PatientAge { get; set; }

        [JsonProperty("PatientId")]
        public long? PatientId { get; set; }

        [JsonProperty("PatientExtId")]
        public string PatientExtId { get; set; }

        [JsonProperty("PatientSurname")]
        public string PatientSurname { get; set; }

        [JsonProperty("PatientName")]
        public string PatientName { get; set; }

        [JsonProperty("PatientSecondName")]
        public string PatientSecondName { get; set; }

        [JsonProperty("Sex")]
        public string Sex { get; set; }

        [JsonProperty("PatientDepartment")]
        public string PatientDepartment { get; set; }

        [JsonProperty("Tests")]
        public Test[] Tests { get; set; }

        [JsonProperty("RequestedBarcode")]
        public string RequestedBarcode { get; set; }

        [JsonProperty("PatientBirthDate")]
        public string PatientBirthDate { get; set; }

        [JsonProperty("IdBiomaterialType")]
        public long? IdBiomaterialType { get; set; }

        [JsonProperty("SamplingDateTime")]
        public string SamplingDateTime { get; set; }

        [JsonProperty("OrderedDate")]
        public string OrderedDate { get; set; }

        [JsonProperty("SenderInfo")]
        public string SenderInfo { get; set; }

        [JsonProperty("SenderOrganization")]
        public string SenderOrganization { get; set; }

        [JsonProperty("CreatorId")]
        public long? CreatorId { get; set; }
    }

    /// <summary>
    /// One test on a directive line; MuId and Value may be null, while TestId and ResultTypeData
    /// default to 0 if missing.
    /// </summary>
    public class Test
    {
        [JsonProperty("ResultTypeData")]
        public int ResultTypeData { get; set; }

        [JsonProperty("TestId")]
        public long TestId { get; set; }

        [JsonProperty("MuId")]
        public long? MuId { get; set; }

        [JsonProperty("Value")]
        public string Value { get; set; }
    }
}
