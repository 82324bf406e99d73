/*
 * Full editable description of a laboratory method, built on MethodList. It adds the research, the
 * external lab, stage manuals, analyzer connection settings, biomaterial types, requirements,
 * input modules, limits and reference values. The constructor creates every observable collection,
 * and their setters are private, so they are never null. Edits to biomaterial types are raised as
 * a change of that property, and edits to input modules renumber each module's Order.
 * AdditionalXml round-trips AdditionalData through XmlShugar, and GetPropertyError runs the
 * method-specific validation only after the base checks pass.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;

using LISDataAccess.Entities.ResearchEntities;
using System.Collections.Generic;
using Wintellect.PowerCollections;
using LISDataAccess.Entities.TestEntities;
using LISDataAccess.Entities.ResultTypeEntities;
using LISDataAccess.Entities.BiomaterialTypeEntities;
using LISDataAccess.Entities.MethodCompatibilityEntities;
using LISDataAccess.Enums;
using Utilities.Helpers;
using LISDataAccess.Localization;
using LISDataAccess.Entities.RefCharacteristicEntities;
using LISDataAccess.Entities.RequirementEntities;
using LISDataAccess.Entities.AutoCalcEntities.Configuration;
using LISDataAccess.Entities.CorporationEntities;
using Utilities.XmlParsing;

namespace LISDataAccess.Entities.MethodEntities
{
    /// <summary>
    /// Метод
    /// </summary>
    public class Method : MethodList, IMethodFull
    {
        #region Свойства
        /// <summary>
        /// Исследвоание
        /// </summary>
        public ResearchLite Research { get; set; }
        /// <summary>
        /// Сторонняя лаборатория
        /// </summary>
        public CorporationList ExternalLab { get; set; }

        /// <summary>
        /// Инструкция для преаналитика
        /// </summary>
        public string PreAnalyticStageManual
        {
            get;
            set;
        }

        /// <summary>
        /// Инструкция для аналитика
        /// </summary>
        public string AnalyticStageManual
        {
            get;
            set;
        }

        /// <summary>
        /// Требования к памяти и файлам
        /// </summary>
        public string MemoryAdditionalInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Код метода
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Режим автоматической валидации образца
        /// </summary>
        public AutoValidationMode AutoValidationMode { get; set; }

        /// <summary>
        /// Backing field for MethodCompatibility, so the setter can compare the new value with the
        /// old one before it notifies.
        /// </summary>
        private MethodCompatibilityList _methodCompatibility;
        /// <summary>
        /// Анализатор(набор настроек подключения к анализаторам)
        /// </summary>
        public MethodCompatibilityList MethodCompatibility
        {
            get { return _methodCompatibility; }
            set
            {
                // Assigning the value it already holds raises no PropertyChanged, so rebinding the
                // same object does not wake listeners again.
                if(_methodCompatibility != value)
                {
                    _methodCompatibility = value;
                    OnPropertyChanged(o => MethodCompatibility);
                }
            }
        }

        /// <summary>
        /// Типы биоматериала
        /// </summary>
        public ObservableCollection<DefaultBiomaterialType> BiomaterialTypes { get; private set; }

        /// <summary>
        /// Требование вместе с типом биоматериала
        /// </summary>
        public ObservableCollection<Requirement> Requirements { get; private set; }

        /// <summary>
        /// Модули ввода данных вместе с полями исследований
        /// </summary>
        public ObservableCollection<MethodInputModule> InputModules { get; private set; }

        /// <summary>
        /// Референсы для фактора
        /// </summary>   
        public ObservableCollection<IResultTypeIntervalValue> TestLimitValues { get; private set; }

        /// <summary>
        /// Ограничения для значения исследований 
        /// Тест-метод + список ограничений
        /// для референской карты - MethodRefChar
        /// для референсного интервала - IResultTypeIntervalValue
        /// </summary>   
        public IDictionary<ITest, Pair<IEnumerable<MethodRefChar>, IEnumerable<IResultTypeIntervalValue>>> TestRefValues { get; set; }
        
        /// <summary>
        /// Все ControlText для рака в методе
        /// </summary>
        public ControlsInRack Controls { get; set; }

        /// <summary>
        /// Plain auto-property; unlike MethodCompatibility, it raises no change notification.
        /// </summary>
        public int RackSampleRepetition
        {
            get;
            set;
        }

        /// <summary>
        /// Настройки автоматических расчетов
        /// </summary>
        public AutoCalcConfiguration AutoCalcConfiguration { get; set; }

        /// <summary>
        /// Дополнительные настройки
        /// </summary>
        public MethodAdditionalData AdditionalData { get; set; }

        /// <summary>
        /// Дополнительные настройки(xml)
        /// </summary>
        public string AdditionalXml
        {
            // Serialized on every read, so the returned XML always matches the current
            // AdditionalData object and is never a cached string.
            get { return XmlShugar.GetXmlFromData(AdditionalData); }
            set
            {
                // A null XML gives a default MethodAdditionalData, whose AutoCompletionSettings
                // starts with AddSubResearch = true, so AdditionalData is not left null for a
                // record with no stored XML.
                AdditionalData = value != null ? XmlShugar.GetXmlData<MethodAdditionalData>(value) : new MethodAdditionalData();
            }
        }
        #endregion
        #region конструктор и методы
        /// <summary>
        /// Конструктор
        /// </summary>
        public Method()
        {
            // Default mode for a new method until loaded data overrides it.
            AutoValidationMode = AutoValidationMode.DoNothing;
            BiomaterialTypes = new ObservableCollection<DefaultBiomaterialType>();
            // Any add, remove or reset is raised as a change of the BiomaterialTypes property
            // itself, so its at-least-one rule in GetPropertyError can be re-evaluated by
            // listeners.
            BiomaterialTypes.CollectionChanged += (a, b) => OnPropertyChanged(o => BiomaterialTypes);
            // Requirements and TestLimitValues get no collection handler, so edits to them raise
            // no property notification from this class.
            Requirements = new ObservableCollection<Requirement>();
            InputModules = new ObservableCollection<MethodInputModule>();
            // Keeps module Order equal to position after every collection change.
            InputModules.CollectionChanged += OnInputModulesCollectionChanged;
            TestLimitValues = new ObservableCollection<IResultTypeIntervalValue>();
        }

        /// <summary>
        /// Rewrites Order for every module on every change, including Move and Remove. For example,
        /// removing the first of three modules leaves orders 0 and 1, so the orders stay contiguous
        /// from 0.
        /// </summary>
        private void OnInputModulesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            for (var i = 0; i < InputModules.Count;i++)
            {
                InputModules[i].Order = i;
            }
        }

        protected override string GetPropertyError(string propertyName)
        {
            // Errors from the base class take precedence, and the rules below are checked only
            // when the base reports none.
            string propertyError = base.GetPropertyError(propertyName);
            if(!String.IsNullOrEmpty(propertyError))
            {
                return propertyError;
            }
            // Each rule fires only when propertyName names that property; any other name falls
            // through to the empty string.
            if (propertyName == ExpressionHelper.GetPropetyName<object>(o => Research) && Research == null)
            {
                return ValidationErrors.NeedToSelectResearchForMethod;
            }

            if (propertyName == ExpressionHelper.GetPropetyName<object>(o => BiomaterialTypes) && BiomaterialTypes.Count == 0)
            {
                return ValidationErrors.NeedToSelectAtLeastOneBiomaterialType;
            }
            if(propertyName == ExpressionHelper.GetPropetyName<object>(o => TestLimitValues))
            {
                // One invalid interval value flags the whole collection, while an empty collection
                // counts as valid.
                if(TestLimitValues.Any(o => !o.IsValid))
                {
                    return ValidationErrors.TestLimitValuesHasErrors;
                }
            }
            // An empty string means the property has no error.
            return String.Empty;
        }
        #endregion
    }
}
