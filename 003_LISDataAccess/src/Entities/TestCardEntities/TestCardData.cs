using System.Xml.Serialization;

namespace LISDataAccess.Entities.TestCardEntities
{
    /// <summary>
    /// Хранит элемент данных карты теста
    /// </summary>
    public class TestCardData
    {
        /// <summary>
        /// Имя элемента
        /// </summary>
        [XmlElement(ElementName = "Name")]
        public string Name { get; set; }

        /// <summary>
        ///  Код элемента
        /// </summary>
        [XmlElement(ElementName = "Code")]
        public string Code { get; set; }

        /// <summary>
        ///  Список вложенных элементов
        /// </summary>
        [XmlArray(ElementName = "TestCards")]
        [XmlArrayItem(ElementName = "TestCard")]
        public TestCardData[] TestCards { get; set; }
    }
}
