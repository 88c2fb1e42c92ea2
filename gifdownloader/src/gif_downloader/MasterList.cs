/*
 * Builds lists of GetStatus.Server objects from four sources: an XML file fetched by URL, the
 * local favorites file, the Mohlist master query, and a raw TCP exchange with a fixed master host.
 * IP and port are kept as strings throughout, and address text is split on ':' by SplitServerPort
 * or GetServerClass. Most readers swallow errors and return whatever they collected, which may be
 * an empty list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Security.Cryptography;
using System.Xml;
using gsmsalg;

namespace gif_downloader
{
    class MasterList
    {
        /// <summary>
        /// Every MOHServers/Server element becomes one Server. If the fetch or the load fails, the
        /// result is an empty list.
        /// </summary>
        public static ArrayList GetFilesList(string xmlURL)
        {
            ArrayList servobjs = new ArrayList();

            try
            {
                WebRequest request = WebRequest.Create(xmlURL);
                WebResponse response = request.GetResponse();
                Stream stream = response.GetResponseStream();
                XmlTextReader reader = new XmlTextReader(stream);
                // Both resolvers are set to null, so external entities and DTDs in the fetched XML
                // are not resolved.
                reader.XmlResolver = null;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                try
                {
                    doc.Load(reader);
                }
                finally
                {
                    // The response is closed as soon as the document is loaded, whether or not
                    // loading succeeded; the nodes are read from memory afterwards.
                    response.Close();
                }

                XmlNodeList fileList;
                fileList = doc.SelectNodes("MOHServers/Server");
                for (int i = 0; i < fileList.Count; i++)
                {
                    // store new server value to Arraylist and repeat the operation
                    GetStatus.Server servinfo = new GetStatus.Server();
                    // Build server Info from xml doc

                    XmlNode IP = fileList.Item(i).SelectSingleNode("IP");

                    // A missing IP or Port element gives "" rather than null, so later string
                    // comparisons still work.
                    if (IP != null)
                    {
                        servinfo.IP = IP.InnerText;
                    }
                    else
                    {
                        servinfo.IP = "";
                    }
                    // Port node
                    XmlNode Port = fileList.Item(i).SelectSingleNode("Port");

                    if (Port != null)
                    {
                        servinfo.Port = Port.InnerText;
                    }
                    else
                    {
                        servinfo.Port = "";
                    }



                    // add object to arraylist
                    servobjs.Add(servinfo);
                }
            }
            catch { }
            return servobjs;
        }
        public static ArrayList GetFavServList()
        {
            ArrayList serverlist = new ArrayList();
            try
            {
                // The file holds one ip:port entry per line. If the file is missing, the list is
                // empty; an error partway through returns the servers read so far.
                var sr = new StreamReader(ProgramUtil.MOHPath() + "//Data//favorites.txt");
                var line = "";
                while ((line = sr.ReadLine()) != null)
                {
                    GetStatus.Server tempserver = new GetStatus.Server();

                    // Only the first two pieces are used. A line without a colon leaves Port
                    // unassigned, and extra pieces such as a third field are ignored.
                    string[] split = SplitServerPort(line);
                    
                    int count = 0;
                    foreach (string s in split)
                    {
                        count++;

                        if (count == 1)
                        {
                            tempserver.IP = s;
                        }
                        if (count == 2)
                        {
                            tempserver.Port = s;
                        }
                        


                    }
                    serverlist.Add(tempserver);
                }
                sr.Close();
            }
            catch
            {
            }
            return serverlist;
        }
        public static string[] SplitServerPort(string ServIP)
        {
            char[] seps = { ':' };
            return ServIP.Split(seps);
        }
        /// <summary>
        /// Rereads the favorites file on every call and needs an exact string match on both IP and
        /// port, so "12203" and "012203" count as different.
        /// </summary>
        public static bool InFavorites(string ip, string port)
        {
            bool infav = false;
            ArrayList favs = gif_downloader.MasterList.GetFavServList();
            foreach (GetStatus.Server favsrv in favs)
            {
                if (favsrv.IP == ip && favsrv.Port == port)
                {
                    infav = true;
                    break;
                }
            }
            return infav;
        }
        public static GetStatus.Server GetServerClass(string serverIP)
        {
            char[] seps = { ':' };
            string[] split = serverIP.Split(seps);
            // Parse the Serv IP
            GetStatus.Server server = new GetStatus.Server();

            int count = 0;
            foreach (string s in split)
            {
                count++;
                // Odd-numbered pieces set IP and even ones set Port, so later pieces overwrite
                // earlier ones. "a:1:b" gives IP "b" and Port "1", and "a" alone leaves Port
                // unassigned.
                if (count % 2 != 0)
                {
                    server.IP = s;
                }
                else
                {
                    server.Port = s;
                }
            }
            return server;
        }
        public static ArrayList GetServerList()
        {
            // An unreachable master gives an empty list, as the other lists here do, so the
            // browser still opens and its query threads don't die.
            string[] fields = new string[0];
            try
            {
                fields = gsmsalg.Mohlist.MohServers();
            }
            catch
            {
            }
            ArrayList serverlist = new ArrayList();
            foreach (string s in fields)
            {
                // Empty strings and the literal "ip" are skipped; every other field is treated as
                // an ip:port entry.
                if (s != "" && s != "ip")
                {
                    GetStatus.Server server = GetServerClass(s);
                    serverlist.Add(server);
                }
            }
            return serverlist;
        }
        /// <summary>
        /// The host and port are fixed. The client is always closed in the finally block, but a
        /// connection failure in the constructor throws to the caller.
        /// </summary>
        public static string[] QueryGamespy(string GameName, string GameKey)
        {
            TcpClient client = new TcpClient("master.gamespy.com", 28900);
            try
            {
                NetworkStream stream = client.GetStream();

                // Challenge Recieved from server
                byte[] bytes = new byte[client.ReceiveBufferSize];
                stream.Read(bytes, 0, client.ReceiveBufferSize);
                string returndata = System.Text.Encoding.Default.GetString(bytes);
                returndata = returndata.Trim();
                // After trimming, the first 15 characters of the greeting are dropped and the
                // remainder is used as the challenge; a greeting shorter than that throws.
                returndata = returndata.Remove(0, 15);
                returndata = returndata.Trim();

                // Authentication key is Generated (Case sensitive)
                string validate = "";
                // The response is computed from the challenge and GameKey and sent in the validate
                // field, followed by the list request on the same stream.
                validate = Mohlist.createChallengeResponse(returndata, GameKey, 0);
                Console.WriteLine("Authentication key: " + validate);

                string send = "\\gamename\\" + GameName + "\\location\\0\\validate\\" + validate + "\\final\\";

                byte[] responseData = System.Text.Encoding.ASCII.GetBytes(send);
                stream.Write(responseData, 0, responseData.Length);

                // request server Ips
                send = "\\list\\\\gamename\\" + GameName + "\\final\\";
                byte[] responseData2 = System.Text.Encoding.ASCII.GetBytes(send);
                stream.Write(responseData2, 0, responseData2.Length);

                // Retrieve all the ips on the server as a string.
                Byte[] bytes2 = new Byte[1000000]; // server IP's recieved here (As string)
                // The list can arrive in pieces: read until it ends in \final\ or the server closes.
                string responseString = "";
                int length = 0;
                int read;
                do
                {
                    // Each read appends at offset length, so the buffer keeps the whole reply.
                    // When the buffer is full, the remaining count is 0, Read returns 0 and the
                    // loop stops.
                    read = stream.Read(bytes2, length, bytes2.Length - length);
                    responseString += System.Text.Encoding.ASCII.GetString(bytes2, length, read);
                    length += read;
                }
                while (read > 0 && !responseString.EndsWith("\\final\\"));

                // Splits the gamespy message into an array
                string[] split = responseString.Split('\\');
                return split;
            }
            finally
            {
                client.Close();
            }
        }
    }
}
