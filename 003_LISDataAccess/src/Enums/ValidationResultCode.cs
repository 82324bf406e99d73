/*
 * Combinable validation flags, so several failures can be set together, e.g. 1 | 2 = 3.
 */
namespace LISDataAccess.Enums
{
    using System;

    /// <summary>Коды результата операции валидации</summary>
    /// <seealso cref="System.Enum" />
    [Flags]
    public enum ValidationResultCode
    {
        /// <summary>
        /// No bits set.
        /// </summary>
        Validated = 0,

        NameNotUnique = 1 << 0,

        CodeNotUnique = 1 << 1,

        SynonymsNotUnique = 1 << 2,

        SeeValidationInfo = 1 << 3
    }
}
