/*
 * Holds one biomaterial code entry per driver and device, deserialized from a JSON array through
 * Converter.Settings.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DataAccessWeb.Rest.Classes
{
    public class BiomaterialObj
    {
        [JsonProperty("DriverSystemName")]
        public string DriverSystemName { get; set; }

        [JsonProperty("Code")]
        public string Code { get; set; }

        [JsonProperty("ID")]
        public long Id { get; set; }

        [JsonProperty("DeviceSystemName")]
        public string DeviceSystemName { get; set; }

        /// <summary>
        /// DeviceID and MethodID are nullable, so a missing or null value stays null instead of
        /// becoming 0.
        /// </summary>
        [JsonProperty("DeviceID")]
        public long? DeviceId { get; set; }


        [JsonProperty("MethodID")]
        public long? MethodId { get; set; }

        public static BiomaterialObj[] FromJson(string json) => JsonConvert.DeserializeObject<BiomaterialObj[]>(json, Converter.Settings);
    }
}
