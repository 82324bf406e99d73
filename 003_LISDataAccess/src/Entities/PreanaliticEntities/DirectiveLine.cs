/*
 * Defines one line of a directive and the flat list item used to summarise a directive. A
 * DirectiveLine ties a research to a chosen method, a CITO flag and a status. Assigning Method
 * moves the status, and every status change rebuilds AvailableStatuses, the statuses the line may
 * be moved to next. Available methods are fetched on demand through the OnQueryAvailableMethods
 * callback, and comments through the comments data provider. DirectiveListItem carries directive
 * summary fields together with flattened patient fields and eleven additional-data columns.
 */
using System;
using System.Collections.Generic;
using DataAccessBase;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.MethodEntities;
using LISDataAccess.Entities.PersonEntities;
using LISDataAccess.Entities.ResearchEntities;
using Utilities.Helpers;
using System.Collections.ObjectModel;

namespace LISDataAccess.Entities.PreanaliticEntities
{
   public class DirectiveLine : BasicEntity, ICommentableDirectiveLine
    {
        public long IdDeparment { get; set; }
        private bool _cito;
        private ResearchLite _research;
        private MethodNameData _method;
        /// <summary>
        /// Set by the owner of the line. AvailableMethods calls it with this line when it needs
        /// loading, so the handler can supply methods for the current Research.
        /// </summary>
        public Action<DirectiveLine> OnQueryAvailableMethods;
        private List<MethodNameData> _availableMethods;
        private ObservableCollection<Comment> _comments;
        
        public bool CITO
        {
            get { return _cito; }
            set
            {
                _cito = value;
                OnPropertyChanged(o => CITO);
            }
        }
        
        public ResearchLite Research
        {
            get { return _research; }
            set
            {
                _research = value;
                OnPropertyChanged(o => Research);
            }
        }
        
        public MethodNameData Method
        {
            get { return _method; }
            set
            {
                _method = value;
                // Status == 0 means a status still at the enum's zero value. Only then does a
                // non-null method promote the line to New, so choosing a method on a line already
                // in work keeps its status. Clearing the method always sets NoMethod. Either
                // assignment goes through the Status setter and rebuilds AvailableStatuses.
                if (_method != null && Status == 0)
                {
                    Status = DirectiveLineStatus.New;
                }
                else if (_method == null)
                {
                    Status = DirectiveLineStatus.NoMethod;
                }
                OnPropertyChanged(o => Method);
            }
        }
        
        public List<MethodNameData> AvailableMethods
        {
            get
            {
                // Reloads whenever the cache is null or empty, but only while Research is set;
                // otherwise the current value, possibly null, is returned untouched. A fresh empty
                // list is assigned before the callback runs, so the handler can add to it or
                // replace it through the setter. If no handler is attached, or it adds nothing,
                // the empty list is returned and the next read repeats the query.
                if (_availableMethods == null || _availableMethods.Count == 0)
                {
                    if (Research != null)
                    {
                        _availableMethods = new List<MethodNameData>();
                        if (OnQueryAvailableMethods != null)
                        {
                            OnQueryAvailableMethods(this);
                        }
                    }
                }

                return _availableMethods;
            }
            set
            {
                _availableMethods = value;
            }
        }

        public ObservableCollection<Comment> Comments
        {
            get
            {
                // Lazy load as in DirectiveBase.Comments: null means not loaded, and the provider
                // is asked to fill this line's comments.
                if (_comments == null)
                {
                    DataAccess.GetDataProvider<LISDataAccess.DataProviders.CommentProviders.ICommentsDP>().FillComments(this);
                }

                return _comments;
            }
            set { _comments = value; }
        }
        private DirectiveLineStatus _status;
        
        public DirectiveLineStatus Status
        {
            get { return _status; }
            set
            {
                // Reassigning the same status does nothing, so AvailableStatuses is kept and no
                // notification is raised.
                if (_status != value) 
                {
                    _status = value;
                    AvailableStatuses.Clear();
                    // Transition table: InWork may only go to Declined. Removed, Declined and
                    // Resampling may each go to the other two or to InWork. Any other status, such
                    // as New or NoMethod, leaves the list empty.
                    switch (_status)
                    {
                        case DirectiveLineStatus.InWork:
                            AvailableStatuses.Add(DirectiveLineStatus.Declined);
                            break;
                        case DirectiveLineStatus.Removed:
                            AvailableStatuses.Add(DirectiveLineStatus.Declined);
                            AvailableStatuses.Add(DirectiveLineStatus.Resampling);
                            AvailableStatuses.Add(DirectiveLineStatus.InWork);
                            break;
                        case DirectiveLineStatus.Declined:
                            AvailableStatuses.Add(DirectiveLineStatus.Removed);
                            AvailableStatuses.Add(DirectiveLineStatus.Resampling);
                            AvailableStatuses.Add(DirectiveLineStatus.InWork);
                            break;
                        case DirectiveLineStatus.Resampling:
                            AvailableStatuses.Add(DirectiveLineStatus.Declined);
                            AvailableStatuses.Add(DirectiveLineStatus.Removed);
                            AvailableStatuses.Add(DirectiveLineStatus.InWork);
                            break;
                    }
                    OnPropertyChanged(o => Status);
                }
            }
        }

        /// <summary>
        /// Created in the constructor, so the Status setter can clear it even when Method or Status
        /// is set in an object initializer. Only its contents change after that.
        /// </summary>
        public List<DirectiveLineStatus> AvailableStatuses { get; private set; }

        public DirectiveLine()
        {
            AvailableStatuses = new List<DirectiveLineStatus>();
        }
    }

    public class DirectiveListItem:BarcodableEntity,IDirectiveStatus,IDirectiveEntity,IPersonData
    {
        public bool IsAnyCito { get; set; }
        /// <summary>
        /// An int here, unlike the bool IsExternal on DirectiveBase.
        /// </summary>
        public int IsExternal { get; set; }

        public bool IsSanbac { get; set; }

        public DirectiveStatus Status { get; set; }

        /// <summary>
        /// Integer view of Status. The value is cast both ways without range checking, so an
        /// undefined number becomes an undefined enum value rather than an error.
        /// </summary>
        public int IntStatus {
            get { return (int) Status; }
            set { Status = (DirectiveStatus)value; }
        }

        public string CorporationName { get; set; }
        public string CustomerDepartmentName { get; set; }
        public string PaymentCategoryName { get; set; }

        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Returns the barcode as the display text.
        /// </summary>
        public override string ToString()
        {
            return Barcode;
        }

        #region IPersonData

        /// <summary>
        /// Computed on each read by FullInfo() from this item; it has no setter.
        /// </summary>
        public string PatientName => this.FullInfo();
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Patronymic { get; set; }

        public string PatientExternalId { get; set; }

        public DateTime? PatientBirthday { get; set; }
        public DateTime ModifiedOn { get; set; }
        /// <summary>
        /// Eleven flat columns numbered 00 to 10, matching the eleven slots of
        /// DirectiveBase.AdditionalDataSearchValues.
        /// </summary>
        public string AdditionalData00 { get; set; }
        public string AdditionalData01 { get; set; }
        public string AdditionalData02 { get; set; }
        public string AdditionalData03 { get; set; }
        public string AdditionalData04 { get; set; }
        public string AdditionalData05 { get; set; }
        public string AdditionalData06 { get; set; }
        public string AdditionalData07 { get; set; }
        public string AdditionalData08 { get; set; }
        public string AdditionalData09 { get; set; }
        public string AdditionalData10 { get; set; }

        #endregion

        public string SanbacObjectName { get; set; }
    }
}
