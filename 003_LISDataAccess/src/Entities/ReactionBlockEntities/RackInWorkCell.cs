namespace LISDataAccess.Entities.ReactionBlockEntities {
	using Base;

	/// <summary>
	/// One position in a rack job: either a directive line or a control sample (IdTestCalibrator
	/// and Control).
	/// </summary>
	public class RackInWorkCell : BasicEntity {
		public long IdRackInWork { get; set; }
		/// <summary>
		/// Cell position inside the rack.
		/// </summary>
		public int Position { get; set; }
		public long? IdDirectiveLine { get; set; }
		public long? IdTestCalibrator { get; set; } //- Для контрольной пробы
		public string Control { get; set; } //- Для контрольной пробы. Примечание для контроля.
		public string Color { get; set; }
		public CellTestCardSettings TestCard { get; set; }
	}
}
