using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities
{
    /// <summary>
    /// Электронная почта.
    /// </summary>
    public class Email : BasicEntity
    {
        /// <summary>
        /// Адрес эл. почты.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Примечание.
        /// </summary>
        public string Note { get; set; }
    }
}
