/*
 * Sorts entities checked for deletion into three groups: those that can be deleted, those that
 * cannot, and those needing user confirmation, the last two each with a reason per entity. The
 * parameterless constructor starts all three groups empty. The other constructor copies the given
 * collections into new ones, so later changes to the inputs do not affect the result.
 */
using System.Collections.Generic;
using System.Linq;

namespace DataAccessBase.Providers
{
    public class CheckForDeleteResult<TEntity, TReason>
    {
        public CheckForDeleteResult()
        {
            this.CanBeDeleted = new List<TEntity>();
            this.CanNotBeDeleted = new Dictionary<TEntity, TReason>();
            this.UserConfirmRequired = new Dictionary<TEntity, TReason>();
        }


        /// <summary>
        /// A null argument makes ToList or ToDictionary throw ArgumentNullException.
        /// </summary>
        public CheckForDeleteResult(
            IEnumerable<TEntity> canBeDeleted,
            IDictionary<TEntity, TReason> canNotBeDeleted,
            IDictionary<TEntity, TReason> userConfirmRequired)
        {
            this.CanBeDeleted = canBeDeleted.ToList();
            this.CanNotBeDeleted = canNotBeDeleted.ToDictionary(pair => pair.Key, pair => pair.Value);
            this.UserConfirmRequired = userConfirmRequired.ToDictionary(pair => pair.Key, pair => pair.Value);
        }


        public List<TEntity> CanBeDeleted { get; private set; }
        public Dictionary<TEntity, TReason> CanNotBeDeleted { get; private set; }
        public Dictionary<TEntity, TReason> UserConfirmRequired { get; private set; }
    }
}
