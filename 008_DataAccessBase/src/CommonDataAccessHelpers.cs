/*
 * Deletes a batch of entities through a provider obtained from DataAccess.GetDataProvider. Saved
 * entities are first checked by the provider, with the optional parent as the only parent. Those
 * reported as not deletable are kept. The rest are removed from the optional source list: unsaved
 * ones are added to CanBeDeleted, and saved ones are deleted in a single provider call. If any
 * were refused, a message built from their display strings is passed to the callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DataAccessBase.Providers;

namespace DataAccessBase
{
    public static class CommonDataAccessHelpers
    {
        public static CheckForDeleteResult<TDeleteEntity, TNotDeletedReason> DeleteEntities<TEntity, TDeleteEntity, TDataManager, TNotDeletedReason, TId>(IList sourceList, IEnumerable<TEntity> entitiesToDelete, IBasicEntity<TId> parent, Func<TEntity, string> getDisplayEntityString, Action<string> showNotDeletedEntitiesMessage)
            where TEntity : TDeleteEntity
            where TDeleteEntity : IBasicEntity<TId>
            where TDataManager : class, IDeleteDP<TDeleteEntity, TNotDeletedReason, TId>, IResultDataProvider
        {
            // A copy is made so that removals do not affect the caller's sequence.
            var entitiesToCheckForDelete = entitiesToDelete.ToList();
            var lst1 = entitiesToCheckForDelete.Where(o => !o.IsNew).Cast<TDeleteEntity>().ToList();
            var result = new CheckForDeleteResult<TDeleteEntity, TNotDeletedReason>();
            // When every entity is unsaved, no provider check runs and the result starts empty.
            if (lst1.Count > 0)
            {
                var parents = new List<IBasicEntity<TId>>();
                if (parent != null)
                {
                    parents.Add(parent);
                }

                result = DataAccess.GetDataProvider<TDataManager>().CheckForDelete(lst1, parents);
                foreach (TDeleteEntity k in result.CanNotBeDeleted.Keys)
                {
                    var m = (TEntity)k;
                    // List removal uses Equals, which compares saved entities by Id, so a refused
                    // instance returned by the provider removes the caller's instance with the
                    // same Id.
                    entitiesToCheckForDelete.Remove(m);
                }
            }

            if (entitiesToCheckForDelete.Count > 0)
            {
                foreach (var tentry in entitiesToCheckForDelete)
                {
                    if (sourceList != null)
                    {
                        sourceList.Remove(tentry);
                    }

                    if (tentry.IsNew)
                    {
                        result.CanBeDeleted.Add(tentry);
                    }
                }

                lst1 = entitiesToCheckForDelete.Where(o => !o.IsNew).Cast<TDeleteEntity>().ToList();
                if (lst1.Count > 0)
                {
                    DataAccess.GetDataProvider<TDataManager>().Delete(lst1);
                }
            }

            if (result.CanNotBeDeleted.Count > 0)
            {
                var builder = new StringBuilder();
                // Without a display function the message is an empty string, but the callback is
                // still invoked.
                if (getDisplayEntityString != null)
                {
                    foreach (var s in result.CanNotBeDeleted.Keys)
                    {
                        var entry = (TEntity)s;
                        // Two refused entities displayed as A and B produce "\nA\nB".
                        builder.Append("\n" + getDisplayEntityString(entry));
                    }
                }

                // The callback must be non-null whenever anything was refused.
                showNotDeletedEntitiesMessage(builder.ToString());
            }

            return result;
        }

    }
}
