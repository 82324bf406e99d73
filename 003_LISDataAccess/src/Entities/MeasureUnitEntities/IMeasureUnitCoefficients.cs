/*
 * Measure unit with two optional double coefficients, where null means the coefficient is not set.
 */
namespace LISDataAccess.Entities.MeasureUnitEntities
{
	public interface IMeasureUnitCoefficients : IMeasureUnit
	{
		double? CoefficientA { get; set; }
		double? CoefficientB { get; set; }
	}
}
