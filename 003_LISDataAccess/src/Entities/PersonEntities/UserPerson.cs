/*
 * Person data for a system user: name parts, sex, birthday and main document. ToString delegates
 * to FullInfo, and because this type implements IPersonSex, IPersonBirthday and
 * IPersonFirstDocument, the text can show sex, birthday and the first document after the full
 * name.
 */
using DataAccessBase;
using LISDataAccess.Enums;
using LISDataAccess.SupportTypes;
using System;

namespace LISDataAccess.Entities.PersonEntities
{
    /// <summary>
    /// Пользователь
    /// </summary>
    public class UserPerson : BasicEntity<long>, IPersonSex, IPersonLastName, IPersonBirthday, IPersonFirstDocument, IPersonData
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

        /// <summary>
        /// Undefined sex, a null Birthday and a null FirstDocument are skipped, so a user with only
        /// a last name prints just that name.
        /// </summary>
        public override string ToString()
        {
            return this.FullInfo();
        }
    }
}
