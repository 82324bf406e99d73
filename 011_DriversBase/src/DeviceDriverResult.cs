using System;
using System.Collections.Generic;

namespace DriversBase
{
    /// <summary>
    /// Describes test active sample's test and result values (wbc, mid, lym, etc.)
    /// </summary>
    public class DeviceDriverRequest
    {
        public string SampleBarcode { get; set; }
        public string RackName { get; set; }
        /// <summary>
        /// Null means the state is not given.
        /// </summary>
        public bool? RequestResultState { get; set; }
    }

    /// <summary>
    /// Describes test active sample's test and result values (wbc, mid, lym, etc.)
    /// </summary>
    public class DeviceDriverResult
    {
        public string SampleCode { get; set; }
        public string BMCode { get; set; }
        /// <summary>
        /// Free text passed through unparsed.
        /// </summary>
        public string OptionalData { get; set; }

        public DeviceDriverPatientInfo Patient { get; set; }

        public DateTime? ResultDate { get; set; }

        /// <summary>
        /// Test code - MU value
        /// </summary>
        public IEnumerable<DeviceDriverTestResult> TestResults { get; set; }

        #region id - BarcodeRack,
        public string RackName { get; set; }

        /// <summary>
        /// Nullable here, whereas DeviceDriverOrderLine uses non-null long for the same rack
        /// coordinates.
        /// </summary>
        public int? NumCol { get; set; }
        public int? NumRow { get; set; }

        #endregion

        public int Position { get; set; }

        /// <summary>
        /// Null means the result is not marked either way.
        /// </summary>
        public bool? BacResult { get; set; }
    }
}
