/*
 * Static statistics for quality-control data: a mean with sample standard deviation, a percentage
 * coefficient of variation built on them, and a percentage relative bias.
 */
namespace LISDataAccess.Entities.QualityControlEntities {
	#region + Using +

	using System;
	using System.Collections.Generic;
	using System.Linq;

	#endregion + Using +

	public class CalculationsHelper {
		/// <summary>
		/// Расчет среднего статистического и стандартного отклонения 
		/// </summary>
		/// <param name="values"></param>
		/// <param name="x"></param>
		/// <param name="sd"></param>
		public static void StandardDeviation(ICollection<double> values, out double x, out double sd) {
			double sum2 = x = values.Average();
			// The deviation divides by Count - 1: values 2, 4, 6 give mean 4 and squared
			// deviations summing to 8, so sd is 2 and the coefficient of variation is 50.
			sd = Math.Sqrt(values.Select(o => Math.Pow(o - sum2, 2)).Sum() / (values.Count - 1));
		}

		public static void CoefficientOfVariation(ICollection<double> values, out double x, out double sd, out double cv) {
			StandardDeviation(values, out x, out sd);
			cv = sd / x * 100;
		}

		public static double RelativeBias(double x, double xa) {
			return (x - xa) / xa * 100;
		}

	}
}
