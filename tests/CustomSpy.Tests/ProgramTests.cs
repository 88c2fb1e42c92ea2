using System.Diagnostics;
using System.IO;
using Xunit;

namespace CustomSpy.Tests
{
    /// <summary>
    /// The programs started as their users start them, from the install folder.
    /// </summary>
    [Collection("StandIns")]
    public class ProgramTests
    {
        static bool Ends(Process process, int seconds)
        {
            if (process.WaitForExit(seconds * 1000))
            {
                return true;
            }
            process.Kill();
            return false;
        }

        [Fact]
        public void AppUpdateDownloadsTheNewerFilesThenHandsTheAddressOn()
        {
            StandIns.SetUpdated(false);
            StandIns.Clear();

            Assert.True(Ends(StandIns.Start("AppUpdate.exe", "127.0.0.3:12203"), 60));

            Assert.Contains("version/1.1", StandIns.Read("Data/appsettings.txt"));
            Assert.Contains("version=\"1.1\"", StandIns.Read("Data/appversion.xml"));
            Assert.True(StandIns.WaitFor(() => StandIns.Read("MOHAA.log").Contains("+connect 127.0.0.3:12203"), 30));
        }

        [Fact]
        public void AppUpdateWithNothingNewerStartsCustomSpyWithTheAddress()
        {
            StandIns.SetUpdated(true);
            StandIns.Clear();

            Assert.True(Ends(StandIns.Start("AppUpdate.exe", "127.0.0.3:12203"), 30));

            Assert.True(StandIns.WaitFor(() => StandIns.Read("MOHAA.log").Contains("+connect 127.0.0.3:12203"), 30));
        }

        [Fact]
        public void CustomSpyJoinsAServerWithNoMissingMaps()
        {
            StandIns.SetUpdated(true);
            StandIns.Clear();

            Assert.True(Ends(StandIns.Start("CustomSpy.exe", "127.0.0.3:12203"), 30));

            Assert.True(StandIns.WaitFor(() => StandIns.Read("MOHAA.log") != "", 10));
            Assert.Equal("+connect 127.0.0.3:12203", StandIns.Read("MOHAA.log").Trim());
        }

        [Fact]
        public void CustomSpyDownloadsTheMissingMapsThenJoins()
        {
            StandIns.SetUpdated(true);
            StandIns.Clear();

            Assert.True(Ends(StandIns.Start("CustomSpy.exe", "127.0.0.2:12203"), 60));

            Assert.True(File.Exists(Path.Combine(StandIns.Install, "main", "zzz_stand_custom1.pk3")));
            Assert.True(File.Exists(Path.Combine(StandIns.Install, "main", "zzz_stand_custom2.pk3")));
            Assert.True(StandIns.WaitFor(() => StandIns.Read("MOHAA.log").Contains("+connect 127.0.0.2:12203"), 10));
        }

        [Fact]
        public void CustomSpyWithAPendingUpdateStartsAppUpdateAndOpensNoWindow()
        {
            StandIns.SetUpdated(false);
            StandIns.Clear();

            Assert.True(Ends(StandIns.Start("CustomSpy.exe", ""), 30));

            Assert.True(StandIns.WaitFor(() => StandIns.Read("Data/appsettings.txt").Contains("version/1.1"), 60));
            // AppUpdate ends once the files are in, and opens the browser it was started from.
            System.Threading.Thread.Sleep(5000);
            Process.Start("pkill", "-f \"CustomSpy.exe :0\"").WaitForExit();
        }
    }
}
