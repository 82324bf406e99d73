/*
 * Bacteria result data, a growth power text and an antibiotic list, turned into an XML string and
 * back by the two static helpers. The helpers call the shared XML extension methods.
 */
using System.Xml.Serialization;
using Utilities.XmlParsing;

namespace LISDataAccess.Entities.ResultTypeEntities.Bacteria
{
    [System.Serializable]
    public class BacteriaValueData
    {
        public static BacteriaValueData ConvertFromString(string dataString)
        {
            return  dataString.GetXmlData<BacteriaValueData>();
        }

        public static string ConvertToString(BacteriaValueData data)
        {
            return  data.GetXmlFromData(false);
        }

        [XmlElement("BacteriaPower")]
        public string BacteriaPower { get; set; }

        public System.Collections.Generic.List<AntibioticValue> Antibiotics { get; set; }
    }
}
