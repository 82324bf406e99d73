/*
 * Selectable bacteria result value with a default flag and a hot key. Name is an alias that reads
 * and writes Value.
 */
using DataAccessBase;

namespace LISDataAccess.Entities.BacteriaEntities
{
    public class BacteriaResultValue : BasicEntity<long>, IBacteriaResultValue, INameEntity
    {
        public bool IsDefault { get; set; }
        public string HotKey { get; set; }
        public string Value { get; set; }

        public string Name
        {
            get => Value;
            set => Value = value;
        }
    }
}
