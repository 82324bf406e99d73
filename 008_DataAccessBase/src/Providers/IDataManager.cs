namespace DataAccessBase.Providers
{
    /// <summary>
    /// Write side of an entity: save and validate.
    /// </summary>
    public interface ISaveDataManager<T, TValidationResult, TId> : ISaveDP<T, TId>, IValidateDP<T, TValidationResult, TId>
        where T : IBasicEntity<TId>
    {
    }

    /// <summary>
    /// Write side of an entity: save, validate, check for delete and delete. TDeleteEntity is the
    /// (lighter) type the delete methods take.
    /// </summary>
    public interface IDataManager<TEntity, TDeleteEntity, TReason, TValidationResult, TId>
        : ISaveDataManager<TEntity, TValidationResult, TId>, IDeleteDP<TDeleteEntity, TReason, TId>, IResultDataProvider
        where TEntity : IBasicEntity<TId>
        where TDeleteEntity : IBasicEntity<TId>
    {
    }

    /// <summary>
    /// Read side of an entity, as ADataProviderBase serves it: by id, lists, pages and search.
    /// </summary>
    public interface ICommonDP<T, TId> : IGetByIdDP<T, TId>, IGetDP<T, TId>, IPagedDP<T, TId>, ISearchDP<T, TId>, IResultDataProvider
        where T : IBasicEntity<TId>
    {
    }
}
