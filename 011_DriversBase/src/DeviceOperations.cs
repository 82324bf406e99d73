using System;

namespace DriversBase
{
    public enum Sex
    {
        Unknown=0,
        Male=1,
        Female=2
    }
    
    [Flags]
    public enum DeviceOptions
    {
        None = 0x0,

        /// <summary>
        /// Bit 0 (value 1) is unused; the first flag starts at 2. Example: AutoSuggestBarcode |
        /// SingleMode = 2 + 32 = 34.
        /// </summary>
        AutoSuggestBarcode = 0x1 << 1,
        AutoCreateDirective = 0x1 << 2,
        UseDevNameWithAutoDirective = 0x1 << 3,
        UseDevNameWithAutoDirectiveSample = 0x1 << 4,
        SingleMode = 0x1 << 5,
        ForceRepeatRequest = 0x1 << 6,
        ComplexCode = 0x1 << 7,
        SearchByRequestedBarcodeInstedOfSampleIfNotFound = 0x1 << 8,
        SuppressCalibratos = 0x1 << 9,
        AutoCreateProbesDirectives = 0x1 << 10,
        NotMatchedToFirstPrasedFileLine = 0x1 << 11

    }

    /// <summary>
    /// Flags to describing device driver configuration
    /// </summary>
    [Flags]
    [System.ComponentModel.TypeConverter(typeof(LocalizedEnumConverter))]
    public enum DeviceAddressType
    { 
        /// <summary>
        /// Value not set
        /// </summary>    
        None = 0x0,

        /// <summary>
        /// Flag if using Sample Barcode (SID) as addressation system
        /// </summary>
        BySampleBarcode = 0x1,

        /// <summary>
        /// Flag if using Sample Position (SampleRack, Position) as addressation system
        /// </summary>
        BySamplePosition = 0x1 << 1,

        /// <summary>
        /// Flag ius using RackBarcode (BarcodeRack + location of tube in rack) as addressation system
        /// </summary>
        ByRackBarcode = 0x1 << 2,

        /// <summary>
        /// Flag if orders go to the device in rack mode (the manager's rackMode for Order)
        /// </summary>
        Shared = 0x1 << 3,

        /// <summary>
        /// Flag if the device's requests are answered as a bidirectional device
        /// </summary>
        Bidirect = 0x1 << 4,

        /// <summary>
        /// Flag if results are matched by plate (rack name, column and row) instead of sample barcode
        /// </summary>
        Plate = 0x1 << 5,
    }

    /// <summary>
    /// Values of device work modes
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(LocalizedEnumConverter))]
    public enum DeviceWorkMode
    {
        /// <summary>
        /// These values are numbered by position, so inserting a new member changes the numbers of
        /// those after it.
        /// </summary>
        OnlySendResults,
        RequestByBarcode,
        AutoRequest,
        SystemOrder,
        /// <summary>
        /// Not returned by getAviailableWorkingModes; AvailableWorkingModes adds it to every list.
        /// </summary>
        Disabled,
        /// <summary>
        /// Orders are sent to the device one at a time.
        /// </summary>
        Single
    }
}
