using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GetStatus;
using gif_downloader;
using Xunit;

namespace CustomSpy.Tests
{
    /// <summary>
    /// The browser window, opened as Program opens it, driven through its named controls. Each
    /// test's window stays open, as the program's does: a query thread can still run when a test
    /// ends (seen under Mono), and it ends on that window.
    /// </summary>
    [Collection("StandIns")]
    public class BrowserTests
    {
        readonly Form1 form;
        static string Favorites
        {
            get { return Path.Combine(StandIns.Install, "Data", "favorites.txt"); }
        }

        public BrowserTests()
        {
            StandIns.SetUpdated(true);
            File.Delete(Favorites);
            form = new Form1();
            form.Show();
            StandIns.WaitFor(() => Listed(), 30);
        }

        bool Listed()
        {
            return !form.queryThreadBack.IsAlive && Find<ListView>("lvServers").Items.Count == 2;
        }

        T Find<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Clicks a button as its user does, on its own tab.
        /// </summary>
        void Click(string name)
        {
            Button button = Find<Button>(name);
            for (Control page = button; page != null; page = page.Parent)
            {
                if (page is TabPage)
                {
                    ((TabControl)page.Parent).SelectedTab = (TabPage)page;
                }
            }
            Application.DoEvents();
            button.PerformClick();
        }

        static string[] Rows(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(row => string.Join("|", row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text))).ToArray();
        }

        static string[] Items(ListBox list)
        {
            return list.Items.Cast<object>().Select(item => item.ToString()).ToArray();
        }

        static bool Downloading()
        {
            return Application.OpenForms.OfType<DownloadForm>().Any();
        }

        /// <summary>
        /// Runs the action with the message loop closing each message box it opens, and answers
        /// the boxes' texts.
        /// </summary>
        static List<string> Boxes(Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return texts;
        }

        const string CustomRow = "Stand-in Custom Maps|127.0.0.2:12203|dm/stand_custom1|2/16|Team-Match";
        const string OfficialRow = "Stand-in Official Maps|127.0.0.3:12203|obj/obj_team2|0/20|Objective-Match";

        [Fact]
        public void TheBrowserListsEachServerOnce()
        {
            StandIns.WaitFor(() => false, 1);
            form.AddServer("\\hostname\\Again\\hostport\\12203\\mapname\\dm/a\\gametype\\Team-Match\\numplayers\\1\\maxplayers\\8\\final\\", "127.0.0.2");
            Assert.Equal(new string[] { CustomRow, OfficialRow }, Rows(Find<ListView>("lvServers")));
        }

        [Fact]
        public void TheFiltersLeaveOutTheirRows()
        {
            Func<string[]> requery = () =>
            {
                Click("btn_go");
                StandIns.WaitFor(() => !form.queryThreadBack.IsAlive, 30);
                StandIns.WaitFor(() => false, 1);
                return Rows(Find<ListView>("lvServers"));
            };
            Find<CheckBox>("cbNotEmpty").Checked = true;
            Assert.Equal(new string[] { CustomRow }, requery());
            Find<CheckBox>("cbNotEmpty").Checked = false;
            Find<CheckBox>("cbcustom").Checked = true;
            Assert.Equal(new string[] { CustomRow }, requery());
            Find<CheckBox>("cbcustom").Checked = false;
            Find<ComboBox>("cbGametypeFil").SelectedItem = "Objective-Match";
            Assert.Equal(new string[] { OfficialRow }, requery());
            Find<ComboBox>("cbGametypeFil").SelectedItem = "Any";
            Assert.Equal(new string[] { CustomRow, OfficialRow }, requery());
        }

        [Fact]
        public void ServerInfoFillsTheServerView()
        {
            Find<TextBox>("tbIP").Text = "127.0.0.2";
            Find<TextBox>("tbPort").Text = "12203";
            Click("send");

            Assert.Equal("Server Name: Stand-in Custom Maps", Find<Label>("servName").Text);
            Assert.Equal("Map Name: dm/stand_custom1", Find<Label>("MapName").Text);
            Assert.Equal("Max Players: 16", Find<Label>("MaxClients").Text);
            Assert.Equal(new string[] { "12 48 \"Sgt.Stand\"", "7 61 \"Pvt.In\"" }, Items(Find<ListBox>("lbPlayers")));
            Assert.Equal(new string[] { "dm/stand_custom1", "obj/stand_custom2", "dm/mohdm1" }, Items(Find<ListBox>("lbMaplist")));
        }

