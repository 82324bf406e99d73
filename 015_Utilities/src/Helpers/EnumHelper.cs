using System;

namespace Utilities.Helpers
{
    public static class EnumHelper
    {
        /// <summary>
        /// True when the value has any of the bits of flag set.
        /// </summary>
        public static bool Has<T>(this T value, T flag) where T : struct, Enum
        {
            return (Convert.ToInt64(value) & Convert.ToInt64(flag)) != 0;
        }
    }
}
