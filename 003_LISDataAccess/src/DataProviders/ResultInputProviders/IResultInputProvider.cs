/*
 * Read contract for result input. DeviceOrder lists come by device system names, barcodes or rack
 * names, and ResultInputDirectiveLine data comes by directive line ids or sample ids. GetForInput
 * bundles the data for one sample.
 */
using System.Collections.Generic;

using DataAccessBase.Providers;
using LISDataAccess.Entities.ResultInputEntities;

namespace LISDataAccess.DataProviders.ResultInputProviders
{
    public interface IResultInputProvider : IResultDataProvider
    {
        IEnumerable<DeviceOrder> GetAutoOrderedDriverDirectiveLines(IEnumerable<string> deviceSystemNames, bool rackmode);

        IEnumerable<ResultInputDirectiveLine> GetByDirLines(IEnumerable<long> dirLineIds);

        IEnumerable<ResultInputDirectiveLine> GetByDirLinesForView(IEnumerable<long> dirLineIds);

        IEnumerable<ResultInputDirectiveLine> GetBySamples(IEnumerable<long> sampleIds);

        /// <summary>
        /// This overload has no rackmode flag; the next one adds it and otherwise takes the same
        /// arguments.
        /// </summary>
        IEnumerable<DeviceOrder> GetDriverDirectiveLinesByBarcodes(string deviceSystemName,
            IEnumerable<string> barcodes, bool autoSuggestBarcode, long idDepartment);

        IEnumerable<DeviceOrder> GetDriverDirectiveLinesByBarcodes(string deviceSystemName,
            IEnumerable<string> barcodes, bool autoSuggestBarcode, long idDepartment, bool rackmode);
        
        /// <summary>
        /// Mirrors the barcode overload but takes rack names instead of barcodes.
        /// </summary>
        IEnumerable<DeviceOrder> GetDriverDirectiveLinesByRack(string deviceSystemName,
            IEnumerable<string> rackNames, bool autoSuggestBarcode, long idDepartment);

        /// <summary>
        /// Takes one sample id and two long arrays and returns GetForInputData.
        /// </summary>
        GetForInputData GetForInput(long idSample, long[] dirLineIds, long[] methodToViewIds);

        IEnumerable<DeviceOrder> GetOrderedDriverDirectiveLines(IEnumerable<string> deviceSystemNames, bool rackmode);

        IEnumerable<DeviceOrder> GetRequestedDriverDirectiveLines(IEnumerable<string> deviceSystemNames, bool rackmode);

        /// <summary>
        /// Unlike the other calls that take device system names, it has no rackmode flag.
        /// </summary>
        IEnumerable<DeviceOrder> GetResultsQueryDriverDirectiveLines(IEnumerable<string> deviceSystemNames);
    }
}
