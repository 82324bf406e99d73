/*
 * Research extended with a settable observable collection of its ResearchTest items.
 */
using System.Collections.ObjectModel;
using DataAccessBase;
using LISDataAccess.Entities.TestEntities;

namespace LISDataAccess.Entities.ResearchEntities
{
	public interface IResearchFull : IResearch
	{
		ObservableCollection<ResearchTest> Tests { get; set; }
	}
}
