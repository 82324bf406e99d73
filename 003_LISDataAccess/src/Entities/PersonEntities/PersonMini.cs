using LISDataAccess.Entities.Base;
using Utilities.Helpers;

namespace LISDataAccess.Entities.PersonEntities
{
    /// <summary>
    /// Персона с минимальным описанием(ФИО)
    /// </summary>
    public class PersonMini : BasicEntity, IPersonData, IPersonLastName, IPersonMinimal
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

        public override string ToString()
        {
            // Only the full name is shown, because this class has no sex, birthday or document
            // interfaces.
            return this.FullInfo();
        }
    }
}
