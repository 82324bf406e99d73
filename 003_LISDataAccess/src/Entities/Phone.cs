using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities
{
    /// <summary>
    /// Телефон.
    /// </summary>
    public class Phone : BasicEntity
    {
        /// <summary>
        /// Номер телефона.
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Примечание.
        /// </summary>
        public string Note { get; set; }
    }
}
