using System.Collections.Generic;
using System.Linq;
using LISDataAccess.Entities.DriverManagerEntities;

namespace DriversManager
{
    /// <summary>
    /// Picks the collations that apply to one device, preferring device-specific entries over
    /// shared ones that carry no device.
    /// </summary>
    public static class CollationsHelper
    {
        /// <summary>
        /// Filters to one code; returns an empty array when neither a device-specific nor a
        /// device-less entry has that code.
        /// </summary>
        public static T[] GetCollationsByDevice<T>(this IEnumerable<T> collations, string code, string deviceSystemName)
            where T : DriverCollactionByDevice
        {
            T[] localCollations = collations.Where(o => o.Code == code).ToArray();

            T[] result = localCollations.Where(o => o.DeviceSystemName == deviceSystemName).ToArray();

            // ищем колляции без учета устройства
            if (result.Length == 0)
            {
                // Shared entries are used only when no entry for this code names the device, so a
                // device-specific match hides every shared one.
                result = localCollations.Where(o => string.IsNullOrEmpty(o.DeviceSystemName)).ToArray();
            }

            return result;
        }

        /// <summary>
        /// Возвращает коллекции по устройству, согласно следующему правилу: для устройства, запрашиваемой коллекции приоритетная
        /// будет та, которая указана для устройства, иначе будет взята общая для всех устройств коллекция.
        /// Если includeDeviceIdIsNull = true - то будут браться все коллекции с DeviceId is null, для устройства которого нет
        /// характерной коллекции. Иначе - коллекции с таким кодом не попадут в результат.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collations"></param>
        /// <param name="deviceSystemName"></param>
        /// <param name="includeDeviceIdIsNull"></param>
        /// <returns></returns>
        public static List<T> GetCollationsByDevice<T>(this IEnumerable<T> collations, string deviceSystemName, bool includeDeviceIdIsNull = true)
            where T : DriverCollactionByDevice
        {
            ILookup<string, T> lookup = collations.ToLookup(o => o.Code);

            List<T> result = new List<T>();

            // Each code is resolved on its own: for example, code A with an entry for this device
            // and a shared one yields only the device entry, while code B with only a shared one
            // yields the shared entry.
            foreach (IGrouping<string, T> g in lookup)
            {
                T[] localResult = g.Where(o => o.DeviceSystemName == deviceSystemName).ToArray();

                // если включено, то будем брать DeviceId is null не зависимо от устройства
                if (includeDeviceIdIsNull && localResult.Length == 0)
                {
                    // Unlike the single-code overload, the fallback tests DeviceId rather than
                    // DeviceSystemName, so an entry with an empty name but a set DeviceId is not
                    // taken here.
                    localResult = g.Where(o => o.DeviceId.HasValue == false).ToArray();
                }

                result.AddRange(localResult);
            }

            return result;
        }
    }
}
