// Stand-in for everything CustomSpy talks to that this machine lacks, served on loopback only:
// the master server (TCP 127.0.0.1:28900), two game servers (127.0.0.2 and 127.0.0.3, UDP 12300
// for the browser query and 12203 for getstatus, getInfo and rcon) and the map, review and
// update web service (HTTP 127.0.0.1:8080, reached through http_proxy, serving stubs/web by
// path whatever the host). At start it writes what the game's, ASE's and Xfire's installers
// leave: the registry values, the game's main folder and the browsers' settings files.
// Usage: mono StandIn.exe <install folder> <web folder>
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using Microsoft.Win32;

namespace StandIn
{
    class GameServer
    {
        public string Address;
        public string Hostname;
        public string Map;
        public string Maplist;
        public string Gametype;
        public string CustomSpyMap;
        public string[] Players;
        public int MaxClients;

        public string Info()
        {
            return "\\hostname\\" + Hostname + "\\hostport\\12203\\mapname\\" + Map + "\\gametype\\" + Gametype
                + "\\numplayers\\" + Players.Length + "\\maxplayers\\" + MaxClients + "\\final\\\\queryid\\1.1";
        }

        public string Status()
        {
            string status = "statusResponse\n\\sv_hostname\\" + Hostname + "\\mapname\\" + Map + "\\sv_maplist\\" + Maplist
                + "\\sv_maxclients\\" + MaxClients + "\\sv_privateClients\\2\\fraglimit\\50\\timelimit\\20\\sv_maxPing\\250"
                + "\\g_gametypestring\\" + Gametype;
            if (CustomSpyMap != null)
            {
                status += "\\sv_CustomSpyMap\\" + CustomSpyMap;
            }
            status += "\\sv_floodProtect\\1\n";
            foreach (string player in Players)
            {
                status += player + "\n";
            }
            return status;
        }

        public string GetInfo()
        {
            return "infoResponse\n\\hostname\\" + Hostname + "\\mapname\\" + Map + "\\clients\\" + Players.Length
                + "\\sv_maxclients\\" + MaxClients + "\\gametypestring\\" + Gametype + "\\gametype\\1\\maxPing\\250";
        }

        public string Rcon(string password, string command)
        {
            if (password != Program.RconPassword)
            {
                return "print\nBad rconpassword.\n";
            }
            if (command == "status")
            {
                string status = "print\nmap: " + Map + "\nnum score ping name\n";
                for (int i = 0; i < Players.Length; i++)
                {
                    status += i + " " + Players[i] + "\n";
                }
                return status;
            }
            if (command.StartsWith("map "))
            {
                Map = command.Substring(4).Trim();
                return "print\nChanging map to " + Map + "\n";
            }
            return "print\n" + command + "\n";
        }
    }

    static class Program
    {
        public const string RconPassword = "standin";
        static string WebRoot;

        static void Main(string[] args)
        {
            Install(Path.GetFullPath(args[0]));
            WebRoot = Path.GetFullPath(args[1]).TrimEnd('/') + "/";

            GameServer[] servers = {
                new GameServer { Address = "127.0.0.2", Hostname = "Stand-in Custom Maps", Map = "dm/stand_custom1",
                    Maplist = "dm/stand_custom1 obj/stand_custom2 dm/mohdm1", Gametype = "Team-Match", MaxClients = 16,
                    Players = new string[] { "12 48 \"Sgt.Stand\"", "7 61 \"Pvt.In\"" },
                    CustomSpyMap = "http://www.custommaps.example/customspy/maps.xml" },
                new GameServer { Address = "127.0.0.3", Hostname = "Stand-in Official Maps", Map = "obj/obj_team2",
                    Maplist = "obj/obj_team2 obj/obj_team4 dm/mohdm6", Gametype = "Objective-Match", MaxClients = 20,
                    Players = new string[0] } };

            Accept(new TcpListener(IPAddress.Loopback, 28900), Master);
            Accept(new TcpListener(IPAddress.Loopback, 8080), Web);
            foreach (GameServer server in servers)
            {
                Answer(server, 12300);
                Answer(server, 12203);
            }
            Console.WriteLine("Stand-ins ready");
            Thread.Sleep(Timeout.Infinite);
        }

        static void Install(string install)
        {
            string ase = Path.Combine(install, "ASE");
            string xfire = Path.Combine(install, "Xfire");
            SetValue(Registry.CurrentUser, "Software\\2015\\MOHAA", "basepath", install);
            SetValue(Registry.CurrentUser, "Software\\UDP Soft\\The All-Seeing Eye\\Settings", "CurrentProfile", ase + "\\default.plr");
            SetValue(Registry.LocalMachine, "Software\\Xfire", "", xfire);
            Directory.CreateDirectory(Path.Combine(install, "main"));
            WriteWhenAbsent(ase, "default.plr", "[Game.mohaa]\r\nExe=\"MOHAA.EXE\"\"\r\n");
            WriteWhenAbsent(ase, "filters.txt", "Game: mohaa\r\nExeName: MOHAA.EXE\r\n"
                + "JoinTemplate: {EXEPATH} +set cl_playintro 0[ +set name \"{NAME}\"][ +password \"{PASSWORD}\"] +connect {address}\r\n");
            WriteWhenAbsent(xfire, "xfire_games.ini", "[MOHAA]\r\nLauncherExe=MOHAA.exe\r\n"
                + "LauncherNetworkArgs=%UA_LAUNCHER_PASSWORD_ARGS% +connect %UA_GAME_HOST_NAME%:%UA_GAME_HOST_PORT%\r\n"
                + "Launch=%UA_LAUNCHER_EXE_PATH% +set cl_playintro 0 %UA_LAUNCHER_EXTRA_ARGS% %UA_LAUNCHER_NETWORK_ARGS%\r\n");
        }

