namespace LISDataAccess.SupportTypes
{
    using System.Collections.Generic;

    using DataAccessBase;

    /// <summary>Интерфейс выделяемого элемента меню.</summary>
    /// <seealso cref="DataAccessBase.IIdEntity{long}" />
    public interface ICheckItemGroup : IIdEntity<long>
    {
        /// <summary>Название группы пунктов меню.</summary>
        /// <value>The name.</value>
        string Name { get; set; }

        /// <summary>Подменю.</summary>
        /// <value>The children.</value>
        IList<ICheckItem> Items { get; set; }
    }
}
