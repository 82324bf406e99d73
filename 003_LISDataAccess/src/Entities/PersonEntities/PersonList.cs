using System;
using DataAccessBase;
using LISDataAccess.Entities.Base;
using Utilities.Helpers;
using LISDataAccess.SupportTypes;
using LISDataAccess.Enums;
using LISDataAccess.Converters;

namespace LISDataAccess.Entities.PersonEntities
{
    /// <summary>
    /// Представление для пациента
    /// </summary>
    public class PersonList : BasicEntity, IPersonData, IPersonLastName, IDocument, IPersonExternalId, IExternalId//IPersonLastName/ShortName
    {
        #region IPersonComponent        
        /// <summary>
        /// Первое имя персоны
        /// </summary>
        public string FirstName
        {
            get;
            set;
        }

        /// <summary>
        /// Фамилия персоны
        /// </summary>
        public string LastName
        {
            get;
            set;
        }

        /// <summary>
        /// Отчество
        /// </summary>
        public string Patronymic
        {
            get;
            set;
        }
        #endregion

        #region IDocument
        /// <summary>
        /// Тип документа
        /// </summary>
        public DocumentType? Type
        {
            get;
            set;
        }

        /// <summary>
        /// Данные документа
        /// </summary>
        public string Data
        {
            get;
            set;
        }        
        #endregion

        /// <summary>
        /// Идентификатор во внешней системе
        /// </summary>
        public string ExternalId {
            get;
            set;
        }

        /// <summary>
        /// Строка с информации о документе
        /// </summary>
        public string DocumentString
        {
            get
            {
                // When there is no type, or the type is Other, only the raw data is shown. When
                // the type is known but there is no data, only the type name is shown. Otherwise
                // the result is "type: data".
                if (Type == null || Type == DocumentType.Other)
                    return Data;
                if (Data == null)
                    return (string)DocumentTypeEnumConverter.Instance.ConvertTo(Type, typeof(string));
                return DocumentTypeEnumConverter.Instance.ConvertTo(Type, typeof(string))?.ToString() + ": " + Data;
            }
        }

        /// <summary>
        /// Дата рождения
        /// </summary>
        public DateTime? BirthDate
        {
            get;
            set;
        }

        public override string ToString()
        {
            // FullInfo adds the document and external id to the name, because this class
            // implements IDocument and IExternalId.
            return this.FullInfo();
        }
    }
}
