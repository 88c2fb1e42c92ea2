/*
 * Finds custom maps from a server's map list that are missing from the game's main folder and gets
 * them. GetDownloadlist skips maps named in the server's mapfiles list and, for other custom maps,
 * looks up a file name with GetFileName in the listing at the server's custom URL. DownloadFiles
 * saves one file to the game folder, runs FileManager.CheckWhole, then moves it into main.
 * Download instead hands each missing file to FileManager.DownloadFiles.
 */
using System;
using System.Net;
using System.IO;
using System.Collections;
using GetStatus;

namespace gif_downloader
{
	class ExtFileManager
	{
		public ExtFileManager()
		{
			
		}
		public static void DownloadFiles(string download, string exturl)
		{
			string maindir = ProgramUtil.MOHPath() + "\\main\\";

			// Any exception from the path checks, download, check or move is caught and dropped,
			// so callers get no sign of failure.
			try
			{
				string url = exturl + "mapfiles/";
				string file = download;
				string source = null;
	
				string dir1 = ProgramUtil.MOHPath() + "\\" + file;
				string dir2 = maindir + file;
				
				// The file is downloaded into the game folder and then moved to main, so all three
				// locations must stay inside their folders; any that escapes aborts the download.
				if (!IsInsideFolder(file, Directory.GetCurrentDirectory())
					|| !IsInsideFolder(dir1, ProgramUtil.MOHPath() + "\\")
					|| !IsInsideFolder(dir2, maindir))
				{
					return;
				}
				
				System.Net.WebClient wc = new System.Net.WebClient();
				source = url + file;
				wc.DownloadFile(source, dir1);
				FileManager.CheckWhole(wc, dir1);
				System.IO.Directory.Move(dir1, dir2);
			}
			catch
			{
			}
		}

		private static bool IsInsideFolder(string path, string baseDir)
		{
			string fullBase = Path.GetFullPath(baseDir);
			// The trailing separator keeps a sibling such as "C:\gameX\a" from matching base
			// "C:\game".
			if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				fullBase += Path.DirectorySeparatorChar;
			}
			// Both sides are made absolute first, so ".." segments are resolved before the prefix
			// test.
			return Path.GetFullPath(path).StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
		}

		public static ArrayList GetDownloadlist(string svmaplist, global::GetStatus.Server_Info server)
		{
			ArrayList maps = GetStatus.ServerManager.ParseMaplist(svmaplist);
			ArrayList downloadList = new ArrayList();
			ArrayList mapFiles = FileManager.NeededMapFiles(svmaplist);
			string main_folder = ProgramUtil.MOHPath() + "\\main\\";
			string ext_url = server.CustomSpyMap;

			foreach (string map in maps)
			{
				bool isCustom = true;
				
				// check if file is on server's mapfiles.txt file
				foreach (MapFile mapFile in mapFiles)
				{
					if (mapFile.Mapname == map)
					{
						isCustom = false;
						break;
					}
				}

				if (isCustom && FileManager.IsCustom(map))
				{
					string externalFileName = GetFileName(map, ext_url);
					
					// An empty name means the map had no entry in the custom listing.
					if (!FileManager.HasFile(externalFileName, main_folder) && externalFileName != "")
					{
						downloadList.Add(externalFileName);
					}
				}
			}

			return downloadList;
		}

		public static void Download(string svmaplist)
		{
			ArrayList maps = GetStatus.ServerManager.ParseMaplist(svmaplist);

			foreach (string map in maps)				
			{
				if (FileManager.IsCustom(map))
				{
					string fn = FileManager.GetFileName(map);
					string main_folder = ProgramUtil.MOHPath() + "\\main\\";
					if (!FileManager.HasFile(fn, main_folder) && fn != "")
					{
						FileManager.DownloadFiles(fn);
					}
				}
			}
		}

		public static string GetFileName(string map, string customUrl)
		{
			ArrayList maps = FileManager.GetFilesList(customUrl);
			string external_filename = "";

			// The map name is passed through SplitMapName before being matched against listing
			// entries.
			map = FileManager.SplitMapName(map);

			foreach (MapFile m in maps)
			{
				if (m.Mapname == map)
				{
					external_filename = m.FileName;
					break;
				}
			}

			return external_filename;
		}

		public static string url_filename(string fileURL)
		{
			string[] url_split;
			int length;
			string filename;

			url_split = fileURL.Split('/');
			length = url_split.Length - 1;
			filename = url_split[length];
			
			return filename;
		}
		public static string url_rooturl(string fileURL)
		{
			string filename = url_filename(fileURL);
			return fileURL.Substring(0, fileURL.Length - filename.Length);
		}
	}
}
