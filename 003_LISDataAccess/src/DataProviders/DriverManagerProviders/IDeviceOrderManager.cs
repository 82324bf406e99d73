/*
 * Handles device orders per directive line: delete, send, resend and reask results; only the first
 * send takes a barcode.
 */
using DataAccessBase.Providers;

namespace LISDataAccess.DataProviders.DriverManagerProviders
{
    public interface IDeviceOrderManager : IResultDataProvider
    {
        public void DeleteDirlineFromOrders(long IdDirectiveLine);
        public void SendDirline(long idDirectiveLine, string barcode, long IdDevice);
        public void ReSendDirline(long IdDirectiveLine, long IdDevice);

        public void ReaskDirlineResults(long IdDirectiveLine);
    }
}
