/*
 * Works on arrays of directive line ids: checks whether they can go to a device, loads the data to
 * send, and saves the chosen device.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.DirectiveLineDeviceEntities;

namespace LISDataAccess.DataProviders.DirectiveLineDeviceProviders
{
    public interface IDirectiveLineDeviceManager : IResultDataProvider
    {
        bool CanSendToDevice(long[] idDirectiveLines);
        DirectiveLineSendToDeviceData GetDirLinesSendToDeviceData(long[] idDirectiveLines);
        void SaveDirLinesDevice(SaveDirectiveLineDeviceData data);
    }
}