        /// <summary>
        /// Joins the official server, which starts the game, then the one with missing maps, which
        /// opens the download window; that fetches both maps, starts the game and closes.
        /// </summary>
        void Joins(string button, Action<string> choose)
        {
            StandIns.Clear();
            choose("127.0.0.3");
            Click(button);
            Assert.True(StandIns.WaitFor(() => StandIns.Read("MOHAA.log").Contains("+connect 127.0.0.3:12203"), 15));
            Assert.False(Downloading());

            StandIns.Clear();
            choose("127.0.0.2");
            Click(button);
            Assert.True(Downloading());
            Assert.True(StandIns.WaitFor(() => StandIns.Read("MOHAA.log").Contains("+connect 127.0.0.2:12203") && !Downloading(), 30));
            Assert.True(File.Exists(Path.Combine(StandIns.Install, "main", "zzz_stand_custom1.pk3")));
            Assert.True(File.Exists(Path.Combine(StandIns.Install, "main", "zzz_stand_custom2.pk3")));
        }

        void Select(string list, string ip)
        {
            foreach (ListViewItem row in Find<ListView>(list).Items)
            {
                row.Selected = row.SubItems[1].Text.StartsWith(ip);
            }
        }

        [Fact]
        public void JoinFromTheBrowser()
        {
            Joins("button4", ip => Select("lvServers", ip));
        }

        [Fact]
        public void JoinFromTheServerView()
        {
            Joins("button1", ip => { Find<TextBox>("tbIP").Text = ip; Find<TextBox>("tbPort").Text = "12203"; });
        }

        [Fact]
        public void JoinFromRcon()
        {
            Joins("button7", ip => { Find<TextBox>("tbRconIP").Text = ip; Find<TextBox>("tbRconPort").Text = "12203"; });
        }

        [Fact]
        public void JoinFromTheFavourites()
        {
            File.WriteAllText(Favorites, "127.0.0.2:12203\n127.0.0.3:12203\n");
            Click("button14");
            Joins("button12", ip => Select("lvFavServs", ip));
        }

        [Fact]
        public void AChosenTabShowsItsOwnPageAfterView()
        {
            Select("lvServers", "127.0.0.3");
            Click("button2");
            Find<TabControl>("tabControler").SelectedTab = Find<TabPage>("tabFavs");
            Assert.False(Find<TabPage>("tabviewer").Visible);
            Assert.True(Find<TabPage>("tabFavs").Visible);
        }

        [Fact]
        public void RconSendLogsTheReply()
        {
            Find<TextBox>("tbRconIP").Text = "127.0.0.2";
            Find<TextBox>("tbRconPort").Text = "12203";
            Find<TextBox>("tbRconPass").Text = "standin";
            Find<TextBox>("tbCommand").Text = "status";
            Click("button8");
            Assert.Contains("Sgt.Stand", Find<RichTextBox>("tbRconResponse").Text);

            Find<TextBox>("tbRconPass").Text = "wrong";
            Find<TextBox>("tbCommand").Text = "status";
            Click("button8");
            Assert.Contains("Server: \r\nBad rconpassword.", Find<RichTextBox>("tbRconResponse").Text);
        }

        [Fact]
        public void RconServerInfoFillsTheRconTab()
        {
            Find<TextBox>("tbRconIP").Text = "127.0.0.3";
            Find<TextBox>("tbRconPort").Text = "12203";
            Click("btn_refreshRcon");

            Assert.Equal("Server Name: Stand-in Official Maps", Find<Label>("RconServName").Text);
            Assert.Equal("Map Name: obj/obj_team2", Find<Label>("RconMapName").Text);
            Assert.Empty(Items(Find<ListBox>("lbRconPlayers")));
            Assert.Equal(new string[] { "obj/obj_team2", "obj/obj_team4", "dm/mohdm6" }, Items(Find<ListBox>("lbRconMaplist")));
        }

