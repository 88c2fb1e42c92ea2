/*
 * Finds which custom maps a server's map list needs and fetches the missing ones into the game's
 * main folder. ServerManager.ParseMaplist splits the list. Each entry passes IsCustom
 * (SplitMapName plus a fixed list of stock names), GetFileName asks a web service which file holds
 * the map, and HasFile checks main. Callers either get those names back (GetDownloadlist,
 * NeededMapFiles) or have them downloaded at once (Download via DownloadFiles); DownloadAsych
 * fetches one file without blocking. Network and disk errors are swallowed throughout, so failures
 * show only as empty results or absent files.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Xml;

namespace gif_downloader
{
    class FileManager
    {
        /// <summary>
        /// Downloads one file synchronously: it is saved under the game folder, checked by
        /// CheckWhole, then moved into main. Any failure, including a name IsPlainFileName refuses,
        /// ends the call with no result or message.
        /// </summary>
        public static void DownloadFiles(string download)
        {
        string _Currentdir = ProgramUtil.MOHPath() + @"\main\";
            try{
                
            string _UpdateServer = "http://www.mapfiles.example/mohfiles/mapfiles/";

            string fileName = download;
            if (!IsPlainFileName(fileName))
            {
                return;
            }
            string path = null;
            // The download lands in the game folder itself, so Directory.Move shifts it one level
            // down; if main already holds that name, Move throws and the downloaded copy stays
            // behind.
            string _TempFile = ProgramUtil.MOHPath() + "\\" + fileName;

            string moveTo = _Currentdir + fileName;

            //Download from server
            WebClient Client2 = new WebClient();
            path = _UpdateServer + fileName;
            Uri Uri2 = new Uri(path);
            Client2.DownloadFile(Uri2, _TempFile);
            CheckWhole(Client2, _TempFile);
            
            Directory.Move(_TempFile, moveTo);
            }catch{}
        }
        /// <summary>
        /// Starts the download and returns at once. The try covers only the setup; the check and
        /// the move run later in the completion handler, whose own catch hides any failure there.
        /// </summary>
        public static void DownloadAsych(string download)
        {
            string _Currentdir = ProgramUtil.MOHPath() + @"\main\";
            try
            {
                string _UpdateServer = "http://www.mapfiles.example/mohfiles/mapfiles/";
                string fileName = download;
                if (!IsPlainFileName(fileName))
                {
                    return;
                }
                string path = null;
                string _TempFile = ProgramUtil.MOHPath() + "\\" + fileName;

                string moveTo = _Currentdir + fileName;

                //Download from server
                WebClient Client = new WebClient();
                path = _UpdateServer + fileName;

                Uri Uri = new Uri(path);
                Client.DownloadFileCompleted += delegate(object sender, System.ComponentModel.AsyncCompletedEventArgs args)
                {
                    // A failed or cancelled download skips both the check and the move.
                    if (args.Error == null && !args.Cancelled)
                    {
                        try { CheckWhole(Client, _TempFile); Directory.Move(_TempFile, moveTo); }
                        catch { }
                    }
                };
                Client.DownloadFileAsync(Uri, _TempFile);
            }
            catch { }
        }
        /// <summary>
        /// Returns the names of files still missing from main for the custom maps in the list. Each
        /// custom map costs one blocking web request in GetFileName. Names are not de-duplicated,
        /// so two maps carried by one missing file add it twice.
        /// </summary>
        public static ArrayList GetDownloadlist(string svmaplist)
        {
            ArrayList Mapslist = GetStatus.ServerManager.ParseMaplist(svmaplist);
            ArrayList dlmaps = new ArrayList();
            string _Currentdir = ProgramUtil.MOHPath() + @"\main\";
            foreach (string emapnames in Mapslist)
            {
                if (gif_downloader.FileManager.IsCustom(emapnames))
                {
                    string neededfile = GetFileName(emapnames);

                    // HasFile runs before the empty check; given "" it finds no match and returns
                    // false, so the empty check is what drops maps the service does not know.
                    if (!HasFile(neededfile, _Currentdir))
                    {
                        if (neededfile != "")
                        {
                            dlmaps.Add(neededfile);
                        }
                    }
                }
            }
            return dlmaps;
        }
        /// <summary>
        /// Same selection as GetDownloadlist, but each result keeps the list entry as given (not
        /// split) in Mapname, next to its file name.
        /// </summary>
        public static ArrayList NeededMapFiles(string svmaplist)
        {
            ArrayList Mapslist = GetStatus.ServerManager.ParseMaplist(svmaplist);
            ArrayList dlmaps = new ArrayList();
            string _Currentdir = ProgramUtil.MOHPath() + @"\main\";
            foreach (string emapnames in Mapslist)
            {
                if (gif_downloader.FileManager.IsCustom(emapnames))
                {
                    string neededfile = GetFileName(emapnames);

                    if (!HasFile(neededfile, _Currentdir))
                    {
                        if (neededfile != "")
                        {
                            MapFile Mfile = new MapFile();
                            Mfile.FileName = neededfile;
                            Mfile.Mapname = emapnames;        
                            dlmaps.Add(Mfile);
                        }
                    }
                }
            }
            return dlmaps;
        }
        /// <summary>
        /// Downloads every missing file one after another on the calling thread, so it blocks until
        /// all lookups and downloads finish.
        /// </summary>
        public static void Download(string svmaplist)
        {
            ArrayList Mapslist = GetStatus.ServerManager.ParseMaplist(svmaplist);
            foreach (string emapnames in Mapslist)
            {
                if (gif_downloader.FileManager.IsCustom(emapnames))
                {
                    string neededfile = GetFileName(emapnames);
                    string _Currentdir = ProgramUtil.MOHPath() + @"\main\";
                    if (!HasFile(neededfile, _Currentdir))
                    {
                        if (neededfile != "")
                        {
                            gif_downloader.FileManager.DownloadFiles(neededfile);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A map is custom only if SplitMapName changes it and the result is none of the 24 stock
        /// names, compared exactly and case-sensitively. Example: "dm/mohdm1" splits to mohdm1,
        /// which is found, so false; "dm/mymap" splits to mymap, so true; "mohdm1" has no slash,
        /// stays unchanged and gives false.
        /// </summary>
        public static bool IsCustom(string Map)
        {
            bool have = true;
            string origstr = Map;
            Map = FileManager.SplitMapName(Map);
            if (origstr == Map)
            {
                return false;
            }
            string[] OfficialMaps = new string[24];
            OfficialMaps[0] = "mohdm1";
            OfficialMaps[1] = "mohdm2";
            OfficialMaps[2] = "mohdm3";
            OfficialMaps[3] = "mohdm4";
            OfficialMaps[4] = "mohdm5";
            OfficialMaps[5] = "mohdm6";
            OfficialMaps[6] = "mohdm7";
            OfficialMaps[7] = "obj_team1";
            OfficialMaps[8] = "obj_team2";
            OfficialMaps[9] = "obj_team3";
            OfficialMaps[10] = "obj_team4";
            OfficialMaps[11] = "m1l1";
            OfficialMaps[12] = "m1l2a";
            OfficialMaps[13] = "m1l2b";
            OfficialMaps[14] = "m1l3a";
            OfficialMaps[15] = "m1l3b";
            OfficialMaps[16] = "m2l1";
            OfficialMaps[17] = "m2l3";
            OfficialMaps[18] = "m4l2";
            OfficialMaps[19] = "m4l3";
            OfficialMaps[20] = "m5l1b";
            OfficialMaps[21] = "m6l1c";
            OfficialMaps[22] = "m6l2a";
            OfficialMaps[23] = "m6l3b";
            foreach (string emapnames in OfficialMaps)
            {
                if (emapnames == Map)
                {
                    have = false;
                    break;
                }
            }
            return have;
        }
        /// <summary>
        /// Without a '/' past the first character, the name comes back unchanged. Otherwise it
        /// splits on '/' and keeps the last non-blank part at an even 1-based position: "dm/x"
        /// gives x, "/dm/x" gives dm (parts "", dm, x), and "a/" gives "" since its second part is
        /// blank.
        /// </summary>
        public static string SplitMapName(string MapName)
        {
            char splitter = '/';
            if (! FileManager.inStr(MapName, '/'))
            {
                return MapName;
            }
            else
            {
                string[] spltArray2 = MapName.Split(splitter);
                int tempnum = 0;
                string newtemp = "";
                foreach (string elecount in spltArray2)
                {
                    tempnum++;
                    if (elecount.Trim() != "")
                    {
                        if ((tempnum % 2) == 0)
                        {
                            newtemp = elecount;
                        }
                    }
                }
                return newtemp;
            }
        }
        /// <summary>
        /// Starts at index 1, so a character found only in the first position is not counted:
        /// inStr("/x", '/') is false.
        /// </summary>
        public static bool inStr(string str, char chr)
        {
            bool _inStr = false;
            for (int y = 1; y < str.Length; y++)
            {
                if (str[y] == chr)
                {
                    _inStr = true;
                    break;
                }
            }
            return _inStr;
        }
        public static string GetFileName(string map)
        {
            return GetFastFileName(map);
        }
        /// <summary>
        /// The split name is appended to the query string unescaped; the answer's FileName, or ""
        /// when there is none, is returned.
        /// </summary>
        public static string GetFastFileName(string map)
        {
            map = FileManager.SplitMapName(map);
            MapFile attachedfile = FileManager.RequestMap("http://www.mapfiles.example/mohfiles/maplist.php?map=" + map);
            return attachedfile.FileName;
        }
        /// <summary>
        /// When the answer holds several Map elements, each overwrites the previous one, so the
        /// last decides; with none, FileName stays "" and Mapname stays null.
        /// </summary>
        public static MapFile RequestMap(string xmlURL)
        {
            MapFile NewMap = new MapFile();
            // No answer names no file, as an unknown map does, so no empty name is queued.
            NewMap.FileName = "";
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

                XmlNodeList mapnodelist = xmldoc.SelectNodes("Maps/Map");
                for (int i = 0; i < mapnodelist.Count; i++)
                {
                    XmlNode mapnames = mapnodelist.Item(i).SelectSingleNode("MapName");
                    if (mapnames != null)
                    {
                        NewMap.Mapname = mapnames.InnerText;
                    }
                    else
                    {
                        NewMap.Mapname = "";
                    }
                    XmlNode filenames = mapnodelist.Item(i).SelectSingleNode("FileName");
                    if (filenames != null)
                    {
                        NewMap.FileName = filenames.InnerText;
                    }
                    else
                    {
                        NewMap.FileName = "";
                    }
                }
            }
            catch 
            {
            }
            return NewMap;
        }
    
        /// <summary>
        /// Returns one MapFile per Maps/Map element, with "" for a missing MapName or FileName
        /// child; if the request or load fails, the list is empty.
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

                XmlNodeList mapnodelist = xmldoc.SelectNodes("Maps/Map");
                for (int i = 0; i < mapnodelist.Count; i++)
                {
                    MapFile NewMap = new MapFile();
                    XmlNode mapnames = mapnodelist.Item(i).SelectSingleNode("MapName");
                    if (mapnames != null)
                    {
                        NewMap.Mapname = mapnames.InnerText;
                    }
                    else
                    {
                        NewMap.Mapname = "";
                    }
                    XmlNode filenames = mapnodelist.Item(i).SelectSingleNode("FileName");
                    if (filenames != null)
                    {
                        NewMap.FileName = filenames.InnerText;
                    }
                    else
                    {
                        NewMap.FileName = "";
                    }
                    myList.Add(NewMap);
                }
            }
            catch
            {
            }
            return myList;
        }

        /// <summary>
        /// True only when a file in filedir has exactly this name (case-sensitive); a missing or
        /// unreadable folder gives false.
        /// </summary>
        public static bool HasFile(string filename, string filedir)
        {
            bool hasfile = false;
            try
            {
                DirectoryInfo di = new DirectoryInfo(filedir);
                FileInfo[] fi = di.GetFiles();
                foreach (FileInfo f in fi)
                {
                    if (f.Name == filename)
                    {
                        hasfile = true;
                    }
                }
            }
            catch
            {
            }
            return hasfile;
        }

        /// <summary>
        /// Throws, and drops the file, when it holds fewer bytes than the response named: Mono
        /// ends a download that breaks off as if it were whole, where .NET throws.
        /// </summary>
        public static void CheckWhole(WebClient client, string file)
        {
            // Without a Content-Length header the size cannot be compared, and the file is
            // accepted as it is.
            string length = client.ResponseHeaders["Content-Length"];
            if (length != null && new FileInfo(file).Length != long.Parse(length))
            {
                File.Delete(file);
                throw new IOException("The download of " + file + " broke off.");
            }
        }

        /// <summary>
        /// Same test as Updater.IsPlainFileName: a bare file name only, so fileName cannot carry a
        /// directory part into the joined paths.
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
    }
}
