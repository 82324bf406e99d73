using DataAccessBase;
using LISDataAccess.Enums;
using LISDataAccess.SupportTypes;
using System;

namespace LISDataAccess.Entities.PersonEntities
{
    /// <summary>
    /// Данные для быстрого создания персоны
    /// </summary>
    public class PersonCreateInfo : BasicEntity<long>, IPersonSex, IPersonBirthday, IPersonData, IPersonMinimal, IPersonExternalId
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

        /// <summary>
        /// Внешний идентификатор
        /// </summary>
        public string ExternalId
        {
            get; set;
        }
    }
}
