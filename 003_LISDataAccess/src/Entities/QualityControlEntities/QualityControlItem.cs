/*
 * Tracks one quality-control item: the research, method and test it checks, an ordered list of
 * stages, and per-stage statuses merged into one overall status. Setting Research clears and
 * reloads the method list through IQualityControlItemDP and rebuilds a virtualizing test list
 * filtered by research id and a fixed type filter, choosing a method or test when the choice is
 * clear. The constructor hooks PropertyChanged so Method or Test changes rerun ValidateEntity.
 * UpdateState looks at the last stage and appends the next one through InitializeStage, which
 * stamps the current user.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DataAccessBase;
using DataAccessBase.DataFilters;
using DataAccessBase.DataVirtualization;
using LISDataAccess.DataProviders.QualityControlProviders;
using LISDataAccess.DataProviders.TestProviders;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.ResearchEntities;
using LISDataAccess.Entities.TestEntities;
using LISDataAccess.Enums;
using LISDataAccess.Localization;
using System.Collections.Generic;
using Utilities.Helpers;

namespace LISDataAccess.Entities.QualityControlEntities
{
    public class QualityControlItem : BasicEntity, IQualityControlItem
    {
        /// <summary>
        /// Order matters: UpdateState reads only the last stage to decide what comes next.
        /// </summary>
        public ObservableCollection<QualityControlStage> Stages { get; private set; }

        public long IdQualityControlItemsPack { get; set; }

        public double B10 { get; set; }
        public double CV10 { get; set; }
        public double B20 { get; set; }
        public double CV20 { get; set; }

        #region Status

        /// <summary>
        /// Null for a stage means no result for it; GetStatus then moves on to earlier stages.
        /// </summary>
        public QualityControlStageStatus? ConvergenceStatus { get; set; }
        public QualityControlStageStatus? RepeatenceStatus { get; set; }
        public QualityControlStageStatus? ControlCardsBuildingStatus { get; set; }
        public QualityControlStageStatus? OperativeStatus { get; set; }

        /// <summary>
        /// Recomputed on each read from the four stage statuses, never stored.
        /// </summary>
        public QualityControlItemStatus Status
        {
            get { return GetStatus(ConvergenceStatus, RepeatenceStatus, ControlCardsBuildingStatus, OperativeStatus); }
        }

        #endregion

        #region links

        private MethodNFirstBM _method;
        public MethodNFirstBM Method
        {
            get
            {
                return _method;
            }
            set
            {
                if (_method != value)
                {
                    _method = value;
                    OnPropertyChanged(() => Method);
                }
            }
        }

        private TestList _test;
        public TestList Test
        {
            get { return _test; }
            set
            {
                if (_test != value)
                {
                    _test = value;
                    OnPropertyChanged(() => Test);
                }
            }
        }
        /// <summary>
        /// Holds the current research id, or null without a research; it is one of the filters the
        /// Tests collection is built with.
        /// </summary>
        private readonly EqualsFilterNullableValue<Int64> _researchFilter = new EqualsFilterNullableValue<long> { PropertyName = "ResearchFilter" };
        /// <summary>
        /// Always passed to the Tests collection together with the research filter.
        /// </summary>
        private readonly EqualsFilterValue<int> _numericTestFilter = new EqualsFilterValue<int> { PropertyName = "TypeFilter", Value = 3 };

        private ResearchLite _research;
        public ResearchLite Research
        {
            get { return _research; }
            set
            {
                if (_research != value)
                {
                    _research = value;
                    Method = null;
                    Test = null;

                    _methods = null;
                    _tests = null;
                    // Reset first so a null research leaves no stale id in the filter.
                    _researchFilter.Value = null;
                    if (_research != null)
                    {
                        // Set before Tests is read below, so the new collection is built while the
                        // filter holds this research's id.
                        _researchFilter.Value = _research.Id;
                        _methods = DataAccess.GetDataProvider<IQualityControlItemDP>().GetMethodsByResearch(_research.Id).ToArray();

                        if (_methods != null)
                        {
                            // Example: one method is taken as is; several with one marked default
                            // gives that one; several with none default leaves Method null and
                            // Error asking for a method.
                            if (_methods.Count() == 1)
                            {
                                Method = _methods.First();
                            }
                            else if (_methods.Any(o => o.IsDefault))
                            {
                                Method = _methods.First(o => o.IsDefault);
                            }
                        }

                        // Tests was reset above, so this read builds a new filtered collection; a
                        // test is chosen only when exactly one is found.
                        if (Tests.Count() == 1)
                        {
                            Test = Tests.First();
                        }
                    }

                    // Raised after Method and Test are settled so listeners see the complete new
                    // state.
                    OnPropertyChanged(() => Research);
                }
            }
        }

        private MethodNFirstBM[] _methods;

        [Obsolete]
        public MethodNFirstBM[] Methods
        {
            get { return _research == null ? null : _methods ?? (_methods = DataAccess.GetDataProvider<IQualityControlItemDP>().GetMethodsByResearch(_research.Id).ToArray()); }
        }

        private ICollection<TestList> _tests;

        [Obsolete]
        public ICollection<TestList> Tests
        {
            // A new collection is created once per research and reused until Research changes.
            get { return _research == null ? null : _tests ?? (_tests = new VirtualizingCollection<TestList, ITestListDP, long>(new IFilterValue[] { _researchFilter, _numericTestFilter })); }
        }

        #endregion

        public QualityControlItem()
        {
            Stages = new ObservableCollection<QualityControlStage>();
            // Only Method and Test changes trigger revalidation.
            PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "Method" || e.PropertyName == "Test")
                {
                    ValidateEntity();
                }
            };
            // Both are null at construction, so Error starts as NeedToSelectMethod.
            ValidateEntity();
        }

        public void ValidateEntity()
        {
            // Method is checked first, so only the first missing choice shows; empty Error means
            // valid.
            if (Method == null)
            {
                Error = ValidationErrors.NeedToSelectMethod;
                return;
            }

            if (Test == null)
            {
                Error = ValidationErrors.NeedToSelectTest;
                return;
            }

            Error = string.Empty;
        }

        /// <summary>
        /// Appends the next stage only when the last one allows it. Example: no stages adds
        /// convergence; calling again finds convergence still Initializing and adds nothing; once
        /// it is Success, repeatence is added. A last stage of another type, or any status other
        /// than Success (UserSuccess included), adds nothing.
        /// </summary>
        public void UpdateState()
        {
            var lastStage = Stages.LastOrDefault();
            if (lastStage == null)
            {
                InitializeConvergenceEstimation();
            }
            else
            {
                if (lastStage.Type == QualityControlStageType.ConvergenceEstimation)
                {
                    if (lastStage.Status == QualityControlStageStatus.Success)
                    {
                        InitializeRepeatenceEstimation();
                    }
                }
                else if (lastStage.Type == QualityControlStageType.ControlCardsBuilding)
                {
                    if (lastStage.Status == QualityControlStageStatus.Success)
                    {
                        InitializeOperativeQualityControl();
                    }
                }
            }
        }

        public void InitializeConvergenceEstimation()
        {
            InitializeStage(QualityControlStageType.ConvergenceEstimation);
        }
        public void InitializeRepeatenceEstimation()
        {
            InitializeStage(QualityControlStageType.RepeatenceEstimation);
        }
        public void InitializeOperativeQualityControl()
        {
            // Operative control starts with one analytic series instead of the default of ten.
            InitializeStage(QualityControlStageType.OperativeQualityControl, 1);
        }


        /// <summary>
        /// Uses a default of ten analytic series.
        /// </summary>
        public void InitializeStage(QualityControlStageType type)
        {
            InitializeStage(type, 10);
        }
        public void InitializeStage(QualityControlStageType type, int defaultAnalyticSerieCount)
        {

            // Each new stage starts as Initializing and records the name of
            // DataAccess.CurrentUser, so a current user must be set.
            var stage = new QualityControlStage
            {
                Type = type,
                AnalyticSerieCount = defaultAnalyticSerieCount,
                Status = QualityControlStageStatus.Initializing,
                User = DataAccess.CurrentUser.Name
            };
            Stages.Add(stage);
        }

        /// <summary>
        /// Checks stages from the latest to the earliest, and the first decisive result wins.
        /// Example: convergence Success with repeatence Failure gives RepeatenceEstimationFailure.
        /// A control cards building failure has no status of its own, so the earlier stages decide.
        /// </summary>
        public static QualityControlItemStatus GetStatus(QualityControlStageStatus? convergenceStatus
            , QualityControlStageStatus? repeatenceStatus, QualityControlStageStatus? controlCardsBuildingStatus, QualityControlStageStatus? operativeStatus)
        {
            if (operativeStatus == QualityControlStageStatus.Success || operativeStatus == QualityControlStageStatus.UserSuccess)
            {
                return QualityControlItemStatus.OperativeQualityControlSuccess;
            }
            if (operativeStatus == QualityControlStageStatus.Failure || operativeStatus == QualityControlStageStatus.UserFailure)
            {
                return QualityControlItemStatus.OperativeQualityControlFailure;
            }
            if (controlCardsBuildingStatus == QualityControlStageStatus.Success || controlCardsBuildingStatus == QualityControlStageStatus.UserSuccess)
            {
                return QualityControlItemStatus.ControlCardsBuildingComplete;
            }
            if (repeatenceStatus == QualityControlStageStatus.Success || repeatenceStatus == QualityControlStageStatus.UserSuccess)
            {
                return QualityControlItemStatus.RepeatenceEstimationSuccess;
            }
            if (repeatenceStatus == QualityControlStageStatus.Failure || repeatenceStatus == QualityControlStageStatus.UserFailure)
            {
                return QualityControlItemStatus.RepeatenceEstimationFailure;
            }
            if (convergenceStatus == QualityControlStageStatus.Success || convergenceStatus == QualityControlStageStatus.UserSuccess)
            {
                return QualityControlItemStatus.ConvergenceEstimationSuccess;
            }
            if (convergenceStatus == QualityControlStageStatus.Failure || convergenceStatus == QualityControlStageStatus.UserFailure)
            {
                return QualityControlItemStatus.ConvergenceEstimationFailure;
            }
            return QualityControlItemStatus.None;
        }

        internal enum RepeatenceState
        {
            PhaseOneInWork,
            PhaseOneDone,
            PhaseTwoInWork,
            PhaseTwoDone
        }

    }
}
