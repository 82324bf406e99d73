/*
 * Named, described object in a hierarchy linked by IdParent, with an optional biomaterial type,
 * method ids and path delimiters.
 */
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.SanbacEntities
{
    public class SanbacObject : NameDescriptionEntity
    {
        private long[] _idMethod;

        public static readonly string ObjectPathDelimiter = "->";

        public static readonly string ObjectPathReverseDelimiter = "<-";

        public long? IdBiomaterialType { get; set; }

        public long[] IdMethod
        {
            // Never returns null, because a null field is replaced by an empty array on read.
            get { return _idMethod ?? (_idMethod = new long[0]); }
            set { _idMethod = value; }
        }

        public long? IdParent { get; set; }
    }
}
