namespace LISDataAccess.Entities.QualityControlEntities {
	#region + Using +

	using System;
	using System.Collections.ObjectModel;

	using Base;

	using Utilities.Helpers;

	#endregion + Using +

	/// <summary>
	/// Контрольный материал
	/// </summary>
	public class ControlMaterial : NameEntity, IControlMaterial {
		/// <summary>
		/// Тип контроля
		/// </summary>
		public ControlMaterialType ControlMaterialType { get; set; }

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
		private bool _isApproved;

		/// <summary>
		/// Notifies only on an actual change, so repeated assignments of the same value do not
		/// refresh bound views.
		/// </summary>
		public bool IsApproved {
			get { return _isApproved; }
			set {
				if (_isApproved != value) {
					_isApproved = value;
					OnPropertyChanged(o => IsApproved);
				}
			}
		}

		/// <summary>
		/// Значения паспорта
		/// </summary>
		public ObservableCollection<ControlMaterialPassportValue> PassportValues { get; set; }

		/// <summary>
		/// PassportValues starts out as an empty collection, so new materials can have values added
		/// to them directly.
		/// </summary>
		public ControlMaterial() {
			PassportValues = new ObservableCollection<ControlMaterialPassportValue>();
		}
	}
}
