/*
 * Holds a test result's reference range bounds and unit name and converts them to and from a flat
 * "Key=value;" string. The string constructor first tries ReadData and, only if ReadData reports
 * failure, falls back to XML deserialization through XmlShugar, copying the three properties from
 * the result. GetStringData writes the format that ReadData reads, so values round-trip as long as
 * none contains ';' or '='.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Utilities.XmlParsing;

namespace LISDataAccess.Entities.ExportImportEntities
{
    /// <summary>
    /// Класс, используемый при экспорте дополнительных даннных о результатах теста
    /// </summary>
    [Serializable]
    public class AdditionalTestResultExportData
    {

        /// <summary>
        /// Верхняя граница диапазона нормы
        /// </summary>
        [XmlAttribute]
        public string MaxRefValue { get; set; }

        /// <summary>
        /// Нижняя граница диапазона нормы 
        /// </summary>
        [XmlAttribute]
        public string MinRefValue { get; set; }

        /// <summary>
        /// Название единицы измерения
        /// </summary>
        [XmlAttribute]
        public string MUnitName { get; set; }

        /// <summary>
        /// .ctor
        /// </summary>
        public AdditionalTestResultExportData()
        {
        }

        /// <summary>
        /// .ctor. Загружает данные из строки
        /// </summary>
        public AdditionalTestResultExportData(string data)
        {
            // Null or empty input leaves all three properties null, as with the parameterless
            // constructor.
            if (!string.IsNullOrEmpty(data))
            {
                if (!this.ReadData(data))
                {
                    // An XML string with several attributes splits into more than two '=' parts,
                    // which makes ReadData return false and routes the input here.
                    var deserialized = XmlShugar.GetXmlData<AdditionalTestResultExportData>(data);

                    if (deserialized != null)
                    {
                        this.MaxRefValue = deserialized.MaxRefValue;
                        this.MinRefValue = deserialized.MinRefValue;
                        this.MUnitName = deserialized.MUnitName;
                    }
                }
            }
        }

        /// <summary>
        /// Получить строку
        /// </summary>
        public string GetStringData()
        {
            var sb = new StringBuilder();

            // Each key is followed by '=' and its value and ends with ';'. A null value appends
            // nothing, e.g. MaxRefValue "5", MinRefValue null, MUnitName "g/l" gives
            // "MaxRefValue=5;MinRefValue=;MUnitName=g/l;".
            sb
            .Append("MaxRefValue")
            .Append("=")
            .Append(this.MaxRefValue)
            .Append(";")
            .Append("MinRefValue")
            .Append("=")
            .Append(this.MinRefValue)
            .Append(";")
            .Append("MUnitName")
            .Append("=")
            .Append(this.MUnitName)
            .Append(";");

            return sb.ToString();
        }

        /// <summary>
        /// Загрузить данные
        /// </summary>
        public bool ReadData(string data)
        {
            try
            {
                // RemoveEmptyEntries on both splits drops the piece after the trailing ';' and
                // turns "MinRefValue=" into a single part.
                var attribs = data.Split(new []{';'}, StringSplitOptions.RemoveEmptyEntries).Select(attrib => attrib.Split(new []{'='}, StringSplitOptions.RemoveEmptyEntries));
                foreach (var attrib in attribs)
                {
                    if (attrib.Length != 2)
                    {
                        // A lone known key is what GetStringData writes for a null value; it is
                        // skipped, so that property keeps its current value.
                        if ((attrib.Length == 1)
                            && (
                                (attrib[0] == "MaxRefValue")
                                || (attrib[0] == "MinRefValue")
                                || (attrib[0] == "MUnitName")
                                )
                            )
                            continue;

                        // Any other part count rejects the whole string, e.g. "a=b=c" (three
                        // parts) or an unknown key with no value.
                        return false;
                    }

                    switch (attrib[0])
                    {
                        case "MaxRefValue":
                            this.MaxRefValue = attrib[1];
                            break;
                        case "MinRefValue":
                            this.MinRefValue = attrib[1];
                            break;
                        case "MUnitName":
                            this.MUnitName = attrib[1];
                            break;
                        default:
                            // Unknown keys with a value are ignored and parsing continues.
                            continue;
                    }
                }
                return true;
            }
            catch(Exception)
            {
                // Null input throws on Split and ends here, so ReadData returns false instead of
                // throwing.
                return false;
            }
        }
    }
}
