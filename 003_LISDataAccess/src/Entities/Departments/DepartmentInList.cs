/*
 * Department list item holding a long id, a name and a description.
 */
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.Departments
{
    public class DepartmentInList : NameDescriptionEntity, IDepartmentDescription
    {
    }
}
