/*
 * Сущность драйвера для списка драйверов.
 * 
 * Атрибуты:
 *   Id - идентификатор
 *   Name - название
 */
namespace LISDataAccess.Entities.DriverManagerEntities
{
    using LISDataAccess.Entities.Base;

    /// <summary>
    /// Сущность драйвера для списка драйверов.
    /// </summary>
    public class DriverList : NameEntity, IDriver
    {
    }
}
