/*
 * One antibiotic entry, written as XML attributes: name, reaction power and MIC text. IsError is
 * left out of serialisation.
 */
using System.Xml.Serialization;
using LISDataAccess.Entities.BacteriaEntities.AntibioticEntities;

namespace LISDataAccess.Entities.ResultTypeEntities.Bacteria
{
	public class AntibioticValue
	{
		[XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute]
		public AntibioticReactionPower Reaction { get; set; }

		[XmlAttribute]
		public string MIC { get; set; }

		[XmlIgnore]
		public bool IsError { get; set; }
	}
}
