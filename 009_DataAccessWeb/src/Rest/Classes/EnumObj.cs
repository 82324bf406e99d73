/*
 * Another code-to-driver/device/method record that uses the same JSON keys as the other mapping
 * classes and is parsed as an array.
 */
namespace DataAccessWeb.Rest.Classes
{
    using System;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    public class EnumObj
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
        /// Passing a single JSON object instead of an array makes deserialization throw.
        /// </summary>
        public static EnumObj[] FromJson(string json) => JsonConvert.DeserializeObject<EnumObj[]>(json, Converter.Settings);
    }
}
