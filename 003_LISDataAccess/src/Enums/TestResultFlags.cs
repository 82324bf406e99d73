namespace LISDataAccess.Enums
{
    using System;

    /// <summary>Флаги результата</summary>
    [Flags]
    public enum TestResultFlags
    {
        /// <summary>
        /// Each member is a distinct bit, so values combine. Bit 4 mirrors
        /// ResearchTestFlags.WorklistResult, which is value 4, not 16.
        /// </summary>
        None = 0,

        /// <summary>Значение - вписана нижняя граница референтного интервала</summary>
        MethodTestLowLimit = 1 << 0,

        /// <summary>Значение - вписана верхняя граница референтного интервала</summary>
        MethodTestHighLimit = 1 << 1,

        /// <summary>Значение выбрано оператором</summary>
        /// <remarks>Для значений повторно привязанных из клиентских анализаторов</remarks>
        SelectedByUser = 1 << 2,

        /// <summary> DV Статус: Значение по умолчанию</summary>
        IsDefaultValue = 1 << 3,

        /// <summary>Этот тест сохранит результаты выполнения и выведет их в списке worklist</summary>
        IsWorklistResult = 1 << 4,

        /// <summary>Значение результата пользователя попадает в границы интервала</summary>
        IsInUserInterval = 1 << 5
    }
}
