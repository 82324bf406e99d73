using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DataAccessBase.DataFilters;
using DataAccessBase.Providers;
using LISDataAccess;
using LISDataAccess.DataProviders.TestProviders;
using LISDataAccess.Entities.TestEntities;

namespace DataAccessExample
{
    /// <summary>
    /// The data context of the provider below: the tests are held in memory.
    /// </summary>
    public class MemoryContext : IDisposable
    {
        public static readonly List<TestList> Tests = new List<TestList>
        {
            new TestList { Id = 1, Code = "GLU", Name = "Glucose" },
            new TestList { Id = 2, Code = "GLY", Name = "Glycated haemoglobin" },
            new TestList { Id = 3, Code = "URE", Name = "Urea" },
        };

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The provider of the test list. Implementing ITestListDP is all it takes to be found by
    /// DataAccess.GetDataProvider.
    /// </summary>
    public class MemoryTestListDP : ADataProviderBase<MemoryContext, TestList, TestList, long>, ITestListDP
    {
        protected override IQueryable<TestList> CreateSelectQuery(MemoryContext context, IEnumerable<IFilterValue> filterData)
        {
            return MemoryContext.Tests.AsQueryable();
        }

        protected override MemoryContext createDataContext()
        {
            return new MemoryContext();
        }

        public IEnumerable<TestList> GetTestsByResearch(long idResearch)
        {
            return MemoryContext.Tests;
        }
    }

    public static class Program
    {
        public static void Main()
        {
            var provider = DataAccess.GetDataProvider<ITestListDP>();
            Console.WriteLine("Provider: " + provider.GetType().Name);

            // "Name%" asks for the names that start with the text, as in SQL LIKE.
            var filter = new IFilterValue[] { new TextFilterValue("gl", TextFilterMode.Auto, "Name%") };
            Console.WriteLine("Tests whose name starts with \"gl\": " + provider.Count(filter));
            foreach (var test in provider.GetPage(0, 10, ListSortDirection.Descending, "Code", filter))
                Console.WriteLine("  " + test.Code + " " + test.Name);

            var newTest = new Test { Name = "Creatinine" };
            Console.WriteLine("New test without a code: " + newTest["Code"]);
            newTest.Code = "CRE";
            Console.WriteLine("With code " + newTest.Code + ": " + (string.IsNullOrEmpty(newTest["Code"]) ? "valid" : newTest["Code"]));
        }
    }
}
