/*
 * Closes the shared generic name-and-description entity over a long key.
 */
using System.ComponentModel.DataAnnotations;

namespace LISDataAccess.Entities.Base
{
    public class NameDescriptionEntity : DataAccessBase.NameDescriptionEntity<long>
    {
    }
}
