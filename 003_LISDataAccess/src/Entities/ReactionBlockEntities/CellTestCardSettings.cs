namespace LISDataAccess.Entities.ReactionBlockEntities {
	using System.Xml.Serialization;

	using DirectiveLineDeviceEntities;

	/// <summary> Тестовая карта ленты реактивов </summary>
	[XmlRoot(ElementName = "TestCardSettings")]
	public class CellTestCardSettings {
		/// <summary>Установка с которой будет выполняться тест</summary>
		[XmlElement(ElementName = "TestCard")]
		public DirectiveLineDeviceTestCardData TestCard { get; set; }
	}
}
