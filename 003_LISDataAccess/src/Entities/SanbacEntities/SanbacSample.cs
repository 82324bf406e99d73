/*
 * A Sample extended with a linked object id, a path text and an object comment.
 */
using LISDataAccess.Entities.SampleEntities;

namespace LISDataAccess.Entities.SanbacEntities
{
    public class SanbacSample : Sample
    {
        public long? IdSanbacObject { get; set; }

        public string Path { get; set; }

        public string SanbacObjectComment { get; set; }
    }
}
