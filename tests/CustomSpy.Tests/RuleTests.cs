extern alias AppUpdateExe;

using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using GetStatus;
using gif_downloader;
using Xunit;
using Updater001 = AppUpdateExe::AppUpdate.Updater;

namespace CustomSpy.Tests
{
    /// <summary>
    /// The rules the jobs rest on.
    /// </summary>
    [Collection("StandIns")]
    public class RuleTests
    {
        [Fact]
        public void ParsePlayersSkipsTheTwoHeaderLinesAndBlankOnes()
        {
            ArrayList players = ServerManager.ParsePlayers("\n\\sv_hostname\\A\n12 48 \"One\"\n\n7 61 \"Two\"\n");
            Assert.Equal(new string[] { "12 48 \"One\"", "7 61 \"Two\"" }, players.Cast<GetStatus.Player>().Select(p => p.Info));
        }

        [Fact]
        public void ParseMaplistDropsEmptyPieces()
        {
            Assert.Equal(new object[] { "dm/a", "obj/b" }, ServerManager.ParseMaplist(" dm/a  obj/b ").ToArray());
        }

        [Fact]
        public void ParseInfoPairsKeysWithValuesAndIgnoresUnknownKeys()
        {
            Server_Info info = ServerManager.ParseInfo("\n\\sv_hostname\\Host\\other\\x\\mapname\\dm/a\\sv_maplist\\dm/a dm/b\\sv_CustomSpyMap\\http://h/l.xml\\sv_maxclients\\16\\last\\1\n1 2 \"P\"\n");
            Assert.Equal("Host|dm/a|dm/a dm/b|http://h/l.xml|16", string.Join("|", info.Hostname, info.Mapname, info.Maplist, info.CustomSpyMap, info.Maxclients));
            Assert.Null(info.Timelimit);
        }

        [Fact]
        public void AnEmptyValueKeepsTheLaterPairs()
        {
            Server_Info info = ServerManager.ParseInfo("\n\\sv_hostname\\\\mapname\\dm/a");
            Assert.Equal("|dm/a", info.Hostname + "|" + info.Mapname);
            Assert.Equal("obj/b", ServerManager.ParseStatusInfo("\r\n\\hostname\\\\mapname\\obj/b").Mapname);
        }

        [Fact]
        public void ParseStatusInfoReadsTheInfoKeys()
        {
            ServerStatus status = ServerManager.ParseStatusInfo("\r\n\\hostname\\Host\\mapname\\obj/b\\clients\\3\\sv_maxclients\\20\\gametypestring\\Objective-Match\\maxPing\\250");
            Assert.Equal("Host|obj/b|3|20|Objective-Match|250", string.Join("|", status.Hostname, status.Mapname, status.Clients, status.Maxclients, status.GametypeString, status.MaxPing));
        }

        [Fact]
        public void ParseGsInfoMatchesKeysBySubstringAtOddIndices()
        {
            MohServer server = ServerManager.ParseGsInfo("\\hostname\\Host\\hostport\\12203\\mapname\\dm/a\\g_gametype\\Team-Match\\numplayers\\2\\maxplayers\\16\\final\\\\queryid\\1.1\0\0");
            Assert.Equal("Host|12203|dm/a|Team-Match|2|16", string.Join("|", server.HostName, server.QPort, server.MapName, server.Gametype, server.NumClients, server.MaxPlayers));
        }

        [Fact]
        public void IsCustomWantsAFolderAndAnUnofficialMap()
        {
            Assert.True(FileManager.IsCustom("dm/stand_custom1"));
            Assert.False(FileManager.IsCustom("obj/obj_team2"));
            Assert.False(FileManager.IsCustom("stand_custom1"));
            Assert.Equal("stand_custom1", FileManager.SplitMapName("dm/stand_custom1"));
            Assert.Equal("mohdm1", FileManager.SplitMapName("mohdm1"));
        }

        [Fact]
        public void UrlRootAndFileNameSplitAtTheLastSlash()
        {
            Assert.Equal("maps.xml", ExtFileManager.url_filename("http://h.example/customspy/maps.xml"));
            Assert.Equal("http://h.example/customspy/", ExtFileManager.url_rooturl("http://h.example/customspy/maps.xml"));
        }

