/*
 * Tag read contract with overloads that take either the TagCategories enum, which has a single
 * value, Consumables, or a category string.
 */
using DataAccessBase.Providers;
using System.Collections.Generic;

namespace LISDataAccess.DataProviders.TagProviders
{
    public enum TagCategories
    {
        Consumables
    }

    public interface ITagDP : IBasicDataProvider, IResultDataProvider
    {
        List<string> GetAllTags(TagCategories category);

        List<string> GetAllTags(string category);
    }
}
