using System.Collections.Generic;
using System.Xml.Serialization;
using DriversBase;
using System.Resources;
using LISDataAccess.Entities.ResultTypeEntities;
using Utilities.Helpers;
using System.Runtime.CompilerServices;

namespace DriversManager
{
	/// <summary>
	/// Clase para manejar la inicialización de los drivers y la actualización de los resultados.
	/// </summary>
	public partial class DriverManager : Utilities.Helpers.InquiryHelper.IInquiryHolder
	{
        /// <summary>
        /// Delegate for fetching pending order lines for a set of devices, identified by their
        /// system names; rackmode is passed through unchanged to whatever method is bound.
        /// </summary>
        private delegate IEnumerable<DataAccessWeb.WebDeviceOrder> GetDriverDirectiveLinesDelegate(
            IEnumerable<string> deviceSystemNames, bool rackmode);
	}
}
