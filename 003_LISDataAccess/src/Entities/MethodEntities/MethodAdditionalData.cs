using System;

namespace LISDataAccess.Entities.MethodEntities
{
    /// <summary>
    /// Дополнительная настройка метода
    /// </summary>
    public class MethodAdditionalData
    {
        /// <summary>
        /// Настройки автоматического создания образца
        /// </summary>
        public MethodAutoCompletionSettings AutoCompletionSettings
        {
            get;
            set;
        }

        public MethodAdditionalData()
        {
            // This creates the settings object so it is not null for newly created data.
            AutoCompletionSettings = new MethodAutoCompletionSettings();
        }

    }

    /// <summary>
    /// Настройки автоматического создания образца
    /// </summary>
    public class MethodAutoCompletionSettings
    {
        /// <summary>
        /// Количество дней, которые будут добавлены к дате для расчета срока годности
        /// </summary>
        public int Days
        {
            get;
            set;
        }

        /// <summary>
        /// Количество часов, которые будут добавлены к дате для расчета срока годности
        /// </summary>
        public int Hours
        {
            get;
            set;
        }

        /// <summary>
        /// Количество минут, которые будут добавлены к дате для расчета срока годности
        /// </summary>
        public int Minutes
        {
            get;
            set;
        }

        /// <summary>
        /// Дни недели в которые не будут создоваться образец
        /// </summary>
        public DayOfWeek IgnoreDays
        {
            // This holds a single DayOfWeek value and not a set of days.
            get;set;
        }

        /// <summary>
        /// Дополнить направление доп-ными исследованиями
        /// </summary>
        public bool AddSubResearch
        {
            get;set;
        }

        /// <summary>
        /// Для создания выбираем только указанные типы биоматериала
        /// </summary>
        public long[] BiomaterialTypes
        {
            get; set;
        }

        public MethodAutoCompletionSettings()
        {
            // Adding sub-researches is on by default.
            AddSubResearch = true;
        }
    }
}
