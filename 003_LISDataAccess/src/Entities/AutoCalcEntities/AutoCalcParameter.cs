using System;

namespace LISDataAccess.Entities.AutoCalcEntities
{
    /// <summary>
    /// Параметр для данных для автоматического вычисления значений
    /// </summary>
    public class AutoCalcParameter
    {
        /// <summary>
        /// Внутренний код параметра
        /// </summary>
        public Guid InternalId { get; set; }
        /// <summary>
        /// Значение
        /// </summary>
        public object Value { get; set; }
    }
}