        [Fact]
        public void GetServerClassSplitsTheAddress()
        {
            GetStatus.Server server = MasterList.GetServerClass("127.0.0.2:12203");
            Assert.Equal("127.0.0.2", server.IP);
            Assert.Equal("12203", server.Port);
        }

        [Fact]
        public void InFavoritesMatchesIpAndPortExactly()
        {
            File.WriteAllText(Path.Combine(StandIns.Install, "Data", "favorites.txt"), "127.0.0.3:12203\n");
            Assert.True(MasterList.InFavorites("127.0.0.3", "12203"));
            Assert.False(MasterList.InFavorites("127.0.0.3", "012203"));
        }

        const string Behind = "<Main><Application><Data><File name=\"appversion.xml\" version=\"1.1\" /><File name=\"appsettings.txt\" version=\"1.0\" /></Data>"
            + "<MainFolder><File name=\"only_here.txt\" version=\"0.1\" /></MainFolder></Application></Main>";

        [Fact]
        public void AppUpdatesUpdateListHoldsTheFilesWhoseVersionDiffers()
        {
            File.WriteAllText(Path.Combine(StandIns.Install, "Data", "appversion.xml"), Behind);
            AppUpdateExe::AppUpdate.AppFile file = new Updater001().UpdateList().Cast<AppUpdateExe::AppUpdate.AppFile>().Single();
            Assert.Equal("appsettings.txt|1.1|Data", file.Name + "|" + file.Version + "|" + file.Folder);
        }

        [Fact]
        public void CustomSpysUpdateListHoldsTheFilesWhoseVersionDiffers()
        {
            string local = Path.Combine(Application.StartupPath, "Data", "appversion.xml");
            string shipped = File.ReadAllText(local);
            File.WriteAllText(local, Behind);
            try
            {
                AppUpdate.AppFile file = new AppUpdate.Updater().UpdateList().Cast<AppUpdate.AppFile>().Single();
                Assert.Equal("appsettings.txt|1.1|Data", file.Name + "|" + file.Version + "|" + file.Folder);
            }
            finally
            {
                File.WriteAllText(local, shipped);
            }
        }

        [Fact]
        public void CustomSpysUpdaterKeepsAFileItCannotDownload()
        {
            string kept = Path.Combine(Application.StartupPath, "Data", "not_on_the_service.txt");
            File.WriteAllText(kept, "kept");
            new AppUpdate.Updater().Download("not_on_the_service.txt", "Data");
            Assert.Equal("kept", File.ReadAllText(kept));
            File.Delete(kept);
        }

        const string Feed = "http://www.mapreviews.example/mohfiles/reviews.php";

        [Fact]
        public void GetReviewsTakesTheGameTypesBranch()
        {
            Assert.Equal(new string[] { "TDM", "TDM" }, ReviewManager.GetReviews(Feed, "TDM").Cast<Review>().Select(r => r.Gametype));
            Assert.Equal(new string[] { "Stand-in Bridge" }, ReviewManager.GetReviews(Feed, "OBJ").Cast<Review>().Select(r => r.Title));
            Assert.Equal(new string[] { "TDM", "TDM", "OBJ" }, ReviewManager.GetReviews(Feed, "Any").Cast<Review>().Select(r => r.Gametype));
            Assert.Empty(ReviewManager.GetReviews(Feed, "any"));
        }

        [Fact]
        public void AReviewWithoutScoringKeepsTheParseGoing()
        {
            string feed = Path.Combine(StandIns.Install, "reviews.xml");
            File.WriteAllText(feed, "<Reviews><Gametypes><Team-Match><Review><Title>A</Title><Scoring><Overall>7</Overall></Scoring></Review>"
                + "<Review><Title>B</Title></Review><Review><Title>C</Title><Scoring /></Review></Team-Match></Gametypes></Reviews>");
            Assert.Equal(new string[] { "A 7", "B ", "C " }, ReviewManager.GetReviews(feed, "TDM").Cast<Review>().Select(review => review.Title + " " + review.Scoring.Overall));
        }

