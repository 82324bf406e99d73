using System.Xml.Serialization;

namespace LISDataAccess.Entities.TestCardEntities
{
    /// <summary>
    /// Данные карты теста
    /// </summary>
    [XmlRoot(ElementName = "TestCardsData")]
    public class TestCardsData
    {
        /// <summary>
        /// Перечень карт тестов (для обработки перемещения тестов с устройств)
        /// </summary>
        [XmlArray(ElementName = "TestCards")]
        [XmlArrayItem(ElementName = "TestCard")]
        public TestCardData[] TestCards { get; set; }
    }
}
