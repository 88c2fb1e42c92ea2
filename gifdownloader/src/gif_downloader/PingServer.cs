using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace gif_downloader
{
    /// <summary>
    /// Class that pings a server to check if its exisiting or not.
    /// </summary>
    class PingServer
    {
        /// <summary>
        /// Checks if the server exists by pinging it!
        /// </summary>
        /// <param name="ip">the servers ip</param>
        /// <returns>true if the server exists, else false</returns>
        public static bool ServerExists(String ip)
        {
            //just use this simple ping of the ip 
            Ping senda = new Ping();
            // The timeout is 1000 ms. Any status other than Success counts as absent, and so does
            // a host that can't be pinged, such as one that doesn't resolve.
            PingReply check;
            try
            {
                check = senda.Send(ip, 1000);
            }
            catch (PingException)
            {
                return false;
            }
            finally
            {
                senda.Dispose();
            }
            bool check1 = false;
            if (check.Status == IPStatus.Success)//if its a success sent then its ok
                check1 = true;
            else
                check1 = false;

                return check1;
        }
    }
}
