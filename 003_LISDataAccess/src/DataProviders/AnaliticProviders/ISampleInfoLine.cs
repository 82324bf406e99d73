/*
 * Empty base class that lets directive lines and test rows share one ISampleInfoLine array.
 */
namespace LISDataAccess.DataProviders.AnaliticProviders
{
    public class ISampleInfoLine
    {
    }
}
