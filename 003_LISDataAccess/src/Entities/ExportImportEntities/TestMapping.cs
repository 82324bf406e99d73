/*
 * Сущность отображения теста. Представляет собой связку Исследование-Метод-Тест.
 * 
 * Атрибуты:
 *	 Research - исследование 
 *   Method - метод
 *   Test - тест
 *   ExternalCode - код для отображения
 *   Methods - список методов в исследовании
 *   Tests - список тестов в исследовании
 */
namespace LISDataAccess.Entities.ExportImportEntities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DataAccessBase.DataFilters;
    using DataAccessBase.DataVirtualization;
    using LISDataAccess.Entities.Base;
    using LISDataAccess.Entities.MeasureUnitEntities;
    using LISDataAccess.Entities.MethodEntities;
    using LISDataAccess.Entities.ResearchEntities;
    using LISDataAccess.Entities.TestEntities;
    using LISDataAccess.DataProviders.MeasureUnitProviders;
    using LISDataAccess.DataProviders.MethodProviders;
    using LISDataAccess.DataProviders.TestProviders;

    /// <summary>
    ///  Представлять связку Исследование-Метод-Тест
    /// </summary>
    public class TestMapping : BasicEntity
    {
        /// <summary>
        /// Фильтр по исследованию
        /// </summary>
        private readonly EqualsFilterNullableValue<long> _researchFilter = new EqualsFilterNullableValue<long> { PropertyName = "ResearchFilter" };

        /// <summary>
        /// Исследование
        /// </summary>
        private ResearchLite _research;

        /// <summary>
        /// Метод
        /// </summary>
        private MethodNameData _method;

        /// <summary>
        /// Тест
        /// </summary>
        private TestList _test;

        /// <summary>
        /// MU полученного результат анализатора
        /// </summary>
        private MeasureUnitList _measureUnit;

        /// <summary>
        /// Список методов в текущем исследовании
        /// </summary>
        private IEnumerable<MethodNameData> _methods;

        /// <summary>
        /// Список тестов в текушем исследовании
        /// </summary>
        private IEnumerable<TestList> _tests;

        /// <summary>
        /// Код теста для отображения
        /// </summary>
        private string _externalTestCode;

        /// <summary>
        /// Список mu в текущем тесте
        /// </summary>
        private IEnumerable<MeasureUnitList> _measureUnits;

        /// <summary>
        /// Инициализирует новый екземпляр класса <see cref="TestMapping"/> class
        /// </summary>
        public TestMapping()
        {
        }

        /// <summary>
        /// Инициализирует новый екземпляр класса <see cref="TestMapping"/> class
        /// </summary>
        /// <param name="researchLite">Исследование, по которому отображяются тесты</param>
        public TestMapping(ResearchLite researchLite)
        {
            // Only the filter is set here, without loading methods or picking defaults as the
            // Research setter does; the Methods getter loads them lazily later.
            _research = researchLite;
            if (researchLite != null)
            {
                _researchFilter.Value = researchLite.Id;
            }
        }

        /// <summary>
        /// Исследование
        /// </summary>
        public ResearchLite Research
        {
            get
            {
                return _research;
            }

            set
            {
                // Reassigning the same research is a no-op, so the current Method and Test survive
                // and no data provider call is made.
                if (_research != value)
                {
                    _research = value;
                    // Method and Test are cleared through their setters so listeners are notified
                    // and the Test setter also drops the cached measure units.
                    Method = null;
                    Test = null;
                    _methods = null;
                    _tests = null;
                    // The filter is nulled first so that a null research leaves no stale research
                    // id behind for the test list.
                    _researchFilter.Value = null;
                    if (_research != null)
                    {
                        _researchFilter.Value = _research.Id;
                        // Methods are loaded eagerly here, rather than through the lazy getter, so
                        // a default can be chosen right away.
                        _methods = DataAccess.GetDataProvider<IMethodQueryDP>().GetMethodsByResearch(_research.Id, false);
                        if (_methods != null)
                        {
                            // A single method is picked even if it is not flagged as default;
                            // otherwise the first default one wins, and with none the method stays
                            // null.
                            if (_methods.Count() == 1)
                            {
                                Method = _methods.First();
                            }
                            else if (_methods.Any(o => o.IsDefault))
                            {
                                Method = _methods.First(o => o.IsDefault);
                            }
                        }

                        // Tests was just reset to null, so this builds a new virtualizing
                        // collection over the updated filter; a lone test is selected
                        // automatically.
                        if (Tests.Count() == 1)
                        {
                            Test = Tests.First();
                        }
                    }

                    OnPropertyChanged(o => Methods);
                    OnPropertyChanged(o => Tests);
                    // Raised last, after Method and Test have already raised their own
                    // notifications.
                    OnPropertyChanged(o => Research);
                }
            }
        }

        /// <summary>
        /// Метод
        /// </summary>
        public MethodNameData Method
        {
            get
            {
                return _method;
            }

            set
            {
                // Reference comparison: the same instance raises no notification.
                if (_method != value)
                {
                    _method = value;
                    OnPropertyChanged(o => Method);
                }
            }
        }

        /// <summary>
        /// Тест
        /// </summary>
        public TestList Test
        {
            get
            {
                return _test;
            }

            set
            {
                if (_test != value)
                {
                    _test = value;
                    // The cached unit list belongs to the previous test and is reloaded on the
                    // next MeasureUnits read. MeasureUnit itself is left as it was.
                    _measureUnits = null;
                    OnPropertyChanged(o => Test);
                    // Raised explicitly because MeasureUnits has no setter of its own.
                    OnPropertyChanged(o => MeasureUnits);
                }
            }
        }

        /// <summary>
        /// MU полученного результат анализатора
        /// </summary>
        public MeasureUnitList MeasureUnit
        {
            get
            {
                return _measureUnit;
            }

            set
            {
                if (_measureUnit != value)
                {
                    _measureUnit = value;
                    OnPropertyChanged(o => MeasureUnit);
                }
            }
        }

        /// <summary>
        /// Список методов
        /// </summary>
        public IEnumerable<MethodNameData> Methods
        {
            get
            {
                // Null until a research is chosen; bindings should expect null, not an empty list.
                if (_research == null)
                {
                    return null;
                }

                // Cached after the first load; the cache is cleared only when Research changes.
                return _methods ?? (_methods = DataAccess.GetDataProvider<IMethodQueryDP>().GetMethodsByResearch(_research.Id, false));
            }
        }

        /// <summary>
        /// Список тестов
        /// </summary>
        public IEnumerable<TestList> Tests
        {
            get
            {
                // Created even when no research is set; the filter value is then null.
                return _tests ?? (_tests = new VirtualizingCollection<TestList, ITestListDP, long>(_researchFilter));
            }
        }

        /// <summary>
        /// Код для отображения
        /// </summary>
        public string ExternalCode
        {
            get
            {
                return _externalTestCode;
            }

            set
            {
                if (_externalTestCode != value)
                {
                    _externalTestCode = value;
                    OnPropertyChanged(o => ExternalCode);
                }
            }
        }

        /// <summary>
        /// MeasureUnit для выбранного теста
        /// </summary>
        public IEnumerable<MeasureUnitList> MeasureUnits
        {
            get
            {
                // Null until a test is chosen.
                if (_test == null)
                {
                    return null;
                }

                // A null result is not cached and is requested again on every read.
                return _measureUnits ?? (_measureUnits = DataAccess.GetDataProvider<IMeasureUnitListDP>().GetByTest(_test.Id));
            }
        }
    }
}
