using LISDataAccess.Entities.ResultTypeEntities;

namespace LISDataAccess.Entities.AutoCalcEntities
{
    /// <summary>
    /// Данные для автоматического вычисления значений
    /// </summary>
    public class CalculateDto
    {
        /// <summary>
        /// Входные данные
        /// </summary>
        public AutoCalcParameter[] Parameters { get; set; }
        /// <summary>
        /// Результирующие данные
        /// </summary>
        public AutoCalcParameter[] Results { get; set; }
        /// <summary>
        /// Собственные значения в справочниках
        /// </summary>
        public CalculateRefCharValueDto[] RefCharValues { get; set; }
    }

    /// <summary>
    /// Собственное значение в справочнике
    /// </summary>
    public class CalculateRefCharValueDto
    {
        /// <summary>
        /// Collection of value pairs: a reference-list value as the calculation sees it, alongside
        /// its text in the base unit of measure.
        /// </summary>
        public IRefCharResultTypeValue RefCharValue { get; set; }
        public string ValueInBaseMu { get; set; }
    }
}
