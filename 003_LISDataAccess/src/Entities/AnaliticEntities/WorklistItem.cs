/*
 * Worklist entities. WorklistItem groups one barcoded entry's directive lines with patient and
 * extra data, and splits those lines by devicability and status into device-bound, manual,
 * sendable and finished subsets. Its comments go through a CommentableWrapper created in the
 * constructor. WorklistItemDirectiveLine holds one line's research, method, device and status, and
 * raises change notifications for its derived device flags. WorklistItemQuery is a flat row with
 * patient name parts, barcodes and ids for one directive line.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using DataAccessBase;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.DriverManagerEntities;
using LISDataAccess.Entities.PersonEntities;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Entities.SampleEntities;

namespace LISDataAccess.Entities.AnaliticEntities
{
    public class WorklistItem : BarcodableEntity, ISampleComments, ICommentable, ICommentableEx
    {
        /// <summary>
        /// Holds the comment state, receiving this item at construction. Comments and CommentsCount
        /// forward to it.
        /// </summary>
        private readonly CommentableWrapper _wrapper;
        /// <summary>
        /// Cache for ManualDirectiveLinesExists. It is computed on the first read and never reset,
        /// so later edits to DirectiveLines do not change it.
        /// </summary>
        private bool? _manualDirectiveLinesExists;
        /// <summary>
        /// Cache for ResearchesInfo. Like the flag above, it is filled once and not cleared when
        /// the lines change.
        /// </summary>
        private string _researchesInfo;

        public WorklistItem()
        {
            DirectiveLines = new List<WorklistItemDirectiveLine>();
            _wrapper = new CommentableWrapper(this);
        }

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

        public string BiomaterialName { get; set; }

        /// <summary>
        /// Combines the cached manual flag with a live device check, so only the device half
        /// reflects later edits to the lines.
        /// </summary>
        public bool BothManualAndDevicableDirectiveLinesExists => ManualDirectiveLinesExists && DeviceableDirectiveLinesExists;

        public ObservableCollection<Comment> Comments
        {
            get { return _wrapper.Comments; }
            set
            {
                _wrapper.Comments = value;
                // Notifies only when the collection itself is replaced. Changes to items inside it
                // come through the ObservableCollection's own events.
                OnPropertyChanged(o => Comments);
            }
        }


        public int CommentsCount
        {
            get { return _wrapper.CommentsCount; }
            // Unlike the Comments setter, this one raises no change notification.
            set { _wrapper.CommentsCount = value; }
        }

        public string CustomerDepartment { get; set; }

        /// <summary>
        /// Lines still waiting for a device: any devicability except IsOnDevice, and not Ready,
        /// Internal or Approved.
        /// </summary>
        public IEnumerable<WorklistItemDirectiveLine> DeviceableDirectiveLines =>
            DirectiveLines.Where(
                o =>
                o.Devicability != DirlineDevicability.IsOnDevice && o.Status != DirectiveLineStatus.Ready &&
                o.Status != DirectiveLineStatus.Internal && o.Status != DirectiveLineStatus.Approved);


        /// <summary>
        /// Re-evaluates the filter on every read; nothing is cached.
        /// </summary>
        public bool DeviceableDirectiveLinesExists => DeviceableDirectiveLines.Any();

        /// <summary>
        /// Set to an empty list in the constructor. Every derived subset reads this collection, and
        /// LINQ's Where throws if it is null.
        /// </summary>
        public ICollection<WorklistItemDirectiveLine> DirectiveLines { get; set; }

        /// <summary>
        /// Only Ready or Approved lines. An Internal line falls into none of the status-based
        /// subsets, since each of the others excludes it.
        /// </summary>
        public IEnumerable<WorklistItemDirectiveLine> DirectiveLinesWithResults
            => DirectiveLines.Where(o => o.Status == DirectiveLineStatus.Ready || o.Status == DirectiveLineStatus.Approved);


        public bool DirectiveLinesWithResultsExists => DirectiveLinesWithResults.Any();

        public long IdBiomaterialType { get; set; }

        public long IdDirective { get; set; }


        /// <summary>
        /// Mirror of DeviceableDirectiveLines: the same status exclusions, but only IsOnDevice lines.
        /// </summary>
        public IEnumerable<WorklistItemDirectiveLine> ManualDirectiveLines =>
            DirectiveLines.Where(
                o =>
                o.Devicability == DirlineDevicability.IsOnDevice && o.Status != DirectiveLineStatus.Ready &&
                o.Status != DirectiveLineStatus.Internal && o.Status != DirectiveLineStatus.Approved);

        /// <summary>
        /// Example: with one IsOnDevice line in status Ready and one CanBeDeviced line in any other
        /// status, this is false while DeviceableDirectiveLinesExists is true. The result is cached
        /// on the first read.
        /// </summary>
        public bool ManualDirectiveLinesExists
        {
            get
            {
                if (!_manualDirectiveLinesExists.HasValue)
                {
                    _manualDirectiveLinesExists = ManualDirectiveLines.Any();
                }
                return _manualDirectiveLinesExists.Value;
            }
        }




        /// <summary>
        /// Write-only. A null value leaves all three patient fields unchanged. PatientNumber is set
        /// only when the person also implements IExternalId; otherwise it keeps its earlier value.
        /// </summary>
        public IPersonData Patient
        {
            set
            {
                if (value != null)
                {
                    PatientName = value.FullInfo();
                    var withExternal = value as IExternalId;
                    if (withExternal != null)
                    {
                        PatientNumber = withExternal.ExternalId;
                    }
                    PatientNameShort = value.ShortName();
                }
            }
        }

        public string PatientName { get; private set; }

        public string PatientNameShort { get; private set; }

        public string PatientNumber { get; set; }

        public string PaymentCategory { get; set; }

        /// <summary>
        /// Lists each line's ToString text, research then method, one per line. For example,
        /// research A with method X and research B with method Y give "A - X", a line break, then
        /// "B - Y". An empty list yields an empty string, which is cached as well.
        /// </summary>
        public string ResearchesInfo
        {
            get
            {
                if (_researchesInfo == null)
                {
                    var stringBuilder = new System.Text.StringBuilder();
                    foreach (WorklistItemDirectiveLine drLine in DirectiveLines)
                    {
                        // The separator goes before every line except the first, so the text has
                        // no trailing line break.
                        if (stringBuilder.Length != 0) stringBuilder.AppendLine();
                        stringBuilder.Append(drLine);
                    }
                    _researchesInfo = stringBuilder.ToString();
                }
                return _researchesInfo;
            }
        }

        public DateTime SamplingTime { get; set; }

        /// <summary>
        /// Counts only CanBeDeviced lines, whereas DeviceableDirectiveLines takes every value
        /// except IsOnDevice. Both apply the same status exclusions.
        /// </summary>
        public bool SendableDirectiveLinesExists => DirectiveLines.Count(o => o.Devicability == DirlineDevicability.CanBeDeviced &&
                                                                        o.Status != DirectiveLineStatus.Ready && 
                                                                        o.Status != DirectiveLineStatus.Internal && 
                                                                        o.Status != DirectiveLineStatus.Approved) > 0;
    }

    /// <summary>
    /// The debugger view uses Id, Name and Code, none of which are declared in this class.
    /// </summary>
    [DebuggerDisplay("{Id} - {Name} - {Code}")]
    public class WorklistItemDirectiveLine : BasicEntity
    {
        private DirlineDevicability _devicability;


        public IEnumerable<Device> AvailableDevices { get; set; }


        public bool CanBeDeviced => Devicability == DirlineDevicability.CanBeDeviced;


        public bool CanReaskResults { get; set; }

        public string DefaultDeviceName { get; set; }

        /// <summary>
        /// Raises notifications for CanBeDeviced and IsOnDevice as well, because both are computed
        /// from this value and have no setters of their own.
        /// </summary>
        public DirlineDevicability Devicability
        {
            get { return _devicability; }
            set
            {
                _devicability = value;
                OnPropertyChanged(o => Devicability);
                OnPropertyChanged(o => CanBeDeviced);
                OnPropertyChanged(o => IsOnDevice);
            }
        }

        public long? IdDefaultDevice { get; set; }

        public long IdMethod { get; set; }

        public long IdResearch { get; set; }

        public long? IdResearchGroup { get; set; }

        public long IdSample { get; set; }

        public bool IsCito { get; set; }

        public bool IsHighlighted { get; set; }

        public bool IsLoaded { get; set; }


        public bool IsOnDevice => Devicability == DirlineDevicability.IsOnDevice;

        public string MethodName { get; set; }

        public string ResearchGroupName { get; set; }

        public string ResearchName { get; set; }

        public DirectiveLineStatus Status { get; set; }

        /// <summary>
        /// WorklistItem.ResearchesInfo builds its text from this format.
        /// </summary>
        public override string ToString()
        {
            return ResearchName + " - " + MethodName;
        }
    }

    /// <summary>
    /// Because it implements IPersonData and IExternalId, a query row can be assigned to
    /// WorklistItem.Patient, which then takes PatientNumber from ExternalId.
    /// </summary>
    public class WorklistItemQuery : BasicEntity<long>, IPersonData, IPersonLastName, IExternalId
    {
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

        public string Barcode { get; set; }
        
        public string Barcode1 { get; set; }

        public string Barcode2 { get; set; }

        public string Barcode3 { get; set; }

        public string BiomaterialType { get; set; }

        public bool CanReRequestResults { get; set; }

        public bool CanResendDeviceOrder { get; set; }

        public bool CanSendDeviceOrder { get; set; }

        public string CustomerDepartment { get; set; }

        public long? DefaultDeviceId { get; set; }

        public string DefaultDeviceName { get; set; }

        public string ExternalId { get; set; }

        public string FirstName { get; set; }

        public long IdBiomaterialType { get; set; }

        public long IdDirective { get; set; }

        public long IdDirline { get; set; }

        public long? IdPatient { get; set; }

        public bool IsCito { get; set; }

        public bool IsHighlighted { get; set; }

        /// <summary>
        /// A stored flag here, whereas WorklistItemDirectiveLine derives IsOnDevice from
        /// Devicability.
        /// </summary>
        public bool IsOnDevice { get; set; }

        public string LastName { get; set; }


        public long MethodId { get; set; }

        public string MethodName { get; set; }

        public string Patronymic { get; set; }

        public string PaymentCategory { get; set; }


        public long ResearchId { get; set; }public string ResearchName { get; set; }

        public long ResearchOrder { get; set; }

        public int SampleCommentsCount { get; set; }

        public DateTime SamplingTime { get; set; }

        /// <summary>
        /// A raw int here, while WorklistItemDirectiveLine uses the DirectiveLineStatus enum.
        /// </summary>
        public int Status { get; set; }
    }
}
