/*
 * Defines an enumeration result type whose choices live in the Enums collection. The constructor
 * wires collection events so each added choice is watched for IsDefault changes. Turning one
 * choice into the default clears the flag on all the others. GetDefaultValue returns the first
 * default choice, and validation requires at least one choice.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using LISDataAccess.Enums;
using Utilities.Helpers;
using LISDataAccess.Localization;

namespace LISDataAccess.Entities.ResultTypeEntities.Enum
{
    public class EnumResultType : ResultTypeDataBase<EnumValueEx>
    {
        public EnumResultType()
        {
            Enums = new ObservableCollection<EnumValueEx>();
            Enums.CollectionChanged += EnumsCollectionChanged;
        }

        public ObservableCollection<EnumValueEx> Enums { get; set; }

        public bool HaveDefaultEnum => Enums.Any(o => o.IsDefault);

        private void EnumsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Announces Enums on every collection change, so the at-least-one-choice check is
            // re-evaluated.
            OnPropertyChanged(o => Enums);
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (EnumValueEx item in e.NewItems)
                    {
                        // Each new choice is watched so that marking it as default can clear the
                        // others.
                        item.PropertyChanged += EnumPropertyChanged;
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    // A Reset, as raised by Clear, carries no OldItems, so this check avoids a
                    // null dereference.
                    if ((e.OldItems != null))
                    {
                        foreach (EnumValueEx item in e.OldItems)
                        {
                            item.PropertyChanged -= EnumPropertyChanged;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Example: A is the default and B is set to default, so A is set to false. That nested
        /// change re-enters this handler, finds A not default, and only re-announces
        /// HaveDefaultEnum.
        /// </summary>
        private void EnumPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsDefault")
            {
                var changedEnum = (EnumValueEx)sender;
                if (changedEnum.IsDefault)
                {
                    foreach (var item in Enums)
                    {
                        if (item != changedEnum)
                        {
                            if (item.IsDefault)
                            {
                                item.IsDefault = false;
                            }
                        }
                    }
                }
                OnPropertyChanged(o => HaveDefaultEnum);
            }
        }

        protected override string GetPropertyError(string propertyName)
        {
            if (propertyName == ExpressionHelper.GetPropetyName(o => Enums))
            {
                if (Enums.Count == 0)
                {
                    return ValidationErrors.NeedToSelectAtLeastOneEnumValue;
                }
            }
            return string.Empty;
        }

        public override ResultType Type => ResultType.Enum;

        public override bool HasDefaultValue => HaveDefaultEnum;

        /// <summary>
        /// Returns null when no choice is marked as default.
        /// </summary>
        public override EnumValueEx GetDefaultValue()
        {
            return Enums.FirstOrDefault(o => o.IsDefault);
        }
    }
}
