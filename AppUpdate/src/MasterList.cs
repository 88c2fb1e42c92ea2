/*
 * Splits a "host:port" string into parts at every colon.
 */
using System;

namespace AppUpdate
{
    class MasterList
    {
        public static String[] SplitServerPort(String ServIP)
        {
            return ServIP.Split(':');
        }
    }
}
