/*
 * XML-serializable configuration whose parameter values are written as ParameterValue items inside
 * a ParameterValues element.
 */
namespace LISDataAccess.Entities.ReagentSeriesEntities.Configuration {
	using System.Xml.Serialization;

	/// <summary>Конфигурация для об. систем (записывается в rbreagentserie - configuration)</summary>
	[XmlRoot(ElementName = "ReagentSeriesConfiguration")]
	public class ReagentSeriesConfiguration {
		private ReagentSeriesValueAutoCalcParameter[] _parameterValues;

		/// <summary>значения параметров</summary>
		[XmlArray(ElementName = "ParameterValues")]
		[XmlArrayItem(ElementName = "ParameterValue")]
		public ReagentSeriesValueAutoCalcParameter[] ParameterValues {
			// Null is lazily replaced by an empty array, so readers never see null, even after
			// null is assigned.
			get { return _parameterValues ?? (_parameterValues = new ReagentSeriesValueAutoCalcParameter[0]); }
			set { _parameterValues = value; }
		}
	}
}
