/*
 * Named list of biomaterial-type comment templates. The constructor starts Data as an empty list,
 * so a new instance never has null Data.
 */
using System.Collections.Generic;

namespace LISDataAccess.Entities.CommentEntities.BiomaterialSterilization
{
    public class BiomaterialTypeCommentTemplateList
    {
        public string Name { get; set; }

        public List<BiomaterialTypeCommentTemplate> Data { get; set; }

        public BiomaterialTypeCommentTemplateList()
        {
            Data = new List<BiomaterialTypeCommentTemplate>();
        }
    }
}
