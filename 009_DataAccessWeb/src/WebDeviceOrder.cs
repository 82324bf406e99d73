/*
 * Holds the data for a device order: a rack layout with its directive lines, plus calibrators that
 * each carry their own test result values.
 */
using LISDataAccess.Enums;
using System;
using System.Collections.Generic;

namespace DataAccessWeb
{
    public class WebDeviceOrder
    {
        /// <summary>
        /// Id and DeviceSystemName are readonly and set only by the two-argument constructor. The
        /// parameterless constructor leaves them as 0 and null.
        /// </summary>
        private readonly long _id;
        public long Id
        {
            get { return _id; }
        }
        private readonly string _deviceSystemName;
        public string DeviceSystemName
        {
            get { return _deviceSystemName; }
        }
        public IEnumerable<WebDriverDirectiveLine> Lines { get; set; }
        private IEnumerable<DriverCalibrator> _calibrators;
        public IEnumerable<DriverCalibrator> Calibrators
        {
            // Never returns null: a null field, including one left by assigning null, is replaced
            // by an empty array on the next read.
            get { return _calibrators ?? (_calibrators = new DriverCalibrator[] { }); }
            set { _calibrators = value; }
        }
        public string RackName { get; set; }
        public long ColIdent { get; set; }
        public long ColQuantity { get; set; }
        public long RowIdent { get; set; }
        public long RowQuantity { get; set; }
        public string RackTemplateCode { get; set; }
        public string RackDimensions { get; set; }
        public RackType RackType { get; set; }
        public WebDeviceOrder() : base()
        {
            Lines = new WebDriverDirectiveLine[] { };
        }
        /// <summary>
        /// Unlike the parameterless constructor, this one leaves Lines null.
        /// </summary>
        public WebDeviceOrder(string deviceSystemName, long id) : base()
        {
            _deviceSystemName = deviceSystemName;
            _id = id;
        }
    }
    public class DriverCalibrator
    {
        public long Type { get; set; }
        public long NumCol { get; set; }
        public long NumRow { get; set; }
        public string VarName { get; set; }
        public IEnumerable<WebTestResultValue> Results { get; set; }

        /// <summary>
        /// Results starts as an empty list, so callers can enumerate it without a null check.
        /// </summary>
        public DriverCalibrator()
        {
            Results = new List<WebTestResultValue>();
        }
    }
}
