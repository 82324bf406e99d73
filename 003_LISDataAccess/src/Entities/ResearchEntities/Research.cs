/*
 * Full research definition: code, group, print blank, default method, alternative methods and an
 * observable list of tests. The Tests setter keeps a CollectionChanged handler on the current list
 * only. That handler renumbers test Order, carries replaced tests into the input modules of Method
 * entries among Methods, and raises a Tests property change. Validation adds required-code and
 * non-empty-tests rules after the base checks.
 */
namespace LISDataAccess.Entities.ResearchEntities {
	#region + Using +

	using System.Collections.ObjectModel;
	using System.Collections.Specialized;
	using System.Linq;

	using DataAccessBase;
	using Entities.MethodEntities;
	using Entities.ReportFileEntities;
	using Entities.ResearchGroupEntities;
	using Entities.TestEntities;
	using Localization;
	using Base;
	using Utilities.Helpers;

	#endregion

	/// <summary>Исследование</summary>
	public class Research : NameDescriptionEntity, IResearchFull {
		/// <summary>Код</summary>
		public string Code { get; set; }

		/// <summary>Группа</summary>
		public ResearchGroup ResearchGroup { get; set; }
		public ReportFile ResultPrintBlank { get; set; }

		/// <summary>Метод по умолчанию</summary>
		private BasicEntity<long> _defaultMethod;

		/// <summary>
		/// A property change is raised only when the assigned value differs from the current one.
		/// </summary>
		public BasicEntity<long> DefaultMethod {
			get { return _defaultMethod; }
			set {
				if (_defaultMethod != value) {
					_defaultMethod = value;
					OnPropertyChanged(o => DefaultMethod);
				}
			}
		}

		/// <summary>Альтернативные методы</summary>
		public ObservableCollection<MethodList> Methods { get; set; }

		/// <summary>Исследуемые показателии</summary>
		private ObservableCollection<ResearchTest> _tests;

		public ObservableCollection<ResearchTest> Tests {
			get {
				return _tests;
			}
			// Assigning the same instance does nothing; otherwise the handler moves from the old
			// collection to the new one, so edits to a discarded list no longer trigger it.
			set {
				if (!ReferenceEquals(_tests, value)) {
					if (_tests != null)
						_tests.CollectionChanged -= OnTestsCollectionChanged;
					_tests = value;
					// Once the handler is attached, every add, remove, move or replace resets each
					// Order to its list position; removing the first of three tests leaves Orders
					// 0 and 1.
					if (value != null)
						_tests.CollectionChanged += OnTestsCollectionChanged;
				}
			}
		}

		/// <summary>Изменена коллекция исследуемых сок-й</summary>
		private void OnTestsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			//## Настроим поле Порядок показателей
			for (var i = 0; i < Tests.Count; i++)
				Tests[i].Order = i;

			//## Заменили показатели
			if (e.Action == NotifyCollectionChangedAction.Replace
				&& e.OldItems != null && e.NewItems != null) {
				//заменим их в тех методах, в которых они используются
				for (var i = 0; i < e.OldItems.Count; i++) {
					// Old and new items are paired by index, and in each input module only the
					// first occurrence of the old test is swapped; Methods entries that are not
					// Method are skipped.
					var oldTest = (ResearchTest)e.OldItems[i];
					var newTest = (ResearchTest)e.NewItems[i];
					foreach (var m in Methods.Where(o => o is Method).Cast<Method>())
						foreach (var im in m.InputModules)
							if (im.Tests.Contains(oldTest))
								im.Tests[im.Tests.IndexOf(oldTest)] = newTest;
				}
			}

			// Raised after every collection change, including ones that only renumber.
			OnPropertyChanged(o => Tests);
		}

		#region Data Validation

		protected override string GetPropertyError(string propertyName) {
			var res = base.GetPropertyError(propertyName);
			if (!string.IsNullOrEmpty(res))
				return res;

			// Code must be non-empty, and Tests must hold at least one test.
			if (propertyName == ExpressionHelper.GetPropetyName(o => Code) && string.IsNullOrEmpty(Code))
				return ValidationErrors.NeedToFillResearchCode;
			if (propertyName == ExpressionHelper.GetPropetyName(o => Tests) && Tests.Count == 0)
				return ValidationErrors.NeedToSelectAtLeastOneTest;

			return string.Empty;
		}

		#endregion Data Validation
	}
}
