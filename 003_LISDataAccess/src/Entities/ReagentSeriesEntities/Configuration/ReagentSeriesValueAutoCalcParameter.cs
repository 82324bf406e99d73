namespace LISDataAccess.Entities.ReagentSeriesEntities.Configuration {
	using System;
	using System.Xml.Serialization;

	/// <summary>Значение параметра транслятора (для проб с кодом XXXXX значение параметра YYYYY S-образный=true)</summary>
	public class ReagentSeriesValueAutoCalcParameter {
		/// <summary>
		/// A public parameterless constructor is required by XmlSerializer.
		/// </summary>
		public ReagentSeriesValueAutoCalcParameter() {
		}

		/// <summary> Id параметра </summary>
		[XmlElement(ElementName = "AutoCalcParameterId")]
		public Guid AutoCalcParameterId { get; set; }

		/// <summary> Значение </summary>
		[XmlElement(ElementName = "Value")]
		public string Value { get; set; }
	}
}
