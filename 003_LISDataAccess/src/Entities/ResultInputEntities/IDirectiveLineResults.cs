using System.Collections.Generic;
using DataAccessBase;
using LISDataAccess.Entities.ResultTypeEntities;

namespace LISDataAccess.Entities.ResultInputEntities
{
    /// <summary>
    /// Набор результатов по одной директиве
    /// </summary>
    public interface IDirectiveLineResults : IIdEntity<long>
    {
        /// <summary>
        /// Универсальный идентификатор тех, кто создал данные
        /// </summary>
        long CreatorSharedId { get; set; }

		/// <summary>
		/// Results of the tests on this directive line; there is no setter, so the list itself is
		/// changed.
		/// </summary>
		List<ITestResultTypeValue> Tests { get; }
    }
}
