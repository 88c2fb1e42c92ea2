/*
 * Reads a host:port argument and compares the installed file versions with the published ones. If
 * anything changed, it opens the progress window to download it; otherwise it starts the client
 * directly with that address. MOHPath supplies the install folder used here and by the updater.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;

namespace AppUpdate
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            String ServIP="";
            int ServPort = 0;
            try
            {

                int i;
                // Only the first argument is used. With no argument, or one without a colon, the
                // split yields one element, and the exception is swallowed, leaving port 0.
                for (i = 0; i < args.Length; i++)
                {
                    string arg = args[i];
                    if (i == 0)
                    {
                        Console.WriteLine("IP: " + arg);
                        ServIP = arg;
                    }
                }
                String[] ParsedIP = MasterList.SplitServerPort(ServIP);
                ServIP = ParsedIP[0];
                ServPort = int.Parse(ParsedIP[1]);

            }
            catch { }
            Updater up = new Updater();
            ArrayList AppFiles = up.UpdateList();
            if (AppFiles.Count > 0)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1(ServIP,ServPort));
            }
            else
            {
                String CS = MOHPath(Microsoft.Win32.Registry.CurrentUser);
                Process.Start(CS+"\\CustomSpy.exe", ServIP +":"+ ServPort.ToString());
                Application.Exit();
            }
                
        }

        /// <summary>
        /// Returns "" when the subkey is absent, so callers build paths that begin with a
        /// backslash. The key's full name, hive included, is what Registry.GetValue needs.
        /// </summary>
        public static String MOHPath(Microsoft.Win32.RegistryKey rkey)
        {
            Microsoft.Win32.RegistryKey key = rkey.OpenSubKey("Software\\2015\\MOHAA");
            if (key == null)
            {
                return "";
            }
            return Microsoft.Win32.Registry.GetValue(key.Name, "basepath", "").ToString();
        }
    }
}
