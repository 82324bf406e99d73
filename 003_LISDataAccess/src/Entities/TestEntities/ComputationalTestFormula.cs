using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.TestEntities
{
    /// <summary>
    /// Формула расчета производного теста.
    /// </summary>
    /// <remarks>Формула отражает зависимость между результатами тестов, по которым производается расчет, для получения производного
    /// результата.
    /// </remarks>
    public class ComputationalTestFormula : BasicEntity
    {
        /// <summary>
        /// Метод производного теста, которому соответсвует данная формула.
        /// </summary>
        public long IdMethod { get; set; }

        /// <summary>
        /// Тест, участвующий в расчете производного теста.
        /// </summary>
        public long IdMember { get; set; }
    }
}
