/*
 * Converts a DateTime to Unix milliseconds, treating Local or Unspecified values as local time.
 */
using System;

namespace sw_fa_prod_selector_online.Common.Extends
{
    public static class DateTimeExtends
    {
        /// <summary>
        /// Milliseconds since 1970-01-01 UTC.
        /// </summary>
        public static long ToTimeStamp(this DateTime dateTime)
        {
            return new DateTimeOffset(dateTime).ToUnixTimeMilliseconds();
        }
    }
}
