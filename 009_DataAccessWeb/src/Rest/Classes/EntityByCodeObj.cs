/*
 * Describes a named entity looked up by Code, which also carries a ForeignCode and a description;
 * it has no parsing helper of its own.
 */
using Newtonsoft.Json;

namespace DataAccessWeb.Rest.Classes
{
    public class EntityByCodeObj
    {
        [JsonProperty("Id")]
        public long Id { get; set; }
        [JsonProperty("Name")]
        public string Name { get; set; }
        [JsonProperty("Code")]
        public string Code { get; set; }
        [JsonProperty("ForeignCode")]
        public string ForeignCode { get; set; }
        [JsonProperty("Description")]
        public string Description { get; set; }
    }
}
