/*
 * Generic base for data managers that map application entities (TEntityDA) onto storage records
 * (TEntityDB) within a data context. Subclasses supply context creation, lookup by Id, insertion,
 * submission, deletion and the transaction steps; this class fixes the order in which they run.
 * Save finds or creates the record, merges the entity into it and submits inside a transaction; on
 * failure it logs, rolls back and rethrows. Delete runs OnDelete, DoDelete, AfterDelete, submit
 * and commit inside one transaction. The delete check and validation each open their own context.
 * By default every entity may be deleted and validation returns a new result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using CommonLib;

namespace DataAccessBase.Providers
{
    public abstract class ADataManagerBase<TDataContext, TEntityDA, TDeleteEntityDA, TEntityDB, TReason, TValidationResult, TId>
        : IDataManager<TEntityDA, TDeleteEntityDA, TReason, TValidationResult, TId>
        where TDataContext : class, IDisposable
        where TEntityDA : TDeleteEntityDA
        where TDeleteEntityDA : IBasicEntity<TId>
        where TEntityDB : class, IIdEntity<TId>, new()
        where TValidationResult : new()
    {
        /// <summary>
        /// Merge calls this instead of copying the Id when the record is new.
        /// </summary>
        protected abstract void TrackId(TEntityDB entityDB, TEntityDA entityDA);
        protected abstract void OnDelete(TDataContext context, IEnumerable<TDeleteEntityDA> entitiesToDelete);
        /// <summary>
        /// Runs after every context-owning Save and Delete, whether it succeeds, fails or returns
        /// early, before the context is disposed.
        /// </summary>
        protected abstract void SaveFinally(TDataContext context);
        protected abstract void TransactionRollback(TDataContext context);
        protected abstract void CommitTransaction(TDataContext context);
        protected abstract void SubmitChanges(TDataContext context);
        protected abstract void InsertOnSubmit(TDataContext context, TEntityDB newEntity);
        protected abstract void BeginTransaction(TDataContext context);
        protected abstract TDataContext CreateDataContext();
        protected abstract TEntityDB FirstOrDefault(TDataContext context, TId id);
        protected abstract void DoDelete(TDataContext context, IEnumerable<TId> entities);

        protected virtual TValidationResult OnValidate(TDataContext context, TEntityDA entityDA)
        {
            return new TValidationResult();
        }

        public void Merge(TDataContext context, [NotNull] TEntityDA entityDA, [NotNull] TEntityDB entityDB, bool isNew)
        {
            // For reference types, comparing with default is a null check on the entity.
            if (Equals(entityDA, default(TEntityDA)) || entityDB == null)
                throw new ArgumentNullException();

            // An existing record takes the entity's Id; a new record is handed to TrackId instead.
            if (!isNew)
                entityDB.Id = entityDA.Id;
            else
                TrackId(entityDB, entityDA);

            Merge(context, entityDA, entityDB);
        }

        /// <summary>
        /// The default copies nothing; field mapping belongs in overrides.
        /// </summary>
        public virtual void Merge(TDataContext context, TEntityDA entityDA, TEntityDB entityDB)
        {
        }

        protected virtual void OnDelete(TDataContext context, IEnumerable<TEntityDB> entitiesToDelete)
        {
        }

        protected virtual void AfterDelete(TDataContext context, IEnumerable<TDeleteEntityDA> entitiesToDelete)
        {
        }

        /// <summary>
        /// A new entity, or a saved one whose record is missing, gets a fresh record with isNew
        /// true. For example, an entity with Id 5 and no stored row yields a new record, and Merge
        /// then calls TrackId rather than setting Id 5. Only a null entity yields a null record.
        /// </summary>
        private void GetEntityDB(TDataContext context, TEntityDA entity, out TEntityDB entityDB, out bool isNew)
        {
            entityDB = default(TEntityDB);
            isNew = true;
            if (Equals(entity, null))
                return;

            if (entity.IsNew)
            {
                entityDB = new TEntityDB();
            }
            else
            {
                entityDB = FirstOrDefault(context, entity.Id);
                if (entityDB == null)
                {
                    entityDB = new TEntityDB();
                }
                else
                {
                    isNew = false;
                }
            }
        }

        /// <summary>
        /// This overload neither inserts nor submits: a freshly created record is not passed to
        /// InsertOnSubmit, so the caller owns those steps and the context.
        /// </summary>
        public TEntityDB Save(TDataContext context, TEntityDA entity)
        {
            TEntityDB entityDB;
            bool isNew;

            GetEntityDB(context, entity, out entityDB, out isNew);
            if (entityDB == null)
                return default(TEntityDB);

            Merge(context, entity, entityDB, isNew);
            return entityDB;
        }

        public void Save(TEntityDA entity)
        {
            using (TDataContext context = CreateDataContext())
            {
                try
                {
                    BeginTransaction(context);
                    TEntityDB entityDB;
                    bool isNew;

                    GetEntityDB(context, entity, out entityDB, out isNew);
                    // A null entity returns without commit, but the finally block still runs
                    // SaveFinally.
                    if (entityDB == null)
                        return;

                    // New records are queued for insertion before the merge fills them in.
                    if (isNew)
                        InsertOnSubmit(context, entityDB);
                    Merge(context, entity, entityDB, isNew);
                    SubmitChanges(context);
                    // AfterSubmit sees the record after submission but before commit, so its work
                    // is covered by the same transaction.
                    AfterSubmit(context, entityDB, entity);
                    CommitTransaction(context);
                }
                catch (Exception exc)
                {
                    ApplicationLogger.Log(exc);
                    TransactionRollback(context);
                    // A bare throw rethrows the original exception after the rollback.
                    throw;
                }
                finally
                {
                    SaveFinally(context);
                }
            }
        }

        protected virtual void AfterSubmit(TDataContext context, TEntityDB entityDB, TEntityDA entityDA)
        {
        }

        public TReason CheckForDelete(TDeleteEntityDA entity, IEnumerable<IBasicEntity<TId>> parents)
        {
            // The single entity is wrapped in a list, and its reason is read back using the entity
            // as the key.
            var result = CheckForDelete(new List<TDeleteEntityDA>{entity}, parents);
            // A refusal takes precedence over a request for user confirmation; when neither
            // applies, the default TReason is returned.
            if (result.CanNotBeDeleted.Count > 0)
                return result.CanNotBeDeleted[entity]; 
            if (result.UserConfirmRequired.Count > 0)
                return result.UserConfirmRequired[entity];
            return default(TReason);
        }

        public void Delete(TDeleteEntityDA entity)
        {
            Delete(new[] {entity});
        }

        public CheckForDeleteResult<TDeleteEntityDA, TReason> CheckForDelete(IEnumerable<TDeleteEntityDA> entities, IEnumerable<IBasicEntity<TId>> parents)
        {
            var result = new CheckForDeleteResult<TDeleteEntityDA, TReason>();
            using (TDataContext context = CreateDataContext())
            {
                CheckForDelete(context, result, entities, parents);
            }
            return result;
        }

        protected virtual void CheckForDelete(TDataContext context, CheckForDeleteResult<TDeleteEntityDA, TReason> result, IEnumerable<TDeleteEntityDA> entitiesToCheck, IEnumerable<IBasicEntity<TId>> parents)
        {
            // By default every entity is accepted and the parents are ignored.
            result.CanBeDeleted.AddRange(entitiesToCheck);
        }

        public void Delete(IEnumerable<TDeleteEntityDA> entities)
        {
            using (TDataContext context = CreateDataContext())
            {
                try
                {
                    BeginTransaction(context);
                    OnDelete(context, entities);
                    // The entities are enumerated by OnDelete, by this Select and by AfterDelete,
                    // so a lazy sequence is evaluated once for each.
                    DoDelete(context, entities.Select(o => o.Id));
                    AfterDelete(context, entities);
                    SubmitChanges(context);
                    CommitTransaction(context);
                }
                catch(Exception exc)
                {
                    ApplicationLogger.Log(exc);
                    TransactionRollback(context);
                    throw;
                }
                finally
                {
                    SaveFinally(context);
                }
            }
        }

        public TValidationResult Validate(TEntityDA entityDA)
        {
            using (TDataContext context = CreateDataContext())
            {
                // The context is disposed as soon as the validation result is returned.
                return OnValidate(context, entityDA);
            }
        }
    }
}