        [Fact]
        public void FavouritesAddListViewAndRcon()
        {
            Find<TextBox>("tbIPFav").Text = "127.0.0.3";
            Find<TextBox>("tbPortFav").Text = "12203";
            Click("button15");
            Click("button15");
            Find<TextBox>("tbPortFav").Text = "";
            Click("button15");
            Find<TextBox>("tbPortFav").Text = "x";
            Click("button15");
            Assert.Equal("127.0.0.3:12203\n", File.ReadAllText(Favorites).Replace("\r", ""));

            Click("button14");
            Assert.Equal(new string[] { "Stand-in Official Maps|127.0.0.3|obj/obj_team2|0/20|Objective-Match" }, Rows(Find<ListView>("lvFavServs")));

            Select("lvFavServs", "127.0.0.3");
            Click("button13");
            Assert.Equal("Server Name: Stand-in Official Maps", Find<Label>("servName").Text);
            Select("lvFavServs", "127.0.0.3");
            Click("button10");
            Assert.Equal("127.0.0.3", Find<TextBox>("tbRconIP").Text);
            Assert.Equal("Server Name: Stand-in Official Maps", Find<Label>("RconServName").Text);
        }

        [Fact]
        public void ReviewsListViewAndDownload()
        {
            ComboBox type = Find<ComboBox>("cbselGT");
            ListBox reviews = Find<ListBox>("lbRevLst");
            type.SelectedItem = "TDM/RBM";
            Click("button400");
            Assert.Equal(new string[] { "Stand-in Streets - Street Mapper", "Stand-in Custom One - Custom Mapper" }, Items(reviews));
            type.SelectedItem = "OBJ";
            Click("button400");
            Assert.Equal(new string[] { "Stand-in Bridge - Bridge Mapper" }, Items(reviews));
            type.SelectedItem = "ANY";
            Click("button400");
            Assert.Equal(3, reviews.Items.Count);
            Find<ComboBox>("cbRating").SelectedItem = "8";
            Click("button400");
            Assert.Equal(new string[] { "Stand-in Streets - Street Mapper" }, Items(reviews));

            reviews.SelectedIndex = 0;
            Click("button300");
            Assert.Equal("Title: Stand-in Streets", Find<Label>("Title").Text);
            Assert.Equal("Gametype: TDM", Find<Label>("Gametype").Text);
            Assert.Equal("File: zzz_stand_review.pk3", Find<Label>("File").Text);
            Assert.Equal("Overall: 8", Find<Label>("Overall").Text);
            Assert.Equal("Scripting: 6", Find<Label>("Scripting").Text);

            StandIns.Clear();
            Click("button100");
            Assert.True(File.Exists(Path.Combine(StandIns.Install, "main", "zzz_stand_review.pk3")));
        }

        [Fact]
        public void BrowserInstallRewritesTheAseAndXfireFiles()
        {
            CustomSpy_ASEXfire.BrowserInstall install = new CustomSpy_ASEXfire.BrowserInstall();
            Assert.Empty(Boxes(() => { install.EditASE(); install.EditXfire(); }));

            string ase = Path.Combine(StandIns.Install, "ASE");
            Assert.Contains("CustomSpy.EXE\"\"", File.ReadAllText(Path.Combine(ase, "default.plr")));
            Assert.Contains("ExeName: CustomSpy.exe\r\nJoinTemplate: {EXEPATH} {address}\r\n", File.ReadAllText(Path.Combine(ase, "filters.txt")));
            string xfire = File.ReadAllText(Path.Combine(StandIns.Install, "Xfire", "xfire_games.ini"));
            Assert.Contains("LauncherExe=CustomSpy.exe\r\n", xfire);
            Assert.Contains("LauncherNetworkArgs= %UA_GAME_HOST_NAME%:%UA_GAME_HOST_PORT%\r\n", xfire);
            Assert.Contains("Launch=%UA_LAUNCHER_EXE_PATH% %UA_LAUNCHER_NETWORK_ARGS%\r\n", xfire);
        }

        [Fact]
        public void TheUpdateNoticeShowsOnlyWhenTheVersionsDiffer()
        {
            Assert.Empty(Boxes(ProgramUtil.Update));

            StandIns.SetUpdated(false);
            Assert.Equal("1.0", ProgramUtil.appset().Version);
            List<string> notice = Boxes(ProgramUtil.Update);
            Assert.Single(notice);
            Assert.Contains("You have version: 1.0\r\nThe Current version is: 1.1", notice[0]);
            Assert.Contains("Stand-in release", notice[0]);

            System.Net.IWebProxy proxy = System.Net.WebRequest.DefaultWebProxy;
            System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:1");
            try
            {
                Assert.Empty(Boxes(ProgramUtil.Update));
            }
            finally
            {
                System.Net.WebRequest.DefaultWebProxy = proxy;
            }
        }
    }
}
