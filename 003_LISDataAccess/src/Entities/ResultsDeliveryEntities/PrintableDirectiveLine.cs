/*
 * Directive line as shown for printing, with a cito flag, status and validation time. Only
 * IsPrintable raises a change notification, and only when its value actually changes.
 */
using System;
using System.Linq.Expressions;
using Utilities.Helpers;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.PreanaliticEntities;

namespace LISDataAccess.Entities.ResultsDeliveryEntities
{
    public class PrintableDirectiveLine : NameEntity
    {
        private bool _isPrintable;

        public bool IsCito { get; set; }

        public bool IsPrintable
        {
            get { return _isPrintable; }
            set
            {
                if (_isPrintable != value)
                {
                    _isPrintable = value;
                    OnPropertyChanged(o => IsPrintable);
                }
            }
        }

        public DirectiveLineStatus Status { get; set; }

        /// <summary>
        /// Null when no validation time is set.
        /// </summary>
        public DateTime? ValidatedOn { get; set; }
    }
}
