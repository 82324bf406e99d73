namespace DataAccessWeb.Rest.Classes
{
    using System;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// A unit of measure known to a driver.
    /// </summary>
    public class MUObj
    {
        [JsonProperty("DriverSystemName")]
        public string DriverSystemName { get; set; }

        [JsonProperty("Code")]
        public string Code { get; set; }

        [JsonProperty("ID")]
        public long Id { get; set; }

        [JsonProperty("DeviceSystemName")]
        public string DeviceSystemName { get; set; }

        [JsonProperty("DeviceID")]
        public long? DeviceId { get; set; }


        [JsonProperty("MethodID")]
        public long? MethodId { get; set; }

        /// <summary>
        /// Deserialises an array of units. A JSON null returns null.
        /// </summary>
        public static MUObj[] FromJson(string json) => JsonConvert.DeserializeObject<MUObj[]>(json, Converter.Settings);
    }
}
