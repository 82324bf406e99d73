/*
 * Serves lists of device orders for driver requests. The ordered, auto-ordered and four-argument
 * barcode lookups are handed to the shared Orders.Instance object, and the other members return
 * new empty lists. No state is kept between calls.
 */
using System.Collections.Generic;
using CommonLib;
using DataAccessWeb.Rest;

namespace DataAccessWeb
{
    public class DirectiveLineProvider
    {
        /// <summary>
        /// Makes the same Orders call as GetAutoOrderedDriverDirectiveLines and differs only in
        /// passing false as the third argument.
        /// </summary>
        public IEnumerable<WebDeviceOrder> GetOrderedDriverDirectiveLines(IEnumerable<string> deviceSystemNames, bool rackmode)
        {
            return Orders.Instance.GetOrderedDriverDirectiveLines(deviceSystemNames, rackmode, false);
        }

        public IEnumerable<WebDeviceOrder> GetRequestedDriverDirectiveLines(IEnumerable<string> deviceSystemNames, bool rackmode)
        {
            return new List<WebDeviceOrder>(); ;
        }

        public IEnumerable<WebDeviceOrder> GetResultsQueryDriverDirectiveLines(IEnumerable<string> deviceSystemNames)
        {
            return new List<WebDeviceOrder>();
        }

        public IEnumerable<WebDeviceOrder> GetAutoOrderedDriverDirectiveLines(IEnumerable<string> deviceSystemNames, bool rackmode)
        {
            return Orders.Instance.GetOrderedDriverDirectiveLines(deviceSystemNames, rackmode, true);
        }


        /// <summary>
        /// Passes every argument unchanged to Orders.Instance; the overload with an extra rackmode
        /// argument below does not call Orders at all.
        /// </summary>
        public IEnumerable<WebDeviceOrder> GetDriverDirectiveLinesByBarcodes(string deviceSystemName, IEnumerable<string> barcodes, bool autoSuggestBarcode, long idDepartment)
        {
            return Orders.Instance.GetDriverDirectiveLinesByBarcodes(deviceSystemName, barcodes, autoSuggestBarcode, idDepartment);

        }

        public IEnumerable<WebDeviceOrder> GetQualityDriverDirectiveLinesByBarcodes(string deviceSystemName, IEnumerable<string> barcodes, bool autoSuggestBarcode, long idDepartment)
        {
            return new List<WebDeviceOrder>();
        }

        /// <summary>
        /// Writes a start message to the application log and then returns the newly created list,
        /// which is still empty.
        /// </summary>
        public IEnumerable<WebDeviceOrder> GetDriverDirectiveLinesByBarcodes(string deviceSystemName, IEnumerable<string> barcodes, bool autoSuggestBarcode, long idDepartment, bool rackmode)
        {
            List<WebDeviceOrder> retList = new List<WebDeviceOrder>();
            ApplicationLogger.Information("ByBarcodesWW started");

            return retList;
        }
    }
}
