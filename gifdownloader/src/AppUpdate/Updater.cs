/*
 * Keeps the program's own files in step with a remote manifest. UpdateList loads a local and a
 * remote XML manifest through GetFilesList and returns the remote entries whose version text
 * differs. Download fetches one such file to a .part file, checks it, then replaces the old copy.
 * Errors are swallowed in both paths, so a failure shows only as a shorter list or an unchanged
 * file.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Xml;
namespace AppUpdate
{
    class Updater
    {
        public void Download(string download,string folder)
        {
            // _Currentdir ends in a backslash either way: folder "" gives StartupPath + "\\", and
            // folder "Data" gives StartupPath + "\\Data\\", so moveTo can append the name
            // directly.
            string _Currentdir = Application.StartupPath + "\\" + folder;
            if (folder != "")
            {
                _Currentdir = Application.StartupPath + "\\" + folder + "\\";
            }
            try{
            // A name with a directory part, or a dot name, ends the call before any network or
            // disk work.
            if (!IsPlainFileName(download) || (folder != "" && !IsPlainFileName(folder)))
            {
                return;
            }
            
            string _UpdateServer = "http://www.mapfiles.example/mohfiles/update/";

            string fileName = download;
            string path = null;
            // The .part file always sits in the startup folder, so the final move may also change
            // folder.
            string _TempFile = Application.StartupPath + "\\" + fileName + ".part";

            string moveTo = _Currentdir + fileName;
            //Download from server, then delete the file, so a failed download keeps it
            WebClient Client2 = new WebClient();
            path = _UpdateServer + fileName;
            Uri Uri2 = new Uri(path);
            Client2.DownloadFile(Uri2, _TempFile);
            gif_downloader.FileManager.CheckWhole(Client2, _TempFile);
            //Delete the file
            DirectoryInfo di = new DirectoryInfo(_Currentdir);
            FileInfo[] fi = di.GetFiles();
            // Matching is exact and case-sensitive; if the target folder does not exist, GetFiles
            // throws and the .part file is left behind.
            foreach (FileInfo f in fi)
            {
                if (f.Name == fileName)
                {
                    f.Delete();
                    break;
                }
            }
            // Directory.Move also moves a single file, but it throws if moveTo exists, hence the
            // deletion above.
            Directory.Move(_TempFile, moveTo);
            }catch{}
        }
        /// <summary>
        /// Accepts only a bare name: null, empty, "." and "..", any character invalid in file
        /// names, and any name that Path.GetFileName would shorten are all refused.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            if (string.IsNullOrEmpty(name) || name == "." || name == "..")
            {
                return false;
            }
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return false;
            }
            return Path.GetFileName(name) == name;
        }
        /// <summary>
        /// Only names present in both manifests with different version text are returned; a file
        /// that is only in the remote manifest is never added. Example: remote a.dll 2 against
        /// local a.dll 1 yields that remote entry.
        /// </summary>
        public ArrayList UpdateList()
        {
            
            string _CurrentFiles = Application.StartupPath + @"\Data\appversion.xml";
            ArrayList CurrentList = Updater.GetFilesList(_CurrentFiles);
            string _MasterFiles = "http://www.mapfiles.example/mohfiles/update/appversion.xml";
            ArrayList MasterList = Updater.GetFilesList(_MasterFiles);
            ArrayList updateList = new ArrayList();
            foreach ( AppFile mFile in MasterList)
            {
                foreach (AppFile cFile in CurrentList)
                {
                    if(mFile.Name == cFile.Name && mFile.Version != cFile.Version)
                    {
                        //Add to list for update
                        updateList.Add(mFile);
                        break;
                    }
                }
            }
            return updateList;
        }
        /// <summary>
        /// Reads the first Main/Application element. Each child's element name is a folder
        /// (MainFolder meaning none) holding File elements, whose first attribute is taken as the
        /// name and second as the version, by position only. A missing Application element throws
        /// into the catch, giving an empty list.
        /// </summary>
        public static ArrayList GetFilesList(string xmlURL)
        {
            ArrayList myList = new ArrayList();
            try
            {
                WebRequest myRequest = WebRequest.Create(xmlURL);
                WebResponse myResponse = myRequest.GetResponse();
                Stream rStream = myResponse.GetResponseStream();
                XmlTextReader xtr = new XmlTextReader(rStream);
                xtr.XmlResolver = null;
                XmlDocument xmldoc = new XmlDocument();
                try
                {
                    xmldoc.Load(xtr);
                }
                finally
                {
                    myResponse.Close();
                }

                XmlNodeList applicationNodes = xmldoc.SelectNodes("Main/Application");
                XmlNodeList ServNodeList = applicationNodes.Item(0).ChildNodes;
                for (int j = 0; j < ServNodeList.Count; j++)
                {
                    string Currentfolder = ServNodeList.Item(j).Name;
                    XmlNodeList XmlFileList = ServNodeList.Item(j).SelectNodes("File");
                    for (int i = 0; i < XmlFileList.Count; i++)
                    {
                        AppFile afile = new AppFile();
                        XmlNode node1 = XmlFileList.Item(i);
                        if (node1 != null)
                        {
                            afile.Name = node1.Attributes.Item(0).Value;
                            afile.Version = node1.Attributes.Item(1).Value;
                            if (Currentfolder != "MainFolder")
                            {
                               afile.Folder = Currentfolder;
                            }
                            myList.Add(afile);
                        }
                    }
                }
            }
            catch
            {
            }
            return myList;
        }
    }
}
