namespace LISDataAccess.Entities.QualityControlEntities
{
	/// <summary>
	/// Перелік значень відстані від попереднього результату до X2S; X3S
	/// </summary>
	public enum DetailResultStatus
	{
		None,                    // невизначений
		InXs,                    // в межах Xs
		InX2S,                   // в межах X2S
		InX3S,                   // в межах X3S
		/// <summary>
		/// Beyond three deviations, off the scale.
		/// </summary>
		AwayFromX3S              // зашкал
	}
}
