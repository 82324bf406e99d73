/*
 * Each test builds a filter value, asks it for a condition with GetFilterExpression<Row>, applies
 * that condition to rows in memory through Queryable.Where and compares the Ids that remain. Apply
 * is the only path, so every case is checked the same way. A filter that produces no condition
 * (null) keeps every row, and several tests below rely on that. Composite filters show that a part
 * without a condition adds nothing to an Or, rather than making the Or keep every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessBase;
using DataAccessBase.DataFilters;
using Xunit;

namespace Tests.DataAccess
{
    /// <summary>
    /// Row gives filters one property of each kind to name by PropertyName: text, int, DateTime, a
    /// tag string and a nullable int. Id comes from BasicEntity&lt;long&gt;.
    /// </summary>
    public class Row : BasicEntity<long>
    {
        public string Name { get; set; }
        public int Amount { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Tags hold tags between semicolons, as in ";bio;;urgent;". An empty string matches no
        /// tag.
        /// </summary>
        public string Tags { get; set; }
        public int? Count { get; set; }
    }

    /// <summary>
    /// Filter values turned into conditions and applied to rows in memory, as the providers do.
    /// </summary>
    public class FilterTests
    {
        /// <summary>
        /// The default rows straddle the cases: row 3 has a null Name and falls at 00:30 on 6
        /// March, just after row 2 at 23:00 on 5 March, so the date bounds are tested at both sides
        /// of midnight.
        /// </summary>
        private static readonly Row[] Rows =
        {
            new Row { Id = 1, Name = "Glucose", Amount = 5, Date = new DateTime(2024, 3, 1, 9, 0, 0), Tags = ";bio;;urgent;" },
            new Row { Id = 2, Name = "Urea", Amount = 10, Date = new DateTime(2024, 3, 5, 23, 0, 0), Tags = ";bio;" },
            new Row { Id = 3, Name = null, Amount = 15, Date = new DateTime(2024, 3, 6, 0, 30, 0), Tags = "" },
        };

        /// <summary>
        /// Uses the given rows, or Rows when none are given. Order is kept, so the expected arrays
        /// list Ids in source order.
        /// </summary>
        private static long[] Apply(IFilterValue filter, params Row[] rows)
        {
            var source = (rows.Length == 0 ? Rows : rows).AsQueryable();
            var condition = filter.GetFilterExpression<Row>();
            return (condition == null ? source : source.Where(condition)).Select(o => o.Id).ToArray();
        }

        [Fact]
        public void TextModesMatchIgnoringCaseAndSkipNullValues()
        {
            Assert.Equal(new long[] { 1 }, Apply(new TextFilterValue("GLU", TextFilterMode.StartsWith, "Name")));
            Assert.Equal(new long[] { 2 }, Apply(new TextFilterValue("ea", TextFilterMode.EndsWith, "Name")));
            // "u" matches Glucose and, with case ignored, Urea. Row 3's null Name is passed over
            // without an exception.
            Assert.Equal(new long[] { 1, 2 }, Apply(new TextFilterValue("u", TextFilterMode.Contains, "Name")));
            Assert.Equal(new long[] { 2 }, Apply(new TextFilterValue("urea", TextFilterMode.Equal, "Name")));
            // A null value gives no condition, so all three rows remain, the null-named row
            // included.
            Assert.Equal(new long[] { 1, 2, 3 }, Apply(new TextFilterValue(null, TextFilterMode.Equal, "Name")));
        }

        [Fact]
        public void PercentMarkersPickTheModeAsInSqlLike()
        {
            // With Auto, a trailing % picks StartsWith, and the marker is removed from
            // PropertyName.
            var startsWith = new TextFilterValue("u", TextFilterMode.Auto, "Name%");
            Assert.Equal(TextFilterMode.StartsWith, startsWith.Mode);
            Assert.Equal("Name", startsWith.PropertyName);
            Assert.Equal(new long[] { 2 }, Apply(startsWith));
            Assert.Equal(new long[] { 1 }, Apply(new TextFilterValue("se", TextFilterMode.Contains, "%Name")));
            // Percent signs on both sides override the Equal mode given: Equal "u" would match
            // nothing, but the result is Contains, which keeps rows 1 and 2.
            Assert.Equal(new long[] { 1, 2 }, Apply(new TextFilterValue("u", TextFilterMode.Equal, "%Name%")));
        }

        [Fact]
        public void EqualsAndContainsFiltersSelectByValue()
        {
            // A long value compared with the int Amount property still selects row 2.
            Assert.Equal(new long[] { 2 }, Apply(new EqualsFilterValue<long> { PropertyName = "Amount", Value = 10 }));
            Assert.Equal(new long[] { 1, 3 }, Apply(new EqualsFilterValue<int> { PropertyName = "Amount", Value = 10, NotEquals = true }));
            Assert.Equal(new long[] { 1, 3 }, Apply(new ContainsLongFilterValue(new long[] { 1, 3 }) { PropertyName = "Id" }));
            Assert.Equal(new long[] { 2 }, Apply(new ContainsLongFilterValue(new long[] { 1, 3 }) { PropertyName = "Id", NotContains = true }));
            // An empty list gives no condition, so every row is kept rather than none.
            Assert.Equal(new long[] { 1, 2, 3 }, Apply(new ContainsIntFilterValue("Amount", new int[0])));
        }

        [Fact]
        public void DateAndRangeBoundsAreInclusive()
        {
            // The upper date bound takes in the whole last day, up to but not including the next midnight.
            Assert.Equal(new long[] { 2, 3 }, Apply(new DateTimeFilterValue { PropertyName = "Date", MinValue = new DateTime(2024, 3, 2) }));
            // The time of MaxValue is disregarded: 5 March 12:00 still takes in row 2 at 23:00,
            // while row 3 at 00:30 on 6 March is left out.
            Assert.Equal(new long[] { 1, 2 }, Apply(new DateTimeFilterValue { PropertyName = "Date", MaxValue = new DateTime(2024, 3, 5, 12, 0, 0), MinValue = new DateTime(2024, 3, 1) }));
            // Both ends are inclusive: Amount 5 and Amount 10 are kept, 15 is not.
            Assert.Equal(new long[] { 1, 2 }, Apply(new BeetweenFilterValue<int> { PropertyName = "Amount", MinValue = 5, MaxValue = 10 }));
            // A row exactly on MinValue, 23:00 on 5 March, is kept.
            Assert.Equal(new long[] { 2, 3 }, Apply(new DateRangeFilterValue { PropertyName = "Date", MinValue = new DateTime(2024, 3, 5, 23, 0, 0) }));
            // Exactly midnight of the next day falls outside a MaxValue of 5 March.
            Assert.Empty(Apply(new DateTimeFilterValue { PropertyName = "Date", MaxValue = new DateTime(2024, 3, 5) }, new Row { Id = 4, Date = new DateTime(2024, 3, 6) }));
        }

        [Fact]
        public void FiltersOnANullablePropertyCompareItsValue()
        {
            Row[] rows = { new Row { Id = 4, Count = 5 }, new Row { Id = 5, Count = 10 }, new Row { Id = 6 } };
            // The row whose Count is null matches neither value and causes no error.
            Assert.Equal(new long[] { 5 }, Apply(new EqualsFilterValue<int> { PropertyName = "Count", Value = 10 }, rows));
            Assert.Equal(new long[] { 4, 5 }, Apply(new RangeFilterValue { PropertyName = "Count", MinValue = 1, MaxValue = 10 }, rows));
            // Without a value and with EqualsNull false there is no condition, so all rows are
            // kept.
            Assert.Equal(new long[] { 4, 5, 6 }, Apply(new EqualsFilterNullableValue<int> { PropertyName = "Count" }, rows));
            Assert.Equal(new long[] { 6 }, Apply(new EqualsFilterNullableValue<int> { PropertyName = "Count", EqualsNull = true }, rows));
        }

        [Fact]
        public void TagsAndCompositeFiltersCombineTheirParts()
        {
            Assert.Equal(new long[] { 1 }, Apply(new TagsFilterValue { PropertyName = "Tags", Mode = TagsFilterMode.All, Tags = new[] { "bio", "urgent" } }));
            Assert.Equal(new long[] { 1, 2 }, Apply(new TagsFilterValue { PropertyName = "Tags", Mode = TagsFilterMode.Any, Tags = new[] { "bio", "urgent" } }));
            var amount = new EqualsFilterValue<int> { PropertyName = "Amount", Value = 15 };
            var name = new TextFilterValue("glu", TextFilterMode.StartsWith, "Name");
            var empty = new DateTimeFilterValue { PropertyName = "Date" };
            // Amount 15 picks row 3 and "glu" picks row 1. The date filter without bounds
            // contributes nothing instead of matching all rows.
            Assert.Equal(new long[] { 1, 3 }, Apply(new OrFiltersValue { Filters = new IFilterValue[] { amount, empty, name } }));
            // No row has both Amount 15 and a name starting with "glu".
            Assert.Empty(Apply(new AndFiltersValue { Filters = new IFilterValue[] { amount, name } }));
        }

        [Fact]
        public void EnumFiltersWithTheSameItemsAreEqual()
        {
            // Equality ignores the order of the items but not how often each occurs.
            Assert.Equal(new EnumFilterValue(new[] { 1, 2 }), new EnumFilterValue(new[] { 2, 1 }));
            Assert.NotEqual(new EnumFilterValue(new[] { 1, 2 }), new EnumFilterValue(new[] { 1, 2, 2 }));
        }
    }
}
