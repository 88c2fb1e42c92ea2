/*
 * Compares a version list in the install folder with the published one and fetches changed files
 * over HTTP into that folder. UpdateList reads both lists through GetFilesList and queues the
 * server entries whose versions differ. Download then writes each one via DownloadFile, which
 * keeps writes inside the install root and swaps in a file only after a complete transfer.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Collections;

namespace AppUpdate
{
    class Updater
    {
        public static Int32 DownloadFile(String download,String folder)
        {
            // Example: folder "Data" and download "a.pk3" give <root>\Data\a.pk3; an empty folder
            // gives <root>\a.pk3.
            string BasePath = Program.MOHPath(Microsoft.Win32.Registry.CurrentUser)+"\\"+folder;
            if(folder!="")
            {
                BasePath = Program.MOHPath(Microsoft.Win32.Registry.CurrentUser)+"\\" + folder + "\\";
            }
            String txtFilename = BasePath+download;
            String fullPath = txtFilename;

            string URLToAccess = "http://www.update-host.example/mohfiles/update/" + download;

            Int32 Received = 0;

            Stream stream = null;
            Stream fileStream = null;
            WebResponse rs = null;

            try
            {
                // GetFullPath collapses segments such as "..", so a name that climbs out of the
                // install root resolves outside it and is skipped, returning 0.
                string InstallRoot = Path.GetFullPath(Program.MOHPath(Microsoft.Win32.Registry.CurrentUser) + "\\");
                fullPath = Path.GetFullPath(txtFilename);
                if (!IsInsideFolder(fullPath, InstallRoot))
                {
                    Console.WriteLine("Skipping file outside the installation folder: " + download);
                    return (Received);
                }

                WebRequest wrq = HttpWebRequest.Create(URLToAccess);
                
                if (wrq != null)
                {
                    rs = wrq.GetResponse();
                    if (rs != null)
                    {
                        stream = rs.GetResponseStream();
                        // Bytes go to a .part file, so the existing file stays intact until the
                        // whole body has arrived.
                        fileStream = File.Create(fullPath + ".part");
                        int bytesSize = 0;
                        Byte[] downBuffer = new byte[1024];

                        while ((bytesSize = stream.Read(downBuffer, 0, downBuffer.Length)) > 0)
                        {
                            fileStream.Write(downBuffer, 0, bytesSize);
                            Received += bytesSize;
                        }
                        // Only a whole file replaces the installed one. Mono ends a body that
                        // breaks off as if it were whole, so its length is checked too.
                        if (rs.ContentLength >= 0 && Received != rs.ContentLength)
                        {
                            throw new IOException("The download of " + download + " broke off.");
                        }
                        fileStream.Close();
                        // The old file is removed first because File.Move does not overwrite. If
                        // this step throws, the catch returns 0.
                        File.Delete(fullPath);
                        File.Move(fullPath + ".part", fullPath);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // Any failure reports 0 bytes.
                Received = 0;
            }
            finally
            {
                if (rs != null) rs.Close();
                if (stream != null) stream.Close();
                if (fileStream != null)
                {
                    fileStream.Close();
                    // Removes an unfinished .part. After a successful move the .part no longer
                    // exists, and File.Delete does nothing.
                    File.Delete(fullPath + ".part");
                }
            }

            return (Received);
        }

        private static bool IsInsideFolder(String path, String root)
        {
            // The trailing separator keeps a sibling folder such as <root>2 from matching.
            // Requiring a longer path excludes the root itself, and case is ignored.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return path.Length > root.Length
                && path.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        public void Download(String download,String folder)
        {
            DownloadFile(download,folder);
        }


        /// <summary>
        /// Only names present in both lists are compared, and the first match decides. A file
        /// listed only on the server is not queued, and if either list can't be read, nothing is
        /// queued.
        /// </summary>
        public ArrayList UpdateList()
        {
            // This local path is read by the same WebRequest-based reader as the server URL.
            string VersionUri = Program.MOHPath(Microsoft.Win32.Registry.CurrentUser) + "\\Data\\appversion.xml";
            ArrayList CurrentResults = GetFilesList(VersionUri);
            string LatestAppXML = @"http://www.update-host.example/mohfiles/update/appversion.xml";
            ArrayList LatestAppList= GetFilesList(LatestAppXML);
            ArrayList ToUpdate = new ArrayList();
            foreach (AppFile af in LatestAppList)
            {
                foreach (AppFile r in CurrentResults)
            {
                if(af.Name==r.Name)
                {
                    if (af.Version == r.Version)
                    {
                        // Equal, do nothing
                    }
                    else
                    {
                        // Not equal, needs to update
                        ToUpdate.Add(af);

                    }
                    break; 
                    // Found a match, no need to keep looking for it
                }
            }
            }
            return ToUpdate;
        }

        /// <summary>
        /// Expects a Main/Application element whose child elements each hold File entries. A
        /// child's element name becomes the file's Folder, except MainFolder, which leaves Folder
        /// unset. The first two attributes are taken as name and version by position. Any error
        /// returns whatever was collected so far.
        /// </summary>
        public static ArrayList GetFilesList(String xmlURL)
        {
            ArrayList Files = new ArrayList();
            try
            {
                WebRequest req = WebRequest.Create(xmlURL);
                WebResponse res = req.GetResponse();
                Stream st = res.GetResponseStream();
                XmlTextReader rd = new XmlTextReader(st);
                // Resolvers are cleared so loading does not fetch external resources.
                rd.XmlResolver = null;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                try
                {
                    doc.Load(rd);
                }
                finally
                {
                    res.Close();
                }
                XmlNodeList MainList = doc.SelectNodes("Main/Application");
                XmlNodeList ApplicationList = MainList.Item(0).ChildNodes;
                for (int i = 0; i < ApplicationList.Count; i++)
                {
                    string NodeName = ApplicationList.Item(i).Name;
                    XmlNodeList FileList = ApplicationList.Item(i).SelectNodes("File");
                    for (int j = 0; j < FileList.Count; j++)
                    {
                        AppFile NewFile = new AppFile();
                        XmlNode File = FileList.Item(j);
                        if (File != null)
                        {
                            NewFile.Name = File.Attributes.Item(0).Value;
                            NewFile.Version = File.Attributes.Item(1).Value;
                            if (NodeName != "MainFolder")
                            {
                                NewFile.Folder = NodeName;
                            }
                            Files.Add(NewFile);
                        }

                    }
                }
            }
            catch
            {
            }
            return Files;
        }

    }
}
