using System;
using LISDataAccess.Entities.Base;
using DataAccessBase;

namespace LISDataAccess.Entities.AnaliticEntities
{
    /// <summary>
    /// Причина брака
    /// </summary>
    public class RejectReason : NameEntity, IRejectReason
    {
        /// <summary>
        /// Порядок сортировки
        /// </summary>
        public Int32 Order { get; set; }
    }
}
