namespace LISDataAccess.Enums
{
    /// <summary>
    /// Объект представляет собой результат валидации объекта и информацию о причине не валидности (если объект не соотвествует требованиям) объекта.
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        /// A single shared instance; its properties have public setters, so changing it affects
        /// every caller.
        /// </summary>
        private static readonly ValidationResult validated = new ValidationResult
                                                     {
                                                         Code = ValidationResultCode.Validated
                                                     };


        /// <summary>
        /// Объект с результатом валидаии, если объект соответствует всем требованиям.
        /// </summary>
        public static ValidationResult Validated
        {
            get { return validated; }
        }


        /// <summary>
        /// Код результата данной валидации.
        /// </summary>
        public ValidationResultCode Code { get; set; }

        /// <summary>
        /// Дополнительная информацию о невалидности объекта.
        /// </summary>
        public object ValidationInfo { get; set; }
    }
}
