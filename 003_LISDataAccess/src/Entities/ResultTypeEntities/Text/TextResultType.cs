/*
 * Describes a text result type whose default comes from a list of templates, at most one of them
 * marked default. The collection handler subscribes to each added template's property changes and
 * unsubscribes removed ones. When a template becomes default, every other default template is
 * switched off. HasDefaultValue and GetDefaultValue read the templates, while validation requires
 * DefaultValue to be non-empty.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using LISDataAccess.Entities.TextTestResultTemplateEntities;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using LISDataAccess.Enums;
using LISDataAccess.Localization;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultTypeEntities.Text
{
    #region TextTestResultTemplateEx

    public class TextTestResultTemplateEx : TextTestResultTemplate
    {
        #region Private fields

        private bool isDefault;
        #endregion
        #region Public properties

        public bool IsDefault
        {
            get { return isDefault; }
            set
            {
                // Notification is raised only on a real change, which stops the one-default
                // handler in TextResultType from looping.
                if (isDefault != value)
                {
                    isDefault = value;
                    OnPropertyChanged(o => IsDefault);
                }
            }
        }
        #endregion
        public override string ConfirmRemoveQuestion
        {
            get { return LISDataAccess.Localization.EntitiesResources.TextTRTTemplateRemoveQuestion; }
        }
    }

    #endregion

    public class TextResultType : ResultTypeDataBase<string>
    {

        #region Properties

        public string DefaultValue { get; set; }
        public ObservableCollection<TextTestResultTemplateEx> Templates { get; set; }

        #endregion

        public TextResultType()
        {
            Templates = new ObservableCollection<TextTestResultTemplateEx>();
            // The handler must be attached here, before any template is added, or added templates
            // would not be watched.
            Templates.CollectionChanged += OnTemplatesCollectionChanged;
        }

        void OnTemplatesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        // NewItems is read without a null check, so Add events are expected to
                        // carry their items.
                        foreach (var newItem in e.NewItems)
                        {
                            ((TextTestResultTemplateEx)newItem).PropertyChanged += OnTextTestResultTemplateExPropertyChanged;
                        }
                        break;
                    }
                case NotifyCollectionChangedAction.Remove:
                    {
                        // Templates that leave the collection are unsubscribed so they no longer
                        // reach the one-default rule.
                        if (e.OldItems != null)
                        {
                            foreach (var oldItem in e.OldItems)
                            {
                                ((TextTestResultTemplateEx)oldItem).PropertyChanged -= OnTextTestResultTemplateExPropertyChanged;
                            }
                        }
                        break;
                    }
                case NotifyCollectionChangedAction.Reset:
                    {
                        if (e.OldItems != null)
                        {
                            foreach (var oldItem in e.OldItems)
                            {
                                ((TextTestResultTemplateEx)oldItem).PropertyChanged -= OnTextTestResultTemplateExPropertyChanged;
                            }
                        }
                        break;
                    }
            }
        }

        void OnTextTestResultTemplateExPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == ExpressionHelper.GetPropetyName<TextTestResultTemplateEx>(o => o.IsDefault))
            {
                var newValue = (TextTestResultTemplateEx)sender;
                // Clearing the other defaults raises their own IsDefault changes; those re-enter
                // this handler with false and stop, so no loop follows.
                if (newValue.IsDefault)
                {
                    foreach (var item in Templates)
                    {
                        if (item != newValue && item.IsDefault)
                        {
                            item.IsDefault = false;
                        }
                    }
                }
            }
        }

        #region Validation

        protected override string GetPropertyError(string propertyName)
        {
            if (propertyName == ExpressionHelper.GetPropetyName<object>(o => DefaultValue))
            {
                // Null and empty text both count as missing.
                if (string.IsNullOrEmpty(DefaultValue))
                {
                    return ValidationErrors.NeedToFillDefaultValue;
                }
            }

            return string.Empty;
        }

        #endregion

        #region IResultType
        public override ResultType Type
        {
            get { return ResultType.Text; }
        }
        public override bool HasDefaultValue
        {
            get
            {
                // True when any template is marked default; the rule above keeps that to at most
                // one.
                return Templates.Any(o => o.IsDefault);
            }
        }
        public override string GetDefaultValue()
        {
            // First throws when no template is default, so callers should check HasDefaultValue
            // first.
            return Templates.First(o => o.IsDefault).Value;
        }
        #endregion
    }
}
