/*
 * Extends the lite method device group with a settable observable collection of MethodList items.
 */
using System.Collections.ObjectModel;
using DataAccessBase;
using LISDataAccess.Entities.MethodEntities;

namespace LISDataAccess.Entities.DriverManagerEntities
{
	public interface IMethodDeviceGroup : IMethodDeviceGroupLite
	{
		ObservableCollection<MethodList> Methods { get; set; }
	}
}
