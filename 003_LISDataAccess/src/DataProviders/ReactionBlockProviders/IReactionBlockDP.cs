/*
 * Query contract that returns methods, devices, racks, samples with controls, racks in work and
 * plate report data, each as its own data type. NumberingMode is declared alongside it with two
 * values, Digit and Letter.
 */
using DataAccessBase.Providers;
using System;

namespace LISDataAccess.DataProviders.ReactionBlockProviders
{
    public enum NumberingMode { Digit, Letter }
    
    public interface IReactionBlockDP : IResultDataProvider
    {
        MethodData[] GetMethods(MethodFilters filters);

        DeviceData[] GetDevicesByMethods(long[] methodsIds, long? rackInWorkToEditId);

        RackData[] GetRacksByDevice(long idDevice);
        
        /// <summary>
        /// rackInWorkIdToEdit defaults to null, so callers can omit it, whereas GetDevicesByMethods
        /// requires its nullable id argument.
        /// </summary>
        SamplesAndControlsData GetSamplesForPipette(long[] methodsIds, long idDevice, long? rackInWorkIdToEdit = null);

        RacksInWorkData LoadRacksInWork(long idWorkplace, DateTime from, DateTime to, string name);
        
        /// <summary>
        /// Returns the nested RackInWorkData for one id, while LoadRacksInWork returns the
        /// container for a workplace, date range and name.
        /// </summary>
        RacksInWorkData.RackInWorkData LoadRackInWork(long rackInWorkId);

        DeviceRackData GetDeviceRackData(long deviceId);
        
        PlateReportData GetPlateReportData(long deviceId, long rackId, long[] dirLineId);
    }
}
