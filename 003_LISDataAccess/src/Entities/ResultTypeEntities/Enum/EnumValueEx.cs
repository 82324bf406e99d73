/*
 * Extends EnumValue with an IsDefault flag whose setter raises a change notification on every
 * assignment, even an unchanged one. EnumResultType watches this notification to clear the flag on
 * the other choices.
 */
using LISDataAccess.Entities.EnumEntities;
using LISDataAccess.Enums;
using System;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultTypeEntities.Enum
{
    public class EnumValueEx : EnumValue
    {
        private bool isDefault;
        public bool IsDefault
        {
            get
            {
                return isDefault;
            }
            set
            {
                isDefault = value;
                OnPropertyChanged(o => IsDefault);
            }
        }
    }
}
