/*
 * Pairs a device order with its directive lines so both travel together.
 */
using DataAccessWeb.Rest.Classes;
using System.Collections.Generic;

namespace DataAccessWeb.Rest
{
    public class OrderToSave
    {
        public DeviceOrder Order { get; set; }
        public List<DirectiveLine> Lines { get; set; }
    }
}
