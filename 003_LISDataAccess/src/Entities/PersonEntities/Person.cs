using LISDataAccess.DataProviders.CommentProviders;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Enums;
using LISDataAccess.Localization;
using LISDataAccess.SupportTypes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Utilities.Helpers;

namespace LISDataAccess.Entities.PersonEntities
{
    /// <summary>
    /// Пациент
    /// </summary>
    public class Person : BasicEntity, IPerson, ICommentable//IPersonMini - IPersonMinimal, IPersonLastName + IPersonData + IPersonSex - ShortName, IPersonBirthday, IPersonFirstDocument, IExternalId
    {
        #region IPersonMini        
        /// <summary>
        /// Первое имя персоны
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Фамилия персоны
        /// </summary>
        public string LastName { get; set; }
        #endregion

        #region IPersonData
        /// <summary>
        /// Отчество
        /// </summary>
        public string Patronymic { get; set; }
        #endregion

        #region IPersonSex
        /// <summary>
        /// Пол
        /// </summary>
        public Sex Sex { get; set; }
        #endregion

        #region IPersonBirthday
        /// <summary>
        /// День рождения
        /// </summary>
        public DateTime? Birthday
        {
            get;
            set;
        }
        #endregion

        #region IPersonFirstDocument
        /// <summary>
        /// Первый документ(основной)
        /// </summary>
        public Document FirstDocument { get; set; }
        #endregion

        public Document SecondDocument
        {
            get; set;
        }
        /// <summary>
        /// Тип пациента
        /// </summary>
        public PersonType Type
        {
            get;
            set;
        }

        private ObservableCollection<Comment> comments;
        /// <summary>
        /// Список комментариев
        /// </summary>
        public ObservableCollection<Comment> Comments
        {
            get
            {
                //зануление списка комментариев нужно только для направления, в ленивую загрузку внесены не будут
                if (comments == null)
                {
                    //ленивая загрузка
                    DataAccess.GetDataProvider<ICommentsDP>().FillComments(this);
                }
                return comments;
            }
            set
            {
                comments = value;
            }
        }

        #region IPersonContent
        /// <summary>
        /// Номера телефонов
        /// </summary>
        public List<Phone> Phones
        {
            get; set;
        }

        /// <summary>
        /// Перечень электронных адресов
        /// </summary>
        public List<Email> Emails
        {
            get; set;
        }

        /// <summary>
        /// Адрес
        /// </summary>
        public string Address
        {
            get; set; 
        }

        #endregion

        /// <summary>
        /// Внешний идентификатор
        /// </summary>
        public string ExternalId
        {
            get; set;
        }


        /// <summary>
        /// Конструктор
        /// </summary>
        public Person()
        {
            // The documents and contact lists start out non-null, so new persons can be edited
            // without null checks.
            Phones = new List<Phone>();
            Emails = new List<Email>();
            FirstDocument = new Document();
            SecondDocument = new Document();
        }

        public Person(string lastName) : this()
        {
            LastName = lastName;
        }

        protected override string GetPropertyError(string propertyName)
        {
            // Only the last name is required here. Every other property reports no error.
            if(propertyName == ExpressionHelper.GetPropetyName<object>(o => LastName) && String.IsNullOrEmpty(LastName))
            {
                return ValidationErrors.NeedToFillLastName;
            }
            return String.Empty;
        }
    }
}
