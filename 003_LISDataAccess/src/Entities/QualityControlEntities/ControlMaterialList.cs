namespace LISDataAccess.Entities.QualityControlEntities {
	#region + Using +

	using System;

	using Base;

	#endregion + Using +

	/// <summary>
	/// Контрольный материал. список
	/// </summary>
	public class ControlMaterialList : NameEntity, IControlMaterialList {
		/// <summary>
		/// Тип контроля
		/// </summary>
		public string ControlMaterialType { get; set; }

		/// <summary>
		/// Производитель контрольного материала
		/// </summary>
		public string ManufacturerName { get; set; }

		/// <summary>
		/// Номер лота
		/// </summary>
		public string LotNumber { get; set; }

		/// <summary>
		/// Дата производства
		/// </summary>
		public DateTime ManufactureDate { get; set; }

		/// <summary>
		/// Годен до: (до какого числа включительно)
		/// </summary>
		public DateTime BestBefore { get; set; }

		/// <summary>
		/// Контрольный материал находится в действии (не снят)
		/// </summary>
		public bool IsApproved { get; set; }
	}
}
