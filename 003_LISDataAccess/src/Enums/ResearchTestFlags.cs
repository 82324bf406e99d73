namespace LISDataAccess.Enums
{
    using System;

    /// <summary>Флаги заполнения протокола тестов в исследовании (Test.ResearchTestFlags)</summary>
    /// <seealso cref="System.Enum" />
    [Flags]
    public enum ResearchTestFlags
    {
        /// <summary>
        /// Bit flags, combinable; None means no special output handling.
        /// </summary>
        None = 0,

        /// <summary>Не выводить в списке разултетов</summary>
        DoNotPrint = 1,

        /// <summary>Не выводить в списке разултетов, если есть значение по умолчанию</summary>
        DoNotPrintIfDefault = 2,

        /// <summary>Этот тест сохранит результаты выполнения и выведет их в списке рабочего листа</summary>
        WorklistResult = 4,

        /// <summary>Выделять желтым цветом, если указан результат</summary>
        HighlightIfFilled = 8
    }
}
