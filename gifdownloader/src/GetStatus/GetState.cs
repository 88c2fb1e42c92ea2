/*
 * Queries game servers over the network and turns their backslash-delimited key/value replies into
 * plain holder objects. sendCommand and getInfo each fetch one raw reply, strip a fixed header and
 * turn each char 1 into "\r\n"; on any failure they return an empty string rather than throwing.
 * ParsePlayers, ParseMaplist, ParseInfo, ParseStatusInfo and ParseGsInfo then work on that text
 * alone, producing Player lists, map name lists, Server_Info, ServerStatus or MohServer. The info
 * parsers share one scheme: a recognized key sets a small code in sm, and the next value token is
 * stored in the field for that code.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using gif_downloader;
using System.Net.NetworkInformation;

namespace GetStatus
{
	/// <summary>
	/// Holds no fields and every method is static, so calls share no state and can be made in any
	/// order.
	/// </summary>
	class ServerManager
	{

		/// <summary>
		/// Passes 4000 and the command "getstatus" to MOHQuery.queryServer; if queryServer throws,
		/// "" is returned, and if it returns null, the first Replace throws and null is returned.
		/// </summary>
		public static string sendCommand(string ip, int port)
		{
			string response = "";
			try {
				response = MOHQuery.queryServer(ip, port, 4000, "getstatus");
				// Removes the header only where this exact sequence appears; a reply without it
				// passes through unchanged.
				response = response.Replace("????"+((char)1)+"statusResponse", "");
				response = response.Replace(((char)1).ToString(), "\r\n");
			} catch {
			}

			return response;
		}



		/// <summary>
		/// Every "\n" gains a "\r", including one already preceded by "\r": "a\r\nb" becomes
		/// "a\r\r\nb".
		/// </summary>
		public static string CleanResponse(string response)
		{
			response = response.Replace("\n", "\r\n");

			return response;
		}


		/// <summary>
		/// Example: "h1\nh2\nP1\n\nP2" splits into [h1, h2, P1, "", P2]; the first two pieces are
		/// skipped, the blank one is dropped, and Players P1 and P2 are returned.
		/// </summary>
		public static ArrayList ParsePlayers(string response)
		{
			//split it up baby
			char[] splitter = { '\n' };
			ArrayList players = new ArrayList();
			string[] pieces = response.Split(splitter);
			int count = 0;

			foreach (string piece in pieces)
			{
				// count advances for every piece, blank ones included, so the two skipped pieces
				// are always the first two, whatever they contain.
				count++;

				//no header
				if (count > 2 && piece.Trim() != "")
				{
					Player p = new Player();
					// The piece is stored untrimmed, so after a "\r\n" split each line keeps its
					// trailing "\r".
					p.Info = piece;
					players.Add(p);
				}
			}

			return players;
		}

		/// <summary>
		/// Splits on single spaces and drops blank tokens: "a  b" gives [a, "", b] and returns [a,
		/// b]; tabs or line breaks stay inside tokens.
		/// </summary>
		public static ArrayList ParseMaplist(string maplist)
		{
			char[] splitter = { ' ' };
			ArrayList maplists = new ArrayList();
			string[] pieces = maplist.Split(splitter);

			foreach (string piece in pieces)
			{

				if (piece.Trim() != "")
				{
					maplists.Add(piece);
				}
			}

			return maplists;
		}


		/// <summary>
		/// Reads "\key\value" pairs. Empty tokens are skipped only before the first key, so odd
		/// tokens from there are keys and even ones are values, an empty value included.
		/// </summary>
		public static Server_Info ParseInfo(string response)
		{//parse the info string
			char[] splitter = { '\\' };
			string[] splitted = response.Split(splitter);
			Server_Info server = new Server_Info();

			// sm holds the code of the key just read, 1 to 12, each tied to one Server_Info
			// property; 0 means the next value is ignored.
			int sm = 0;
			int count = 0;
			foreach (string s in splitted)
			{
			  if(count > 0 || s.Trim() != "") {
					count++;
				  if (count % 2 != 0)
				  {					
					  if (sm == 0)
					  {
						  // Comparisons are exact and case-sensitive; a key that matches none
						  // leaves sm at 0, so its value is skipped.
						  if (s == "sv_maxclients")
						  {
							  sm = 1;
						  }
						  if (s == "version")
						  {
							  sm = 2;
						  }
						  if (s == "fraglimit")
						  {
							  sm = 3;
						  }
						  if (s == "timelimit")
						  {
							  sm = 4;
						  }
						  if (s == "mapname")
						  {
							  sm = 5;
						  }
						  if (s == "sv_privateClients")
						  {
							  sm = 6;
						  }
						  if (s == "sv_hostname")
						  {
							  sm = 7;
						  }
						  if (s == "sv_maxPing")
						  {
							  sm = 8;
						  }
						  if (s == "sv_maplist")
						  {
							  sm = 9;
						  }
						  if (s == "g_gametype")
						  {
							  sm = 10;
						  }
						  if (s == "g_gametypestring")
						  {
							  sm = 11;
						  }
						  if (s == "sv_CustomSpyMap")
						  {
							  sm = 12;
						  }

					  }
				  }
				  else
				  {
					  // Example: "\sv_hostname\Arena\g_gametype\4" splits into ["", sv_hostname,
					  // Arena, g_gametype, 4]; the leading "" is skipped, sv_hostname sets sm to
					  // 7, Hostname becomes "Arena", then g_gametype sets 10 and Gametype becomes
					  // "4".
					  if (sm != 0)
					  {
						  if (sm == 1)
						  {
							  server.Maxclients = s;
						  }
						  if (sm == 2)
						  {
							  server.Version = s;
						  }
						  if (sm == 3)
						  {
							  server.Fraglimit = s;
						  }
						  if (sm == 4)
						  {
							  server.Timelimit = s;
						  }
						  if (sm == 5)
						  {
							  server.Mapname = s;
						  }
						  if (sm == 6)
						  {
							  server.PrivateClients = s;
						  }
						  if (sm == 7)
						  {
							  server.Hostname = s;
						  }
						  if (sm == 8)
						  {
							  server.MaxPing = s;
						  }
						  if (sm == 9)
						  {
							  server.Maplist = s;
						  }
						  if (sm == 10)
						  {
							  server.Gametype = s;
						  }
						  if (sm == 11)
						  {
							  server.GametypeString = s;
						  }
						  if (sm == 12)
						  {
							  server.CustomSpyMap = s;
						  }
						  // Resetting here means each value is used once; a key that appears twice
						  // leaves its later value in the field.
						  sm = 0;

					  }
				  }
			   }
			}

		  return server;
	  }

		/// <summary>
		/// Returns the last non-blank segment between slashes: "maps/dm/arena" gives "arena", "dm/"
		/// gives "dm", and "" gives "".
		/// </summary>
		public static string SplitMapname(string Mapname)
		{
			char[] splitter = { '/' };

			string[] mapname = Mapname.Split(splitter);
			String shortname = "";
			foreach (string s in mapname)
			{
				if (s.Trim() != "")
				{
					shortname = s;
				}
			}

			return shortname;

		}

		public static string getInfo(string ip, int port)
		{
			string serverresponse = "";
			UdpClient myUdpClient = new UdpClient();
			try {
				// The string is 15 bytes; bytes 0 to 3 are set to 0xFF, byte 4 to 0x02 and bytes
				// 13 and 14 to 0x0A and 0x00, so only bytes 5 to 12 keep their text "getInfo ".
				byte[] whatis = Encoding.ASCII.GetBytes("xxxxxgetInfo xx");
				byte inttohex = 0xFF;

				for (int i = 0; i < 4; i++)
				{
					whatis[i] = inttohex;
				}

				whatis[4] = 0x02;
				whatis[whatis.Length - 2] = 0x0A;
				whatis[whatis.Length - 1] = 0x00;

				// ReceiveTimeout is in milliseconds; when it passes, Receive throws
				// SocketException, the catch swallows it and "" is returned.
				myUdpClient.Client.ReceiveTimeout = 4000;
				myUdpClient.Send(whatis, whatis.Length, ip, port);
				IPEndPoint endpoint = new IPEndPoint(IPAddress.Any, 0);
				// Waits until a datagram arrives, the socket fails or the 4 s timeout passes.
				Byte[] bytresp = myUdpClient.Receive(ref endpoint);
				// Encoding.ASCII turns each byte above 0x7F into '?', so a reply that starts with
				// four 0xFF bytes reads as "????" and the next Replace can match it.
				serverresponse = Encoding.ASCII.GetString(bytresp);
				serverresponse = serverresponse.Replace("????" + ((char)1) + "infoResponse", "");
				serverresponse = serverresponse.Replace(((char)1).ToString(), "\r\n");
			} catch {
			} finally {
				// Runs on every path, so the socket is released after success, timeout or a failed
				// send.
				myUdpClient.Close();
			}

			return serverresponse;
		}

		/// <summary>
		/// Uses the same key-then-value scheme as ParseInfo, with its own key set; the exact match
		/// keeps "gametype" and "gametypestring" apart.
		/// </summary>
		public static ServerStatus ParseStatusInfo(string response)
		{
			//parse the info string
			char[] splitter = { '\\' };
			string[] splitted = response.Split(splitter);

			ServerStatus server = new ServerStatus();

			int sm = 0;
			int count = 0;
			foreach (string s in splitted)
			{
				if (count > 0 || s.Trim() != "")
				{
					count++;
					if (count % 2 != 0)
					{
						if (sm == 0)
						{
							if (s == "maxPing")
							{
								sm = 1;
							}
							if (s == "gametypestring")
							{
								sm = 2;
							}
							if (s == "gametype")
							{
								sm = 3;
							}
							if (s == "sv_maxclients")
							{
								sm = 4;
							}
							if (s == "clients")
							{
								sm = 5;
							}
							if (s == "mapname")
							{
								sm = 6;
							}
							if (s == "hostname")
							{
								sm = 7;
							}

						}
					}
					else
					{
						if (sm != 0)
						{

							if (sm == 1)
							{
								server.MaxPing = s;
							}
							if (sm == 2)
							{
								server.GametypeString = s;
							}
							if (sm == 3)
							{
								server.Gametype = s;
							}
							if (sm == 4)
							{
								server.Maxclients = s;
							}
							if (sm == 5)
							{
								server.Clients = s;
							}
							if (sm == 6)
							{
								server.Mapname = s;
							}
							if (sm == 7)
							{
								server.Hostname = s;
							}

							// A value is stored once, then sm returns to 0 until the next
							// recognized key.
							sm = 0;
						}
					}
				}
			}

			return server;
		}


		/// <summary>
		/// Unlike the other parsers, parity comes from the raw array index: odd indices are keys
		/// and even ones are values, which assumes the reply starts with a backslash so that index
		/// 0 is empty.
		/// </summary>
		public static MohServer ParseGsInfo(string response)
		{
			//parse the info string
			char[] splitter = { '\\' };
			

			string[] splitted = response.Split(splitter);

			int sm = 0;
			MohServer moh = new MohServer();

			for (int i = 0; i < splitted.Length; i += 1) {
				string s = splitted[i];

				// Blank tokens are skipped at any position, so a key with an empty value leaves
				// its MohServer property null.
				if (s.Trim() != "")
				{
					if (i % 2 != 0)
					{
						// Keys match by substring, and each later if overwrites sm, so a key
						// containing more than one of these words ends on the last match, and
						// "gametypestring" would count as "gametype".
						if (s.Contains("maxplayers"))
						{
							sm = 1;
						}
						if (s.Contains("numplayers"))
						{
							sm = 2;
						}
						if (s.Contains("gametype"))
						{
							sm = 3;
						}
						if (s.Contains("mapname"))
						{
							sm = 4;
						}
						if (s.Contains("hostname"))
						{
							sm = 5;
						}
						if (s.Contains("hostport"))
						{
							sm = 6;
						}
					}
					else
					{
						if (sm == 1)
						{
							moh.MaxPlayers = s;
						}
						if (sm == 2)
						{
							moh.NumClients = s;
						}
						if (sm == 3)
						{
							moh.Gametype = s;
						}
						if (sm == 4)
						{
							moh.MapName = s;
						}
						if (sm == 5)
						{
							moh.HostName = s;
						}
						if (sm == 6)
						{
							moh.QPort = s;
						}

						// Example: "\hostname\Arena\hostport\12203" sets HostName to "Arena" at
						// index 2 and QPort to "12203" at index 4.
						sm = 0;
					}
				}
			}

			return moh;
		}



	}

	public class Filter
	{
		public string gametype;
	}

	/// <summary>
	/// Both address parts are kept as strings, with no parsing or validation.
	/// </summary>
	internal class Server
	{
		//basic info about each server
		string _ip;
		string _port;
		
		public string IP
		{
			get { return _ip; }
			set { _ip = value; }
		}

		public string Port
		{
			get { return _port; }
			set { _port = value; }
		}

	}
	
	
	/// <summary>
	/// The player class
	/// </summary>
	internal class Player
	{
		/// <summary>
		/// Holds one raw status line from ParsePlayers, not split into fields.
		/// </summary>
		string _info;

		public string Info
		{
			get { return _info; }
			set { _info = value; }
		}
	}

	/// <summary>
	/// The actual server class thats gonna hold things
	/// oh well
	/// </summary>
	internal class Server_Info
	{
		/// <summary>
		/// Every value is the raw string from the reply; a property whose key never appeared stays
		/// null.
		/// </summary>
		string _maxclients;
		string _timelimit;
		string _version;
		string _fraglimit;
		string _mapname;
		string _privateClients;
		string _hostname;
		string _maxPing;
		string _maplist;
		string _gametype;
		string _gametypestring;
		string _numofplayers;
		string _customspymap;

		public string CustomSpyMap
		{
			get { return _customspymap; }
			set { _customspymap = value; }
		}

		public string Maxclients
		{
			get { return _maxclients; }
			set { _maxclients = value; }
		}

		public string Version
		{
			get { return _version; }
			set { _version = value; }
		}

		public string Fraglimit
		{
			get { return _fraglimit; }
			set { _fraglimit = value; }
		}
		public string Timelimit
		{
			get { return _timelimit; }
			set { _timelimit = value; }
		}

		public string Mapname
		{
			get { return _mapname; }
			set { _mapname = value; }
		}
		public string PrivateClients
		{
			get { return _privateClients; }
			set { _privateClients = value; }
		}
		public string Hostname
		{
			get { return _hostname; }
			set { _hostname = value; }
		}
		public string MaxPing
		{
			get { return _maxPing; }
			set { _maxPing = value; }
		}
		public string Maplist
		{
			get { return _maplist; }
			set { _maplist = value; }
		}
		public string Gametype
		{
			get { return _gametype; }
			set { _gametype = value; }
		}
		public string GametypeString
		{
			get { return _gametypestring; }
			set { _gametypestring = value; }
		}
		public string NumofPlayers
		{
			get { return _numofplayers; }
			set { _numofplayers = value; }
		}
	}

	/// <summary>
	/// Filled by ParseStatusInfo; properties whose keys are absent from the reply stay null.
	/// </summary>
	internal class ServerStatus
	{
		string _maxclients;
		string _mapname;
		string _hostname;
		string _maxPing;
		string _gametype;
		string _gametypestring;
		string _clients;

		public string Maxclients
		{
			get { return _maxclients; }
			set { _maxclients = value; }
		}

		public string Mapname
		{
			get { return _mapname; }
			set { _mapname = value; }
		}
        
		public string Hostname
		{
			get { return _hostname; }
			set { _hostname = value; }
		}

		public string MaxPing
		{
			get { return _maxPing; }
			set { _maxPing = value; }
		}
		
		public string Gametype
		{
			get { return _gametype; }
			set { _gametype = value; }
		}

		public string GametypeString
		{
			get { return _gametypestring; }
			set { _gametypestring = value; }
		}

		public string Clients
		{
			get { return _clients; }
			set { _clients = value; }
		}
	}

    /// <summary>
    /// Filled by ParseGsInfo; QPort takes the value of any key containing "hostport".
    /// </summary>
    internal class MohServer
    {
	    string _hostname;
	    string _mapname;
	    string _gametype;
	    string _numplayers;
	    string _maxplayers;
	    string _qport;

		public string HostName
        {
			get { return _hostname; }
			set { _hostname = value; }
        }
		public string MapName
        {
			get { return _mapname; }
			set { _mapname = value; }
        }

		public string Gametype
        {
			get { return _gametype; }
			set { _gametype = value; }
        }
		public string NumClients
        {
			get { return _numplayers; }
			set { _numplayers = value; }
        }
		public string MaxPlayers
        {
			get { return _maxplayers; }
			set { _maxplayers = value; }
        }
		public string QPort
        {
			get { return _qport; }
			set { _qport = value; }
        }
    }

	internal class ServerRequestObject
	{
		public System.Net.Sockets.Socket socket;
		public string ip;
		/// <summary>
		/// Each instance allocates its own 2048-byte array.
		/// </summary>
		public byte[] bData = new byte[2048];
		public IPEndPoint ipEnd;
		public DateTime pingStart;
	}


}
