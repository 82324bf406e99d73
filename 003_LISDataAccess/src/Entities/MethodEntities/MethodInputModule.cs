using System.Collections.ObjectModel;

using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.ResultInputEntities;
using LISDataAccess.Entities.TestEntities;

namespace LISDataAccess.Entities.MethodEntities
{
    /// <summary>
    /// Способ ввода
    /// </summary>
    public class MethodInputModule: NameEntity
    {
        /// <summary>
        /// Очередность
        /// </summary>
        public int Order { get; set; }

        #region Способ ввода

        /// <summary>
        /// Тип способа ввода
        /// </summary>
        public string InputType
        {
            // Forwards to the presenter, so this throws if the module was built with a null
            // presenter.
            get
            {
                return InputPresenter.InputType;
            }
        }

        /// <summary>
        /// Настройки
        /// </summary>
        public string Settings { get; set; }

        /// <summary>
        /// Редактор настроек
        /// </summary>
        public bool CanEditSettings
        {
            // Forwards to the presenter; there is no local flag to keep in sync.
            get
            {
                return InputPresenter.CanEditSettings;
            }
        }

        /// <summary>
        /// Способ ввода
        /// </summary>
        public IResultInputPresenter InputPresenter { get; private set; }

        #endregion

        /// <summary>
        /// Тесты
        /// </summary>
        public ObservableCollection<ResearchTest> Tests { get; private set; }

        /// <summary>
        /// Конструктор с целью инициализации
        /// </summary>
        private MethodInputModule()
        {
            // The private constructor only guarantees a non-null test collection; instances always
            // come through the presenter overload.
            this.Tests = new ObservableCollection<ResearchTest>();
        }

        /// <param name="presenter">Способ ввода</param>
        public MethodInputModule(IResultInputPresenter presenter):
            this()
        {
            // The presenter must be set before the settings check below, which reads it.
            this.InputPresenter = presenter;
            // Default settings are filled only for presenters whose settings can be edited;
            // otherwise Settings stays null.
            if (this.InputPresenter.CanEditSettings)
                this.Settings = this.InputPresenter.GetDefaultCommonSettings();

            // The module name always starts as the presenter name.
            Name = presenter.Name;
        }
    }
}
