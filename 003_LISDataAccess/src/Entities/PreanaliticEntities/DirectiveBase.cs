/*
 * Holds the data shared by the directive types in this document: patient, corporation, customer
 * department, payment category, status, external and quality-control flags, and additional data.
 * Patient, Corporation, CustomerDepartment and PaymentCategory raise property-change notifications
 * when assigned. Comments is loaded lazily through the comments data provider on first read.
 * Directive and ExternalDirective derive from it and add their own line collections.
 */
using System.Collections.ObjectModel;
using DataAccessBase;
using LISDataAccess.Entities.AnaliticEntities;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.CorporationEntities;
using LISDataAccess.Entities.PersonEntities;
using LISDataAccess.Entities.ResultTypeEntities;
using Utilities.Helpers;

namespace LISDataAccess.Entities.PreanaliticEntities
{
    public class DirectiveBase : BarcodableEntity, ICommentable, IDirectiveStatus, IDirectiveEntity,IAdditionalDataEntity
    {
        private DirectivePersonAD _patient;
        private CorporationList _corporation;
        private NameEntity _customerDepartment;
        private NameEntity _paymentCategory;
        private ObservableCollection<Comment> _comments;

        public string AdditionalData { get; set; }
        /// <summary>
        /// Starts as eleven null slots from the constructor, the same count as the AdditionalData00
        /// to AdditionalData10 properties of DirectiveListItem.
        /// </summary>
        public string[] AdditionalDataSearchValues { get; set; }

        public bool IsExternal { get; set; }

        public string ExternalId { get; set; }

        public bool IsQualityControl { get; set; }

        public DirectiveStatus Status { get; set; }

        public DirectivePersonAD Patient
        {
            get { return _patient;}
            set
            {
                // Unlike the other setters here, notifications fire only when a different patient
                // is assigned.
                if (_patient != value)
                {
                    _patient = value;
                    OnPropertyChanged(o => Patient);
                }
            }
        }

        public CorporationList Corporation
        {
            get { return _corporation; }
            set
            {
                _corporation = value;
                OnPropertyChanged(o => Corporation);
            }
        }

        public NameEntity CustomerDepartment
        {
            get { return _customerDepartment; }
            set
            {
                _customerDepartment = value;
                OnPropertyChanged(o => CustomerDepartment);
            }
        }

        public NameEntity PaymentCategory
        {
            get { return _paymentCategory; }
            set
            {
                _paymentCategory = value;
                OnPropertyChanged(o => PaymentCategory);
            }
        }

        public ObservableCollection<Comment> Comments
        {
            get
            {
                // A null backing field means not loaded yet. The provider is asked to fill
                // comments for this directive, and the field is then returned as it stands. If the
                // provider leaves it null, null is returned and the next read asks again.
                if (_comments == null)
                {
                    DataAccess.GetDataProvider<LISDataAccess.DataProviders.CommentProviders.ICommentsDP>().FillComments(this);
                }

                return _comments;
            }
            // Assigning a collection skips loading. Assigning null makes the next read load again.
            set { _comments = value; }
        }


        public DirectiveBase()
        {
            AdditionalDataSearchValues = new string[11];
        }
    }
}
