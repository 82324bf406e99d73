/*
 * Closes the shared generic basic entity over a long key.
 */
using System.ComponentModel.DataAnnotations;
using DataAccessBase;

namespace LISDataAccess.Entities.Base
{
    public class BasicEntity : DataAccessBase.BasicEntity<long>
    {
    }
}
