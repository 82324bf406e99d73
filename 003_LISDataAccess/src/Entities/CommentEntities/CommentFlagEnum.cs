using System;

namespace LISDataAccess.Entities.CommentEntities
{
    /// <summary>
    /// Перелік флагів для коментарів.
    /// Використовуються при збереженні коментарів, щоб повідомити до якої сутності належить коментар.
    /// </summary>
    [Flags]
	public enum CommentFlagEnum
	{
        /// <summary>
        /// Без значення.
        /// </summary>
        None = 0,

        /// <summary>
        /// Обгрунтування відмови.
        /// </summary>
        DirectiveLineRejectReason = 0x0001,

        /// <summary>
        /// Бйоматеріал.
        /// </summary>
        BiomaterialType = 0x0002,

        /// <summary>
        /// Стерилізація бйоматеріалу.
        /// </summary>
        BiomaterialSterilizationType = 0x0004,

        /// <summary>
        /// Коментар у зеленому кружечку при збереженні результатів.
        /// </summary>
        DirectiveOnValidation = 0x0008
	}
}
