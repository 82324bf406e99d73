/*
 * One printable referral line: the patient's name parts and optional patient id, the id of the
 * directive line, and the research and method chosen for that line together with the method text.
 */
using Utilities.Helpers;
using DataAccessBase;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.PersonEntities;

namespace LISDataAccess.Entities.PreanaliticEntities.DirectivePaper
{
    /// <summary>
    /// Данные по направлению для печати
    /// </summary>
    public class DirectivePaperData : BarcodableEntity, IDirectiveEntity, IPersonData
    {
        /// <summary>
        /// Nullable, so a printed line can exist without a linked patient record.
        /// </summary>
        public long? IdPatient
        {
            get; set;
        }

        public long IdDirectiveLine
        {
            get; set;
        }

        public string LastName
        {
            get; set;        
        }

        public string FirstName
        {
            get; set;
        }

        public string Patronymic
        {
            get; set;
        }

        public long IdResearch
        {
            get;set;
        }

        public string ResearchName
        {
            get; set;
        }

        public long IdMethod
        {
            get; set;
        }

        public string MethodName
        {
            get; set;
        }

        public string MethodText
        {
            get;set;
        }
    }
}
