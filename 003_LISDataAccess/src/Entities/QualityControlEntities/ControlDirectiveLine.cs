namespace LISDataAccess.Entities.QualityControlEntities {
	#region + Using +

	using Base;

	#endregion + Using +

	/// <summary>
	/// Связь строки направления с контролем
	/// </summary>
	public class ControlDirectiveLine : BasicEntity, IControlDirectiveLine {
		/// <summary>
		/// A link row that ties a directive line to a control sample.
		/// </summary>
		public long IdDirectiveLine { get; set; }
		public long IdControlSample { get; set; }
	}
}
