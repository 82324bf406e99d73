/*
 * Single write call that takes an ICommentable and returns nothing, the same type ICommentsDP
 * reads into.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.BiomaterialTypeEntities;
using LISDataAccess.Entities.CommentEntities;

namespace LISDataAccess.DataProviders.CommentProviders
{
    public interface ICommentsManager : IResultDataProvider
    {
        void SaveComments(ICommentable commentable);
    }
}
