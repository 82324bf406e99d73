/*
 * Extends the lightweight rack description with the collection of device models attached to the
 * rack.
 */
namespace LISDataAccess.Entities.ReactionBlockEntities {
	#region + Using +

	using System.Collections.ObjectModel;

	using Base;
	using Entities.ReactionBlockEntities;
	using Utilities.Helpers;

	#endregion + Using +

	public class Rack : RackLite {
		/// <summary>
		/// Модели установок
		/// </summary>
		public ObservableCollection<NameEntity> DeviceModels { get; set; }
	}
}
