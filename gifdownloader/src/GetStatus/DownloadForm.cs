using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using gif_downloader;


namespace GetStatus
{
    public partial class DownloadForm : Form
    {
        public String ip = "";
        public String sv_maplist = "";
        int port = 0;
        bool exitapp = false;

        /// <summary>
        /// exit is true when the form is the program's only window, so the program ends with it.
        /// </summary>
        public DownloadForm(String ipt, int portt, String maplist, bool exit)
        {
            ip = ipt;
            port = portt;
            sv_maplist = maplist;
            exitapp = exit;

            InitializeComponent();
        }

        Thread th = null;

        private delegate void SetTextCallback(string text, int count);
        private delegate void CloseCallback();

        private void SetText(string text, int count)
        {
            if (this.current.InvokeRequired && this.progress.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetText);
                this.Invoke(d, new object[] { text, count });
            }
            else
            {
                progress.Maximum = count;
                current.Text = text;
                progress.Increment(1);
            }
        }

        private void DownloadForm_Load(object sender, EventArgs e)
        {
            th = new Thread(DownloadMaps);
            th.Start();
        }

        private void DownloadMaps()
        {
            // Both lists are made before any download, as the second leaves out the maps the first holds.
            Server_Info info = ServerManager.ParseInfo(ServerManager.sendCommand(ip, port));
            ArrayList MapFiles = FileManager.GetDownloadlist(sv_maplist);
            ArrayList ExtFiles = ExtFileManager.GetDownloadlist(sv_maplist, info);
            int count = MapFiles.Count + ExtFiles.Count;
            foreach (String file in MapFiles)
            {
                SetText("Current File: " + file, count);
                FileManager.DownloadFiles(file);
            }
            foreach (String file in ExtFiles)
            {
                SetText("Current File: " + file, count);
                ExtFileManager.DownloadFiles(file, ExtFileManager.url_rooturl(info.CustomSpyMap));
            }

            try
            {
                Process.Start(ProgramUtil.MOHPath() + "\\MOHAA.exe", "+connect " + ip + ":" + port);
                if (exitapp)
                {
                    Application.Exit();
                }
                else
                {
                    this.Invoke(new CloseCallback(Close));
                }
            }
            catch
            {
            }
        }

    }
}
