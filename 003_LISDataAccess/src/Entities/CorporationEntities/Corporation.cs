/*
 * Corporation with phones, emails, legal and physical addresses, an export code and a dealer flag.
 * The constructor starts the phone and email lists empty.
 */
using System.Collections.Generic;
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.CorporationEntities
{
    public class Corporation : NameEntity, ICorporation, ICorporationExportCode
    {
        #region Implementation of ICorporation
        /// <summary>
        /// Flag view of IsDealer. Only the IsDealer bit is read or written, so setting IsDealer
        /// plus any other bit reads back as IsDealer alone, and None clears it.
        /// </summary>
        public CorporationFlags Flag
        {
            get
            {
                var retVal = CorporationFlags.None;

                if (IsDealer)
                    retVal |= CorporationFlags.IsDealer;

                return retVal;
            }
            set => IsDealer = (value & CorporationFlags.IsDealer) != 0;
        }
        #endregion

        public List<Phone> Phones { get; set; }
        public List<Email> Emails { get; set; }
        public string LegalAddress { get; set; }
        public string PhysicalAddress { get; set; }
        public string ExportCode { get; set; }
        public bool IsDealer { get; set; }

        public Corporation()
        {
            Phones = new List<Phone>();
            Emails = new List<Email>();
        }
    }
}
