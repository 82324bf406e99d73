/*
 * A named, described kind of control material with no members of its own.
 */
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.QualityControlEntities
{
    public class ControlMaterialType : NameDescriptionEntity, IControlMaterialType
    {

    }
}
