/*
 * Exercises the generic data access bases against an in-memory table. A provider reads, pages,
 * sorts, filters and looks up rows, and a manager saves, checks and deletes them inside logged
 * transactions. Each RowProvider or RowManager owns one Table list and one Log list and hands both
 * to every TestDataContext it creates, so rows and log entries outlive each context and the tests
 * read them directly. The manager's overrides only append step names to the log. That lets a test
 * assert the exact order of begin, insert or ondelete, submit, commit or rollback, finally and
 * dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DataAccessBase;
using DataAccessBase.DataFilters;
using DataAccessBase.Providers;
using Xunit;

namespace Tests.DataAccess
{
    /// <summary>
    /// A stored row, as the data context holds it.
    /// </summary>
    public class RowDb : IIdEntity<long>
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public int Amount { get; set; }
    }

    /// <summary>
    /// A data context over an in-memory table that logs the transaction steps run on it.
    /// </summary>
    public class TestDataContext : IDisposable
    {
        public List<RowDb> Table;
        public List<string> Log;

        public TestDataContext() : this(new List<RowDb>(), new List<string>()) { }

        /// <summary>
        /// Keeps references to the given lists, so whatever the context writes lands in the owner's
        /// Table and Log.
        /// </summary>
        public TestDataContext(List<RowDb> table, List<string> log)
        {
            Table = table;
            Log = log;
        }

        public void Dispose()
        {
            // The tests expect this entry as the last one of every save or delete, failed or not.
            Log.Add("dispose");
        }
    }

    public class RowProvider : ADataProviderBase<TestDataContext, Row, RowDb, long>
    {
        public readonly List<RowDb> Table = new List<RowDb>();
        public readonly List<string> Log = new List<string>();

        /// <summary>
        /// Name and Amount are copied on top of whatever the base conversion fills in.
        /// </summary>
        public override Row Convert(TestDataContext context, RowDb entity)
        {
            var row = base.Convert(context, entity);
            row.Name = entity.Name;
            row.Amount = entity.Amount;
            return row;
        }

        protected override IQueryable<RowDb> CreateSelectQuery(TestDataContext context, IEnumerable<IFilterValue> filterData)
        {
            // filterData is not applied here; the whole table is the starting query.
            return context.Table.AsQueryable();
        }

        protected override TestDataContext createDataContext()
        {
            return new TestDataContext(Table, Log);
        }
    }

    public class RowManager : ADataManagerBase<TestDataContext, Row, Row, RowDb, string, ValidationResult<ValidationResultCode>, long>
    {
        public readonly List<RowDb> Table = new List<RowDb>();
        public readonly List<string> Log = new List<string>();
        public bool FailOnSubmit;

        protected override TestDataContext CreateDataContext() { return new TestDataContext(Table, Log); }
        /// <summary>
        /// The new id is one more than the largest stored id, written to both the stored row and
        /// the passed row: with a row of id 7 present, the created row gets 8. Max throws on an
        /// empty table, so a row must exist before any insert, which is why the failing-save test
        /// adds one first.
        /// </summary>
        protected override void TrackId(RowDb entityDB, Row entityDA) { entityDB.Id = entityDA.Id = Table.Max(o => o.Id) + 1; }
        protected override void OnDelete(TestDataContext context, IEnumerable<Row> entitiesToDelete) { context.Log.Add("ondelete"); }
        protected override void SaveFinally(TestDataContext context) { context.Log.Add("finally"); }
        protected override void TransactionRollback(TestDataContext context) { context.Log.Add("rollback"); }
        protected override void CommitTransaction(TestDataContext context) { context.Log.Add("commit"); }
        protected override void BeginTransaction(TestDataContext context) { context.Log.Add("begin"); }
        protected override RowDb FirstOrDefault(TestDataContext context, long id) { return context.Table.FirstOrDefault(o => o.Id == id); }
        protected override void DoDelete(TestDataContext context, IEnumerable<long> ids) { context.Table.RemoveAll(o => ids.Contains(o.Id)); }

        protected override void SubmitChanges(TestDataContext context)
        {
            context.Log.Add("submit");
            // The entry is logged before throwing, so a failed submit still shows in the log ahead
            // of the rollback.
            if (FailOnSubmit)
                throw new InvalidOperationException("store refused");
        }

        protected override void InsertOnSubmit(TestDataContext context, RowDb newEntity)
        {
            context.Log.Add("insert");
            context.Table.Add(newEntity);
        }

        public override void Merge(TestDataContext context, Row entityDA, RowDb entityDB)
        {
            // Only Name reaches an existing stored row; Amount on the passed row is not written.
            entityDB.Name = entityDA.Name;
        }

        protected override void CheckForDelete(TestDataContext context, CheckForDeleteResult<Row, string> result, IEnumerable<Row> entitiesToCheck, IEnumerable<IBasicEntity<long>> parents)
        {
            // A positive Amount refuses the row with the reason "in stock", and zero or less makes
            // it deletable: Amount 4 is refused, while the created row with Amount 0 can be
            // deleted.
            foreach (var row in entitiesToCheck)
            {
                if (row.Amount > 0)
                    result.CanNotBeDeleted.Add(row, "in stock");
                else
                    result.CanBeDeleted.Add(row);
            }
        }
    }

    public class ProviderTests
    {
        [Fact]
        public void ProviderPagesSortsFiltersAndFindsRows()
        {
            var provider = new RowProvider();
            provider.Table.AddRange(new[]
            {
                new RowDb { Id = 3, Name = "c", Amount = 1 },
                new RowDb { Id = 1, Name = "a", Amount = 3 },
                new RowDb { Id = 2, Name = "b", Amount = 2 },
            });
            // Keeps the rows whose Amount is not 3, namely ids 3 (Amount 1) and 2 (Amount 2).
            var filter = new IFilterValue[] { new EqualsFilterValue<int> { PropertyName = "Amount", Value = 3, NotEquals = true } };

            // The table was filled in the order 3, 1, 2, yet the ids are expected in ascending
            // order.
            Assert.Equal(new long[] { 1, 2, 3 }, provider.GetAll().Select(o => o.Id));
            // The expected ids 2 and 3 are the rows after the first in the id order 1, 2, 3.
            Assert.Equal(new long[] { 2, 3 }, provider.GetPage(1, 5, null, null, null).Select(o => o.Id));
            // The two filtered rows sorted by Name descending give c then b, so ids 3 then 2, and
            // Count on the same filter gives 2.
            Assert.Equal(new long[] { 3, 2 }, provider.Get(ListSortDirection.Descending, "Name", filter).Select(o => o.Id));
            Assert.Equal(2, provider.Count(filter));
            Assert.Equal("b", provider.GetById(2).Name);
            Assert.Equal(3, provider.FindSingle(o => o.Name, "c").Id);
            Assert.Single(provider.FindMany(new TextFilterValue("a", TextFilterMode.Equal, "Name")));
            // A filter on a property the rows lack is left out.
            Assert.Equal(3, provider.Count(new[] { new TextFilterValue("x", TextFilterMode.Equal, "Missing") }));
        }

        [Fact]
        public void ManagerSavesChecksAndDeletesInTransactions()
        {
            var manager = new RowManager();
            manager.Table.Add(new RowDb { Id = 7, Name = "old" });
            var created = new Row { Name = "new" };
            // created has no id; the log shows it inserted, and TrackId gives it 8.
            manager.Save(created);
            Assert.Equal(8, created.Id);
            Assert.Equal(new[] { "begin", "insert", "submit", "commit", "finally", "dispose" }, manager.Log);

            manager.Log.Clear();
            // Row 7 exists, so Save merges the new name into it instead of inserting.
            manager.Save(new Row { Id = 7, Name = "renamed" });
            Assert.Equal("renamed", manager.Table.Single(o => o.Id == 7).Name);
            Assert.DoesNotContain("insert", manager.Log);

            var stocked = new Row { Id = 7, Amount = 4 };
            // stocked (Amount 4) is refused and created (Amount 0) can be deleted; the parents
            // list is empty.
            var check = manager.CheckForDelete(new[] { stocked, created }, new IBasicEntity<long>[0]);
            Assert.Equal("in stock", check.CanNotBeDeleted[stocked]);
            // The single-row overload returns the refusal reason itself as a string.
            Assert.Equal("in stock", manager.CheckForDelete(stocked, null));
            manager.Log.Clear();
            // Deletes only created (id 8), leaving row 7; the log shows ondelete between begin and
            // submit.
            manager.Delete(check.CanBeDeleted);
            Assert.Equal(new long[] { 7 }, manager.Table.Select(o => o.Id));
            Assert.Equal(new[] { created }, check.CanBeDeleted);
            Assert.Equal(new[] { "begin", "ondelete", "submit", "commit", "finally", "dispose" }, manager.Log);
        }

        [Fact]
        public void FailedSaveIsRolledBackAndRethrown()
        {
            var manager = new RowManager { FailOnSubmit = true };
            manager.Table.Add(new RowDb { Id = 1 });
            // Submit throws after the insert, and the exception reaches the caller. The log then
            // shows rollback in place of commit, with finally and dispose still run.
            Assert.Throws<InvalidOperationException>(() => manager.Save(new Row { Name = "x" }));
            Assert.Equal(new[] { "begin", "insert", "submit", "rollback", "finally", "dispose" }, manager.Log);
        }
    }
}
