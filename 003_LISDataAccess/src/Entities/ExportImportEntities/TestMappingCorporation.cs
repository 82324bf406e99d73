/*
 * Сущность отображения теста для компании.
 * 
 * Атрибуты:
 *   TestMappings - сществующие отображения для компании
 *   ImportCode - код компании для импорта
 *   ExportCode - код компании для экспорта
 */
namespace LISDataAccess.Entities.ExportImportEntities
{
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using LISDataAccess.Entities.Base;
    using LISDataAccess.Entities.CorporationEntities;
    using LISDataAccess.Localization;

    /// <summary>
    ///  Представлять связку Компания-Исследование-Метод-Тест
    /// </summary>
    public class TestMappingCorporation : NameEntity, ICorporationExportCode, ITestMappingCorporation
    {
        /// <summary>
        /// Код для импорта
        /// </summary>
        private string _importCode;

        /// <summary>
        /// Код для экспорта
        /// </summary>
        private string _exportCode;

        /// <summary>
        /// Инициализирует новый екземпляр класса <see cref="TestMappingCorporation"/> class
        /// </summary>
        public TestMappingCorporation()
        {
            TestMappings = new ObservableCollection<TestMapping>();
            // TestMappings has a private setter, so this one handler on the collection stays
            // attached and every later Add or Remove reaches it.
            TestMappings.CollectionChanged += OnTestMappingsCollectionChanged;
        }

        /// <summary>
        /// Код для импорта
        /// </summary>
        public string ImportCode
        {
            get
            {
                return _importCode;
            }

            set
            {
                // Skips the notification when the value is unchanged, so setting the same code
                // again raises no redundant change.
                if (_importCode != value)
                {
                    _importCode = value;
                    OnPropertyChanged(o => ImportCode);
                }
            }
        }

        /// <summary>
        /// Код для экспорта
        /// </summary>
        public string ExportCode
        {
            get
            {
                return _exportCode;
            }

            set
            {
                // Unlike ImportCode, an empty export code is not reported by GetPropertyError.
                if (_exportCode != value)
                {
                    _exportCode = value;
                    OnPropertyChanged(o => ExportCode);
                }
            }
        }

        /// <summary>
        /// Список с отображаемыми тестами 
        /// </summary>
        public ObservableCollection<TestMapping> TestMappings { get; private set; }

        /// <summary>
        /// Обработчик события изменения колекции TestMappings
        /// </summary>
        /// <param name="sender">Объект (коллекция тестов) в которой произошло изменение</param>
        /// <param name="e">Парамметры события</param>
        private void OnTestMappingsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove adjust per-item subscriptions and revalidate; Replace, Move and
            // Reset return early without touching subscriptions or running validation.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (TestMapping o in e.NewItems)
                    {
                        // Each added mapping now revalidates the whole set when its code,
                        // research, method or test changes.
                        o.PropertyChanged += OnTestMappingPropertyChanged;
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (TestMapping o in e.OldItems)
                    {
                        // Detaching stops a removed mapping from triggering validation of a
                        // collection it no longer belongs to.
                        o.PropertyChanged -= OnTestMappingPropertyChanged;
                    }

                    break;
                default:
                    return;
            }

            // Runs after the subscription changes so errors reflect the new membership; e.g.
            // removing one of two mappings that share a code clears the duplicate error on the
            // other, if nothing else is wrong with it.
            ValidateMappings();
        }

        /// <summary>
        /// Обработчик события изменения поля <see cref="TestMapping"/>
        /// </summary>
        /// <param name="sender">Объект <see cref="TestMapping"/> в котором произошло событие</param>
        /// <param name="e">Параметры события события</param>
        private void OnTestMappingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Error is not among the watched names, so the Error assignments made by
            // ValidateMappings do not re-enter here; a Research change also resets Method and
            // Test, so one edit can run validation several times.
            if (e.PropertyName == Utilities.Helpers.ExpressionHelper.GetPropetyName<TestMapping>(o => o.ExternalCode)
                || e.PropertyName == Utilities.Helpers.ExpressionHelper.GetPropetyName<TestMapping>(o => o.Research)
                || e.PropertyName == Utilities.Helpers.ExpressionHelper.GetPropetyName<TestMapping>(o => o.Method)
                || e.PropertyName == Utilities.Helpers.ExpressionHelper.GetPropetyName<TestMapping>(o => o.Test))
            {
                ValidateMappings();
            }
        }

        /// <summary>
        /// Проверяет коректны ли тесты для связывания
        /// </summary>
        private void ValidateMappings()
        {
            // These queries are deferred and re-run on each enumeration. Each mapping ends with
            // one message by precedence: a missing test overwrites a missing code, and both
            // uniqueness checks skip items already flagged.
            var emptyCode = TestMappings.Where(o => string.IsNullOrEmpty(o.ExternalCode));
            foreach (var o in emptyCode)
            {
                o.Error = ValidationErrors.NeedToFillTestCode;
            }

            var emptyTest = TestMappings.Where(o => o.Test == null);
            foreach (var o in emptyTest)
            {
                o.Error = ValidationErrors.NeedToFillTest;
            }

            // Pairwise comparison, quadratic in the number of mappings. Example: A and B both
            // coded X with tests set get NotUniqueTestExternalCode, while a third item with an
            // empty code keeps its fill-in error.
            var notuniqueCode = TestMappings.Where(o => TestMappings.Any(x => x.ExternalCode == o.ExternalCode && x != o));
            notuniqueCode = notuniqueCode
                .Except(emptyCode)
                .Except(emptyTest);
            foreach (var o in notuniqueCode)
            {
                o.Error = ValidationErrors.NotUniqueTestExternalCode;
            }

            // Duplicates on the research, method and test triple are reported only for items not
            // already flagged for an empty or repeated code.
            var notUnique = TestMappings.Where(o => TestMappings.Any(x => x.Research == o.Research && x.Method == o.Method && x.Test == o.Test && x != o));
            notUnique = notUnique
                .Except(notuniqueCode)
                .Except(emptyCode)
                .Except(emptyTest);
            foreach (var o in notUnique)
            {
                o.Error = ValidationErrors.NotUniqueResearchMethodTest;
            }

            // An item lacking both code and test appears twice here; that only affects the count,
            // which just needs to exceed zero.
            var wrongItems = emptyCode.Concat(notuniqueCode).Concat(notUnique).Concat(emptyTest);

            if (wrongItems.Count() > 0)
            {
                // Entity-level error under a fixed key, so the same key removes it once all
                // mappings pass.
                AddError("MappingsValidationError", "MappingsValidationError");
            }
            else
            {
                RemoveError("MappingsValidationError");
            }

            // Remaining items get their message cleared, dropping errors left by earlier runs.
            var okItems = TestMappings.Except(wrongItems);
            foreach (var o in okItems)
            {
                o.Error = string.Empty;
            }
        }

        /// <summary>
        /// Возвращяет ошибку проверки для конкретного поля
        /// </summary>
        /// <param name="propertyName">Название поля</param>
        /// <returns>Ошибка проверки поля</returns>
        protected override string GetPropertyError(string propertyName)
        {
            // An empty or null ImportCode is the only case reported here; every other property,
            // ExportCode included, falls through to the base check.
            if (propertyName == Utilities.Helpers.ExpressionHelper.GetPropetyName(o => ImportCode)
                && string.IsNullOrEmpty(ImportCode))
            {
                return ValidationErrors.NeedToFillCorporationImportCode;
            }

            return base.GetPropertyError(propertyName);
        }
    }
}
