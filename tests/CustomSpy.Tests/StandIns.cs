using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CustomSpy.Tests
{
    /// <summary>
    /// Once per run: copies the built programs into a new install folder and starts the
    /// stand-ins on it, which point the registry at that folder.
    /// </summary>
    public class StandIns : IDisposable
    {
        public static string Root;
        public static string Install;
        readonly Process standIn;

        public StandIns()
        {
            Root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(Root, "CustomSpy.sln")))
            {
                Root = Path.GetDirectoryName(Root.TrimEnd('/'));
            }
            Install = Path.Combine(Path.GetTempPath(), "customspy-" + Guid.NewGuid().ToString("N"), "install");
            Directory.CreateDirectory(Path.Combine(Install, "Data"));
            Directory.CreateDirectory(Path.Combine(Install, "Sounds"));
            foreach (string file in Directory.GetFiles(Path.Combine(Root, "bin"), "*.exe*"))
            {
                File.Copy(file, Path.Combine(Install, Path.GetFileName(file)));
            }
            foreach (string file in Directory.GetFiles(Path.Combine(Root, "gifdownloader", "Sounds")))
            {
                File.Copy(file, Path.Combine(Install, "Sounds", Path.GetFileName(file)));
            }
            SetUpdated(true);

            ProcessStartInfo start = new ProcessStartInfo("mono", Quote(Path.Combine(Root, "stubs", "StandIn", "bin", "StandIn.exe"))
                + " " + Quote(Install) + " " + Quote(Path.Combine(Root, "stubs", "web")));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            standIn = Process.Start(start);
            ManualResetEvent ready = new ManualResetEvent(false);
            standIn.OutputDataReceived += (sender, line) => { if (line.Data == "Stand-ins ready") ready.Set(); };
            standIn.BeginOutputReadLine();
            if (!ready.WaitOne(30000))
            {
                throw new Exception("The stand-ins did not start; stop any that already run.");
            }
            Environment.CurrentDirectory = Install;
            // The runner's own continuations must not be posted to the forms' message queues.
            WindowsFormsSynchronizationContext.AutoInstall = false;
        }

        public void Dispose()
        {
            standIn.Kill();
            Directory.Delete(Path.GetDirectoryName(Install), true);
        }

        static string Quote(string path)
        {
            return "\"" + path + "\"";
        }

        /// <summary>
        /// Installs the Data files of the service's release, or those the build ships, one
        /// version behind it.
        /// </summary>
        public static void SetUpdated(bool updated)
        {
            string from = updated ? Path.Combine(Root, "stubs", "web", "mohfiles", "update") : Path.Combine(Root, "gifdownloader", "Data");
            foreach (string name in new string[] { "appversion.xml", "appsettings.txt" })
            {
                File.Copy(Path.Combine(from, name), Path.Combine(Install, "Data", name), true);
            }
        }

        public static string Read(string name)
        {
            string path = Path.Combine(Install, name);
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        /// <summary>
        /// Empties the game's main folder and its log, so maps count as missing and no join is seen yet.
        /// </summary>
        public static void Clear()
        {
            foreach (string file in Directory.GetFiles(Path.Combine(Install, "main")))
            {
                File.Delete(file);
            }
            File.Delete(Path.Combine(Install, "MOHAA.log"));
        }

        public static Process Start(string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", program + " " + arguments);
            start.WorkingDirectory = Install;
            start.UseShellExecute = false;
            return Process.Start(start);
        }

        /// <summary>
        /// Runs the message loop until done holds or the seconds run out.
        /// </summary>
        public static bool WaitFor(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return done();
        }
    }

    [CollectionDefinition("StandIns")]
    public class StandInsCollection : ICollectionFixture<StandIns>
    {
    }
}
