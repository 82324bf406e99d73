/*
 * Full reference characteristic: result-type data, a nullable value type with a separate OldType,
 * and a capture-time flag, checked through the base validation hook.
 */
namespace LISDataAccess.Entities.RefCharacteristicEntities {
	#region + Using +


	using Base;
	using Entities.ResultTypeEntities;
	using Localization;
	using Utilities.Helpers;

	#endregion + Using +

	/// <summary> Референтная характеристика </summary>
	public class RefCharacteristic : NameDescriptionEntity, IRefCharacteristicFull {
		public IResultTypeData ResultTypeData { get; set; }

		/// <summary>Тип значения</summary>
		public int? Type { get; set; }
		public int? OldType { get; set; }

		public bool IsDependsOnCaptureTime { get; set; }

		/// <summary>
		/// New instances start with IsDependsOnCaptureTime set to true.
		/// </summary>
		public RefCharacteristic() {
			IsDependsOnCaptureTime = true;
		}

		#region Data Validation

		protected override string GetPropertyError(string propertyName) {
			// Base-class errors are returned first; only when there are none is a missing Type
			// reported, and an empty string means the property is valid.
			var res = base.GetPropertyError(propertyName);
			if (!string.IsNullOrEmpty(res))
				return res;
			if (propertyName == ExpressionHelper.GetPropetyName(o => Type))
				if (!Type.HasValue)
					return ValidationErrors.NeedToSelectResultType;

			return string.Empty;
		}

		#endregion Data Validation
	}
}
