namespace LISDataAccess.DataProviders.PreanalyticData
{
    /// <summary>
    /// Data provider of external directives; the driver manager holds one and calls no member of it.
    /// </summary>
    public interface IExternalDirectiveDP
    {
    }
}
