/*
 * Record of a rack-forming job: its status, target rack id, workplace, device, creation time,
 * optional fill direction and the array of its cells.
 */
namespace LISDataAccess.Entities.ReactionBlockEntities {
	using System;

	using Base;

	using Enums;

	/// <summary> Задание на формирование Rack </summary>
	public class RackInWork : NameEntity {
		public RackInWorkStatus Status { get; set; }
		public long IdRack { get; set; }
		public RackInWorkCell[] Cells { get; set; }
		public DateTime CreatedOn { get; set; }
		public long IdWorkplace { get; set; }
		public RackFillDirection? FillDirection { get; set; }
		public long IdDevice { get; set; }
	}
}
