/*
 * Declares data-provider contracts for entities of IBasicEntity<TId>: whole or filtered list
 * loads, paged loads with a matching count, lookup by id, saving, single and multiple search,
 * validation, and deletion with a separate dependency check. Filters are passed as IFilterValue
 * objects, except in the search overloads that take a selector and a value. Every contract here
 * except the paged one also extends IBasicDataProvider.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DataAccessBase.Providers
{
    public interface IGetDP<T, TId> : IBasicDataProvider where T : IBasicEntity<TId>
    {
        /// <summary>
        /// The Description attribute warns against using these full loads on large amounts of data;
        /// IPagedDP offers page-by-page loading.
        /// </summary>
        [Description("Не используйте этот метод с большим количеством данных!")]
        IList<T> GetAll();

        [Description("Не используйте этот метод с большим количеством данных!")]
        IList<T> GetAll(ListSortDirection? sortDirection, string sortField);

        [Description("Не используйте этот метод с большим количеством данных!")]
        IList<T> Get(IEnumerable<DataFilters.IFilterValue> filterData);

        [Description("Не используйте этот метод с большим количеством данных!")]
        IList<T> Get(ListSortDirection? sortDirection, string sortField, IEnumerable<DataFilters.IFilterValue> filterData);
    }

    public interface IPagedDP<T, TId> where T : IBasicEntity<TId>
    {
        IList<T> GetPage(int startIndex, int count, ListSortDirection? sortDirection, string sortField, IEnumerable<DataFilters.IFilterValue> filterData);
        /// <summary>
        /// Takes the same filter list as GetPage, so a caller can size its pages from the filtered
        /// total.
        /// </summary>
        int Count(IEnumerable<DataFilters.IFilterValue> filterData);
    }

    /// <summary>
    /// Предоставляет механизмы получения данных по идентификатору объекта <typeparamref name="TId"/>
    /// </summary>
    public interface IGetByIdDP<T, TId> : IBasicDataProvider where T : IBasicEntity<TId>
    {
        T GetById(TId entityId);
    }

    /// <summary>
    /// Предоставляет механизмы сохранения данных
    /// </summary>
    public interface ISaveDP<T, TId> : IBasicDataProvider where T : IBasicEntity<TId>
    {
        void Save(T entity);
    }

    public interface ISearchDP<T, TId> : IBasicDataProvider where T : IBasicEntity<TId>
    {
        T FindSingle(IEnumerable<DataFilters.IFilterValue> searchCriteria);
        T FindSingle(DataFilters.IFilterValue searchCriteria);
        /// <summary>
        /// Pairs a property selector expression with the value it should match.
        /// </summary>
        T FindSingle<TKey>(System.Linq.Expressions.Expression<Func<T, TKey>> searchCriteria, TKey value);

        IEnumerable<T> FindMany(IEnumerable<DataFilters.IFilterValue> searchCriteria);
        IEnumerable<T> FindMany(DataFilters.IFilterValue searchCriteria);
        IEnumerable<T> FindMany<TKey>(System.Linq.Expressions.Expression<Func<T, TKey>> searchCriteria, TKey value);
    }

    /// <summary>
    /// Предоставляет механизмы проверки данных
    /// </summary>
    public interface IValidateDP<TEntity, TResult, TId> : IBasicDataProvider where TEntity : IBasicEntity<TId>
    {
        TResult Validate(TEntity entityDA);
    }


    /// <summary>
    /// Предоставляет механизмы проверки зависимостей и удаления данных
    /// </summary>
    /// <typeparam name="T">Тип защищаемой сущности</typeparam>
    /// <typeparam name="TReason">Тип причины невозможности удаления сущности</typeparam>
    /// <typeparam name="TId">Тип первичного ключа сущности</typeparam>
    public interface IDeleteDP<T, TReason, TId> : IBasicDataProvider where T : IBasicEntity<TId>
    {
        /// <summary>
        /// The check and the delete are separate calls with nothing linking them in these
        /// signatures, so a caller wanting the guard runs CheckForDelete before Delete.
        /// </summary>
        TReason CheckForDelete(T entity, IEnumerable<IBasicEntity<TId>> parents);
        void Delete(T entity);

        /// <summary>
        /// The bulk form returns a CheckForDeleteResult typed by both entity and reason instead of
        /// a single reason.
        /// </summary>
        CheckForDeleteResult<T, TReason> CheckForDelete(IEnumerable<T> entities, IEnumerable<IBasicEntity<TId>> parents);
        void Delete(IEnumerable<T> entities);

    }
}
