using System;

namespace TaldeTec
{
    public static class TimeTools
    {
        /// <summary>
        /// Unix time in whole seconds, as text; a local or unspecified time is taken as local.
        /// </summary>
        public static string DateTimeToStamp(DateTime time)
        {
            return new DateTimeOffset(time).ToUnixTimeSeconds().ToString();
        }
    }
}
