using System;

namespace AppUpdate
{
    class MasterList
    {
        public static String[] SplitServerPort(String ServIP)
        {
            String[] Parsed;
            Parsed = ServIP.Split(':');

            return Parsed;
        }
    }
}
