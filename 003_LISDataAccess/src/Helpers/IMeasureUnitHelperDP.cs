/*
 * Contract for a data provider that loads measurement units and their coefficients and converts
 * values between units.
 */
namespace LISDataAccess.Helpers
{
    using System.Collections.Generic;

    using DataAccessBase.Providers;

    using LISDataAccess.Entities.MeasureUnitEntities;

    /// <summary>Интерфейс провайдера данных интерпретатора единиц измерения</summary>
    public interface IMeasureUnitHelperDP : IResultDataProvider
    {
        List<MeasureUnitList> GetAlternativeUnits(long muId);

        IEnumerable<MeasureUnitCoefficient> LoadCoefficients(long idMeasureUnit);

        IEnumerable<MeasureUnitCoefficient> LoadCoefficients(long idMeasureUnit, long idEntity, bool isTest);

        /// <summary>
        /// Converts fromValue out of the unit fromMU into the unit toMU using both coefficients;
        /// how they combine is left to implementations.
        /// </summary>
        double Convert(double fromValue, MeasureUnitCoefficient fromMU, MeasureUnitCoefficient toMU);

        IEnumerable<MeasureUnitCoefficient> GetBySystemName(string[] systemNames);

        /// <summary>Получить возможные варианты единиц измерения для возраста пациента</summary>
        Dictionary<string, MeasureUnitCoefficient> GetAgeUnits();
    }
}
