using LISDataAccess.Entities.PreanaliticEntities;

namespace LISDataAccess.Entities.AnaliticEntities
{
    /// <summary>
    /// Статистика по статусам результата валидации
    /// </summary>
    public class ValidationStatistic
    {
        /// <summary>
        /// Статус
        /// </summary>
        public DirectiveLineStatus Status { get; set; }
        /// <summary>
        /// Количество направлений
        /// </summary>
        public int DirectivesCount { get; set; }
        /// <summary>
        /// Количество строк
        /// </summary>
        public int LinesCount { get; set; }
    }
}
