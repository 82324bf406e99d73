using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.UserEntities
{
    /// <summary>
    /// Базовый класс пользователя АРМ
    /// </summary>
    public class UserList : NameDescriptionEntity, IUserDescription
    {
    }
}
