namespace LISDataAccess.Entities.ResearchEntities {
	#region + Using +

	using Base;

	#endregion

	/// <summary>
	/// Исследование. Краткое представление
	/// </summary>
	public class ResearchList : NameDescriptionEntity {
		/// <summary>Код</summary>
		public string Code { get; set; }
		/// <summary> Группа</summary>
		public string ResearchGroupName { get; set; }
		/// <summary>
		/// Sort position of the research in lists.
		/// </summary>
		public long Order { get; set; }
	}
}
