namespace LISDataAccess.Enums
{
    /// <summary>Статус результата в исследовании (Test.TestResultStatus)</summary>
    /// <seealso cref="System.Enum" />
    public enum TestResultStatus
    {
        /// <summary>
        /// The Old values parallel OnValidation, Approved and Rejected for a superseded result;
        /// they are not bit flags and never combine.
        /// </summary>
        None = 0,

        /// <summary>Нормальный</summary>
        Normal = 1,

        /// <summary>На валидации</summary>
        OnValidation = 2,

        /// <summary>Плохой</summary>
        BadSampleResult = 3,

        /// <summary>Одобрен</summary>
        Approved = 4,

        /// <summary>Отклонён</summary>
        Rejected = 5,

        /// <summary>Старый результат теста</summary>
        OldOnValidation = 6,

        /// <summary>Старый результат теста</summary>
        OldApproved = 7,

        /// <summary>Старый результат теста</summary>
        OldRejected = 8
    }
}
