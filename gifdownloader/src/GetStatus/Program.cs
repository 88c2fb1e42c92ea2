/*
 * Decides at startup what to open from an optional first argument of the form ip:port. It parses
 * the address first, then checks the update list, and only after that queries the server through
 * ServerManager. A pending update hands off to AppUpdate.exe. A full address whose maps are all
 * present starts the game connected to that server, and missing maps open DownloadForm instead.
 * Anything else opens Form1.
 */
using System;
using System.Windows.Forms;
using gif_downloader;
using System.Collections;
using System.Diagnostics;

namespace GetStatus
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // An empty IP with port 0 means no usable address, and the check before the server
            // query relies on both of these defaults.
            string globalIP = "";
            int globalPort = 0;
            try
            {
                // Only args[0] is read; any later arguments are ignored.
                for (int i = 0; i < args.Length; i++)
                {
                    string arg = args[i];
                    if (i == 0)
                    {
                        Console.WriteLine("IP: " + arg);
                        globalIP = arg;
                    }
                }

                string[] servparts = gif_downloader.MasterList.SplitServerPort(globalIP);
                globalIP = servparts[0];
                globalPort = int.Parse(servparts[1]);
            }
            catch
            {
            }

            AppUpdate.Updater ourUpdater = new AppUpdate.Updater();
            ArrayList updates = ourUpdater.UpdateList();
            if (updates.Count > 0)
            {
                // The address is passed on even when there is none; with no arguments it becomes
                // ":0". Returning here keeps any form from running.
                Process.Start(Application.StartupPath + "\\AppUpdate.exe", globalIP + ":" + globalPort.ToString());
                Application.Exit();
                return;
            }


            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                if (globalIP != "" && globalPort != 0)
                {
                    string response = ServerManager.sendCommand(globalIP, globalPort);
                    Server_Info info = ServerManager.ParseInfo(response);

                    ArrayList neededmaps = gif_downloader.FileManager.GetDownloadlist(info.Maplist);
                    // A non-empty list means some of the server's maps are missing locally;
                    // otherwise the game executable beside this app is started with a +connect
                    // argument.
                    if (neededmaps.Count > 0)
                    {
                        Application.Run(new DownloadForm(globalIP, globalPort, info.Maplist, true));
                    }
                    else
                    {
                        string ep = Application.StartupPath + "\\MOHAA.exe";
                        Process.Start(ep, "+connect " + globalIP + ":" + globalPort);
                    }
                }
                else
                {
                    Application.Run(new Form1());
                }
            }
            catch (Exception ex)
            {
                // A failure in the query, the parsing or a form ends up here as a message box.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
