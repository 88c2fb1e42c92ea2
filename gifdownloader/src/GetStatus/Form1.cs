/*
 * A Windows Forms server browser. Form1_Load and btn_go reset the shared counters and start two
 * background threads running QueryServers. Each thread claims list indexes and calls StartAsynch,
 * which sends a UDP info request per server. OnRecievedData hands each reply to AddServer, which
 * moves to the UI thread, applies HasFilter and adds a row keyed by "ip:port". The view, rcon,
 * favorites and connect handlers each query one server synchronously on the UI thread. The connect
 * handlers then open DownloadForm when files are missing, or otherwise start the game executable
 * with "+connect ip:port".
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using gif_downloader;

namespace GetStatus
{
	/// <summary>
	/// Holds every tab of the window. The query fields (startindex_1, queried and the two thread
	/// references) are shared between the UI thread and both QueryServers threads.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		// Filter
		private Filter Filter = new Filter();
		
		/// <summary>
		/// Counts servers handed to GetServer across both threads and is raised with Interlocked.
		/// It feeds the "Querying Servers - n/total" label. btn_go resets it; Form1_Load relies on
		/// its default 0.
		/// </summary>
		public int queried;
		/// <summary>
		/// Next server-list index to claim. Both query threads move it forward with
		/// Interlocked.Increment, so no index is handed out twice.
		/// </summary>
		public int startindex_1;
		/// <summary>
		/// Set to the server-list count whenever a query run starts.
		/// </summary>
		public int endindex_1;
		
		/// <summary>
		/// These four delegates match AddServer, IncrementBar, SetText and RefreshList, so each of
		/// those methods can re-invoke itself on the UI thread.
		/// </summary>
		delegate void AddServCallback(string response, string ip);
		delegate void IncrementBarCallback();
		delegate void SetTextCallback(string text);
		delegate void RefreshCallback();
		
		/// <summary>
		/// Both thread fields run QueryServers. btn_go checks queryThreadBack.IsAlive before
		/// starting a new run, and button16 aborts both.
		/// </summary>
		public Thread queryThread;
		public Thread queryThreadBack;
		/// <summary>
		/// The review list last fetched by BuildList or button300_Click. Each fetch replaces it.
		/// </summary>
		public ArrayList ReviewList;

		/// <summary>
		/// The review last shown by UpdateInterface; button100 downloads its File. It stays a fresh
		/// Review until one is shown.
		/// </summary>
		public gif_downloader.Review CurrentReview = new gif_downloader.Review();
		private int pause;

		/// <summary>
		/// Disposed in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox tbPort;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.PictureBox pbMap;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbIP;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button send;
		private System.Windows.Forms.Label Maplist;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label MaxPing;
		private System.Windows.Forms.Label MapName;
		private System.Windows.Forms.Label MaxClients;
		private System.Windows.Forms.Label Timelimit;
		private System.Windows.Forms.Label Private;
		private System.Windows.Forms.Label FragLimit;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox lbMaplist;
		private System.Windows.Forms.RichTextBox tbResponse;
		private System.Windows.Forms.ListBox lbPlayers;
		private System.Windows.Forms.Label servName;
		private System.Windows.Forms.TabPage tabBrowser;
		private System.Windows.Forms.Label Inque;
		private System.Windows.Forms.Button button16;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.ListView lvServers;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colIP;
		private System.Windows.Forms.ColumnHeader colMap;
		private System.Windows.Forms.ColumnHeader colPlayers;
		private System.Windows.Forms.ColumnHeader colGametype;
		private System.Windows.Forms.Button btn_go;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TabControl tabControler;
		private System.Windows.Forms.TabPage tabviewer;
		private System.Windows.Forms.TabPage tabRcon;
		private System.Windows.Forms.TabPage tabFavs;
		private System.Windows.Forms.Button btn_refreshRcon;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox tbRconPass;
		private System.Windows.Forms.TextBox tbCommand;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox tbRconPort;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.PictureBox pbRconMap;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox tbRconIP;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label RconMaxPing;
		private System.Windows.Forms.Label RconMapName;
		private System.Windows.Forms.Label RconMaxPlayers;
		private System.Windows.Forms.Label RconTimelimit;
		private System.Windows.Forms.Label RconPrivate;
		private System.Windows.Forms.Label RconFraglimit;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.ListBox lbRconMaplist;
		private System.Windows.Forms.RichTextBox tbRconResponse;
		private System.Windows.Forms.ListBox lbRconPlayers;
		private System.Windows.Forms.Label RconServName;
		private System.Windows.Forms.Button button15;
		private System.Windows.Forms.TextBox tbPortFav;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox tbIPFav;
		private System.Windows.Forms.Button button10;
		private System.Windows.Forms.Button button12;
		private System.Windows.Forms.Button button13;
		private System.Windows.Forms.Button button14;
		private System.Windows.Forms.ListView lvFavServs;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private ComboBox cbGametypeFil;
		private Label label14;
		private TabPage tabPage2;

		
		private Button button100;
		private Label Title;
		private PictureBox pbscreenshot;
		private RichTextBox rtbReview;
		private Label File;
		private Label Author;
		private Label Reviewer;
		private Label Gametype;
		private Label RevMapname;
		private GroupBox groupBox100;
		private Label Flow;
		private Label Performance;
		private Label Texturing;
		private Label Fun;
		private Label Audio;
		private Label Lighting;
		private Label Architecture;
		private Label Theme;
		private Label Scripting;
		private Label label150;
		private Label Creativity;
		private Button button300;
		private GroupBox groupBox200;
		private GroupBox groupBox300;
		private Label Overall;
		private Label label200;
		private ComboBox cbRating;
		private ListBox lbRevLst;
		private Label label190;
		private ComboBox cbselGT;
		private Button button400;
		private CheckBox cbNotEmpty;
		private CheckBox cbcustom;
		private TabPage tabPage1;
		private Label label15;
		private Label label16;
		private Label label17;
		private Label label19;
		private Label label22;
		private Label label23;
		private Label label24;
		private Button button17;
		private Button button18;

	
		/// <summary>
		/// Builds the controls only. Server querying starts later, in Form1_Load.
		/// </summary>
		public Form1()
		{

			InitializeComponent();
		}

		/// <summary>
		/// Server Info on the Server View tab: queries tbIP/tbPort and fills the player list,
		/// server labels, map picture and map list. Any exception, such as a bad port, is
		/// swallowed, leaving the tab as it was.
		/// </summary>
		private void send_Click(object sender, System.EventArgs e)
		{
			ProgramUtil.Playsound("ok");
			try
			{
				// int.Parse throws on empty or non-numeric text. That happens before anything is
				// logged, and the catch below ends the handler silently.
				int port = int.Parse(tbPort.Text.Trim());
				string time;
				
				// Hour, minute and second are joined without padding, so 9:05:03 is written as
				// "9:5:3".
				time = System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString() + ":" + System.DateTime.Now.Second.ToString();
				tbResponse.AppendText("(" + time + ") Client: GetStatus " + "\r\n");
					

				// The status request is sent only when ServerExists accepts the address. Otherwise
				// the log shows the client line with no server line after it.
				if(gif_downloader.PingServer.ServerExists(tbIP.Text.Trim()))
				{
					// The raw reply is parsed three ways below: players, server info, and the map
					// list taken from that info.
					string response = ServerManager.sendCommand(tbIP.Text.Trim(), port);
					string xtime = System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString() + ":" + System.DateTime.Now.Second.ToString();					
					// CleanResponse is used only for the log line; every parser gets the raw
					// reply.
					tbResponse.AppendText("(" + xtime + ") Server: " + ServerManager.CleanResponse(response) + "\r\n");
					ArrayList pList = ServerManager.ParsePlayers(response);
					// Each list is cleared before it is refilled, so repeated clicks replace the
					// entries rather than adding to them.
					lbPlayers.Items.Clear();
					foreach(Player p in pList)
					{
						lbPlayers.Items.Add(p.Info);
					}
					Server_Info serverinfo = ServerManager.ParseInfo(response);
					MaxClients.Text = "Max Players: " + serverinfo.Maxclients;
					Private.Text = "Private Slots: " + serverinfo.PrivateClients;
					MapName.Text = "Map Name: " + serverinfo.Mapname;
					MaxPing.Text = "Max Ping: " + serverinfo.MaxPing;
					FragLimit.Text = "Fraglimit: " + serverinfo.Fraglimit;
					Timelimit.Text = "Timelimit: " + serverinfo.Timelimit;
					servName.Text = "Server Name: " + serverinfo.Hostname;
					// SplitMapname turns the server's map name into the image file name. The
					// picture box then loads "<name>.jpg" from a fixed web folder.
					string smn = ServerManager.SplitMapname(serverinfo.Mapname);
					pbMap.ImageLocation = "http://www.mapreviews.example/mohfiles/Images/" + smn + ".jpg";
				
					// ParseMaplist splits the single maplist value from the info into one entry
					// per map.
					ArrayList Maplist = ServerManager.ParseMaplist(serverinfo.Maplist);
					lbMaplist.Items.Clear();
					foreach(string s in Maplist)
					{
						lbMaplist.Items.Add(s);
					}
				}
			}
			catch
			{
			}			
		}
		
		/// <summary>
		/// Connect on the Server View tab. If either download list for the server's map rotation is
		/// non-empty, the download window opens; otherwise the game starts connected to
		/// tbIP:tbPort.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			ProgramUtil.Playsound("ok");
			
			try
			{
				int port = int.Parse(tbPort.Text.Trim());
				string response = ServerManager.sendCommand(tbIP.Text.Trim(), port);
				Server_Info serverinfo = ServerManager.ParseInfo(response);
				// ExtFileManager also receives the parsed server info, while FileManager works
				// from the maplist alone. A missing file on either list is enough to send the user
				// to DownloadForm.
				ArrayList dllist = ExtFileManager.GetDownloadlist(serverinfo.Maplist,serverinfo);
				ArrayList maplist = FileManager.GetDownloadlist(serverinfo.Maplist);
				if(maplist.Count > 0 || dllist.Count > 0)
				{
					// Show is modeless, so the handler returns at once and the download window
					// runs on its own.
					DownloadForm dl = new DownloadForm(tbIP.Text.Trim(),port, serverinfo.Maplist, false);
					dl.Show();
				}
				else
				{
					System.Diagnostics.Process.Start(ProgramUtil.MOHPath() + "\\MOHAA.exe", "+connect " + tbIP.Text.Trim() + ":" + tbPort.Text.Trim());
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Starts a fresh query of the whole master list into lvServers.
		/// </summary>
		private void btn_go_Click(object sender, System.EventArgs e)
		{
			ProgramUtil.Playsound("ok");
			// A run still going is left to end, or to Stop, so that its threads don't walk the
			// counters reset below and no second BeginUpdate is taken.
			if(queryThreadBack.IsAlive)
			{
				return;
			}
			progressBar1.Value = 0;
			// This fetch only sizes the progress bar and endindex_1. Each query thread fetches its
			// own copy again.
			ArrayList serverList = gif_downloader.MasterList.GetServerList();
			lvServers.Items.Clear();
			// Rows added by AddServer during the run are not drawn until RefreshList or button16
			// calls EndUpdate.
			lvServers.BeginUpdate();
			progressBar1.Maximum = serverList.Count;
			progressBar1.Minimum = 0;
			endindex_1 = serverList.Count;
			startindex_1 = 0;
			// Resetting queried makes the label count from 1 again, e.g. "Querying Servers -
			// 1/250".
			queried = 0;
			// Background threads, so the process ends when the window closes. Both start from
			// startindex_1 = 0 set above.
			queryThread = new Thread(new ThreadStart(QueryServers));
			queryThread.IsBackground = true;
			queryThread.Start();
			queryThreadBack = new Thread(new ThreadStart(QueryServers));
			queryThreadBack.IsBackground = true;
			queryThreadBack.Start();	
		}

		
		/// <summary>
		/// View for the selected browser row. It copies the row's address into the Server View
		/// boxes and repeats send_Click's query steps, but with no ServerExists check and no
		/// try/catch.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			ProgramUtil.Playsound("ok");
			
			// lvServers has MultiSelect off, so past this check exactly one row is selected.
			if(lvServers.SelectedItems.Count<1)
			{
				return;
			}
			
			Server serv = new Server();
			
			foreach(ListViewItem l in lvServers.SelectedItems)
			{
				string[] split = l.SubItems[1].Text.Split(new Char[] {':'});
				serv.IP = split[0];
				serv.Port = split[1];
			}
			
			// The browser page is hidden and the viewer shown by hand.
			// tabControler_SelectedIndexChanged hides the other pages when the selection changes.
			tabBrowser.Hide();
			tabviewer.Show();
			tabviewer.Select();
			// Filling the boxes means later Server Info or Connect clicks on that tab target this
			// same server.
			tbPort.Text = serv.Port;
			tbIP.Text = serv.IP;
			
			int port = int.Parse(tbPort.Text.Trim());
			string time;
				
			time = System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString() + ":" + System.DateTime.Now.Second.ToString();
			tbResponse.AppendText("(" + time + ") Client: GetStatus " + "\r\n");
				
			string response = ServerManager.sendCommand(tbIP.Text.Trim(), port);
			string xtime = System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString() + ":" + System.DateTime.Now.Second.ToString();					
			tbResponse.AppendText("(" + xtime + ") Server: " + ServerManager.CleanResponse(response) + "\r\n");
			ArrayList pList = ServerManager.ParsePlayers(response);
			lbPlayers.Items.Clear();
			foreach(Player p in pList)
			{
				lbPlayers.Items.Add(p.Info);
			}
			Server_Info serverinfo = ServerManager.ParseInfo(response);
			MaxClients.Text = "Max Players: " + serverinfo.Maxclients;
			Private.Text = "Private Slots: " + serverinfo.PrivateClients;
			MapName.Text = "Map Name: " + serverinfo.Mapname;
			MaxPing.Text = "Max Ping: " + serverinfo.MaxPing;
			FragLimit.Text = "Fraglimit: " + serverinfo.Fraglimit;
			Timelimit.Text = "Timelimit: " + serverinfo.Timelimit;
			servName.Text = "Server Name: " + serverinfo.Hostname;
			string smn = ServerManager.SplitMapname(serverinfo.Mapname);
			pbMap.ImageLocation = "http://www.mapreviews.example/mohfiles/Images/" + smn + ".jpg";
		
			ArrayList Maplist = ServerManager.ParseMaplist(serverinfo.Maplist);
			lbMaplist.Items.Clear();
			foreach(string s in Maplist)
			{
				lbMaplist.Items.Add(s);
			}
			
		}

		/// <summary>
		/// Back on the Server View tab: shows the browser page again and hides the viewer.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			ProgramUtil.Playsound("ok");
			
			tabBrowser.Show();
			tabviewer.Hide();
		}

		private void DoPause()
		{
			if(pause==300)
			{
				pause=0;
				return;
			}
			pause++;
		}

		/// <summary>
		/// Connect for the selected browser row. It works like button1_Click but takes the address
		/// from the row instead of the text boxes.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			ProgramUtil.Playsound("ok");
    		try
			{			
				if(lvServers.SelectedItems.Count<1)
				{
					return;
				}
			
				Server serv = new Server();
			
				foreach(ListViewItem l in lvServers.SelectedItems)
				{
					string[] split = l.SubItems[1].Text.Split(new Char[] {':'});
					serv.IP = split[0];
					serv.Port = split[1];
					// Only the first selected row is used.
					break;
				}
			
				//You have selected the server
				//Check if there are any downloads
				string response = ServerManager.sendCommand(serv.IP, int.Parse(serv.Port));
				Server_Info serverinfo = ServerManager.ParseInfo(response);
				ArrayList dllist = ExtFileManager.GetDownloadlist(serverinfo.Maplist,serverinfo);
				ArrayList maplist = FileManager.GetDownloadlist(serverinfo.Maplist);
				if(maplist.Count > 0 || dllist.Count > 0)
				{
					DownloadForm dl = new DownloadForm(serv.IP,int.Parse(serv.Port), serverinfo.Maplist, false);
					dl.Show();
				}
				else
				{
					// Reached only when both download lists are empty; the game is started with
					// the row's "ip:port".
					System.Diagnostics.Process.Start(ProgramUtil.MOHPath() + "\\MOHAA.exe", "+connect " + serv.IP + ":" + serv.Port);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Only plays a sound; selection itself is handled by the buttons that read SelectedItems.
		/// </summary>
		private void lvServers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ProgramUtil.Playsound("change");
		}

		/// <summary>
		/// Runs once before the window is first shown. It calls ProgramUtil.Update, starts the
		/// first query run, and then fills the Favorites tab synchronously on the UI thread.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Runs before the server list is fetched.
			ProgramUtil.Update();
			// Same setup as btn_go, except that startindex_1 and queried keep their default 0 and
			// there is no IsAlive check, because no run exists yet.
			ArrayList serverList = gif_downloader.MasterList.GetServerList();
			lvServers.Items.Clear();
			lvServers.BeginUpdate();
			progressBar1.Maximum = serverList.Count;
			progressBar1.Minimum = 0;
			endindex_1 = serverList.Count;
			queryThread = new Thread(new ThreadStart(QueryServers));
			queryThread.IsBackground = true;
			queryThread.Start();
			queryThreadBack = new Thread(new ThreadStart(QueryServers));
			queryThreadBack.IsBackground = true;
			queryThreadBack.Start();
			
			
			// Each favorite is queried one after another here, so the window appears only after
			// every reachable favorite has been asked.
			lvFavServs.Items.Clear();				
			ArrayList favs = gif_downloader.MasterList.GetFavServList();
			foreach(Server s in favs)
			{
				// Favorites whose address fails ServerExists get no row.
				if(gif_downloader.PingServer.ServerExists(s.IP))
				{
					// This path uses getInfo with ParseStatusInfo and takes the client count from
					// the reply. The Refresh List button instead uses sendCommand and counts
					// parsed players.
					string responFav = ServerManager.getInfo(s.IP, int.Parse(s.Port));
					ServerStatus stat = ServerManager.ParseStatusInfo(responFav);

					// Shown as clients over maximum, e.g. "5/32".
					string players = stat.Clients + "/" + stat.Maxclients;
					ListViewItem lst; string[] splitstr;
					// The item text is the host name, with image index 0. The four subitems fill
					// the IP, Map, Players and Gametype columns; the IP column holds the bare
					// address, without a port.
					lst = new ListViewItem(stat.Hostname,0);
					splitstr = new string[] {s.IP, stat.Mapname, players, stat.GametypeString};
					lst.SubItems.AddRange(splitstr);
					lvFavServs.Items.Add(lst);
				}
			}
		}
		
		private void lbMaplist_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			gif_downloader.ProgramUtil.Playsound("change");
		}

		private void lbPlayers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			gif_downloader.ProgramUtil.Playsound("change");
		}
		
		/// <summary>
		/// Application.Exit closes the forms. The query threads are background threads, so they do
		/// not keep the process alive.
		/// </summary>
		private void button5_Click(object sender, System.EventArgs e)
		{
			gif_downloader.ProgramUtil.Playsound("change");
			Application.Exit();
		}

		/// <summary>
		/// Rcon tab Send: passes the command and password to RconManager for tbRconIP/tbRconPort,
		/// and logs both the command and the reply. Unlike the other handlers, errors here are
		/// shown in a message box.
		/// </summary>
		private void button8_Click(object sender, System.EventArgs e)
		{
			try
			{
				gif_downloader.ProgramUtil.Playsound("ok");
				string command = tbCommand.Text;
				command = command.Trim();
				string ip = tbRconIP.Text.Trim();
				// The port is parsed before tbCommand is cleared, so a bad port leaves the typed
				// command in the box.
				int port = System.Convert.ToInt32(tbRconPort.Text.Trim());
				
				// Cleared before sending, so a send that throws still empties the box. The command
				// text survives only in the log line above.
				tbCommand.Text = "";	
				
				string time;
				time = System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString() + ":" + System.DateTime.Now.Second.ToString();
				tbRconResponse.AppendText("(" + time + ") Client: " + command + "\r\n");
			
				string response;
				response = RconManager.sendCommand(command, tbRconPass.Text.Trim() ,ip, System.Convert.ToInt32(tbRconPort.Text.Trim()));
				
				string xtime = System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString() + ":" + System.DateTime.Now.Second.ToString();
				// Turns the reply's bare line feeds into "\r\n", matching the line ends the log
				// uses everywhere else.
				response = response.Replace("\n", "\r\n");
				tbRconResponse.AppendText("(" + xtime + ") Server: " + response + "\r\n");
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// ServerInfo on the Rcon tab: the same query and parsing as send_Click, but it fills the
		/// Rcon controls and writes nothing to the log.
		/// </summary>
		private void btn_refreshRcon_Click(object sender, System.EventArgs e)
		{
			gif_downloader.ProgramUtil.Playsound("ok");
			try
			{
				
				int port = int.Parse(tbRconPort.Text.Trim());
				// Nothing is sent or changed unless ServerExists accepts the address.
				if(gif_downloader.PingServer.ServerExists(tbRconIP.Text.Trim()))
				{
					string response = ServerManager.sendCommand(tbRconIP.Text.Trim(), port);
					ArrayList pList = ServerManager.ParsePlayers(response);
					lbRconPlayers.Items.Clear();
					foreach(Player p in pList)
					{
						lbRconPlayers.Items.Add(p.Info);
					}
					Server_Info serverinfo = ServerManager.ParseInfo(response);
					RconMaxPlayers.Text = "Max Players: " + serverinfo.Maxclients;
					RconPrivate.Text = "Private Slots: " + serverinfo.PrivateClients;
					RconMapName.Text = "Map Name: " + serverinfo.Mapname;
					RconMaxPing.Text = "Max Ping: " + serverinfo.MaxPing;
					RconFraglimit.Text = "Fraglimit: " + serverinfo.Fraglimit;
					RconTimelimit.Text = "Timelimit: " + serverinfo.Timelimit;
					RconServName.Text = "Server Name: " + serverinfo.Hostname;
					string smn = ServerManager.SplitMapname(serverinfo.Mapname);
					pbRconMap.ImageLocation = "http://www.mapreviews.example/mohfiles/Images/" + smn + ".jpg";

					ArrayList Maplist = ServerManager.ParseMaplist(serverinfo.Maplist);
					lbRconMaplist.Items.Clear();
					foreach(string s in Maplist)
					{
						lbRconMaplist.Items.Add(s);
					}
				}
			}
			catch
			{			
			}	
		}

		/// <summary>
		/// Rcon for the selected browser row: switches to the Rcon tab, copies the address into its
		/// boxes and fills the status controls. Only the client line is logged; the reply is not
		/// echoed.
		/// </summary>
		private void button9_Click(object sender, System.EventArgs e)
		{
			ProgramUtil.Playsound("ok");
			
			if(lvServers.SelectedItems.Count<1)
			{
				return;
			}
			
			Server serv = new Server();
			
			foreach(ListViewItem l in lvServers.SelectedItems)
			{
				string[] split = l.SubItems[1].Text.Split(new Char[] {':'});
				serv.IP = split[0];
				serv.Port = split[1];
			}
			
			tabBrowser.Hide();
			tabRcon.Show();
			tabRcon.Select();
			tbRconPort.Text = serv.Port;
			tbRconIP.Text = serv.IP;
			
			int port = int.Parse(tbRconPort.Text.Trim());
			// The status is fetched before the log line is written, and there is no try/catch, so
			// a failing query leaves the log untouched.
			string response = ServerManager.sendCommand(tbRconIP.Text.Trim(), port);

			string time; 	
			time = System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString() + ":" + System.DateTime.Now.Second.ToString();
			tbRconResponse.AppendText("(" + time + ") Client: Getstatus " + "\r\n");
			ArrayList pList = ServerManager.ParsePlayers(response);
			lbRconPlayers.Items.Clear();
			foreach(Player p in pList)
			{
				lbRconPlayers.Items.Add(p.Info);
			}
			
			Server_Info serverinfo = ServerManager.ParseInfo(response);
			RconMaxPlayers.Text = "Max Players: " + serverinfo.Maxclients;
			RconPrivate.Text = "Private Slots: " + serverinfo.PrivateClients;
			RconMapName.Text = "Map Name: " + serverinfo.Mapname;
			RconMaxPing.Text = "Max Ping: " + serverinfo.MaxPing;
			RconFraglimit.Text = "Fraglimit: " + serverinfo.Fraglimit;
			RconTimelimit.Text = "Timelimit: " + serverinfo.Timelimit;
			RconServName.Text = "Server Name: " + serverinfo.Hostname;
			
			string smn = ServerManager.SplitMapname(serverinfo.Mapname);
			pbRconMap.ImageLocation = "http://www.mapreviews.example/mohfiles/Images/" + smn + ".jpg";
	
			ArrayList Maplist = ServerManager.ParseMaplist(serverinfo.Maplist);
			lbRconMaplist.Items.Clear();
			foreach(string s in Maplist)
			{
				lbRconMaplist.Items.Add(s);
			}
		}

		private void lbRconPlayers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			gif_downloader.ProgramUtil.Playsound("change");
		}

		private void lbRconMaplist_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			gif_downloader.ProgramUtil.Playsound("change");
		}

		/// <summary>
		/// Connect on the Rcon tab, with the same download-or-launch choice as button1_Click, using
		/// tbRconIP/tbRconPort.
		/// </summary>
		private void button7_Click(object sender, System.EventArgs e)
		{
			ProgramUtil.Playsound("ok");
			
			try
			{
				int port = int.Parse(tbRconPort.Text.Trim());
				string response = ServerManager.sendCommand(tbRconIP.Text.Trim(), port);
				Server_Info serverinfo = ServerManager.ParseInfo(response);
				ArrayList dllist = ExtFileManager.GetDownloadlist(serverinfo.Maplist,serverinfo);
				ArrayList maplist = FileManager.GetDownloadlist(serverinfo.Maplist);
				if(maplist.Count > 0 || dllist.Count > 0)
				{
					DownloadForm dl = new DownloadForm(tbRconIP.Text.Trim(),port, serverinfo.Maplist, false);
					// sv_maplist and ip are also set on the form after it is built, before it is
					// shown.
					dl.sv_maplist = serverinfo.Maplist;
					dl.ip = tbRconIP.Text.Trim();
					dl.Show();
				}
				else
				{
					System.Diagnostics.Process.Start(ProgramUtil.MOHPath() + "\\MOHAA.exe", "+connect " + tbRconIP.Text.Trim() + ":" + tbRconPort.Text.Trim());
				}
			}
			catch
			{
			}	
		}

		/// <summary>
		/// Back on the Rcon tab: shows the browser page and hides the Rcon page.
		/// </summary>
		private void button6_Click(object sender, System.EventArgs e)
		{
			ProgramUtil.Playsound("ok");
			tabBrowser.Show();
			tabRcon.Hide();
		}

		/// <summary>
		/// Runs on every tab change. It hides every page except the one now selected, including
		/// pages made visible earlier by the View, Rcon and Back buttons.
		/// </summary>
		private void tabControler_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// .NET's TabControl hides every page but the selected one; Mono's hides only the page it leaves.
			foreach(TabPage page in tabControler.TabPages)
			{
				if(page != tabControler.SelectedTab)
				{
					page.Hide();
				}
			}
		}

		private void button14_Click(object sender, System.EventArgs e)
		{
			// Refresh list
			ProgramUtil.Playsound("ok");	
			lvFavServs.Items.Clear();
			ArrayList favs = gif_downloader.MasterList.GetFavServList();
			foreach(Server s in favs)
			{	
				string response;
				Server_Info serverinfo;
				response = ServerManager.sendCommand(s.IP, int.Parse(s.Port));
				serverinfo = ServerManager.ParseInfo(response);
				ArrayList playerList = ServerManager.ParsePlayers(response);
				int pListNum=0;
				foreach(Player p in playerList)
				{
					pListNum++;			
				}
				serverinfo.NumofPlayers = pListNum.ToString() + "/" + serverinfo.Maxclients;
				ListViewItem lst; string[] splitstr;
				lst = new ListViewItem(serverinfo.Hostname,0);
				splitstr = new string[] {s.IP, serverinfo.Mapname, serverinfo.NumofPlayers, serverinfo.GametypeString};
				lst.SubItems.AddRange(splitstr);
				lvFavServs.Items.Add(lst);
			}
		}
		
		/// <summary>
		/// Refresh List on the Favorites tab: rebuilds lvFavServs from the favorites file, querying
		/// each reachable server synchronously.
		/// </summary>
		private void button14_Click_1(object sender, System.EventArgs e)
		{
			ProgramUtil.Playsound("ok");			
			lvFavServs.Items.Clear();
			ArrayList favs = gif_downloader.MasterList.GetFavServList();
			foreach(Server s in favs)
			{	
				if(gif_downloader.PingServer.ServerExists(s.IP))
				{
				string response;
				Server_Info serverinfo;
				response = ServerManager.sendCommand(s.IP, int.Parse(s.Port));
				serverinfo = ServerManager.ParseInfo(response);
				ArrayList playerList = ServerManager.ParsePlayers(response);
				int pListNum=0; 
				// Counts the parsed players. With 3 players and Maxclients 16, the column reads
				// "3/16".
				foreach(object o in playerList)
				{	
					pListNum++;			
				}
				// Overwrites NumofPlayers with the counted value before the row is built.
				serverinfo.NumofPlayers = pListNum.ToString() + "/" + serverinfo.Maxclients;
				ListViewItem lst; string[] splitstr;
				lst = new ListViewItem(serverinfo.Hostname,0);
				splitstr = new string[] {s.IP, serverinfo.Mapname, serverinfo.NumofPlayers, serverinfo.GametypeString};
				lst.SubItems.AddRange(splitstr);
				lvFavServs.Items.Add(lst);
			}
			}
		}

		/// <summary>
		/// Connect on the Favorites tab. It finds the favorite for the selected row, then makes the
		/// same download-or-launch choice as the other Connect buttons.
		/// </summary>
		private void button12_Click(object sender, System.EventArgs e)
		{
			ProgramUtil.Playsound("ok");
			ArrayList favs = gif_downloader.MasterList.GetFavServList();
			Server s = null;
			ListView.SelectedListViewItemCollection lst = lvFavServs.SelectedItems;
			if(lst.Count<1)
			{
				return;
			}
				foreach(Server se in favs)
				{	
					foreach(ListViewItem li in lst)
					{
						if(li.SubItems[1].Text==se.IP)
						{
							s = se;
							break;
						}
				}
			}
			//You have selected the server
			//Check if there are any downloads
			string response = ServerManager.sendCommand(s.IP, int.Parse(s.Port));
			Server_Info serverinfo = ServerManager.ParseInfo(response);
			ArrayList dllist = ExtFileManager.GetDownloadlist(serverinfo.Maplist,serverinfo);
			ArrayList maplist = FileManager.GetDownloadlist(serverinfo.Maplist);
			if(maplist.Count > 0 || dllist.Count > 0)
			{
				DownloadForm dl = new DownloadForm(s.IP,int.Parse(s.Port), serverinfo.Maplist, false);
				dl.Show();
			}
			else
			{
				System.Diagnostics.Process.Start(ProgramUtil.MOHPath() + "\\MOHAA.exe", "+connect " + s.IP + ":" + s.Port);
			}
		}

		/// <summary>
		/// Rcon on the Favorites tab: the same IP lookup as button12_Click, then the same steps as
		/// button9_Click, filling the Rcon tab.
		/// </summary>
		private void button10_Click(object sender, System.EventArgs e)
		{
			ProgramUtil.Playsound("ok");
			ListView.SelectedListViewItemCollection lst=lvFavServs.SelectedItems;
			if(lst.Count<1)
			{
				return;
			}
			Server s = null;
			ArrayList favs = gif_downloader.MasterList.GetFavServList();
			foreach(Server se in favs)
			{	
				foreach(ListViewItem li in lst)
				{
					if(li.SubItems[1].Text==se.IP)
					{
						s = se;
						break;
					}
				}
			}
			
			tabBrowser.Hide();
			tabRcon.Show();
			tabRcon.Select();
			tbRconPort.Text = s.Port;
			tbRconIP.Text = s.IP;
			
			int port = int.Parse(tbRconPort.Text.Trim());
			string response = ServerManager.sendCommand(tbRconIP.Text.Trim(), port);
			
			string time; 	
			time = System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString() + ":" + System.DateTime.Now.Second.ToString();
			tbRconResponse.AppendText("(" + time + ") Client: Getstatus " + "\r\n");
			ArrayList pList = ServerManager.ParsePlayers(response);
			lbRconPlayers.Items.Clear();
			foreach(Player p in pList)
			{
				lbRconPlayers.Items.Add(p.Info);
			}
			
			Server_Info serverinfo = ServerManager.ParseInfo(response);
			RconMaxPlayers.Text = "Max Players: " + serverinfo.Maxclients;
			RconPrivate.Text = "Private Slots: " + serverinfo.PrivateClients;
			RconMapName.Text = "Map Name: " + serverinfo.Mapname;
			RconMaxPing.Text = "Max Ping: " + serverinfo.MaxPing;
			RconFraglimit.Text = "Fraglimit: " + serverinfo.Fraglimit;
			RconTimelimit.Text = "Timelimit: " + serverinfo.Timelimit;
			RconServName.Text = "Server Name: " + serverinfo.Hostname;
			
			string smn = ServerManager.SplitMapname(serverinfo.Mapname);
			pbRconMap.ImageLocation = "http://www.mapreviews.example/mohfiles/Images/" + smn + ".jpg";
	
			ArrayList Maplist = ServerManager.ParseMaplist(serverinfo.Maplist);
			lbRconMaplist.Items.Clear();
			foreach(string str in Maplist)
			{
				lbRconMaplist.Items.Add(str);
			}
		}

		/// <summary>
		/// View on the Favorites tab: the same IP lookup as button12_Click, then the same steps as
		/// button2_Click, filling the Server View tab.
		/// </summary>
		private void button13_Click(object sender, System.EventArgs e)
		{
			ProgramUtil.Playsound("ok");
			ListView.SelectedListViewItemCollection lst=lvFavServs.SelectedItems;
			if(lst.Count<1)
			{
				return;
			}
			Server s = null;
			ArrayList favs = gif_downloader.MasterList.GetFavServList();
			foreach(Server se in favs)
			{	
				foreach(ListViewItem li in lst)
				{
					if(li.SubItems[1].Text==se.IP)
					{
						s = se;
						break;
					}
				}
			}
			tabBrowser.Hide();
			tabviewer.Show();
			tabviewer.Select();
			tbPort.Text = s.Port;
			tbIP.Text = s.IP;
		
			int port = int.Parse(tbPort.Text.Trim());
			string time;
				
			time = System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString() + ":" + System.DateTime.Now.Second.ToString();
			tbResponse.AppendText("(" + time + ") Client: GetStatus " + "\r\n");
				
			string response = ServerManager.sendCommand(tbIP.Text.Trim(), port);
			string xtime = System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString() + ":" + System.DateTime.Now.Second.ToString();					
			tbResponse.AppendText("(" + xtime + ") Server: " + ServerManager.CleanResponse(response) + "\r\n");
			ArrayList pList = ServerManager.ParsePlayers(response);
			lbPlayers.Items.Clear();
			foreach(Player p in pList)
			{
				lbPlayers.Items.Add(p.Info);
			}
			Server_Info serverinfo = ServerManager.ParseInfo(response);
			MaxClients.Text = "Max Players: " + serverinfo.Maxclients;
			Private.Text = "Private Slots: " + serverinfo.PrivateClients;
			MapName.Text = "Map Name: " + serverinfo.Mapname;
			MaxPing.Text = "Max Ping: " + serverinfo.MaxPing;
			FragLimit.Text = "Fraglimit: " + serverinfo.Fraglimit;
			Timelimit.Text = "Timelimit: " + serverinfo.Timelimit;
			servName.Text = "Server Name: " + serverinfo.Hostname;
			string smn = ServerManager.SplitMapname(serverinfo.Mapname);
			pbMap.ImageLocation = "http://www.mapreviews.example/mohfiles/Images/" + smn + ".jpg";
		
			ArrayList Maplist = ServerManager.ParseMaplist(serverinfo.Maplist);
			lbMaplist.Items.Clear();
			foreach(string str in Maplist)
			{
				lbMaplist.Items.Add(str);
			}
		}

		private void button15_Click(object sender, System.EventArgs e)
		{
			ProgramUtil.Playsound("ok");
			//Don't Add Duplicates or nothing, nor a port that Form1_Load's int.Parse would fail on
			int favPort;
			// The checks use the raw box texts, untrimmed. For example, a port of "12203x" fails
			// TryParse and nothing is written.
			if(gif_downloader.MasterList.InFavorites(tbIPFav.Text, tbPortFav.Text) || tbIPFav.Text=="" || !int.TryParse(tbPortFav.Text, out favPort) )
			{
				return;
			}
			// Stored as "ip:port", the same form that MasterList.GetFavServList reads back.
			string tofile = tbIPFav.Text + ":" + tbPortFav.Text;
			// Appends one "ip:port" line, creating the file if missing. The port is stored as
			// typed. lvFavServs is not updated here; the entry shows after the next refresh.
			string path = ProgramUtil.MOHPath() + "//Data//favorites.txt";
			// The second argument, true, opens the file for appending, so existing favorites are
			// kept.
			System.IO.StreamWriter sw = new System.IO.StreamWriter(path, true);
			sw.WriteLine(tofile);
			sw.Close();
		}

		private void lvFavServs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ProgramUtil.Playsound("change");
		}
		
		/// <summary>
		/// Called from socket callback threads with a raw info reply and the address that was
		/// queried. It switches to the UI thread, parses the reply, and adds a row only if
		/// HasFilter accepts it.
		/// </summary>
		public void AddServer(string response, string ip)
		{
			if (this.lvServers.InvokeRequired)
	        {
	            // Control.Invoke is synchronous: the calling callback thread waits until the UI
	            // thread has run AddServer.
	            AddServCallback d = new 
	                AddServCallback(AddServer);
	            // Mono's form may not know its own thread yet, so invoke through the control asked.
	            this.lvServers.Invoke(d, new object[] {response, ip});
	        } else
	        {
			MohServer serv = ServerManager.ParseGsInfo(response);
			string players;
			ListViewItem lstview;
	        string[] info;
	        // Shown as clients over maximum, e.g. "12/32".
	        players = serv.NumClients + "/" + serv.MaxPlayers;
	        lstview = new ListViewItem(serv.HostName,0);
			// The address column combines the queried IP with the port taken from the reply
			// (QPort). The order here matches the IP, Map, Players and Gametype columns.
			info = new string[] { ip + ":" + serv.QPort, serv.MapName,players, serv.Gametype};
			
			// The filter is applied only when a row is added. Rejected servers are dropped rather
			// than hidden, so a changed filter takes effect only on the next query run.
			if(HasFilter(serv.Gametype, serv.NumClients, serv.MapName))
			{
				lstview.SubItems.AddRange(info);
				// Rows are keyed by "ip:port", so a server that replies twice is listed once.
				lstview.Name = info[0];
				if(!lvServers.Items.ContainsKey(lstview.Name))
				{
					lvServers.Items.Add(lstview);
				}
			}
        	}
		}
		
		/// <summary>
		/// Decides whether a server row is shown. Only the game-type check can make the result
		/// true; the Not Empty and Custom Only checks can only turn it back to false. With filter
		/// "Team-Match", gametype "Team-Match", players "0" and Not Empty ticked, the result is
		/// false. With filter "Free-For-All" and gametype "Team-Match", it is false regardless of
		/// the boxes.
		/// </summary>
		public bool HasFilter(string gametype, string players, string map)
		{
			// The map names that Custom Only excludes. Only an exact lower-case match counts, so
			// any other path or name passes.
			string[] sttmaps = new String[] { "dm/mohdm1", "dm/mohdm2", "dm/mohdm3", "dm/mohdm4", "dm/mohdm5", "dm/mohdm6", "dm/mohdm7", "obj/obj_team1", "obj/obj_team2", "obj/obj_team3", "obj/obj_team4" };
			bool returnvalue=false;
			// An empty or "Any" selection accepts every game type.
			if(cbGametypeFil.Text==null || cbGametypeFil.Text=="" || cbGametypeFil.Text=="Any")
			{
				returnvalue=true;
			}
			if(cbGametypeFil.Text!=null && cbGametypeFil.Text!="")
			{
				// A case-sensitive substring test, so a gametype string that contains the filter
				// text anywhere matches.
				if(gametype.Contains(cbGametypeFil.Text))
				{
					returnvalue=true;
				}
			}
			if(cbNotEmpty.Checked)
			{
				// Only the trimmed text "0" counts as empty; "00" or "" pass.
				if(players.Trim()=="0")
				{
					returnvalue=false;
				}
			}
			if(cbcustom.Checked)
			{
				for(int ixt=0; ixt < sttmaps.Length; ixt++)
				{
					// The map name is lower-cased before the comparison, so "DM/MOHDM1" is
					// excluded just like "dm/mohdm1".
					if(map.ToLower() == sttmaps[ixt])
					{
						returnvalue=false;
					}
				}
			}
			return returnvalue;
		}
		
		/// <summary>
		/// Advances the browser progress bar by one for each server claimed. It is called from the
		/// query threads and re-invokes itself on the UI thread.
		/// </summary>
		public void IncrementBar()
		{
			if (this.progressBar1.InvokeRequired)
	        {
	            IncrementBarCallback c = new 
	                IncrementBarCallback(IncrementBar);
	            // Mono's form may not know its own thread yet, so invoke through the control asked.
	            this.progressBar1.Invoke(c, new object[] { });
	        } else
	        {
	        // ProgressBar.Increment keeps Value within Maximum, so extra steps leave the bar full.
	        progressBar1.Increment(1);
	        }
		}

		/// <summary>
		/// Sets the browser's status label from any thread.
		/// </summary>
		private void SetText(string text)
		{
	        // InvokeRequired required compares the thread ID of the
			// calling thread to the thread ID of the creating thread.
			// If these threads are different, it returns true.
	        if (this.Inque.InvokeRequired)
	        {	
	            SetTextCallback d = new SetTextCallback(SetText);
	            // Mono's form may not know its own thread yet, so invoke through the control asked.
	            this.Inque.Invoke(d, new object[] { text });
	        }
	        else
	        {
	            this.Inque.Text = text;
	        }
        }
        
        /// <summary>
        /// Ends the lvServers update block opened when the run started, and repaints so the rows
        /// collected so far appear.
        /// </summary>
        private void RefreshList()
		{
	        // InvokeRequired required compares the thread ID of the
			// calling thread to the thread ID of the creating thread.
			// If these threads are different, it returns true.
	        if (this.lvServers.InvokeRequired)
	        {	
	            RefreshCallback d = new 
	                RefreshCallback(RefreshList);
	            // Mono's form may not know its own thread yet, so invoke through the control asked.
	            this.lvServers.Invoke(d, new object[] { });
	        }
	        else
	        {
	            // Replies that arrive after this call are added through AddServer and drawn as
	            // normal.
	            lvServers.EndUpdate();
	            lvServers.Refresh();
	        }
        }

		/// <summary>
		/// Sends one UDP info request to servIP and returns without waiting. The reply is handled
		/// by OnRecievedData, and the socket is closed after 4 seconds or on any error while
		/// setting up.
		/// </summary>
		public void StartAsynch(string servIP)
		{
				Socket g_Sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp); 
				try
				{	
					// Every request goes to UDP port 12300. The port in each row comes from the
					// reply, not from this value.
					int port = 12300;
					ServerRequestObject requestObject;
					requestObject = new ServerRequestObject();
	
					// IPAddress.Parse accepts only numeric addresses; a host name throws here and
					// that server is skipped by the catch, which closes the socket.
					requestObject.ipEnd = new IPEndPoint(IPAddress.Parse(servIP),port);
					requestObject.socket = g_Sock;
					requestObject.ip = servIP;
					// Non-blocking mode; the datagram send below does not wait.
					g_Sock.Blocking = false;
					g_Sock.SetSocketOption(SocketOptionLevel.Socket,SocketOptionName.SendTimeout, 4000);
					g_Sock.SetSocketOption(SocketOptionLevel.Socket,SocketOptionName.ReceiveTimeout, 4000);
					// Connecting a UDP socket sends nothing. It fixes the remote end for Send and
					// makes the socket receive datagrams from that address only.
					g_Sock.Connect(requestObject.ipEnd);
					// The request is the ASCII text \info\, with a backslash on each side.
					Byte[] aryRet = Encoding.ASCII.GetBytes("\\info\\");
					g_Sock.Send(aryRet,aryRet.Length,SocketFlags.None);
					requestObject.pingStart = DateTime.Now;
					AsyncCallback callBack = new AsyncCallback(OnRecievedData);
				// The reply is read into the request object's buffer, and the object travels as
				// AsyncState so the callback can recover the socket and the IP.
				g_Sock.BeginReceive(requestObject.bData,0,requestObject.bData.Length,SocketFlags.None,callBack,requestObject);
					// The receive timeout doesn't bound BeginReceive, so the socket is closed once it
					// has passed, which ends a receive that a silent server leaves waiting.
					System.Threading.Tasks.Task.Delay(4000).ContinueWith(delegate { g_Sock.Close(); });
				}
				catch
				{
					// Closes the socket whenever address parsing, connecting or sending fails.
					g_Sock.Close();
				}
				
		}

		/// <summary>
		/// Runs on a socket callback thread when a reply arrives, or when the socket is closed by
		/// the 4-second timer. A non-empty reply is decoded as ASCII and passed to AddServer.
		/// </summary>
		public void OnRecievedData(IAsyncResult asyncResult)
		{	
				try
				{
					ServerRequestObject theirObject;
					theirObject = (ServerRequestObject) asyncResult.AsyncState;
					Socket socket = theirObject.socket;
					// If the timer closed the socket first, EndReceive throws and the catch closes
					// it again. Closing an already-closed Socket does nothing more.
					int bytesRead = socket.EndReceive(asyncResult);
					string response = "";
					if(bytesRead > 0)
					{
						// Only the bytes received are decoded.
						response = Encoding.ASCII.GetString(theirObject.bData, 0, bytesRead);
						// The socket is closed before AddServer runs, because AddServer waits on
						// the UI thread.
						socket.Close();
						socket = null;
						GC.Collect();
						AddServer(response, theirObject.ip);
					} else
					{
						socket.Close();
						socket = null;
						theirObject = null;
						GC.Collect();
					}
				}
				catch
				{
					((ServerRequestObject) asyncResult.AsyncState).socket.Close();
				}

		}

		/// <summary>
		/// Starts the UDP query for ip through StartAsynch.
		/// </summary>
		public void GetServer(string ip, int port)
		{
			   StartAsynch(ip);
		}

		/// <summary>
		/// The loop run by each query thread. For each claimed server it starts an asynchronous
		/// query, updates the label and progress bar, and throttles itself.
		/// </summary>
		public void QueryServers()
		{
			ArrayList serverList;
			int count = 0;
			serverList = MasterList.GetServerList();	
			// Both query threads run this loop over the same startindex_1 and queried fields. Each
			// takes its index and moves startindex_1 on in one step, so every server is queried
			// once between them, even one whose port fails to parse. Each thread fetches its
			// own copy of the server list, and the progress maximum came from an earlier fetch, so
			// the counts agree only while the master list is unchanged.
			while(startindex_1 < serverList.Count)
			{
				try
				{
					string ip = "";
					int port = 0;
					// Interlocked.Increment returns the new value, so subtracting 1 gives the
					// claimed index. From 7, one thread gets 8 and uses index 7, and the other
					// gets 9 and uses 8. If both pass the loop test at Count-1, the later index
					// equals Count; the indexer throws, the catch swallows it, and the loop ends.
					Server s = (Server) serverList[Interlocked.Increment(ref startindex_1) - 1];
					ip = s.IP;
					// A port that fails to parse jumps to the catch before queried and the bar
					// move, so those counts can finish below the list size.
					port = int.Parse(s.Port);
					GetServer(ip, port);
					Interlocked.Increment(ref queried);
					// The total is this thread's list count, e.g. "Querying Servers - 42/250".
					SetText("Querying Servers - " + queried  + "/" + serverList.Count);
					IncrementBar();
					// Each thread waits 20 ms per server. Its local count adds a 5-second pause
					// after every 201st server it handles: count climbs from 0 to 200, then the
					// next pass sleeps and resets it.
					Thread.Sleep(20);
					if(count==200)
					{
						Thread.Sleep(5000);
						count=0;
					}else
					{
						count++;
					}
				} catch
				{
				}
			}	
			queryThread.Abort();	
			RefreshList();
		}

		/// <summary>
		/// Stop: aborts both query threads and ends the list update block so the rows received so
		/// far show. Sockets already sent keep their callbacks, so late replies can still add rows.
		/// </summary>
		private void button16_Click(object sender, System.EventArgs e)
		{
			queryThread.Abort();
			queryThreadBack.Abort();
			lvServers.EndUpdate();
			lvServers.Refresh();
		}

		/// <summary>
		/// Double-click on a browser row, with the same download-or-launch choice as button4_Click.
		/// </summary>
		private void lvServers_DoubleClick(object sender, System.EventArgs e)
		{
			gif_downloader.ProgramUtil.Playsound("stg_launch");
			
			try
			{			
				if(lvServers.SelectedItems.Count<1)
				{
					return;
				}
			
				Server serv = new Server();
			
				foreach(ListViewItem l in lvServers.SelectedItems)
				{
					string[] split = l.SubItems[1].Text.Split(new Char[] {':'});
					serv.IP = split[0];
					serv.Port = split[1];
				}
			
				//You have selected the server
				//Check if there are any downloads
				string response = ServerManager.sendCommand(serv.IP, int.Parse(serv.Port));
				Server_Info serverinfo = ServerManager.ParseInfo(response);
				ArrayList dllist = ExtFileManager.GetDownloadlist(serverinfo.Maplist,serverinfo);
				ArrayList maplist = FileManager.GetDownloadlist(serverinfo.Maplist);
				if(maplist.Count > 0 || dllist.Count > 0)
				{
					DownloadForm dl = new DownloadForm(serv.IP,int.Parse(serv.Port), serverinfo.Maplist, false);
					dl.Show();
				}
				else
				{
					System.Diagnostics.Process.Start(ProgramUtil.MOHPath() + "\\MOHAA.exe", "+connect " + serv.IP + ":" + serv.Port);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Disposes the designer container, if any, before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Designer layout. It builds the six tabs in the order Browser, Server View, Rcon,
		/// Favorites, Reviews and Options; sets both port boxes to 12203; and wires each button.
		/// Refresh List goes to button14_Click_1.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.tabFavs = new System.Windows.Forms.TabPage();
			this.button15 = new System.Windows.Forms.Button();
			this.tbPortFav = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.tbIPFav = new System.Windows.Forms.TextBox();
			this.button10 = new System.Windows.Forms.Button();
			this.button12 = new System.Windows.Forms.Button();
			this.button13 = new System.Windows.Forms.Button();
			this.button14 = new System.Windows.Forms.Button();
			this.lvFavServs = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.tabRcon = new System.Windows.Forms.TabPage();
			this.btn_refreshRcon = new System.Windows.Forms.Button();
			this.label21 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.tbRconPass = new System.Windows.Forms.TextBox();
			this.tbCommand = new System.Windows.Forms.TextBox();
			this.button6 = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.tbRconPort = new System.Windows.Forms.TextBox();
			this.button7 = new System.Windows.Forms.Button();
			this.pbRconMap = new System.Windows.Forms.PictureBox();
			this.label8 = new System.Windows.Forms.Label();
			this.tbRconIP = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.button8 = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.RconMaxPing = new System.Windows.Forms.Label();
			this.RconMapName = new System.Windows.Forms.Label();
			this.RconMaxPlayers = new System.Windows.Forms.Label();
			this.RconTimelimit = new System.Windows.Forms.Label();
			this.RconPrivate = new System.Windows.Forms.Label();
			this.RconFraglimit = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.lbRconMaplist = new System.Windows.Forms.ListBox();
			this.tbRconResponse = new System.Windows.Forms.RichTextBox();
			this.lbRconPlayers = new System.Windows.Forms.ListBox();
			this.RconServName = new System.Windows.Forms.Label();
			this.tabviewer = new System.Windows.Forms.TabPage();
			this.button3 = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.tbPort = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.pbMap = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tbIP = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.send = new System.Windows.Forms.Button();
			this.Maplist = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.MaxPing = new System.Windows.Forms.Label();
			this.MapName = new System.Windows.Forms.Label();
			this.MaxClients = new System.Windows.Forms.Label();
			this.Timelimit = new System.Windows.Forms.Label();
			this.Private = new System.Windows.Forms.Label();
			this.FragLimit = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lbMaplist = new System.Windows.Forms.ListBox();
			this.tbResponse = new System.Windows.Forms.RichTextBox();
			this.lbPlayers = new System.Windows.Forms.ListBox();
			this.servName = new System.Windows.Forms.Label();
			this.tabBrowser = new System.Windows.Forms.TabPage();
			this.cbcustom = new System.Windows.Forms.CheckBox();
			this.cbNotEmpty = new System.Windows.Forms.CheckBox();
			this.label14 = new System.Windows.Forms.Label();
			this.cbGametypeFil = new System.Windows.Forms.ComboBox();
			this.Inque = new System.Windows.Forms.Label();
			this.button16 = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.button9 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.lvServers = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colIP = new System.Windows.Forms.ColumnHeader();
			this.colMap = new System.Windows.Forms.ColumnHeader();
			this.colPlayers = new System.Windows.Forms.ColumnHeader();
			this.colGametype = new System.Windows.Forms.ColumnHeader();
			this.btn_go = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.tabControler = new System.Windows.Forms.TabControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.button100 = new System.Windows.Forms.Button();
			this.pbscreenshot = new System.Windows.Forms.PictureBox();
			this.rtbReview = new System.Windows.Forms.RichTextBox();
			this.groupBox100 = new System.Windows.Forms.GroupBox();
			this.Scripting = new System.Windows.Forms.Label();
			this.Overall = new System.Windows.Forms.Label();
			this.Creativity = new System.Windows.Forms.Label();
			this.Theme = new System.Windows.Forms.Label();
			this.Fun = new System.Windows.Forms.Label();
			this.Flow = new System.Windows.Forms.Label();
			this.Texturing = new System.Windows.Forms.Label();
			this.Performance = new System.Windows.Forms.Label();
			this.Lighting = new System.Windows.Forms.Label();
			this.Architecture = new System.Windows.Forms.Label();
			this.Audio = new System.Windows.Forms.Label();
			this.label150 = new System.Windows.Forms.Label();
			this.button300 = new System.Windows.Forms.Button();
			this.groupBox200 = new System.Windows.Forms.GroupBox();
			this.RevMapname = new System.Windows.Forms.Label();
			this.File = new System.Windows.Forms.Label();
			this.Gametype = new System.Windows.Forms.Label();
			this.Reviewer = new System.Windows.Forms.Label();
			this.Author = new System.Windows.Forms.Label();
			this.Title = new System.Windows.Forms.Label();
			this.groupBox300 = new System.Windows.Forms.GroupBox();
			this.lbRevLst = new System.Windows.Forms.ListBox();
			this.cbselGT = new System.Windows.Forms.ComboBox();
			this.label190 = new System.Windows.Forms.Label();
			this.cbRating = new System.Windows.Forms.ComboBox();
			this.label200 = new System.Windows.Forms.Label();
			this.button400 = new System.Windows.Forms.Button();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.button17 = new System.Windows.Forms.Button();
			this.button18 = new System.Windows.Forms.Button();
			this.label15 = new System.Windows.Forms.Label();
			this.tabFavs.SuspendLayout();
			this.tabRcon.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbRconMap)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.tabviewer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbMap)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.tabBrowser.SuspendLayout();
			this.tabControler.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbscreenshot)).BeginInit();
			this.groupBox100.SuspendLayout();
			this.groupBox200.SuspendLayout();
			this.groupBox300.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabFavs
			// 
			this.tabFavs.BackColor = System.Drawing.Color.Gray;
			this.tabFavs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabFavs.BackgroundImage")));
			this.tabFavs.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabFavs.Controls.Add(this.button15);
			this.tabFavs.Controls.Add(this.tbPortFav);
			this.tabFavs.Controls.Add(this.label13);
			this.tabFavs.Controls.Add(this.label12);
			this.tabFavs.Controls.Add(this.tbIPFav);
			this.tabFavs.Controls.Add(this.button10);
			this.tabFavs.Controls.Add(this.button12);
			this.tabFavs.Controls.Add(this.button13);
			this.tabFavs.Controls.Add(this.button14);
			this.tabFavs.Controls.Add(this.lvFavServs);
			this.tabFavs.Location = new System.Drawing.Point(4, 22);
			this.tabFavs.Name = "tabFavs";
			this.tabFavs.Padding = new System.Windows.Forms.Padding(3);
			this.tabFavs.Size = new System.Drawing.Size(784, 480);
			this.tabFavs.TabIndex = 3;
			this.tabFavs.Text = "Favorites";
			// 
			// button15
			// 
			this.button15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button15.Location = new System.Drawing.Point(538, 442);
			this.button15.Name = "button15";
			this.button15.Size = new System.Drawing.Size(68, 20);
			this.button15.TabIndex = 37;
			this.button15.Text = "Add";
			this.button15.UseVisualStyleBackColor = true;
			this.button15.Click += new System.EventHandler(this.button15_Click);
			// 
			// tbPortFav
			// 
			this.tbPortFav.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.tbPortFav.Location = new System.Drawing.Point(322, 442);
			this.tbPortFav.Name = "tbPortFav";
			this.tbPortFav.Size = new System.Drawing.Size(62, 20);
			this.tbPortFav.TabIndex = 36;
			// 
			// label13
			// 
			this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label13.AutoSize = true;
			this.label13.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.label13.Location = new System.Drawing.Point(281, 445);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(26, 13);
			this.label13.TabIndex = 35;
			this.label13.Text = "Port";
			// 
			// label12
			// 
			this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label12.AutoSize = true;
			this.label12.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.label12.Location = new System.Drawing.Point(137, 446);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(17, 13);
			this.label12.TabIndex = 34;
			this.label12.Text = "IP";
			// 
			// tbIPFav
			// 
			this.tbIPFav.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.tbIPFav.Location = new System.Drawing.Point(160, 443);
			this.tbIPFav.Name = "tbIPFav";
			this.tbIPFav.Size = new System.Drawing.Size(100, 20);
			this.tbIPFav.TabIndex = 33;
			// 
			// button10
			// 
			this.button10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button10.Location = new System.Drawing.Point(390, 442);
			this.button10.Name = "button10";
			this.button10.Size = new System.Drawing.Size(67, 20);
			this.button10.TabIndex = 32;
			this.button10.Text = "Rcon";
			this.button10.UseVisualStyleBackColor = true;
			this.button10.Click += new System.EventHandler(this.button10_Click);
			// 
			// button12
			// 
			this.button12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button12.Location = new System.Drawing.Point(687, 433);
			this.button12.Name = "button12";
			this.button12.Size = new System.Drawing.Size(89, 38);
			this.button12.TabIndex = 30;
			this.button12.Text = "Connect";
			this.button12.UseVisualStyleBackColor = true;
			this.button12.Click += new System.EventHandler(this.button12_Click);
			// 
			// button13
			// 
			this.button13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button13.Location = new System.Drawing.Point(463, 442);
			this.button13.Name = "button13";
			this.button13.Size = new System.Drawing.Size(69, 20);
			this.button13.TabIndex = 29;
			this.button13.Text = "View";
			this.button13.UseVisualStyleBackColor = true;
			this.button13.Click += new System.EventHandler(this.button13_Click);
			// 
			// button14
			// 
			this.button14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button14.Location = new System.Drawing.Point(612, 442);
			this.button14.Name = "button14";
			this.button14.Size = new System.Drawing.Size(69, 20);
			this.button14.TabIndex = 28;
			this.button14.Text = "Refresh List";
			this.button14.UseVisualStyleBackColor = true;
			this.button14.Click += new System.EventHandler(this.button14_Click_1);
			// 
			// lvFavServs
			// 
			this.lvFavServs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lvFavServs.BackColor = System.Drawing.SystemColors.WindowText;
			this.lvFavServs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
			this.lvFavServs.ForeColor = System.Drawing.Color.Tomato;
			this.lvFavServs.FullRowSelect = true;
			this.lvFavServs.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvFavServs.Location = new System.Drawing.Point(6, 19);
			this.lvFavServs.MultiSelect = false;
			this.lvFavServs.Name = "lvFavServs";
			this.lvFavServs.Size = new System.Drawing.Size(770, 408);
			this.lvFavServs.TabIndex = 9;
			this.lvFavServs.UseCompatibleStateImageBehavior = false;
			this.lvFavServs.View = System.Windows.Forms.View.Details;
			this.lvFavServs.SelectedIndexChanged += new System.EventHandler(this.lvFavServs_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 231;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "IP";
			this.columnHeader2.Width = 123;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Map";
			this.columnHeader3.Width = 92;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Players";
			this.columnHeader4.Width = 58;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Gametype";
			this.columnHeader5.Width = 79;
			// 
			// tabRcon
			// 
			this.tabRcon.BackColor = System.Drawing.Color.Gray;
			this.tabRcon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabRcon.BackgroundImage")));
			this.tabRcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabRcon.Controls.Add(this.btn_refreshRcon);
			this.tabRcon.Controls.Add(this.label21);
			this.tabRcon.Controls.Add(this.label20);
			this.tabRcon.Controls.Add(this.tbRconPass);
			this.tabRcon.Controls.Add(this.tbCommand);
			this.tabRcon.Controls.Add(this.button6);
			this.tabRcon.Controls.Add(this.label7);
			this.tabRcon.Controls.Add(this.tbRconPort);
			this.tabRcon.Controls.Add(this.button7);
			this.tabRcon.Controls.Add(this.pbRconMap);
			this.tabRcon.Controls.Add(this.label8);
			this.tabRcon.Controls.Add(this.tbRconIP);
			this.tabRcon.Controls.Add(this.label9);
			this.tabRcon.Controls.Add(this.label10);
			this.tabRcon.Controls.Add(this.button8);
			this.tabRcon.Controls.Add(this.label11);
			this.tabRcon.Controls.Add(this.groupBox2);
			this.tabRcon.Controls.Add(this.label18);
			this.tabRcon.Controls.Add(this.lbRconMaplist);
			this.tabRcon.Controls.Add(this.tbRconResponse);
			this.tabRcon.Controls.Add(this.lbRconPlayers);
			this.tabRcon.Controls.Add(this.RconServName);
			this.tabRcon.Location = new System.Drawing.Point(4, 22);
			this.tabRcon.Name = "tabRcon";
			this.tabRcon.Padding = new System.Windows.Forms.Padding(3);
			this.tabRcon.Size = new System.Drawing.Size(784, 480);
			this.tabRcon.TabIndex = 2;
			this.tabRcon.Text = "Rcon";
			// 
			// btn_refreshRcon
			// 
			this.btn_refreshRcon.Location = new System.Drawing.Point(488, 448);
			this.btn_refreshRcon.Name = "btn_refreshRcon";
			this.btn_refreshRcon.Size = new System.Drawing.Size(75, 20);
			this.btn_refreshRcon.TabIndex = 48;
			this.btn_refreshRcon.Text = "ServerInfo";
			this.btn_refreshRcon.UseVisualStyleBackColor = true;
			this.btn_refreshRcon.Click += new System.EventHandler(this.btn_refreshRcon_Click);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.BackColor = System.Drawing.Color.Transparent;
			this.label21.Location = new System.Drawing.Point(133, 452);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(54, 13);
			this.label21.TabIndex = 47;
			this.label21.Text = "Command";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.BackColor = System.Drawing.Color.Transparent;
			this.label20.Location = new System.Drawing.Point(379, 228);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(53, 13);
			this.label20.TabIndex = 46;
			this.label20.Text = "Password";
			// 
			// tbRconPass
			// 
			this.tbRconPass.Location = new System.Drawing.Point(382, 244);
			this.tbRconPass.Name = "tbRconPass";
			this.tbRconPass.PasswordChar = '*';
			this.tbRconPass.Size = new System.Drawing.Size(100, 20);
			this.tbRconPass.TabIndex = 45;
			// 
			// tbCommand
			// 
			this.tbCommand.Location = new System.Drawing.Point(193, 449);
			this.tbCommand.Name = "tbCommand";
			this.tbCommand.Size = new System.Drawing.Size(203, 20);
			this.tbCommand.TabIndex = 44;
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(8, 444);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(50, 21);
			this.button6.TabIndex = 43;
			this.button6.Text = "Back";
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(485, 228);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(26, 13);
			this.label7.TabIndex = 42;
			this.label7.Text = "Port";
			// 
			// tbRconPort
			// 
			this.tbRconPort.Location = new System.Drawing.Point(488, 244);
			this.tbRconPort.Name = "tbRconPort";
			this.tbRconPort.Size = new System.Drawing.Size(46, 20);
			this.tbRconPort.TabIndex = 41;
			this.tbRconPort.Text = "12203";
			// 
			// button7
			// 
			this.button7.Location = new System.Drawing.Point(569, 448);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(69, 20);
			this.button7.TabIndex = 40;
			this.button7.Text = "Connect";
			this.button7.UseVisualStyleBackColor = true;
			this.button7.Click += new System.EventHandler(this.button7_Click);
			// 
			// pbRconMap
			// 
			this.pbRconMap.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pbRconMap.ErrorImage")));
			this.pbRconMap.Location = new System.Drawing.Point(11, 18);
			this.pbRconMap.Name = "pbRconMap";
			this.pbRconMap.Size = new System.Drawing.Size(150, 130);
			this.pbRconMap.TabIndex = 38;
			this.pbRconMap.TabStop = false;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(379, 189);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(17, 13);
			this.label8.TabIndex = 28;
			this.label8.Text = "IP";
			// 
			// tbRconIP
			// 
			this.tbRconIP.Location = new System.Drawing.Point(382, 205);
			this.tbRconIP.Name = "tbRconIP";
			this.tbRconIP.Size = new System.Drawing.Size(100, 20);
			this.tbRconIP.TabIndex = 29;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label9.Location = new System.Drawing.Point(148, 156);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(60, 13);
			this.label9.TabIndex = 31;
			this.label9.Text = "Player Info:";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label10.Location = new System.Drawing.Point(237, 173);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(39, 13);
			this.label10.TabIndex = 33;
			this.label10.Text = "Player:";
			// 
			// button8
			// 
			this.button8.Location = new System.Drawing.Point(401, 448);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(71, 20);
			this.button8.TabIndex = 27;
			this.button8.Text = "Send";
			this.button8.UseVisualStyleBackColor = true;
			this.button8.Click += new System.EventHandler(this.button8_Click);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label11.Location = new System.Drawing.Point(8, 173);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(50, 13);
			this.label11.TabIndex = 36;
			this.label11.Text = "Map List:";
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.Transparent;
			this.groupBox2.Controls.Add(this.RconMaxPing);
			this.groupBox2.Controls.Add(this.RconMapName);
			this.groupBox2.Controls.Add(this.RconMaxPlayers);
			this.groupBox2.Controls.Add(this.RconTimelimit);
			this.groupBox2.Controls.Add(this.RconPrivate);
			this.groupBox2.Controls.Add(this.RconFraglimit);
			this.groupBox2.ForeColor = System.Drawing.Color.Tomato;
			this.groupBox2.Location = new System.Drawing.Point(431, 302);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(185, 136);
			this.groupBox2.TabIndex = 37;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Server Info:";
			// 
			// RconMaxPing
			// 
			this.RconMaxPing.AutoSize = true;
			this.RconMaxPing.ForeColor = System.Drawing.SystemColors.ControlText;
			this.RconMaxPing.Location = new System.Drawing.Point(1, 113);
			this.RconMaxPing.Name = "RconMaxPing";
			this.RconMaxPing.Size = new System.Drawing.Size(51, 13);
			this.RconMaxPing.TabIndex = 18;
			this.RconMaxPing.Text = "Max Ping";
			// 
			// RconMapName
			// 
			this.RconMapName.AutoSize = true;
			this.RconMapName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.RconMapName.Location = new System.Drawing.Point(1, 96);
			this.RconMapName.Name = "RconMapName";
			this.RconMapName.Size = new System.Drawing.Size(54, 13);
			this.RconMapName.TabIndex = 17;
			this.RconMapName.Text = "Mapname";
			// 
			// RconMaxPlayers
			// 
			this.RconMaxPlayers.AutoSize = true;
			this.RconMaxPlayers.BackColor = System.Drawing.Color.Transparent;
			this.RconMaxPlayers.ForeColor = System.Drawing.SystemColors.ControlText;
			this.RconMaxPlayers.Location = new System.Drawing.Point(1, 24);
			this.RconMaxPlayers.Name = "RconMaxPlayers";
			this.RconMaxPlayers.Size = new System.Drawing.Size(64, 13);
			this.RconMaxPlayers.TabIndex = 14;
			this.RconMaxPlayers.Text = "Max Players";
			// 
			// RconTimelimit
			// 
			this.RconTimelimit.AutoSize = true;
			this.RconTimelimit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.RconTimelimit.Location = new System.Drawing.Point(1, 60);
			this.RconTimelimit.Name = "RconTimelimit";
			this.RconTimelimit.Size = new System.Drawing.Size(47, 13);
			this.RconTimelimit.TabIndex = 15;
			this.RconTimelimit.Text = "Timelimit";
			// 
			// RconPrivate
			// 
			this.RconPrivate.AutoSize = true;
			this.RconPrivate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.RconPrivate.Location = new System.Drawing.Point(1, 42);
			this.RconPrivate.Name = "RconPrivate";
			this.RconPrivate.Size = new System.Drawing.Size(66, 13);
			this.RconPrivate.TabIndex = 13;
			this.RconPrivate.Text = "Private Slots";
			// 
			// RconFraglimit
			// 
			this.RconFraglimit.AutoSize = true;
			this.RconFraglimit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.RconFraglimit.Location = new System.Drawing.Point(1, 77);
			this.RconFraglimit.Name = "RconFraglimit";
			this.RconFraglimit.Size = new System.Drawing.Size(45, 13);
			this.RconFraglimit.TabIndex = 16;
			this.RconFraglimit.Text = "Fraglimit";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label18.Location = new System.Drawing.Point(156, 173);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(31, 13);
			this.label18.TabIndex = 32;
			this.label18.Text = "Ping:";
			// 
			// lbRconMaplist
			// 
			this.lbRconMaplist.BackColor = System.Drawing.SystemColors.WindowText;
			this.lbRconMaplist.ForeColor = System.Drawing.Color.Tomato;
			this.lbRconMaplist.FormattingEnabled = true;
			this.lbRconMaplist.Location = new System.Drawing.Point(8, 189);
			this.lbRconMaplist.Name = "lbRconMaplist";
			this.lbRconMaplist.Size = new System.Drawing.Size(130, 108);
			this.lbRconMaplist.TabIndex = 39;
			this.lbRconMaplist.SelectedIndexChanged += new System.EventHandler(this.lbRconMaplist_SelectedIndexChanged);
			// 
			// tbRconResponse
			// 
			this.tbRconResponse.BackColor = System.Drawing.SystemColors.WindowText;
			this.tbRconResponse.ForeColor = System.Drawing.Color.Tomato;
			this.tbRconResponse.Location = new System.Drawing.Point(11, 320);
			this.tbRconResponse.Name = "tbRconResponse";
			this.tbRconResponse.Size = new System.Drawing.Size(400, 118);
			this.tbRconResponse.TabIndex = 34;
			this.tbRconResponse.Text = "";
			// 
			// lbRconPlayers
			// 
			this.lbRconPlayers.BackColor = System.Drawing.SystemColors.WindowText;
			this.lbRconPlayers.ForeColor = System.Drawing.Color.Tomato;
			this.lbRconPlayers.FormattingEnabled = true;
			this.lbRconPlayers.Location = new System.Drawing.Point(151, 189);
			this.lbRconPlayers.Name = "lbRconPlayers";
			this.lbRconPlayers.Size = new System.Drawing.Size(188, 108);
			this.lbRconPlayers.TabIndex = 30;
			this.lbRconPlayers.SelectedIndexChanged += new System.EventHandler(this.lbRconPlayers_SelectedIndexChanged);
			// 
			// RconServName
			// 
			this.RconServName.AutoSize = true;
			this.RconServName.BackColor = System.Drawing.Color.Transparent;
			this.RconServName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.RconServName.Location = new System.Drawing.Point(8, 304);
			this.RconServName.Name = "RconServName";
			this.RconServName.Size = new System.Drawing.Size(69, 13);
			this.RconServName.TabIndex = 35;
			this.RconServName.Text = "Server Name";
			// 
			// tabviewer
			// 
			this.tabviewer.BackColor = System.Drawing.Color.Gray;
			this.tabviewer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabviewer.BackgroundImage")));
			this.tabviewer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabviewer.Controls.Add(this.button3);
			this.tabviewer.Controls.Add(this.label6);
			this.tabviewer.Controls.Add(this.tbPort);
			this.tabviewer.Controls.Add(this.button1);
			this.tabviewer.Controls.Add(this.pbMap);
			this.tabviewer.Controls.Add(this.label1);
			this.tabviewer.Controls.Add(this.tbIP);
			this.tabviewer.Controls.Add(this.label3);
			this.tabviewer.Controls.Add(this.label5);
			this.tabviewer.Controls.Add(this.send);
			this.tabviewer.Controls.Add(this.Maplist);
			this.tabviewer.Controls.Add(this.groupBox1);
			this.tabviewer.Controls.Add(this.label4);
			this.tabviewer.Controls.Add(this.lbMaplist);
			this.tabviewer.Controls.Add(this.tbResponse);
			this.tabviewer.Controls.Add(this.lbPlayers);
			this.tabviewer.Controls.Add(this.servName);
			this.tabviewer.Location = new System.Drawing.Point(4, 22);
			this.tabviewer.Name = "tabviewer";
			this.tabviewer.Padding = new System.Windows.Forms.Padding(3);
			this.tabviewer.Size = new System.Drawing.Size(784, 480);
			this.tabviewer.TabIndex = 0;
			this.tabviewer.Text = "Server View";
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(10, 445);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(50, 21);
			this.button3.TabIndex = 26;
			this.button3.Text = "Back";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(414, 453);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(26, 13);
			this.label6.TabIndex = 25;
			this.label6.Text = "Port";
			// 
			// tbPort
			// 
			this.tbPort.Location = new System.Drawing.Point(446, 449);
			this.tbPort.Name = "tbPort";
			this.tbPort.Size = new System.Drawing.Size(46, 20);
			this.tbPort.TabIndex = 24;
			this.tbPort.Text = "12203";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(622, 448);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(69, 20);
			this.button1.TabIndex = 23;
			this.button1.Text = "Connect";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// pbMap
			// 
			this.pbMap.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pbMap.ErrorImage")));
			this.pbMap.Location = new System.Drawing.Point(10, 17);
			this.pbMap.Name = "pbMap";
			this.pbMap.Size = new System.Drawing.Size(150, 130);
			this.pbMap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbMap.TabIndex = 21;
			this.pbMap.TabStop = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(260, 453);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(17, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "IP";
			// 
			// tbIP
			// 
			this.tbIP.Location = new System.Drawing.Point(283, 450);
			this.tbIP.Name = "tbIP";
			this.tbIP.Size = new System.Drawing.Size(100, 20);
			this.tbIP.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label3.Location = new System.Drawing.Point(8, 150);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Player Info:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label5.Location = new System.Drawing.Point(88, 172);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(39, 13);
			this.label5.TabIndex = 8;
			this.label5.Text = "Player:";
			// 
			// send
			// 
			this.send.Location = new System.Drawing.Point(528, 449);
			this.send.Name = "send";
			this.send.Size = new System.Drawing.Size(71, 20);
			this.send.TabIndex = 0;
			this.send.Text = "Server Info";
			this.send.UseVisualStyleBackColor = true;
			this.send.Click += new System.EventHandler(this.send_Click);
			// 
			// Maplist
			// 
			this.Maplist.AutoSize = true;
			this.Maplist.BackColor = System.Drawing.Color.Transparent;
			this.Maplist.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Maplist.Location = new System.Drawing.Point(227, 172);
			this.Maplist.Name = "Maplist";
			this.Maplist.Size = new System.Drawing.Size(50, 13);
			this.Maplist.TabIndex = 12;
			this.Maplist.Text = "Map List:";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.MaxPing);
			this.groupBox1.Controls.Add(this.MapName);
			this.groupBox1.Controls.Add(this.MaxClients);
			this.groupBox1.Controls.Add(this.Timelimit);
			this.groupBox1.Controls.Add(this.Private);
			this.groupBox1.Controls.Add(this.FragLimit);
			this.groupBox1.ForeColor = System.Drawing.Color.Gray;
			this.groupBox1.Location = new System.Drawing.Point(225, 17);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(185, 136);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Server Info:";
			// 
			// MaxPing
			// 
			this.MaxPing.AutoSize = true;
			this.MaxPing.ForeColor = System.Drawing.SystemColors.ControlText;
			this.MaxPing.Location = new System.Drawing.Point(1, 113);
			this.MaxPing.Name = "MaxPing";
			this.MaxPing.Size = new System.Drawing.Size(48, 13);
			this.MaxPing.TabIndex = 18;
			this.MaxPing.Text = "MaxPing";
			// 
			// MapName
			// 
			this.MapName.AutoSize = true;
			this.MapName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.MapName.Location = new System.Drawing.Point(1, 96);
			this.MapName.Name = "MapName";
			this.MapName.Size = new System.Drawing.Size(54, 13);
			this.MapName.TabIndex = 17;
			this.MapName.Text = "Mapname";
			// 
			// MaxClients
			// 
			this.MaxClients.AutoSize = true;
			this.MaxClients.BackColor = System.Drawing.Color.Transparent;
			this.MaxClients.ForeColor = System.Drawing.SystemColors.ControlText;
			this.MaxClients.Location = new System.Drawing.Point(1, 24);
			this.MaxClients.Name = "MaxClients";
			this.MaxClients.Size = new System.Drawing.Size(64, 13);
			this.MaxClients.TabIndex = 14;
			this.MaxClients.Text = "Max Players";
			// 
			// Timelimit
			// 
			this.Timelimit.AutoSize = true;
			this.Timelimit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Timelimit.Location = new System.Drawing.Point(1, 60);
			this.Timelimit.Name = "Timelimit";
			this.Timelimit.Size = new System.Drawing.Size(47, 13);
			this.Timelimit.TabIndex = 15;
			this.Timelimit.Text = "Timelimit";
			// 
			// Private
			// 
			this.Private.AutoSize = true;
			this.Private.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Private.Location = new System.Drawing.Point(1, 42);
			this.Private.Name = "Private";
			this.Private.Size = new System.Drawing.Size(66, 13);
			this.Private.TabIndex = 13;
			this.Private.Text = "Private Slots";
			// 
			// FragLimit
			// 
			this.FragLimit.AutoSize = true;
			this.FragLimit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.FragLimit.Location = new System.Drawing.Point(1, 77);
			this.FragLimit.Name = "FragLimit";
			this.FragLimit.Size = new System.Drawing.Size(45, 13);
			this.FragLimit.TabIndex = 16;
			this.FragLimit.Text = "Fraglimit";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label4.Location = new System.Drawing.Point(8, 172);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(31, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "Ping:";
			// 
			// lbMaplist
			// 
			this.lbMaplist.BackColor = System.Drawing.SystemColors.WindowText;
			this.lbMaplist.ForeColor = System.Drawing.Color.Lime;
			this.lbMaplist.FormattingEnabled = true;
			this.lbMaplist.Location = new System.Drawing.Point(225, 188);
			this.lbMaplist.Name = "lbMaplist";
			this.lbMaplist.Size = new System.Drawing.Size(130, 108);
			this.lbMaplist.TabIndex = 22;
			this.lbMaplist.SelectedIndexChanged += new System.EventHandler(this.lbMaplist_SelectedIndexChanged);
			// 
			// tbResponse
			// 
			this.tbResponse.BackColor = System.Drawing.SystemColors.WindowText;
			this.tbResponse.ForeColor = System.Drawing.Color.Lime;
			this.tbResponse.Location = new System.Drawing.Point(10, 315);
			this.tbResponse.Name = "tbResponse";
			this.tbResponse.Size = new System.Drawing.Size(400, 118);
			this.tbResponse.TabIndex = 9;
			this.tbResponse.Text = "";
			// 
			// lbPlayers
			// 
			this.lbPlayers.BackColor = System.Drawing.SystemColors.WindowText;
			this.lbPlayers.ForeColor = System.Drawing.Color.Lime;
			this.lbPlayers.FormattingEnabled = true;
			this.lbPlayers.Location = new System.Drawing.Point(10, 188);
			this.lbPlayers.Name = "lbPlayers";
			this.lbPlayers.Size = new System.Drawing.Size(188, 108);
			this.lbPlayers.TabIndex = 5;
			this.lbPlayers.SelectedIndexChanged += new System.EventHandler(this.lbPlayers_SelectedIndexChanged);
			// 
			// servName
			// 
			this.servName.AutoSize = true;
			this.servName.BackColor = System.Drawing.Color.Transparent;
			this.servName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.servName.Location = new System.Drawing.Point(8, 299);
			this.servName.Name = "servName";
			this.servName.Size = new System.Drawing.Size(69, 13);
			this.servName.TabIndex = 11;
			this.servName.Text = "Server Name";
			// 
			// tabBrowser
			// 
			this.tabBrowser.BackColor = System.Drawing.Color.Gray;
			this.tabBrowser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabBrowser.BackgroundImage")));
			this.tabBrowser.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabBrowser.Controls.Add(this.cbcustom);
			this.tabBrowser.Controls.Add(this.cbNotEmpty);
			this.tabBrowser.Controls.Add(this.label14);
			this.tabBrowser.Controls.Add(this.cbGametypeFil);
			this.tabBrowser.Controls.Add(this.Inque);
			this.tabBrowser.Controls.Add(this.button16);
			this.tabBrowser.Controls.Add(this.progressBar1);
			this.tabBrowser.Controls.Add(this.button9);
			this.tabBrowser.Controls.Add(this.button5);
			this.tabBrowser.Controls.Add(this.button4);
			this.tabBrowser.Controls.Add(this.button2);
			this.tabBrowser.Controls.Add(this.lvServers);
			this.tabBrowser.Controls.Add(this.btn_go);
			this.tabBrowser.Controls.Add(this.label2);
			this.tabBrowser.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tabBrowser.Location = new System.Drawing.Point(4, 22);
			this.tabBrowser.Name = "tabBrowser";
			this.tabBrowser.Padding = new System.Windows.Forms.Padding(3);
			this.tabBrowser.Size = new System.Drawing.Size(784, 480);
			this.tabBrowser.TabIndex = 1;
			this.tabBrowser.Text = "Server Browser";
			// 
			// cbcustom
			// 
			this.cbcustom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cbcustom.AutoSize = true;
			this.cbcustom.BackColor = System.Drawing.Color.Transparent;
			this.cbcustom.Location = new System.Drawing.Point(213, 450);
			this.cbcustom.Name = "cbcustom";
			this.cbcustom.Size = new System.Drawing.Size(85, 17);
			this.cbcustom.TabIndex = 35;
			this.cbcustom.Text = "Custom Only";
			this.cbcustom.UseVisualStyleBackColor = false;
			// 
			// cbNotEmpty
			// 
			this.cbNotEmpty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cbNotEmpty.AutoSize = true;
			this.cbNotEmpty.BackColor = System.Drawing.Color.Transparent;
			this.cbNotEmpty.Location = new System.Drawing.Point(64, 432);
			this.cbNotEmpty.Name = "cbNotEmpty";
			this.cbNotEmpty.Size = new System.Drawing.Size(75, 17);
			this.cbNotEmpty.TabIndex = 34;
			this.cbNotEmpty.Text = "Not Empty";
			this.cbNotEmpty.UseVisualStyleBackColor = false;
			// 
			// label14
			// 
			this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label14.AutoSize = true;
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(145, 433);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(62, 13);
			this.label14.TabIndex = 33;
			this.label14.Text = "Game-Type";
			// 
			// cbGametypeFil
			// 
			this.cbGametypeFil.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cbGametypeFil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbGametypeFil.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cbGametypeFil.FormattingEnabled = true;
			this.cbGametypeFil.Items.AddRange(new object[] {
            "Team-Match",
            "Freeze-Tag",
            "Capture-The-Flag",
            "Objective-Match",
            "Round-Based-Match",
            "Liberation",
            "Free-For-All",
            "Any"});
			this.cbGametypeFil.Location = new System.Drawing.Point(213, 430);
			this.cbGametypeFil.Name = "cbGametypeFil";
			this.cbGametypeFil.Size = new System.Drawing.Size(99, 21);
			this.cbGametypeFil.TabIndex = 32;
			// 
			// Inque
			// 
			this.Inque.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.Inque.AutoSize = true;
			this.Inque.BackColor = System.Drawing.Color.Transparent;
			this.Inque.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Inque.Location = new System.Drawing.Point(8, 454);
			this.Inque.Name = "Inque";
			this.Inque.Size = new System.Drawing.Size(74, 13);
			this.Inque.TabIndex = 30;
			this.Inque.Text = "Query Servers";
			// 
			// button16
			// 
			this.button16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button16.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button16.BackgroundImage")));
			this.button16.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.button16.Location = new System.Drawing.Point(628, 429);
			this.button16.Name = "button16";
			this.button16.Size = new System.Drawing.Size(69, 20);
			this.button16.TabIndex = 29;
			this.button16.UseVisualStyleBackColor = true;
			this.button16.Click += new System.EventHandler(this.button16_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.Location = new System.Drawing.Point(391, 457);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(306, 10);
			this.progressBar1.TabIndex = 28;
			// 
			// button9
			// 
			this.button9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button9.BackgroundImage")));
			this.button9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.button9.Location = new System.Drawing.Point(391, 429);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(76, 20);
			this.button9.TabIndex = 27;
			this.button9.UseVisualStyleBackColor = true;
			this.button9.Click += new System.EventHandler(this.button9_Click);
			// 
			// button5
			// 
			this.button5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button5.Image = ((System.Drawing.Image)(resources.GetObject("button5.Image")));
			this.button5.Location = new System.Drawing.Point(318, 434);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(67, 29);
			this.button5.TabIndex = 26;
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// button4
			// 
			this.button4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
			this.button4.Location = new System.Drawing.Point(703, 429);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(71, 38);
			this.button4.TabIndex = 25;
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button2.BackgroundImage")));
			this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.button2.Location = new System.Drawing.Point(553, 429);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(69, 20);
			this.button2.TabIndex = 24;
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// lvServers
			// 
			this.lvServers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lvServers.BackColor = System.Drawing.SystemColors.HotTrack;
			this.lvServers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvServers.BackgroundImage")));
			this.lvServers.BackgroundImageTiled = true;
			this.lvServers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colIP,
            this.colMap,
            this.colPlayers,
            this.colGametype});
			this.lvServers.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.lvServers.FullRowSelect = true;
			this.lvServers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvServers.Location = new System.Drawing.Point(11, 6);
			this.lvServers.MultiSelect = false;
			this.lvServers.Name = "lvServers";
			this.lvServers.Size = new System.Drawing.Size(763, 417);
			this.lvServers.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvServers.TabIndex = 8;
			this.lvServers.UseCompatibleStateImageBehavior = false;
			this.lvServers.View = System.Windows.Forms.View.Details;
			this.lvServers.DoubleClick += new System.EventHandler(this.lvServers_DoubleClick);
			this.lvServers.SelectedIndexChanged += new System.EventHandler(this.lvServers_SelectedIndexChanged);
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 342;
			// 
			// colIP
			// 
			this.colIP.Text = "IP";
			this.colIP.Width = 129;
			// 
			// colMap
			// 
			this.colMap.Text = "Map";
			this.colMap.Width = 114;
			// 
			// colPlayers
			// 
			this.colPlayers.Text = "Players";
			this.colPlayers.Width = 47;
			// 
			// colGametype
			// 
			this.colGametype.Text = "Gametype";
			this.colGametype.Width = 100;
			// 
			// btn_go
			// 
			this.btn_go.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_go.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_go.BackgroundImage")));
			this.btn_go.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btn_go.Location = new System.Drawing.Point(473, 429);
			this.btn_go.Name = "btn_go";
			this.btn_go.Size = new System.Drawing.Size(74, 20);
			this.btn_go.TabIndex = 5;
			this.btn_go.UseVisualStyleBackColor = true;
			this.btn_go.Click += new System.EventHandler(this.btn_go_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(20, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Name:";
			// 
			// tabControler
			// 
			this.tabControler.Controls.Add(this.tabBrowser);
			this.tabControler.Controls.Add(this.tabviewer);
			this.tabControler.Controls.Add(this.tabRcon);
			this.tabControler.Controls.Add(this.tabFavs);
			this.tabControler.Controls.Add(this.tabPage2);
			this.tabControler.Controls.Add(this.tabPage1);
			this.tabControler.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControler.Location = new System.Drawing.Point(0, 0);
			this.tabControler.Name = "tabControler";
			this.tabControler.SelectedIndex = 0;
			this.tabControler.Size = new System.Drawing.Size(792, 506);
			this.tabControler.TabIndex = 23;
			this.tabControler.SelectedIndexChanged += new System.EventHandler(this.tabControler_SelectedIndexChanged);
			// 
			// tabPage2
			// 
			this.tabPage2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPage2.BackgroundImage")));
			this.tabPage2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabPage2.Controls.Add(this.button100);
			this.tabPage2.Controls.Add(this.pbscreenshot);
			this.tabPage2.Controls.Add(this.rtbReview);
			this.tabPage2.Controls.Add(this.groupBox100);
			this.tabPage2.Controls.Add(this.label150);
			this.tabPage2.Controls.Add(this.button300);
			this.tabPage2.Controls.Add(this.groupBox200);
			this.tabPage2.Controls.Add(this.groupBox300);
			this.tabPage2.Controls.Add(this.button400);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(784, 480);
			this.tabPage2.TabIndex = 5;
			this.tabPage2.Text = "Reviews";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// button100
			// 
			this.button100.Location = new System.Drawing.Point(203, 236);
			this.button100.Name = "button100";
			this.button100.Size = new System.Drawing.Size(70, 22);
			this.button100.TabIndex = 0;
			this.button100.Text = "Download";
			this.button100.UseVisualStyleBackColor = true;
			this.button100.Click += new System.EventHandler(this.button100_Click);
			// 
			// pbscreenshot
			// 
			this.pbscreenshot.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pbscreenshot.ErrorImage")));
			this.pbscreenshot.Image = ((System.Drawing.Image)(resources.GetObject("pbscreenshot.Image")));
			this.pbscreenshot.InitialImage = null;
			this.pbscreenshot.Location = new System.Drawing.Point(6, 6);
			this.pbscreenshot.Name = "pbscreenshot";
			this.pbscreenshot.Size = new System.Drawing.Size(150, 133);
			this.pbscreenshot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbscreenshot.TabIndex = 2;
			this.pbscreenshot.TabStop = false;
			// 
			// rtbReview
			// 
			this.rtbReview.BackColor = System.Drawing.SystemColors.WindowText;
			this.rtbReview.ForeColor = System.Drawing.SystemColors.Info;
			this.rtbReview.Location = new System.Drawing.Point(342, 22);
			this.rtbReview.Name = "rtbReview";
			this.rtbReview.ReadOnly = true;
			this.rtbReview.Size = new System.Drawing.Size(436, 447);
			this.rtbReview.TabIndex = 3;
			this.rtbReview.Text = "Review:";
			// 
			// groupBox100
			// 
			this.groupBox100.BackColor = System.Drawing.Color.Transparent;
			this.groupBox100.Controls.Add(this.Scripting);
			this.groupBox100.Controls.Add(this.Overall);
			this.groupBox100.Controls.Add(this.Creativity);
			this.groupBox100.Controls.Add(this.Theme);
			this.groupBox100.Controls.Add(this.Fun);
			this.groupBox100.Controls.Add(this.Flow);
			this.groupBox100.Controls.Add(this.Texturing);
			this.groupBox100.Controls.Add(this.Performance);
			this.groupBox100.Controls.Add(this.Lighting);
			this.groupBox100.Controls.Add(this.Architecture);
			this.groupBox100.Controls.Add(this.Audio);
			this.groupBox100.Location = new System.Drawing.Point(164, 6);
			this.groupBox100.Name = "groupBox100";
			this.groupBox100.Size = new System.Drawing.Size(165, 204);
			this.groupBox100.TabIndex = 9;
			this.groupBox100.TabStop = false;
			this.groupBox100.Text = "Scoring:";
			// 
			// Scripting
			// 
			this.Scripting.AutoSize = true;
			this.Scripting.Location = new System.Drawing.Point(7, 169);
			this.Scripting.Name = "Scripting";
			this.Scripting.Size = new System.Drawing.Size(51, 13);
			this.Scripting.TabIndex = 12;
			this.Scripting.Text = "Scripting:";
			// 
			// Overall
			// 
			this.Overall.AutoSize = true;
			this.Overall.Location = new System.Drawing.Point(7, 186);
			this.Overall.Name = "Overall";
			this.Overall.Size = new System.Drawing.Size(77, 13);
			this.Overall.TabIndex = 16;
			this.Overall.Text = "Overall Rating:";
			// 
			// Creativity
			// 
			this.Creativity.AutoSize = true;
			this.Creativity.Location = new System.Drawing.Point(7, 152);
			this.Creativity.Name = "Creativity";
			this.Creativity.Size = new System.Drawing.Size(53, 13);
			this.Creativity.TabIndex = 14;
			this.Creativity.Text = "Creativity:";
			// 
			// Theme
			// 
			this.Theme.AutoSize = true;
			this.Theme.Location = new System.Drawing.Point(7, 135);
			this.Theme.Name = "Theme";
			this.Theme.Size = new System.Drawing.Size(43, 13);
			this.Theme.TabIndex = 10;
			this.Theme.Text = "Theme:";
			// 
			// Fun
			// 
			this.Fun.AutoSize = true;
			this.Fun.Location = new System.Drawing.Point(7, 118);
			this.Fun.Name = "Fun";
			this.Fun.Size = new System.Drawing.Size(28, 13);
			this.Fun.TabIndex = 11;
			this.Fun.Text = "Fun:";
			// 
			// Flow
			// 
			this.Flow.AutoSize = true;
			this.Flow.Location = new System.Drawing.Point(7, 101);
			this.Flow.Name = "Flow";
			this.Flow.Size = new System.Drawing.Size(32, 13);
			this.Flow.TabIndex = 15;
			this.Flow.Text = "Flow:";
			// 
			// Texturing
			// 
			this.Texturing.AutoSize = true;
			this.Texturing.Location = new System.Drawing.Point(7, 16);
			this.Texturing.Name = "Texturing";
			this.Texturing.Size = new System.Drawing.Size(54, 13);
			this.Texturing.TabIndex = 10;
			this.Texturing.Text = "Texturing:";
			// 
			// Performance
			// 
			this.Performance.AutoSize = true;
			this.Performance.Location = new System.Drawing.Point(7, 84);
			this.Performance.Name = "Performance";
			this.Performance.Size = new System.Drawing.Size(70, 13);
			this.Performance.TabIndex = 14;
			this.Performance.Text = "Performance:";
			// 
			// Lighting
			// 
			this.Lighting.AutoSize = true;
			this.Lighting.Location = new System.Drawing.Point(7, 33);
			this.Lighting.Name = "Lighting";
			this.Lighting.Size = new System.Drawing.Size(47, 13);
			this.Lighting.TabIndex = 11;
			this.Lighting.Text = "Lighting:";
			// 
			// Architecture
			// 
			this.Architecture.AutoSize = true;
			this.Architecture.Location = new System.Drawing.Point(7, 50);
			this.Architecture.Name = "Architecture";
			this.Architecture.Size = new System.Drawing.Size(67, 13);
			this.Architecture.TabIndex = 12;
			this.Architecture.Text = "Architecture:";
			// 
			// Audio
			// 
			this.Audio.AutoSize = true;
			this.Audio.Location = new System.Drawing.Point(7, 67);
			this.Audio.Name = "Audio";
			this.Audio.Size = new System.Drawing.Size(37, 13);
			this.Audio.TabIndex = 13;
			this.Audio.Text = "Audio:";
			// 
			// label150
			// 
			this.label150.AutoSize = true;
			this.label150.BackColor = System.Drawing.Color.Transparent;
			this.label150.Location = new System.Drawing.Point(339, 6);
			this.label150.Name = "label150";
			this.label150.Size = new System.Drawing.Size(46, 13);
			this.label150.TabIndex = 13;
			this.label150.Text = "Reveiw:";
			// 
			// button300
			// 
			this.button300.Location = new System.Drawing.Point(163, 264);
			this.button300.Name = "button300";
			this.button300.Size = new System.Drawing.Size(69, 21);
			this.button300.TabIndex = 17;
			this.button300.Text = "View";
			this.button300.UseVisualStyleBackColor = true;
			this.button300.Click += new System.EventHandler(this.button300_Click);
			// 
			// groupBox200
			// 
			this.groupBox200.BackColor = System.Drawing.Color.Transparent;
			this.groupBox200.Controls.Add(this.RevMapname);
			this.groupBox200.Controls.Add(this.File);
			this.groupBox200.Controls.Add(this.Gametype);
			this.groupBox200.Controls.Add(this.Reviewer);
			this.groupBox200.Controls.Add(this.Author);
			this.groupBox200.Controls.Add(this.Title);
			this.groupBox200.Location = new System.Drawing.Point(6, 145);
			this.groupBox200.Name = "groupBox200";
			this.groupBox200.Size = new System.Drawing.Size(146, 140);
			this.groupBox200.TabIndex = 18;
			this.groupBox200.TabStop = false;
			this.groupBox200.Text = "Map Info:";
			// 
			// RevMapname
			// 
			this.RevMapname.AutoSize = true;
			this.RevMapname.BackColor = System.Drawing.Color.Transparent;
			this.RevMapname.Location = new System.Drawing.Point(7, 115);
			this.RevMapname.Name = "RevMapname";
			this.RevMapname.Size = new System.Drawing.Size(62, 13);
			this.RevMapname.TabIndex = 8;
			this.RevMapname.Text = "Map Name:";
			// 
			// File
			// 
			this.File.AutoSize = true;
			this.File.BackColor = System.Drawing.Color.Transparent;
			this.File.Location = new System.Drawing.Point(7, 98);
			this.File.Name = "File";
			this.File.Size = new System.Drawing.Size(26, 13);
			this.File.TabIndex = 4;
			this.File.Text = "File:";
			// 
			// Gametype
			// 
			this.Gametype.AutoSize = true;
			this.Gametype.BackColor = System.Drawing.Color.Transparent;
			this.Gametype.Location = new System.Drawing.Point(7, 81);
			this.Gametype.Name = "Gametype";
			this.Gametype.Size = new System.Drawing.Size(62, 13);
			this.Gametype.TabIndex = 7;
			this.Gametype.Text = "GameType:";
			// 
			// Reviewer
			// 
			this.Reviewer.AutoSize = true;
			this.Reviewer.BackColor = System.Drawing.Color.Transparent;
			this.Reviewer.Location = new System.Drawing.Point(6, 64);
			this.Reviewer.Name = "Reviewer";
			this.Reviewer.Size = new System.Drawing.Size(55, 13);
			this.Reviewer.TabIndex = 6;
			this.Reviewer.Text = "Reviewer:";
			// 
			// Author
			// 
			this.Author.AutoSize = true;
			this.Author.BackColor = System.Drawing.Color.Transparent;
			this.Author.Location = new System.Drawing.Point(7, 47);
			this.Author.Name = "Author";
			this.Author.Size = new System.Drawing.Size(41, 13);
			this.Author.TabIndex = 5;
			this.Author.Text = "Author:";
			// 
			// Title
			// 
			this.Title.AutoSize = true;
			this.Title.BackColor = System.Drawing.Color.Transparent;
			this.Title.Location = new System.Drawing.Point(7, 30);
			this.Title.Name = "Title";
			this.Title.Size = new System.Drawing.Size(54, 13);
			this.Title.TabIndex = 1;
			this.Title.Text = "Map Title:";
			// 
			// groupBox300
			// 
			this.groupBox300.BackColor = System.Drawing.Color.Transparent;
			this.groupBox300.Controls.Add(this.lbRevLst);
			this.groupBox300.Controls.Add(this.cbselGT);
			this.groupBox300.Controls.Add(this.label190);
			this.groupBox300.Controls.Add(this.cbRating);
			this.groupBox300.Controls.Add(this.label200);
			this.groupBox300.Location = new System.Drawing.Point(8, 303);
			this.groupBox300.Name = "groupBox300";
			this.groupBox300.Size = new System.Drawing.Size(321, 166);
			this.groupBox300.TabIndex = 19;
			this.groupBox300.TabStop = false;
			this.groupBox300.Text = "Browse:";
			// 
			// lbRevLst
			// 
			this.lbRevLst.BackColor = System.Drawing.SystemColors.WindowText;
			this.lbRevLst.ForeColor = System.Drawing.SystemColors.Info;
			this.lbRevLst.FormattingEnabled = true;
			this.lbRevLst.Location = new System.Drawing.Point(6, 47);
			this.lbRevLst.Name = "lbRevLst";
			this.lbRevLst.Size = new System.Drawing.Size(309, 108);
			this.lbRevLst.TabIndex = 2;
			this.lbRevLst.SelectedIndexChanged += new System.EventHandler(this.lbRevLst_SelectedIndexChanged);
			// 
			// cbselGT
			// 
			this.cbselGT.BackColor = System.Drawing.SystemColors.WindowText;
			this.cbselGT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbselGT.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cbselGT.ForeColor = System.Drawing.SystemColors.Info;
			this.cbselGT.FormattingEnabled = true;
			this.cbselGT.Items.AddRange(new object[] {
            "TDM/RBM",
            "OBJ",
            "ANY"});
			this.cbselGT.Location = new System.Drawing.Point(77, 19);
			this.cbselGT.Name = "cbselGT";
			this.cbselGT.Size = new System.Drawing.Size(81, 21);
			this.cbselGT.TabIndex = 0;
			// 
			// label190
			// 
			this.label190.AutoSize = true;
			this.label190.Location = new System.Drawing.Point(13, 22);
			this.label190.Name = "label190";
			this.label190.Size = new System.Drawing.Size(58, 13);
			this.label190.TabIndex = 1;
			this.label190.Text = "Gametype:";
			// 
			// cbRating
			// 
			this.cbRating.BackColor = System.Drawing.SystemColors.WindowText;
			this.cbRating.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRating.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cbRating.ForeColor = System.Drawing.SystemColors.Info;
			this.cbRating.FormattingEnabled = true;
			this.cbRating.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "Any"});
			this.cbRating.Location = new System.Drawing.Point(230, 19);
			this.cbRating.Name = "cbRating";
			this.cbRating.Size = new System.Drawing.Size(58, 21);
			this.cbRating.TabIndex = 20;
			// 
			// label200
			// 
			this.label200.AutoSize = true;
			this.label200.Location = new System.Drawing.Point(183, 22);
			this.label200.Name = "label200";
			this.label200.Size = new System.Drawing.Size(41, 13);
			this.label200.TabIndex = 21;
			this.label200.Text = "Rating:";
			// 
			// button400
			// 
			this.button400.Location = new System.Drawing.Point(238, 264);
			this.button400.Name = "button400";
			this.button400.Size = new System.Drawing.Size(73, 21);
			this.button400.TabIndex = 20;
			this.button400.Text = "Refresh";
			this.button400.UseVisualStyleBackColor = true;
			this.button400.Click += new System.EventHandler(this.button400_Click);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.label16);
			this.tabPage1.Controls.Add(this.label17);
			this.tabPage1.Controls.Add(this.label19);
			this.tabPage1.Controls.Add(this.label22);
			this.tabPage1.Controls.Add(this.label23);
			this.tabPage1.Controls.Add(this.label24);
			this.tabPage1.Controls.Add(this.button17);
			this.tabPage1.Controls.Add(this.button18);
			this.tabPage1.Controls.Add(this.label15);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(784, 480);
			this.tabPage1.TabIndex = 6;
			this.tabPage1.Text = "Options";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Location = new System.Drawing.Point(20, 120);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(85, 13);
			this.label16.TabIndex = 16;
			this.label16.Text = "Then your done!";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Location = new System.Drawing.Point(621, 462);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(155, 13);
			this.label17.TabIndex = 15;
			this.label17.Text = "Support: support@browser.example";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.label19.Location = new System.Drawing.Point(20, 98);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(205, 13);
			this.label19.TabIndex = 14;
			this.label19.Text = "2. Wait until you recieve a done message.";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.BackColor = System.Drawing.Color.Transparent;
			this.label22.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.label22.Location = new System.Drawing.Point(20, 76);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(373, 13);
			this.label22.TabIndex = 13;
			this.label22.Text = "1. Select Browser you wish to add support to by pressing which button u wish.";
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.BackColor = System.Drawing.Color.Transparent;
			this.label23.Location = new System.Drawing.Point(20, 50);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(64, 13);
			this.label23.TabIndex = 12;
			this.label23.Text = "Instructions:";
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.BackColor = System.Drawing.Color.Transparent;
			this.label24.Location = new System.Drawing.Point(46, 154);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(121, 13);
			this.label24.TabIndex = 11;
			this.label24.Text = "Install  Browser Support:";
			// 
			// button17
			// 
			this.button17.Location = new System.Drawing.Point(23, 170);
			this.button17.Name = "button17";
			this.button17.Size = new System.Drawing.Size(75, 23);
			this.button17.TabIndex = 10;
			this.button17.Text = "Xfire";
			this.button17.UseVisualStyleBackColor = true;
			this.button17.Click += new System.EventHandler(this.button17_Click);
			// 
			// button18
			// 
			this.button18.Location = new System.Drawing.Point(104, 170);
			this.button18.Name = "button18";
			this.button18.Size = new System.Drawing.Size(75, 23);
			this.button18.TabIndex = 9;
			this.button18.Text = "ASE";
			this.button18.UseVisualStyleBackColor = true;
			this.button18.Click += new System.EventHandler(this.button18_Click);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(20, 14);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(101, 13);
			this.label15.TabIndex = 0;
			this.label15.Text = "Browser Installation:";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(792, 506);
			this.Controls.Add(this.tabControler);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form1";
			this.Text = "CustomSpy";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.tabFavs.ResumeLayout(false);
			this.tabFavs.PerformLayout();
			this.tabRcon.ResumeLayout(false);
			this.tabRcon.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbRconMap)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tabviewer.ResumeLayout(false);
			this.tabviewer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbMap)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabBrowser.ResumeLayout(false);
			this.tabBrowser.PerformLayout();
			this.tabControler.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbscreenshot)).EndInit();
			this.groupBox100.ResumeLayout(false);
			this.groupBox100.PerformLayout();
			this.groupBox200.ResumeLayout(false);
			this.groupBox200.PerformLayout();
			this.groupBox300.ResumeLayout(false);
			this.groupBox300.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.ResumeLayout(false);

		}
		
		
		
		/// <summary>
		/// View on the Reviews tab: fetches the full review list again, then shows the first review
		/// whose "Title - Author" equals the selected list text. With nothing selected,
		/// SelectedItem is null, the catch swallows the exception, and nothing changes.
		/// </summary>
		private void button300_Click(object sender, EventArgs e)
		{
			gif_downloader.ProgramUtil.Playsound("ok");
			try
			{
			
			ArrayList RevList = ReviewManager.GetReviews("http://www.mapreviews.example/mohfiles/reviews.php","Any");
			// Replaces ReviewList with the unfiltered list, whatever BuildList fetched before.
			this.ReviewList = RevList;
			for(int i = 0; i < ReviewList.Count; i++)
			{
				gif_downloader.Review rev = (gif_downloader.Review)ReviewList[i];
				// Matched by display text, so two reviews with the same title and author resolve
				// to the first one.
				if(lbRevLst.SelectedItem.ToString() == rev.Title + " - " + rev.Author)
				{
					UpdateInterface(rev);
					break;
				}
			}
			}
			catch
			{}
		}
		/// <summary>
		/// Refresh on the Reviews tab: refetches and refills the review list using the current
		/// game-type and rating choices.
		/// </summary>
		private void button400_Click(object sender, EventArgs e)
		{
			gif_downloader.ProgramUtil.Playsound("ok");
			this.BuildList();
		}
		
		/// <summary>
		/// Fills the Reviews tab from one review: the screenshot, the map details, the review text
		/// and every score label. Any exception is swallowed.
		/// </summary>
		public void UpdateInterface(gif_downloader.Review rev)
 		{
 			try
 			{
 			// Set first, so the Download button targets this review even if a later line throws.
 			this.CurrentReview = rev;
 			// The screenshot name is the review's MapName with ".jpg", loaded from the same image
 			// folder as the server map pictures.
 			pbscreenshot.ImageLocation = "http://www.mapreviews.example/mohfiles/Images/" + rev.MapName + ".jpg";
 			Title.Text = "Title: " + rev.Title;
 			Reviewer.Text = "Reviewer: " + rev.Reviewer;
 			Gametype.Text = "Gametype: " + rev.Gametype;
 			RevMapname.Text = "Map Name: " + rev.MapName;
 			Author.Text = "Author: " + rev.Author;
 			File.Text = "File: " + rev.File;
 			rtbReview.Text = rev.Text;
 			
 			
 			
 			Architecture.Text = "Architecture: " + rev.Scoring.Architecture;
 			Audio.Text = "Audio: "+ rev.Scoring.Audio;
 			Creativity.Text = "Creativity: " + rev.Scoring.Creativity;
 			Flow.Text = "Flow: " + rev.Scoring.Flow;
 			Fun.Text = "Fun: " + rev.Scoring.Fun;
 			Lighting.Text = "Lighting: " + rev.Scoring.Lighting;
 			Overall.Text = "Overall: " + rev.Scoring.Overall;
 			Performance.Text = "Performance: " + rev.Scoring.Performance;
 			Scripting.Text = "Scripting: " + rev.Scoring.Scripting;
 			Texturing.Text = "Texturing: " + rev.Scoring.Texturing;
 			Theme.Text = "Theme: " + rev.Scoring.Theme;
 			}
 			catch{}
 		}
		
		/// <summary>
		/// Fetches reviews for the chosen game type and lists "Title - Author" for each one that
		/// passes the rating filter.
		/// </summary>
		private void BuildList()
 		{
 			try
 			{
 			ArrayList RevList = new ArrayList();
			// Maps the combo text to the category sent: "TDM/RBM" sends "TDM", "OBJ" sends "OBJ",
			// and "ANY" or no choice sends "Any".
			if(cbselGT.Text == "TDM/RBM")
			{
			    RevList = ReviewManager.GetReviews("http://www.mapreviews.example/mohfiles/reviews.php","TDM");
			}
			if(cbselGT.Text == "OBJ")
			{
			    RevList = ReviewManager.GetReviews("http://www.mapreviews.example/mohfiles/reviews.php","OBJ");
			}
			if(cbselGT.Text == "ANY" || cbselGT.Text == "")
			{
				RevList = ReviewManager.GetReviews("http://www.mapreviews.example/mohfiles/reviews.php","Any");
			}
			this.ReviewList = RevList;
			this.lbRevLst.Items.Clear();
			// The rating filter is active only when a number is chosen; "Any" or no choice lists
			// every review.
			bool bRating = false;
			if(this.cbRating.Text != "" && this.cbRating.Text != "Any")
			{
				bRating = true;
			} 
			for(int i = 0; i < ReviewList.Count; i++)
			{
				gif_downloader.Review rev = (gif_downloader.Review)ReviewList[i];
				if(bRating)
				{
					// Tests the first element of Overall, as text, against the chosen rating. An
					// Overall of "7.5" is listed under rating 7.
					if(rev.Scoring.Overall[0].ToString().Contains(this.cbRating.Text))
						this.lbRevLst.Items.Add(rev.Title + " - " + rev.Author);
				}
				if(!bRating)
				{
					this.lbRevLst.Items.Add(rev.Title + " - " + rev.Author);
				}
			}
			}
			catch
			{}
		}
 		/// <summary>
 		/// Download on the Reviews tab: asks FileManager to download CurrentReview.File. Errors are
 		/// swallowed.
 		/// </summary>
 		private void button100_Click(object sender, EventArgs e)
		{
			gif_downloader.ProgramUtil.Playsound("ok");
				try
				{	gif_downloader.FileManager.DownloadFiles( CurrentReview.File);
				}
				catch
				{
				}
		}
		private void lbRevLst_SelectedIndexChanged(object sender, EventArgs e)
		{
			gif_downloader.ProgramUtil.Playsound("change");
		}

		// Browser installers below
	
		private void button18_Click(object sender, EventArgs e)
		{
			// Runs BrowserInstall's edit routine between two message boxes. The completion box
			// appears whenever that call returns without throwing.
			MessageBox.Show("Starting Install for ASE\r\nEditing Required Files");
			CustomSpy_ASEXfire.BrowserInstall i = new CustomSpy_ASEXfire.BrowserInstall();
			i.EditASE();
			MessageBox.Show("Completed Installing for ASE");
		}

		private void button17_Click(object sender, EventArgs e)
		{
			// The same pattern for the other browser button, using its own edit routine.
			MessageBox.Show("Starting Install for Xfire\r\nEditing Required Files");
			CustomSpy_ASEXfire.BrowserInstall i = new CustomSpy_ASEXfire.BrowserInstall();
			i.EditXfire();
			MessageBox.Show("Completed Installing for Xfire");
		}
	}
}
