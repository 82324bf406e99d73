using System;
using LISDataAccess.Enums;

namespace LISDataAccess.Entities.AutoCalcEntities
{
    /// <summary>
    /// Информация о параметрах для автоматического вычисления значений
    /// </summary>
    public class AutoCalcParameterInfo
    {
        /// <summary>
        /// Внутренний код
        /// </summary>
        public Guid InternalId { get; set; }
        /// <summary>
        /// Название
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Описание
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Тип результата
        /// </summary>
        public ResultType ResultType { get; set; }
        /// <summary>
        /// Тип источника значения
        /// </summary>
        public AutoCalcParameterSourceType? SourceType { get; set; }
    }
}
