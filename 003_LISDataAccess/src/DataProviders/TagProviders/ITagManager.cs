/*
 * Tag write contract in which SaveTags takes a string category, while AddTags and RemoveTags take
 * the TagCategories enum declared beside ITagDP.
 */
using DataAccessBase.Providers;
using System.Collections.Generic;

namespace LISDataAccess.DataProviders.TagProviders
{
    public interface ITagManager : IBasicDataProvider, IResultDataProvider
    {
        void SaveTags(string category, IEnumerable<string> tags);
        void AddTags(TagCategories category, IEnumerable<string> addedTags);
        void RemoveTags(TagCategories category, IEnumerable<string> removableTags);
    }
}
