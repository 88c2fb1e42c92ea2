/*
 * Shows progress while a worker thread downloads each changed file, then exits and starts the
 * client with the address passed in. The load handler starts the thread, and the thread sends each
 * progress step back to the UI thread through SetText.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;


namespace AppUpdate
{
    public partial class Form1 : Form
    {
        Updater up;

        /// <summary>
        /// Used only to pass ip:port to the launched program; Program hands in port 0 when the
        /// argument did not parse.
        /// </summary>
        String ip = "";
        int port = 0;

        public Form1(String ipt,int portt)
        {
            ip = ipt;
            port = portt;

            InitializeComponent();
        }

        Thread th = null;

        private delegate void SetTextCallback(string text, int count);

        /// <summary>
        /// Called from the worker, it re-enters itself on the UI thread through Invoke. Each call
        /// resets Maximum to count and advances one step, so count calls fill the bar.
        /// </summary>
        private void SetText(string text,int count)
        {
            if (this.current.InvokeRequired && this.progress.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetText);
                this.Invoke(d, new object[] { text,count });
            }
            else
            {
                progress.Maximum = count;
                current.Text = text;
                progress.Increment(1);
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            th = new Thread(UpdateMe);
            th.Start();
        }

        private void UpdateMe()
        {
            Thread.Sleep(500);
            up = new Updater();
            ArrayList AppFiles = up.UpdateList();
            this.Invoke(new MethodInvoker(delegate { progress.Maximum = AppFiles.Count; }));
            // The byte count from Download is ignored, so the bar advances even for a file that
            // failed.
            foreach (AppFile af in AppFiles)
            {
               up.Download(af.Name, af.Folder);
               SetText("Current File: " + af.Name,AppFiles.Count);
               Thread.Sleep(200);
            }
            
            try
            {
                Application.Exit();
                // Hands the address it was given on to the browser, as Program does when nothing is newer.
                Process.Start(Program.MOHPath(Microsoft.Win32.Registry.CurrentUser) + "\\CustomSpy.exe", ip + ":" + port.ToString());
            }
            catch
            {
            }
        }

    }
}
