using System;
using System.Collections.Generic;
using System.Linq;
using LISDataAccess.Entities.MeasureUnitEntities;
using LISDataAccess.Entities.ResultTypeEntities.Numeric;

namespace LISDataAccess.Helpers
{
    /// <summary>
    /// Вспомогательный класс для работы с единицами измерения
    /// </summary>
    /// <remarks>
    /// Необходимо быть внимательным при работе с МЕ и с информацией об их коэффициентах. При вычислениях всегда исходный коэффициент "a" может
    /// приравниваться к 1.0f; а коэффициент "в" может менять знак. Так же внимание следует уделять направлениею вычислений, формуле их,
    /// последовательнои выполнении тестов.
    /// </remarks>
    public class MeasureUnitHelper
    {
        /// <summary>
        /// One provider instance is shared by every helper; it is resolved when the type is first
        /// used.
        /// </summary>
        private static readonly IMeasureUnitHelperDP Provider = DataAccess.GetDataProvider<IMeasureUnitHelperDP>();
        /// <summary>
        /// Coefficients of the units this helper can convert between; Convert refuses any unit not
        /// found here.
        /// </summary>
        private IEnumerable<MeasureUnitCoefficient> Coefficients { get; set; }

        /// <summary>
        /// Создает MUHelper для единицы измерения
        /// </summary>
        /// <param name="idMeasureUnit">Идентификатор единицы измерения</param>
        public MeasureUnitHelper(long idMeasureUnit)
        {
            // Loads the coefficients linked to one unit.
            Coefficients = Provider.LoadCoefficients(idMeasureUnit);
        }

        /// <summary>
        /// Создает MUHelper для единицы измерения. При этом выбирутся коэффициенты для единиц измерения, которые ассоциированны с некими
        /// сущностями, идентификатор которых передается в качестве параметров
        /// </summary>
        /// <param name="idMeasureUnit">Идентификатор единицы измерения</param>
        /// <param name="idEntity">Идентификатор сущности</param>
        /// <param name="isTest">Тест или нет?</param>
        public MeasureUnitHelper(long idMeasureUnit, long idEntity, bool isTest)
        {
            // Loads coefficients scoped to an entity; isTest tells the provider which kind of
            // entity idEntity refers to.
            Coefficients = Provider.LoadCoefficients(idMeasureUnit, idEntity, isTest);
        }

        /// <summary>
        /// Создает MUHelper для заданных коэффициентов
        /// </summary>
        public MeasureUnitHelper(IEnumerable<MeasureUnitCoefficient> coefficients)
        {
            // The sequence is stored as given and enumerated again on every Convert, so a lazy
            // query re-runs each time.
            Coefficients = coefficients;
        }

        /// <summary>
        /// A value must be non-null and completed before Value.Value is read; otherwise the
        /// nullable would throw a less clear error.
        /// </summary>
        private static void CheckValue(NumericValue value)
        {
            if (value == null || !value.IsValueCompleted)
                throw new InvalidOperationException("Cannot convert not completed values!");
        }


        /// <summary>
        /// Определяет, больше ли первое значения второго, с учетом единиц измерения.
        /// </summary>
        /// <param name="firstValue">Первое значение</param>
        /// <param name="firstMeasureUnit">Единица измерения для первого значения</param>
        /// <param name="secondValue">Второе значение</param>
        /// <param name="secondMeasureUnit">Единица измерения для второго значения</param>
        /// <returns>True если первое значение больше второго с учетом единиц измерения</returns>
        public bool IsGreater(double firstValue, IMeasureUnit firstMeasureUnit, double secondValue, IMeasureUnit secondMeasureUnit)
        {
            // All comparison helpers go through Compare, so they share its conversion and its
            // exceptions for unknown units.
            return Compare(firstValue, firstMeasureUnit, secondValue, secondMeasureUnit) > 0;
        }

        /// <summary>
        /// Определяет, больше ли первое значения второго, с учетом единиц измерения.
        /// </summary>
        /// <param name="firstValue">Первое значение</param>
        /// <param name="secondValue">Второе значение</param>
        /// <returns>True если первое значение больше второго с учетом единиц измерения</returns>
        public bool IsGreater(NumericValue firstValue, NumericValue secondValue)
        {
            // Both values are checked before either is read, so an incomplete value fails with
            // InvalidOperationException.
            CheckValue(firstValue);
            CheckValue(secondValue);
            return IsGreater(firstValue.Value.Value, firstValue.MeasureUnit, secondValue.Value.Value, secondValue.MeasureUnit);
        }

