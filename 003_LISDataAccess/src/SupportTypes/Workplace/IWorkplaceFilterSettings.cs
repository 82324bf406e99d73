namespace LISDataAccess.SupportTypes.Workplace
{
    using System;
    using System.Collections;

    /// <summary>Информация о работе рабочего места с фильтрацией вывода</summary>
    public interface IWorkplaceFilterSettings
    {
        /// <summary>Включить, если активен фильтр</summary>
        Boolean IncludeIfChecked { get; }

        /// <summary>Составной фильтр из пунктов меню</summary>
        IList[] FilterLevels { get; }

        /// <summary>Физмодель вида</summary>
        Object VM { get; set; }
    }
}
