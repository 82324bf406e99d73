/*
 * Has the same record shape as the other code-mapping classes: a Code tied to driver, device and
 * method ids, read from a JSON array.
 */
namespace DataAccessWeb.Rest.Classes
{
    using System;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    public class BacObj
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
        /// Input must be a top-level JSON array; the literal null returns null rather than an empty
        /// array.
        /// </summary>
        public static BacObj[] FromJson(string json) => JsonConvert.DeserializeObject<BacObj[]>(json, Converter.Settings);
    }
}
