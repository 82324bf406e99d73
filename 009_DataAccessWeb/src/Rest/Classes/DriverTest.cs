/*
 * Maps a test code to a driver, device and method; FromJson reads a JSON array of such entries
 * with Converter.Settings.
 */
namespace DataAccessWeb.Rest.Classes
{
    using System;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    public class DriverTest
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
        /// Nullable, so a test entry may omit its device or method; only ID defaults to 0 when
        /// absent.
        /// </summary>
        [JsonProperty("DeviceID")]
        public long? DeviceId { get; set; }


        [JsonProperty("MethodID")]
        public long? MethodId { get; set; }

        public static DriverTest[] FromJson(string json) => JsonConvert.DeserializeObject<DriverTest[]>(json, Converter.Settings);
    }
}
