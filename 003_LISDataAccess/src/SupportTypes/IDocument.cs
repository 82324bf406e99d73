namespace LISDataAccess.SupportTypes
{
    using System;

    using LISDataAccess.Enums;

    /// <summary>Описывает интерфейс для просмотра документа с типом</summary>
    /// <seealso cref="IBlob" />
    public interface IDocument
    {
        /// <summary>Тип документа Журнал регистрации Лабораторного контроля</summary>
        DocumentType? Type { get; set; }

        /// <summary>Данные документа одной строкой</summary>
        String Data { get; set; }

        /// <summary>Возвращает строковое представление документа</summary>
        String DocumentString { get; }
    }
}