        /// <summary>
        /// Определяет, больше ли или равно ли первое значения второму, с учетом единиц измерения.
        /// </summary>
        /// <param name="firstValue">Первое значение</param>
        /// <param name="firstMeasureUnit">Единица измерения для первого значения</param>
        /// <param name="secondValue">Второе значение</param>
        /// <param name="secondMeasureUnit">Единица измерения для второго значения</param>
        /// <returns>True если первое значение больше или равно второго с учетом единиц измерения</returns>
        public bool IsGreaterOrEqual(double firstValue, IMeasureUnit firstMeasureUnit, double secondValue, IMeasureUnit secondMeasureUnit)
        {
            // Equality here is exact double equality after conversion, so rounding in the
            // conversion can make equal quantities compare unequal.
            return Compare(firstValue, firstMeasureUnit, secondValue, secondMeasureUnit) >= 0;
        }

        /// <summary>
        /// Определяет, больше ли или равно ли первое значения второму, с учетом единиц измерения.
        /// </summary>
        /// <param name="firstValue">Первое значение</param>
        /// <param name="secondValue">Второе значение</param>
        /// <returns>True если первое значение больше или равно второго с учетом единиц измерения</returns>
        public bool IsGreaterOrEqual(NumericValue firstValue, NumericValue secondValue)
        {
            CheckValue(firstValue);
            CheckValue(secondValue);
            return IsGreaterOrEqual(firstValue.Value.Value, firstValue.MeasureUnit, secondValue.Value.Value, secondValue.MeasureUnit);
        }


        /// <summary>
        /// Определяет, меньше ли первое значения второго, с учетом единиц измерения.
        /// </summary>
        /// <param name="firstValue">Первое значение</param>
        /// <param name="firstMeasureUnit">Единица измерения для первого значения</param>
        /// <param name="secondValue">Второе значение</param>
        /// <param name="secondMeasureUnit">Единица измерения для второго значения</param>
        /// <returns>True если первое значение меньше второго с учетом единиц измерения</returns>
        public bool IsLess(double firstValue, IMeasureUnit firstMeasureUnit, double secondValue, IMeasureUnit secondMeasureUnit)
        {
            return Compare(firstValue, firstMeasureUnit, secondValue, secondMeasureUnit) < 0;
        }

        /// <summary>
        /// Определяет, меньше ли первое значения второго, с учетом единиц измерения.
        /// </summary>
        /// <param name="firstValue">Первое значение</param>
        /// <param name="secondValue">Второе значение</param>
        /// <returns>True если первое значение меньше второго с учетом единиц измерения</returns>
        public bool IsLess(NumericValue firstValue, NumericValue secondValue)
        {
            CheckValue(firstValue);
            CheckValue(secondValue);
            return IsLess(firstValue.Value.Value, firstValue.MeasureUnit, secondValue.Value.Value, secondValue.MeasureUnit);
        }

        /// <summary>
        /// Определяет, меньше ли или равно ли первое значения второго, с учетом единиц измерения.
        /// </summary>
        /// <param name="firstValue">Первое значение</param>
        /// <param name="firstMeasureUnit">Единица измерения для первого значения</param>
        /// <param name="secondValue">Второе значение</param>
        /// <param name="secondMeasureUnit">Единица измерения для второго значения</param>
        /// <returns>True если первое значение меньше или равно второго с учетом единиц измерения</returns>
        public bool IsLessOrEqual(double firstValue, IMeasureUnit firstMeasureUnit, double secondValue, IMeasureUnit secondMeasureUnit)
        {
            return Compare(firstValue, firstMeasureUnit, secondValue, secondMeasureUnit) <= 0;
        }

        /// <summary>
        /// Определяет, меньше ли или равно ли первое значения второго, с учетом единиц измерения.
        /// </summary>
        /// <param name="firstValue">Первое значение</param>
        /// <param name="secondValue">Второе значение</param>
        /// <returns>True если первое значение меньше или равно второго с учетом единиц измерения</returns>
        public bool IsLessOrEqual(NumericValue firstValue, NumericValue secondValue)
        {
            CheckValue(firstValue);
            CheckValue(secondValue);
            return IsLessOrEqual(firstValue.Value.Value, firstValue.MeasureUnit, secondValue.Value.Value, secondValue.MeasureUnit);
        }


        /// <summary>
        /// Определяет, равно ли первое значения второму, с учетом единиц измерения.
        /// </summary>
        /// <param name="firstValue">Первое значение</param>
        /// <param name="firstMeasureUnit">Единица измерения для первого значения</param>
        /// <param name="secondValue">Второе значение</param>
        /// <param name="secondMeasureUnit">Единица измерения для второго значения</param>
        /// <returns>True если первое значение равно второму с учетом единиц измерения</returns>
        public bool IsEqual(double firstValue, IMeasureUnit firstMeasureUnit, double secondValue, IMeasureUnit secondMeasureUnit)
        {
            // Exact comparison after conversion; for example 1000 converted to another unit may
            // differ from the expected value in the last bits.
            return Compare(firstValue, firstMeasureUnit, secondValue, secondMeasureUnit) == 0;
        }

