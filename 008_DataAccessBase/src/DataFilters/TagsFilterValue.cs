/*
 * Filters records whose text property stores tags wrapped in semicolons, matching all or any of a
 * given tag set. Assigning Tags turns each tag into a case-insensitive Contains text filter on
 * PropertyName. ComposeParts then joins those filters with AndAlso or OrElse according to Mode.
 * The converter parses the mode from its member name and shows it as a localized label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

namespace DataAccessBase.DataFilters
{
    [TypeConverter(typeof(TagsFilterModeConverter))]
    public enum TagsFilterMode
    {
        All,
        Any
    }

    public class TagsFilterModeConverter : TypeConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Parses member names such as "Any", not the localized labels ConvertTo returns; a
            // non-string value fails the cast.
            return Enum.Parse(typeof(TagsFilterMode), (string)value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {                            
            switch ((TagsFilterMode)value)
            {
                case TagsFilterMode.All: return Resource.TagFilterAll;
                case TagsFilterMode.Any: return Resource.TagFilterAny;
                default: return Resource.TagFilterAny;
            }
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string);
        }
    }

    public class TagsFilterValue : ComposeFiltersValue
    {
        private IEnumerable<string> tags;        

        public TagsFilterMode Mode { get; set; }

        public IEnumerable<string> Tags
        {
            get { return tags; }
            set 
            {
                // PropertyName is copied into each text filter when Tags is set, so it must be set
                // first; changing it afterwards leaves the built filters untouched.
                if (string.IsNullOrEmpty(PropertyName))
                {
                    throw new InvalidOperationException("Set PropertyName first");
                }

                tags = value;
                // Tag "red" searches for ";red;", which matches ";blue;red;" but not ";reddish;".
                Filters = tags.Select(t => new TextFilterValue(string.Format(";{0};", t), TextFilterMode.Contains, PropertyName) as IFilterValue).ToList();
            }
        }

        protected override Expression ComposeParts(Expression left, Expression right)
        {
            switch (Mode)
            {
                case TagsFilterMode.Any: return Expression.OrElse(left, right);
                case TagsFilterMode.All: return Expression.AndAlso(left, right);
                default: return Expression.OrElse(left, right);
            }
        }        
    }
}
