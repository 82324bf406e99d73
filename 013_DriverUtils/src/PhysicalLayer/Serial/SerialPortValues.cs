/*
 * Static value lists for serial settings. The baud rates are fixed, and the stop bit and parity
 * lists are rebuilt from their enums on each call.
 */
using System;
using System.IO.Ports;

namespace DriverUtils.PhysicalLayer.Serial
{
    public static class SerialPortValues
    {
        /// <summary>
        /// Read once when the type is first used, so ports attached later are missing until the
        /// process restarts.
        /// </summary>
        private static readonly string[] serialPortNames = SerialPort.GetPortNames();
        public static string[] SerialPortNames
        {
            get { return serialPortNames; }
        }

        public static readonly int[] baudRates = new int[] { 110, 300, 1200, 2400, 4800, 9600, 14400, 19200, 38400, 56000, 57600, 115200, 128000, 256000 };
        public static Array BaudRates
        {
            get { return baudRates; }
        }

        public static Array StopBits
        {
            get { return Enum.GetValues(typeof(System.IO.Ports.StopBits)); }
        }

        public static Array Parity
        {
            get { return Enum.GetValues(typeof(System.IO.Ports.Parity)); }
        }
    }

}
