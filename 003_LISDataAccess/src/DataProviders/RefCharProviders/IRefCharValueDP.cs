/*
 * Contract for IRefCharResultTypeValue items. It updates them from directive lines, reads them by
 * method, directive and sample ids or by sample alone, computes them per directive line id, and
 * saves or recreates them.
 */
using DataAccessBase.Providers;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Entities.ResultTypeEntities;
using System.Collections.Generic;

namespace LISDataAccess.DataProviders.RefCharProviders
{
    public interface IRefCharValueDP: IResultDataProvider
    {
        void UpdateRefChars(ICollection<IRefCharResultTypeValue> refCharValues, 
            IEnumerable<DirectiveLine> directiveLines);

        /// <summary>
        /// Result maps each long key to a sequence of IRefCharResultTypeValue.
        /// </summary>
        IDictionary<long, IEnumerable<IRefCharResultTypeValue>> GetCalculatedRefCharValues(IEnumerable<long> idDirectiveLines);

        IEnumerable<IRefCharResultTypeValue> GetRefCharValues(long idMethod, long idDirective, long idSample);

        IEnumerable<IRefCharResultTypeValue> GetRefCharValues(long idSample);

        /// <summary>
        /// needToUseAutoValidation appears on both this call and RecreateRefCharValues, so callers
        /// choose it on each call.
        /// </summary>
        void SaveRefCharValues(IEnumerable<IRefCharResultTypeValue> refChars, bool needToUseAutoValidation);

        /// <summary>
        /// idNewPatient is nullable, so a directive can be recreated without supplying a new
        /// patient id.
        /// </summary>
        void RecreateRefCharValues(long idDirective, long? idNewPatient, bool needToUseAutoValidation);
    }
}