        /// <summary>
        /// Определяет, равно ли первое значения второму, с учетом единиц измерения.
        /// </summary>
        /// <param name="firstValue">Первое значение</param>
        /// <param name="secondValue">Второе значение</param>
        /// <returns>True если первое значение равно второму с учетом единиц измерения</returns>
        public bool IsEqual(NumericValue firstValue, NumericValue secondValue)
        {
            CheckValue(firstValue);
            CheckValue(secondValue);
            return IsEqual(firstValue.Value.Value, firstValue.MeasureUnit, secondValue.Value.Value, secondValue.MeasureUnit);
        }

        /// <summary>
        /// Сравнивает два значения.
        /// </summary>
        /// <param name="firstValue">Первое значение</param>
        /// <param name="secondValue">Второе значение</param>
        /// <returns>возвр 0 если firstValue = secondValue, -1 если firstValue &lt; secondValue, 1 если firstValue &gt; secondValue</returns>
        /// <remarks>Позволяет использовать заданный класс в качестве компоратора для сравнения двух значений.</remarks>
        public int Compare(NumericValue firstValue, NumericValue secondValue)
        {
            CheckValue(firstValue);
            CheckValue(secondValue);
            return Compare(firstValue.Value.Value, firstValue.MeasureUnit, secondValue.Value.Value, secondValue.MeasureUnit);
        }

        /// <summary>
        /// Сравнивает два значения.
        /// </summary>
        /// <param name="firstValue">Первое значение</param>
        /// <param name="firstMeasureUnit">Единица измерения для первого значения</param>
        /// <param name="secondValue">Второе значение</param>
        /// <param name="secondMeasureUnit">Единица измерения для второго значения</param>
        /// <returns>возвр 0 если firstValue = secondValue, -1 если firstValue &lt; secondValue, 1 если firstValue &gt; secondValue</returns>
        /// <remarks>Позволяет использовать заданный класс в качестве компоратора для сравнения двух значений.</remarks>
        public int Compare(double firstValue, IMeasureUnit firstMeasureUnit, double secondValue, IMeasureUnit secondMeasureUnit)
        {
            // Only the first value is converted, into the second value's unit; the second is
            // compared as is. Swapping the arguments changes which value carries the conversion
            // rounding.
            return Convert(firstValue, firstMeasureUnit, secondMeasureUnit).CompareTo(secondValue);
        }

        /// <summary>
        /// Изменяет единицу измерения.
        /// </summary>
        /// <param name="value">Значение, которое необходимо изменить</param>
        /// <param name="fromMeasureUnit">Единица измерения</param>
        /// <param name="toMeasureUnit">Требуемая для изменения единица измерения</param>
        /// <returns>Значение с измененной единицей измерения</returns>
        public double Convert(double value, IMeasureUnit fromMeasureUnit, IMeasureUnit toMeasureUnit)
        {
            // Only reachable if the helper was built with a null coefficient sequence.
            if (Coefficients == null)
                throw new InvalidOperationException("MeasureUnitHelper not initialized!");

            // Matching uses Equals between a coefficient and a unit, so it depends on how those
            // types define equality.
            var fromCoefficient = Coefficients.FirstOrDefault(o => Equals(o, fromMeasureUnit));
            if (fromCoefficient == null)
                throw new InvalidOperationException(string.Format("Measure unit {0} not associated!", fromMeasureUnit));

            var toCoefficient = Coefficients.FirstOrDefault(o => Equals(o, toMeasureUnit));
            if (toCoefficient == null)
                throw new InvalidOperationException(string.Format("Measure unit {0} not associated!", toMeasureUnit));
            
            // The actual formula lives in the provider; this method only resolves both units to
            // their coefficients.
            return Provider.Convert(value, fromCoefficient, toCoefficient);
        }

        /// <summary>
        /// Изменяет единицу измерения и возвращает новое NumericValue
        /// </summary>
        public NumericValue ConvertToNumericValue(NumericValue numericValue, IMeasureUnitName toMeasureUnit)
        {
            CheckValue(numericValue);

            // The result keeps no other data from the source value, only the converted number and
            // the target unit.
            return new NumericValue
                                    {
                                        Value = Convert(numericValue.Value.Value, numericValue.MeasureUnit, toMeasureUnit),
                                        MeasureUnit = toMeasureUnit
                                    };
        }

        /// <summary>
        /// Изменяет единицу измерения
        /// </summary>
        public double ConvertToValue(NumericValue numericValue, IMeasureUnit toMeasureUnit)
        {
            // Like ConvertToNumericValue, but returns the bare number.
            CheckValue(numericValue);
            return Convert(numericValue.Value.Value, numericValue.MeasureUnit, toMeasureUnit);
        }
    }
}
