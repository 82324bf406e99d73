/*
 * Describes one entry of a JSON array that links a Code to a driver, a device and a method, and
 * parses the whole array with the shared settings.
 */
namespace DataAccessWeb.Rest.Classes
{
    using System;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    public class AntiObj
    {
        [JsonProperty("DriverSystemName")]
        public string DriverSystemName { get; set; }

        [JsonProperty("Code")]
        public string Code { get; set; }

        /// <summary>
        /// An absent ID yields 0, but a JSON null here fails deserialization, unlike the nullable
        /// ids below.
        /// </summary>
        [JsonProperty("ID")]
        public long Id { get; set; }

        [JsonProperty("DeviceSystemName")]
        public string DeviceSystemName { get; set; }

        [JsonProperty("DeviceID")]
        public long? DeviceId { get; set; }


        [JsonProperty("MethodID")]
        public long? MethodId { get; set; }

        public static AntiObj[] FromJson(string json) => JsonConvert.DeserializeObject<AntiObj[]>(json, Converter.Settings);
    }
}