        static void SetValue(RegistryKey root, string key, string name, string value)
        {
            using (RegistryKey handle = root.CreateSubKey(key))
            {
                handle.SetValue(name, value);
                // Mono writes its registry files a few seconds later unless flushed.
                handle.Flush();
            }
        }

        static void WriteWhenAbsent(string folder, string name, string text)
        {
            Directory.CreateDirectory(folder);
            if (!File.Exists(Path.Combine(folder, name)))
            {
                File.WriteAllText(Path.Combine(folder, name), text);
            }
        }

        static void Accept(TcpListener listener, Action<NetworkStream> serve)
        {
            listener.Start();
            Background(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    Background(() =>
                    {
                        try
                        {
                            serve(client.GetStream());
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e.Message);
                        }
                        client.Close();
                    });
                }
            });
        }

        static void Background(ThreadStart work)
        {
            new Thread(work) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Sends the secure challenge, reads up to the list request and answers the server list in two pieces.
        /// </summary>
        static void Master(NetworkStream stream)
        {
            string challenge = "";
            Random random = new Random();
            for (int i = 0; i < 6; i++)
            {
                challenge += (char)('A' + random.Next(26));
            }
            Write(stream, "\\basic\\\\secure\\" + challenge);

            string request = "";
            byte[] buffer = new byte[1024];
            int read;
            while ((!request.Contains("\\list\\") || !request.EndsWith("\\final\\"))
                && (read = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                request += Encoding.ASCII.GetString(buffer, 0, read);
            }
            Write(stream, "\\ip\\127.0.0.2:12203");
            Thread.Sleep(100);
            Write(stream, "\\ip\\127.0.0.3:12203\\final\\");
        }

        static void Write(Stream stream, string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            stream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Answers one game server's port: the browser's \info\ query on 12300, and on 12203 the
        /// out-of-band packets, FF FF FF FF 02 followed by the command text.
        /// </summary>
        static void Answer(GameServer server, int port)
        {
            UdpClient socket = new UdpClient(new IPEndPoint(IPAddress.Parse(server.Address), port));
            Background(() =>
            {
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] packet = socket.Receive(ref from);
                    string reply = null;
                    if (port == 12300 && Encoding.ASCII.GetString(packet).Contains("\\info\\"))
                    {
                        reply = server.Info();
                    }
                    else if (packet.Length > 5 && packet[0] == 0xFF && packet[4] == 0x02)
                    {
                        string[] command = Encoding.ASCII.GetString(packet, 5, packet.Length - 5).Split('\n', '\0')[0].Trim().Split(new char[] { ' ' }, 3);
                        if (command[0] == "getstatus")
                        {
                            reply = server.Status();
                        }
                        else if (command[0] == "getInfo")
                        {
                            reply = server.GetInfo();
                        }
                        else if (command[0] == "rcon" && command.Length == 3)
                        {
                            reply = server.Rcon(command[1], command[2]);
                        }
                        if (reply != null)
                        {
                            reply = "\xFF\xFF\xFF\xFF\x01" + reply;
                        }
                    }
                    if (reply != null)
                    {
                        byte[] data = Encoding.GetEncoding(28591).GetBytes(reply);
                        socket.Send(data, data.Length, from);
                    }
                }
            });
        }

        /// <summary>
        /// One HTTP GET, in origin or proxy form: maplist.php looks up one map, any other path is
        /// a file under the web folder.
        /// </summary>
        static void Web(NetworkStream stream)
        {
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            string[] request = reader.ReadLine().Split(' ');
            while (!string.IsNullOrEmpty(reader.ReadLine()))
            {
            }
            Uri url = new Uri(new Uri("http://localhost/"), request[1]);
            string path = Path.GetFullPath(WebRoot + Uri.UnescapeDataString(url.AbsolutePath).TrimStart('/'));
            byte[] body = null;
            if (url.AbsolutePath == "/mohfiles/maplist.php")
            {
                body = Encoding.UTF8.GetBytes(MapEntry(Uri.UnescapeDataString(url.Query.Replace("?map=", ""))));
            }
            else if (path.StartsWith(WebRoot) && File.Exists(path))
            {
                body = File.ReadAllBytes(path);
            }
            Console.WriteLine(request[0] + " " + url + (body == null ? " 404" : " 200"));
            Write(stream, (body == null ? "HTTP/1.0 404 Not Found" : "HTTP/1.0 200 OK")
                + "\r\nContent-Length: " + (body == null ? 0 : body.Length) + "\r\nConnection: close\r\n\r\n");
            if (body != null)
            {
                stream.Write(body, 0, body.Length);
            }
        }

        /// <summary>
        /// The maps file's entry for one map; an unknown map gets an entry with an empty FileName.
        /// </summary>
        static string MapEntry(string map)
        {
            XmlDocument maps = new XmlDocument();
            maps.Load(WebRoot + "mohfiles/maps.xml");
            foreach (XmlNode entry in maps.SelectNodes("Maps/Map"))
            {
                if (entry.SelectSingleNode("MapName").InnerText == map)
                {
                    return "<Maps>" + entry.OuterXml + "</Maps>";
                }
            }
            return "<Maps><Map><MapName>" + System.Security.SecurityElement.Escape(map) + "</MapName><FileName></FileName></Map></Maps>";
        }
    }
}
