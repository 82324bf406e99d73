/*
 * Read contract for RecievingSample keyed by long, offering common, by-id, paged and list access.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.PreanaliticEntities;

namespace LISDataAccess.DataProviders.PreanalyticData
{
    public interface IRecievingSampleDP :
        ICommonDP<RecievingSample, long>,
        IGetByIdDP<RecievingSample, long>,
        IPagedDP<RecievingSample, long>,
        IGetDP<RecievingSample, long>,
        IResultDataProvider
    {
        /// <summary>
        /// Returns a single RecievingSample rather than a list for a barcode string.
        /// </summary>
        RecievingSample GetByBarcode(string barcode);
    }
}
