/*
 * List of growth unit values, with static helpers that turn it into an XML string and back through
 * the shared XML extension methods.
 */
using Utilities.XmlParsing;

namespace LISDataAccess.Entities.ResultTypeEntities.Bacteria
{
    [System.Serializable]
    public class GrowthUnitsValueData
    {
        public static GrowthUnitsValueData ConvertFromString(string dataString)
        {
            return dataString.GetXmlData<GrowthUnitsValueData>();
        }

        public static string ConvertToString(GrowthUnitsValueData data)
        {
            return data.GetXmlFromData(false);
        }

        public System.Collections.Generic.List<GrowthUnitsValue> Values { get; set; }
    }
}
