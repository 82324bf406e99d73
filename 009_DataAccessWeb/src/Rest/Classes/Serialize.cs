/*
 * Writes a GetOrderAnswer as JSON using the same settings that FromJson reads with.
 */
using Newtonsoft.Json;

namespace DataAccessWeb.Rest.Classes
{
    public static class Serialize
    {
        public static string ToJson(this GetOrderAnswer self) => JsonConvert.SerializeObject(self, Converter.Settings);
    }
}
