/*
 * Base for a directive line that pairs a research with a method by id and name.
 */
namespace LISDataAccess.Entities.Base
{
    public class DirectiveLineBase : BasicEntity
    {
        public long IdResearch { get; set; }
        
        public long IdMethod { get; set; }

        public string ResearchName { get; set; }

        public string MethodName { get; set; }

        public DirectiveLineBase() { }

        /// <summary>
        /// Copies the id and the four research and method fields one by one; fields not listed here
        /// are not copied.
        /// </summary>
        public DirectiveLineBase(DirectiveLineBase otherLine)
        {
            Id = otherLine.Id;
            IdResearch = otherLine.IdResearch;
            IdMethod = otherLine.IdMethod;
            ResearchName = otherLine.ResearchName;
            MethodName = otherLine.MethodName;
        }

        public override string ToString()
        {
            // A research "A" with method "B" displays as "A - B".
            return $"{ResearchName} - {MethodName}";
        }
    }
}
