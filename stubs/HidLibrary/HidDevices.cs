// Stand-in for HidLibrary.HidDevices (HidLibrary, not served by a package registry); hands on to HidSharp.
using System.Collections.Generic;
using System.Linq;
using HidSharp;

namespace HidLibrary
{
    /// <summary>
    /// Lists the HID devices attached to this machine.
    /// </summary>
    public static class HidDevices
    {
        public static IEnumerable<HidDevice> Enumerate()
        {
            return DeviceList.Local.GetHidDevices().Select(d => new HidDevice(d)).ToList();
        }
    }
}
