/*
 * Adds a bacteria by name with its antibiotic groups, returning a ValidationResult rather than the
 * new record.
 */
using System.Collections.Generic;
using DataAccessBase.Providers;
using LISDataAccess.Entities.BacteriaEntities;
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.BacteriaProviders
{
    public interface IAddNewBacteriaDP : IResultDataProvider
    {
        ValidationResult AddNewBacteria(string bacName,
            IEnumerable<BacteriaAntibioticGroup> groups);
    }
}