        [Fact]
        public void QueriesWaitForASlowServerAndEndAtASilentOne()
        {
            using (UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                int port = ((IPEndPoint)server.Client.LocalEndPoint).Port;
                Task<string> silent = Task.Run(() => ServerManager.getInfo("127.0.0.1", port) + RconManager.sendCommand("status", "standin", "127.0.0.1", port));
                Assert.True(silent.Wait(20000));
                Assert.Equal("", silent.Result);

                Task.Run(() =>
                {
                    IPEndPoint client = new IPEndPoint(IPAddress.Any, 0);
                    while (!Encoding.ASCII.GetString(server.Receive(ref client)).Contains("getstatus"))
                    {
                    }
                    Thread.Sleep(100);
                    byte[] reply = Encoding.ASCII.GetBytes("????\u0001statusResponse\n\\sv_hostname\\Slow\n");
                    server.Send(reply, reply.Length, client);
                });
                Assert.Contains("\\sv_hostname\\Slow", ServerManager.sendCommand("127.0.0.1", port));
            }
        }

        [Fact]
        public void GsQueryStatusAnswersTheReplyAlone()
        {
            string info = MOHQuery.GsQueryStatus("127.0.0.2");
            Assert.StartsWith("\\hostname\\Stand-in Custom Maps\\", info);
            Assert.EndsWith("\\queryid\\1.1", info, System.StringComparison.Ordinal);
        }

        [Fact]
        public void AMissingRegistryKeyGivesAnEmptyPath()
        {
            Assert.Equal("", AppUpdateExe::AppUpdate.Program.MOHPath(Registry.Users));
            Assert.Equal("", new CustomSpy_ASEXfire.BrowserInstall().ASEPath(Registry.Users));
        }

        [Fact]
        public void MakeOOBFramesTheCommand()
        {
            Assert.Equal(new byte[] { 255, 255, 255, 255, 2, (byte)'g', (byte)'o', 32, 10, 0 }, QueryUtil.MakeOOB("go"));
        }

        [Fact]
        public void AppUpdateRefusesAFileOutsideTheInstallFolder()
        {
            string outside = Path.Combine(Path.GetDirectoryName(StandIns.Install), "appsettings.txt");
            Assert.Equal(0, Updater001.DownloadFile("appsettings.txt", ".."));
            Assert.False(File.Exists(outside));
            Assert.NotEqual(0, Updater001.DownloadFile("appsettings.txt", "Data"));
        }

        /// <summary>
        /// Runs the action with its web requests sent to a service that breaks off each file after
        /// 6 of the 100 bytes that it names.
        /// </summary>
        static void BrokenOff(System.Action action)
        {
            TcpListener service = new TcpListener(IPAddress.Loopback, 0);
            service.Start();
            Task.Run(() =>
            {
                while (true)
                {
                    using (TcpClient client = service.AcceptTcpClient())
                    {
                        client.GetStream().Read(new byte[4096], 0, 4096);
                        byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: 100\r\n\r\nbroken");
                        client.GetStream().Write(reply, 0, reply.Length);
                    }
                }
            });
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)service.LocalEndpoint).Port);
            try
            {
                action();
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                service.Stop();
            }
        }

        [Fact]
        public void ADownloadThatBreaksOffInstallsNothing()
        {
            string installed = Path.Combine(StandIns.Install, "Data", "appsettings.txt");
            string kept = Path.Combine(Application.StartupPath, "Data", "not_on_the_service.txt");
            File.WriteAllText(installed, "kept");
            File.WriteAllText(kept, "kept");
            StandIns.Clear();
            BrokenOff(() =>
            {
                Assert.Equal(0, Updater001.DownloadFile("appsettings.txt", "Data"));
                new AppUpdate.Updater().Download("not_on_the_service.txt", "Data");
                FileManager.DownloadFiles("zzz_stand_custom1.pk3");
            });
            Assert.Equal("kept", File.ReadAllText(installed));
            Assert.Equal("kept", File.ReadAllText(kept));
            Assert.False(File.Exists(Path.Combine(StandIns.Install, "main", "zzz_stand_custom1.pk3")));
            File.Delete(kept);
            StandIns.SetUpdated(true);
        }

        [Fact]
        public void OnlyPlainFileNamesAreDownloaded()
        {
            foreach (System.Type type in new System.Type[] { typeof(FileManager), typeof(AppUpdate.Updater) })
            {
                MethodInfo plain = type.GetMethod("IsPlainFileName", BindingFlags.NonPublic | BindingFlags.Static);
                Assert.Equal(new bool[] { true, false, false, false },
                    new string[] { "map.pk3", "..", "main/map.pk3", "" }.Select(name => (bool)plain.Invoke(null, new object[] { name })));
            }
        }
    }
}
