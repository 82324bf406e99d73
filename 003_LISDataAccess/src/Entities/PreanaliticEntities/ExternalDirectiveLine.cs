/*
 * Editable external referral entry tied to one sample. It owns a nested Sample that points back to
 * it, a list of directive lines, and lazily filled lists of researches and profiles that can still
 * be added. Those lists come from caller-supplied delegates and are requested only once the sample
 * has a biomaterial type. Changing the sample's biomaterial type clears the selections, the
 * available lists and all lines, then raises a change for the Researches code string. Comments,
 * barcode and biomaterial comments are passed straight through to the sample.
 */
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.ResearchEntities;
using LISDataAccess.Entities.ResearchProfileEntities;
using LISDataAccess.Entities.ResultTypeEntities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace LISDataAccess.Entities.PreanaliticEntities
{
    /// <summary>
    /// Направление(внешнее)
    /// </summary>
    public class ExternalDirectiveLine : BasicEntity, ICommentable, LISDataAccess.Entities.SamplingEntities.ISamplingLine
    {
        #region Поля и свойства
        /// <summary>
        /// Коды исследований (через запятую)
        /// </summary>
        public string Researches
        {
            // Builds the research codes in line order, comma-separated with no spaces: codes A1
            // and B2 give "A1,B2", and no lines give "". Every line is expected to have its
            // Research set.
            get
            {
                var sb = new StringBuilder();
                var isFirst = true;
                foreach (DirectiveLine line in Lines)
                {
                    if (isFirst)
                    {
                        sb.Append(line.Research.Code);
                        isFirst = false;
                    }
                    else
                    {
                        sb.AppendFormat(",{0}", line.Research.Code);
                    }
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// Список доступных исследований для добавления
        /// </summary>
        public List<ResearchLite> AvailableResearches
        {
            get
            {
                // While a query delegate runs, this flag makes reads of either available list from
                // inside the handler return the current list instead of starting another query.
                // The flag is shared by researches and profiles.
                if (!_isqeuering)
                {
                    // A null or empty list is queried again, so an empty result is requested anew
                    // on every read until the handler fills it.
                    if (_availableResearches == null || _availableResearches.Count == 0)
                    {
                        // Without a biomaterial type the current value is returned unchanged, and
                        // it can be null after a biomaterial change.
                        if (LineSample != null && LineSample.BiomaterialType != null)
                        {
                            _isqeuering = true;
                            // A fresh empty list is stored before the delegate is called, so the
                            // handler fills this list or assigns a new one through the setter;
                            // nothing is returned from the call.
                            _availableResearches = new List<ResearchLite>();
                            if (OnQueryAvailableResearches != null)
                                OnQueryAvailableResearches(this);
                            _isqeuering = false;
                        }
                    }
                }
                return _availableResearches;
            }
            set
            {
                _availableResearches = value;
            }
        }
        /// <summary>
        /// Выбранное исследование(в списке доступных)
        /// </summary>
        public ResearchLite SelectedResearch
        {
            get
            {
                return _selectedResearch;
            }
            set
            {
                _selectedResearch = value;
                OnPropertyChanged(o => SelectedResearch);
            }
        }
        /// <summary>
        /// Список доступных профилей для добавления
        /// </summary>
        public List<ResearchProfileList> AvailableProfiles
        {
            get
            {
                if (!_isqeuering)
                {
                    if (_availableProfiles == null || _availableProfiles.Count == 0)
                    {

                        // Same lazy query as AvailableResearches, but using the profiles delegate
                        // and its own cached list.
                        if (LineSample != null && LineSample.BiomaterialType != null)
                        {
                            _isqeuering = true;
                            _availableProfiles = new List<ResearchProfileList>();
                            if (OnQueryAvailableProfiles != null)
                                OnQueryAvailableProfiles(this);
                            _isqeuering = false;
                        }
                    }
                }
                return _availableProfiles;
            }
            set
            {
                _availableProfiles = value;
            }
        }
        /// <summary>
        /// Выбранный профиль(из списка доступных)
        /// </summary>
        public ResearchProfileList SelectedProfile
        {
            get
            {
                return _selectedProfile;
            }
            set
            {
                _selectedProfile = value;
                OnPropertyChanged(o => SelectedProfile);
            }
        }
        /// <summary>
        /// Ограничения для значения исследований
        /// </summary>
        public ObservableCollection<IRefCharResultTypeValue> RefCharValues
        {
            get; private set;
        }
        /// <summary>
        /// Created once in the constructor and never replaced, so the PropertyChanged subscription
        /// made there stays attached to the sample this entry exposes.
        /// </summary>
        private readonly Sample _lineSample;
        /// <summary>
        /// Образец
        /// </summary>
        public Sample LineSample
        {
            get
            {
                return _lineSample;
            }
        }
        /// <summary>
        /// Re-entrancy guard for both lazy list getters.
        /// </summary>
        private bool _isqeuering;
        /// <summary>
        /// Делегат для получения списка доступных иследований(если не задано, список доступных исследований всегда пуст)
        /// </summary>
        public Action<ExternalDirectiveLine> OnQueryAvailableResearches;
        /// <summary>
        /// Cached research query result; it is null after a biomaterial change until the next read
        /// with a biomaterial type set.
        /// </summary>
        private List<ResearchLite> _availableResearches;
        private ResearchLite _selectedResearch;



        /// <summary>
        /// Делегат для получения списка доступных профилей(если не задано, список доступных профилей всегда пуст)
        /// </summary>
        public Action<ExternalDirectiveLine> OnQueryAvailableProfiles;

        private List<ResearchProfileList> _availableProfiles;
        private ResearchProfileList _selectedProfile;
        #endregion
        /// <summary>
        /// Starts with an empty delegate, so the event can be raised without a null check even when
        /// nobody has subscribed.
        /// </summary>
        public event Action<ExternalDirectiveLine, NotifyCollectionChangedEventArgs> LinesCollectionChanged = delegate { };
        public ExternalDirectiveLine()
        {
            // The empty list still counts as empty, so the first read with a biomaterial type set
            // runs the query.
            AvailableResearches = new List<ResearchLite>();
            Lines = new ObservableCollection<DirectiveLine>();
            Lines.CollectionChanged += OnLinesCollectionChanged;
            RefCharValues = new ObservableCollection<IRefCharResultTypeValue>();

            // The sample is created after Lines exists, because its biomaterial handler clears
            // Lines.
            _lineSample = new Sample(this);
            LineSample.PropertyChanged += OnLineSamplePropertyChanged;
        }

        /// <summary>
        /// Re-raises Lines changes with this entry as the first argument, so subscribers know which
        /// referral changed.
        /// </summary>
        private void OnLinesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            LinesCollectionChanged(this, e);
        }

        private void OnLineSamplePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of biomaterial type resets the entry; other sample property changes
            // are ignored.
            if (e.PropertyName == Utilities.Helpers.ExpressionHelper.GetPropetyName<Sample>(o => o.BiomaterialType))
            {
                SelectedResearch = null;
                SelectedProfile = null;
                // Setting the lists to null rather than empty makes the next getter read query
                // again for the new biomaterial.
                AvailableResearches = null;
                AvailableProfiles = null;
                // Clear raises a Reset through LinesCollectionChanged before the Researches
                // notification below.
                Lines.Clear();
                OnPropertyChanged(o => Researches);
            }
        }

        /// <summary>
        /// Sample subclass that keeps a link back to its owning entry. Its constructor is protected
        /// internal, and ExternalDirectiveLine creates it in its own constructor.
        /// </summary>
        public class Sample : SampleEntities.Sample
        {
            private readonly ExternalDirectiveLine _parent;
            /// <summary>
            /// Родительская направление
            /// </summary>
            public ExternalDirectiveLine Parent
            {
                get { return _parent; }
            }

            protected internal Sample(ExternalDirectiveLine line)
            {
                _parent = line;
            }
        }

        #region Внешние исследования
        /// <summary>
        /// Список строк направления
        /// </summary>
        public ObservableCollection<DirectiveLine> Lines { get; set; }
        #endregion

        #region Реализация ISamplingLine
        /// <summary>
        /// Список комментариев
        /// </summary>
        public ObservableCollection<Comment> Comments
        {
            get
            {
                // Comments live on the sample, so this entry and its sample always expose the same
                // collection.
                return LineSample.Comments;
            }
            set
            {
                LineSample.Comments = value;
            }
        }

        /// <summary>
        /// Список комментариев(из типа биоматериала)
        /// </summary>
        public ObservableCollection<Comment> BiomaterialTypeComments
        {
            get
            {
                return LineSample.BiomaterialTypeComments;
            }
        }

        /// <summary>
        /// Перенести комментарии биоматериала в комментарии пробирки
        /// </summary>
        public void MergeBiomaterialTypeComments()
        {
            // Adds each biomaterial type comment to the sample comments without a duplicate check,
            // so a second call adds them again. The source collection is not changed.
            foreach (var comment in BiomaterialTypeComments)
            {
                Comments.Add(comment);
            }
        }

        /// <summary>
        /// Штриход пробирки
        /// </summary>
        public string Barcode
        {
            get { return LineSample.Barcode; }
            set { LineSample.Barcode = value; }
        }

        /// <summary>
        /// Штрикодов нет у пробирки
        /// </summary>
        public bool IsBarcodeSampleEmpty
        {
            // A null or empty barcode both count as having no barcode.
            get { return String.IsNullOrEmpty(LineSample.Barcode); }
        }


        #endregion
    }
}
