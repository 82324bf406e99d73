namespace DataAccessBase.Providers
{
    /// <summary>
    /// Marks a provider that can be registered as a module and found through
    /// DataAccess.GetDataProvider.
    /// </summary>
    public interface IResultDataProvider
    {
    }

    /// <summary>
    /// Base of the data provider interfaces (get, save, search, validate, delete).
    /// </summary>
    public interface IBasicDataProvider : IResultDataProvider
    {
    }
}
