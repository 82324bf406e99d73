/*
 * Contract for a device driver: send or restore orders, query results, and start or stop the
 * device link.
 */
using System.Collections.Generic;

namespace DriversBase
{
    public interface IDeviceDriver
    {
        void Order(IEnumerable<DeviceDriverOrderLine> dirLines, bool rackMode);
        void RestoreOrdersOnStart(IEnumerable<DeviceDriverOrderLine> dirLines, bool rackMode);
        void QueryResults(IEnumerable<DeviceDriverOrderLine> dirLines);
        /// <summary>
        /// DeviceDriverBase returns the marker given to Initialize here.
        /// </summary>
        object Marker { get; }
        void Start();
        void Stop();
    }
}
