/*
 * Helper routines that depend on the game folder, which MOHPath reads from the registry. They play
 * sounds from that folder, read a version from its local settings file and compare it with a
 * remote one. RconManager sends a single command over UDP and returns the first reply. Failures
 * are mostly swallowed, leaving empty strings or unset fields.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Media;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace gif_downloader
{
    class ProgramUtil
    {
        /// <summary>
        /// The file is Sounds\&lt;name&gt;.wav under the game folder; SoundPlayer.Play plays it
        /// asynchronously, so this returns without waiting for it to finish.
        /// </summary>
        public static void Playsound(string sound)
        {
            string wavpath = MOHPath()+"\\Sounds\\"+sound+".wav";
            SoundPlayer player = new SoundPlayer(wavpath);
            player.Play();
        }
        public static string MOHPath()
        {
            // Reads basepath from the current user's hive; "" if the subkey or value is absent.
            RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;
            RegistryKey mohpath = currentUser.OpenSubKey("Software\\2015\\MOHAA");
            if (mohpath == null)
            {
                return "";
            }
            // The key's Name is its full path, which Registry.GetValue needs. If basepath is
            // missing, "" is returned.
            return Microsoft.Win32.Registry.GetValue(mohpath.Name, "basepath", "").ToString();
        }
        /// <summary>
        /// Fetches the remote settings file and, when it names a version, shows a message whenever
        /// that differs from the local one, newer or not.
        /// </summary>
        public static void Update()
        {
            String text;

            AppSettings latest = new AppSettings();
            AppSettings current = appset();

            String ChangeLog = "";
            WebResponse response = null;
            try
            {
                //latest version

                String URL = "http://updates.example/mohfiles/appsettings.txt";
                WebRequest request = WebRequest.Create(URL);
                response = request.GetResponse();
                Stream stream = response.GetResponseStream();
                StreamReader reader = new StreamReader(stream);
                text = reader.ReadLine();
                bool changes = false;
                while (text != null)
                {
                    Console.WriteLine(text);
                    // Any line containing "version" is split on '/' and the second piece is kept:
                    // "version/1.4" gives "1.4". A matching line without '/' throws, which ends
                    // the loop through the catch.
                    if (text.Contains("version") && text != null)
                    {
                        string[] version1 = text.Split('/');
                        string version = version1[1];
                        latest.Version = version;
                        Console.WriteLine("Version: " + version);
                    }
                    // This check runs before the "changes" check, so the changes line itself is
                    // not appended twice. Every later line is added after a CRLF.
                    if (changes == true)
                    {
                        ChangeLog = ChangeLog + "\r\n" + text;
                    }
                    // Only the first line containing "changes" starts the log, seeded with its
                    // text after the first '/'.
                    if (text.Contains("changes") && text != null && changes == false)
                    {
                        string[] changesplit = text.Split('/');
                        string changes2 = changesplit[1];
                        ChangeLog += changes2;
                        changes = true;
                    }
                    text = reader.ReadLine();
                }
                latest.Changes = ChangeLog;
                reader.Close();
            }
            catch { }
            finally
            {
                if (response != null) response.Close();
            }

            //compare, unless no version line was read
            if (latest.Version != null && latest.Version != current.Version)
            {
                System.Windows.Forms.MessageBox.Show("There is an Update For CustomSpy!\r\nYou have version: " + current.Version + "\r\nThe Current version is: " + latest.Version + "\r\nThe following changes were made: \r\n" + latest.Changes);
            }
        }
        /// <summary>
        /// A missing or unreadable file leaves Version null, which Update then treats as different
        /// from any remote version.
        /// </summary>
        public static AppSettings appset()
        {
            string appset;
            AppSettings settings = new AppSettings();
            try
            {
                var sr = new StreamReader(MOHPath() + "\\Data\\appsettings.txt");
                appset = sr.ReadLine();
                while (appset != null)
                {
                    Console.WriteLine(appset);

                    // Uses the same rule as Update. When several lines match, the last one sets
                    // the version.
                    if (appset.Contains("version") && appset != null)
                    {
                        string[] version1 = appset.Split('/');
                        string version = version1[1];
                        settings.Version = version;
                        Console.WriteLine("Version: " + version);
                    }
                    

                    appset = sr.ReadLine();
                }

                sr.Close();
            }
            catch
            {
                
            }
            return settings;
        }
    }
    /// <summary>
    /// A plain holder; both fields stay null until a matching line sets them.
    /// </summary>
    class AppSettings
    {
        public string Version;
        public string Changes;
    }
    class RconManager
    {
        public static string sendCommand(string command, string rconpassword, string ip, int port)
        {
            string servercommand = "";
            UdpClient client = new UdpClient();
            try
            {
                // The x characters are placeholders that the loop below overwrites. For password
                // "p" and command "status", the bytes are 255,255,255,255,2, then "rcon p status",
                // then 10,0.
                string oob = "xxxxxrcon " + rconpassword + " " + command + "xx";
                Byte[] senddata = Encoding.ASCII.GetBytes(oob);
                Byte charoob = 255;
                for (int i = 0; i < 4; i++)
                {
                    senddata[i] = charoob;
                }
                // Byte 4 takes the place of the fifth x, so "rcon" follows it directly. The last
                // two bytes replace the trailing "xx".
                senddata[4] = 2;
                senddata[senddata.Length - 2] = 10;
                senddata[senddata.Length - 1] = 0;
                client.Client.ReceiveTimeout = 4000;
                client.Send(senddata, senddata.Length, ip, port);
                IPEndPoint RemoteIpEndPoint = new IPEndPoint(IPAddress.Any, 0);
                // Receive waits at most 4 s, so a silent server gives an empty reply; only the
                // first datagram is read.
                Byte[] receiveBytes = client.Receive(ref RemoteIpEndPoint);
                servercommand = Encoding.ASCII.GetString(receiveBytes);
                // ASCII decoding turns each byte above 127 into '?', so a reply starting with four
                // 255 bytes followed by 0x01 and "print" loses that prefix here.
                servercommand = servercommand.Replace("????\x0001print", "");
            }
            catch
            {
            }
            finally
            {
                client.Close();
            }
            return servercommand;
        }
    }
}
