namespace LISDataAccess.SupportTypes
{
    using System;

    using DataAccessBase;

    /// <summary>Представляет элемент группы элементов с возможностью выделить их (пункт меню с чекбоксом).</summary>
    public interface ICheckItem : IIdEntity<long>
    {
        /// <summary>Gets or sets the text.</summary>
        /// <value>The text.</value>
        String Text { get; set; }

        /// <summary>Определяет выделен ли элемент в группе (стоит ли галочка в пункте меню).</summary>
        /// <value><c>true</c> если выделен; в противном случае, <c>false</c>.</value>
        Boolean IsChecked { get; set; }
    }
}
