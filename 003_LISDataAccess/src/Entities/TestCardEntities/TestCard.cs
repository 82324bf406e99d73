using LISDataAccess.Localization;
using System.Xml.Serialization;
using Utilities.XmlParsing;

namespace LISDataAccess.Entities.TestCardEntities
{
    /// <summary>
    /// Карта теста (для ИФА)
    /// </summary>
    public class TestCard: TestCardLite
    {
        private TestCardsData _data;
        /// <summary>
        /// Сериализованное представление карты теста
        /// </summary>
        public string TestCardData { get; set; }

        /// <summary>
        /// Parsed lazily from TestCardData on first read and cached, so later changes to
        /// TestCardData are not reparsed.
        /// </summary>
        public TestCardsData Data
        {
            get { return _data ?? (_data = XmlShugar.GetXmlData<TestCardsData>(TestCardData)); }
            set { _data = value; }
        }
    }
}
