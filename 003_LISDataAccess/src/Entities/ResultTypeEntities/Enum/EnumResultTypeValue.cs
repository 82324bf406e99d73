/*
 * Holds one enumeration result whose value is a selected EnumValueEx, adding nothing beyond the
 * base constructor.
 */
using LISDataAccess.Entities.CommentEntities;
using LISDataAccess.Entities.ResourceEntities;
using LISDataAccess.Enums;
using System;

namespace LISDataAccess.Entities.ResultTypeEntities.Enum
{
    public class EnumResultTypeValue : ResultTypeValueBase<EnumValueEx, EnumResultType>
    {
        public EnumResultTypeValue(long id, long idEntity, string name, EnumValueEx value, EnumResultType data) : base(id, idEntity, name, value, data)
        {
        }
    }
}
