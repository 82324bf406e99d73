/*
 * Closes the shared generic name entity over a long key.
 */
using System.ComponentModel.DataAnnotations;

namespace LISDataAccess.Entities.Base
{
    public class NameEntity : DataAccessBase.NameEntity<long>
    {
    }
}
