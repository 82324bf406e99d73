/*
 * Short research view with a code and an order.
 */
namespace LISDataAccess.Entities.ResearchEntities {
	#region + Using +

	using Base;

	using Localization;

	#endregion

	/// <summary>
	/// Краткое представление исследования
	/// </summary>
	public class ResearchLite : NameEntity {
		/// <summary>Код</summary>
		public string Code { get; set; }
		public long Order { get; set; }

		public override string ToString() {
			// Code "A1" with Name "Glucose" gives "A1: Glucose"; a null Code gives ": Glucose".
			return Code + ": " + Name;
		}
	}
}
