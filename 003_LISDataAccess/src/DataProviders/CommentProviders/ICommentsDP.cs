/*
 * Single read call on an ICommentable that returns nothing; ICommentsManager takes the same type
 * to save.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.BiomaterialTypeEntities;
using LISDataAccess.Entities.CommentEntities;

namespace LISDataAccess.DataProviders.CommentProviders
{
    public interface ICommentsDP : IResultDataProvider
    {
        void FillComments(ICommentable commentable);
    }
}
