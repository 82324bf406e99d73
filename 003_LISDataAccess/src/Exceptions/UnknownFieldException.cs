using System;

namespace LISDataAccess.Exceptions
{
    /// <summary>
    /// Исключение, которое выбрасывается если поле, с которым производится работа неизвестно.
    /// </summary>
    /// <remarks>
    /// Это может использоваться для работы с динамическими выражениями и передается через Expression в репозиторий или поставщик данных.
    /// </remarks>
    public class UnknownFieldException : Exception
    {
        /// <summary>
        /// Carries only a message, with no reference to the field itself.
        /// </summary>
        public UnknownFieldException(string message) : base(message) {}
    }
}
