/*
 * Biomaterial-type comment template holding only a long id and a name.
 */
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.CommentEntities.BiomaterialSterilization
{
    public class BiomaterialTypeCommentTemplate : NameEntity, IBiomaterialTypeCommentTemplate
    {
    }
}
