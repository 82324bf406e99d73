/*
 * Describes an order sent to a device: its directive lines, calibrators and rack details, plus an
 * id and device system name fixed at construction. DeviceOrderInRack adds nothing to the base
 * class.
 */
using System.Collections.Generic;
using LISDataAccess.Entities.ResultInputEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.ResultInputProviders
{
    public class DeviceOrder
    {
        private readonly long _id;

        private readonly string _deviceSystemName;

        private IEnumerable<DriverCalibrator> _calibrators;

        public long Id
        {
            get { return _id; }
        }

        public string DeviceSystemName
        {
            get { return _deviceSystemName; }
        }

        public IEnumerable<DriverDirectiveLine> Lines { get; set; }

        public IEnumerable<DriverCalibrator> Calibrators
        {
            // Replaced on demand with an empty array, so the getter never returns null, even after
            // null has been assigned.
            get { return _calibrators ??  (_calibrators = new DriverCalibrator[0]); }
            set { _calibrators = value; }
        }

        public string RackName { get; set; }
        public string RackDimensions { get; set; }
        public RackType RackType { get; set; }

        public DeviceOrder()
        {
            Lines = new DriverDirectiveLine[0];
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one leaves Lines null.
        /// </summary>
        public DeviceOrder(string deviceSystemName, long id)
        {
            _deviceSystemName = deviceSystemName;
            _id = id;
        }
    }

    public class DeviceOrderInRack:DeviceOrder
    {
    }
}
