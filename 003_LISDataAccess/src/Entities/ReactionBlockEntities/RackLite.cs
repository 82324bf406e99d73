/*
 * Lightweight rack description with nullable dimensions and a flag; Type is only a cast view over
 * the stored integer TypeInt, with no range check.
 */
namespace LISDataAccess.Entities.ReactionBlockEntities {
	using Base;

	using Enums;

	public class RackLite : NameDescriptionEntity {
		public int TypeInt { get; set; }

		public RackType Type {
			get { return (RackType)TypeInt; }
			set { TypeInt = (int)value; }
		}

		public int? Length { get; set; }
		public int? Height { get; set; }
		public int? Width { get; set; }
		public bool ContainsRackInWork { get; set; }
	}
}
