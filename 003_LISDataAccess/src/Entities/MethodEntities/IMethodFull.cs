/*
 * Method extended with its ResearchLite research and a read-only observable collection of default
 * biomaterial types. Callers can change the collection's contents but cannot replace the
 * collection through this interface.
 */
using System.Collections.ObjectModel;
using DataAccessBase;
using LISDataAccess.Entities.BiomaterialTypeEntities;
using LISDataAccess.Entities.ResearchEntities;

namespace LISDataAccess.Entities.MethodEntities
{
	public interface IMethodFull : IMethod
	{
		ResearchLite Research { get; set; }
		ObservableCollection<DefaultBiomaterialType> BiomaterialTypes { get; }
	}
}
