/*
 * Represents a sample tube with barcodes, biomaterial type, laboratory branch, sampling and
 * receive times, and comments loaded on demand. Most setters store the value and raise a change
 * event. Comments and BiomaterialTypeComments share one lazy load through the comments data
 * provider. That load splits the loaded list into general comments and comments whose Flags is
 * above zero. SamplingDate records whether it has changed since construction.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;

using DataAccessBase;

using LISDataAccess.DataProviders.CommentProviders;
using LISDataAccess.Entities.BiomaterialTypeEntities;
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.LocusEntities;

using Utilities.Helpers;

namespace LISDataAccess.Entities.SampleEntities
{
    public class Sample : BarcodableEntity, ISample, ISampleComments
    {
        public static readonly char[] Separators = { ';', '/', '\\', '|', '^' };

        private string _externalCode;

        /// <summary>
        /// The SamplingDate setter flags any change, and DateTime.Now always differs from the
        /// field's default date, so the flag is reset afterwards. Only later changes count as
        /// different.
        /// </summary>
        public Sample()
        {
            SamplingDate = DateTime.Now;

            _isDifferentSamplingDate = false;
        }
        
        /// <summary>
        /// Наружный штрих-код 
        /// </summary>
        public string ExternalCode
        {
            get { return _externalCode; }
            set
            {
                _externalCode = value;
                OnPropertyChanged(o => ExternalCode);
            }
        }

        /// <summary>
        /// Тип пробирки для отбора
        /// </summary>
        public BiomaterialTypeSelection BiomaterialType
        {
            get { return _biomaterialType; }
            set
            {
                _biomaterialType = value;
                OnPropertyChanged(o => BiomaterialType);
            }
        }

        /// <summary>
        /// Ветвь лаборатории ответственой за первичное исследование пробирки
        /// </summary>
        public Locus Locus
        {
            get { return _locus; }
            set
            {
                _locus = value;
                OnPropertyChanged(o => Locus);
            }
        }

        /// <summary>
        /// Ветвь лаборатории ответственой за первичное исследование пробирки
        /// </summary>
        public string LocusText
        {
            get { return _locusText; }
            set
            {
                _locusText = value;
                OnPropertyChanged(o => LocusText);
            }
        }

        /// <summary>
        /// Asks the comments provider to fill this sample. If _sampleComments was then set,
        /// comments with Flags above zero are copied into a new collection and removed from the
        /// general list. The loop iterates the new collection, not the list it removes from. If
        /// _sampleComments stays null, both collections stay null and every read calls the provider
        /// again.
        /// </summary>
        private void InitComments()
        {
            DataAccess.GetDataProvider<ICommentsDP>().FillComments(this);

            if (_sampleComments != null)
            {
                _biomaterialTypeComments = new ObservableCollection<Comment>(_sampleComments.Where(o => o.Flags > 0));

                foreach (var repeatComment in _biomaterialTypeComments)
                {
                    _sampleComments.Remove(repeatComment);
                }
            }
        }

        /// <summary>
        /// Комментарии
        /// </summary>
        public ObservableCollection<Comment> Comments
        {
            get
            {
                if (_sampleComments == null)
                {
                    InitComments();
                }

                return _sampleComments;
            }
            // Stores the list as given, without splitting out biomaterial type comments and
            // without a change event.
            set
            {
                _sampleComments = value;
            }
        }

        /// <summary>
        /// Комментарии к пробирке
        /// </summary>
        public ObservableCollection<Comment> BiomaterialTypeComments
        {
            // Reading this first also triggers the shared load, which fills Comments too.
            get
            {
                if (_biomaterialTypeComments == null)
                {
                    InitComments();
                }

                return _biomaterialTypeComments;
            }
        }

        /// <summary>
        /// False after construction until SamplingDate is set to a different value; nothing here
        /// clears it again.
        /// </summary>
        public bool IsDifferentSamplingDate { get { return _isDifferentSamplingDate; } }

        /// <summary>
        /// Время взятия пробирки 
        /// </summary>
        public DateTime SamplingDate
        {
            get { return _samplingDate; }
            // Only a value different from the current one sets the flag and raises the event.
            set
            {
                if (!_samplingDate.Equals(value))
                {
                    _isDifferentSamplingDate = true;
                    _samplingDate = value;
                    OnPropertyChanged(o => SamplingDate);
                }
            }
        }

        /// <summary>
        /// Время получения образца в лаборатории с указанием даты
        /// </summary>
        public DateTime? RecieveTime
        {
            get
            {
                return _recieveTime;
            }
            set
            {
                _recieveTime = value;
                OnPropertyChanged(o => RecieveTime);
            }
        }

        #region underlying fields

        private BiomaterialTypeSelection _biomaterialType;

        private LocusEntities.Locus _locus;

        private string _locusText;

        private ObservableCollection<Comment> _sampleComments;

        private ObservableCollection<Comment> _biomaterialTypeComments;

        private bool _isDifferentSamplingDate;

        private DateTime _samplingDate;
        
        private DateTime? _recieveTime;

        #endregion underlying fields
}
}
