using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace CustomSpy_ASEXfire
{
	/// <summary>
	/// Everything nessassary to edit the Xfire & ASE settings files
	///  (located through the registry) to make them play CustomSpy on Join
	/// </summary>
	class BrowserInstall
	{
		public BrowserInstall() { }

		public void EditXfire()
		{
			RegistryKey root = Registry.LocalMachine;

			string path			= XfirePath(root);
			string filename	= "xfire_games.ini";
			string lines =	"";

			try
			{
				using (StreamReader settings = new StreamReader(path + "//" + filename))
				{
					String line = "";
					while ((line=settings.ReadLine()) != null)
						lines += line + "\r\n";
					settings.Close();

					lines = lines.Replace(	"LauncherExe=MOHAA.exe",
											"LauncherExe=CustomSpy.exe");
					lines = lines.Replace(	"LauncherNetworkArgs=%UA_LAUNCHER_PASSWORD_ARGS% +connect %UA_GAME_HOST_NAME%:%UA_GAME_HOST_PORT%",
											"LauncherNetworkArgs= %UA_GAME_HOST_NAME%:%UA_GAME_HOST_PORT%");
					lines = lines.Replace(	"Launch=%UA_LAUNCHER_EXE_PATH% +set cl_playintro 0 %UA_LAUNCHER_EXTRA_ARGS% %UA_LAUNCHER_NETWORK_ARGS%",
											"Launch=%UA_LAUNCHER_EXE_PATH% %UA_LAUNCHER_NETWORK_ARGS%");

					using(StreamWriter savedfile = new StreamWriter((path + "//" + filename), false ))
					{
						savedfile.WriteLine(lines);
						savedfile.Close();
					}
				}
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message);
			}
		}

		public void EditASE()
		{
			// Find the path
			RegistryKey root = Registry.CurrentUser;

			string path			= ASEPath(root);
			string filename		= "default.plr";
			string filename2	= "filters.txt";

			string lines = "";
			string lines2 = "";

			// default
			try
			{
				using (StreamReader settings = new StreamReader(path + "//" + filename))
				{
					String line = "";
					while ((line=settings.ReadLine()) != null)
						lines += line + "\r\n";
					settings.Close();

					lines = lines.Replace("MOHAA.EXE\"\"",
										  "CustomSpy.EXE\"\"");

					using(StreamWriter savedfile = new StreamWriter((path + "//" + filename), false ))
					{
						savedfile.WriteLine(lines);
						savedfile.Close();
					}
				}
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message);
			}

			// filter
			try
			{
				using (StreamReader settings = new StreamReader(path + "//" + filename2))
				{
					String line = "";
					while ((line=settings.ReadLine()) != null)
						lines2 += line + "\r\n";
					settings.Close();

					lines2 = lines2.Replace(
						"ExeName: MOHAA.EXE\r\nJoinTemplate: {EXEPATH} +set cl_playintro 0[ +set name \"{NAME}\"][ +password \"{PASSWORD}\"] +connect {address}",
						"ExeName: CustomSpy.exe\r\nJoinTemplate: {EXEPATH} {address}");

					using(StreamWriter savedfile = new StreamWriter((path + "//" + filename2), false ))
					{
						savedfile.WriteLine(lines2);
						savedfile.Close();
					}
				}
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message);
			}
		}

		public string ASEPath(RegistryKey rkey)
		{
			RegistryKey sk1 = rkey.OpenSubKey("Software\\UDP Soft\\The All-Seeing Eye\\Settings");
			if (sk1 == null)
				return "";
			
			string path = Registry.GetValue(sk1.Name, "CurrentProfile", "").ToString();
			sk1.Close();
			char[] delimiterChars = {'\\'};
			string[] p = path.Split(delimiterChars);
			string spath = "";

			for (int num = 0; num < p.Length; num++)
			{
				if(num + 1 != p.Length)
				{
					spath += p[num];
					if(num + 2 != p.Length)
						spath += "\\";
				}
			}
			return spath;
		}

		public string XfirePath(RegistryKey rkey)
		{
			string path = "";
			try
			{
				RegistryKey sk1 = rkey.OpenSubKey("Software\\Xfire");

				path = Registry.GetValue(sk1.Name, "", "").ToString();
				sk1.Close();
			}
			catch (Exception erro)
			{
				MessageBox.Show(erro.Message);
			}
			return path;
		}
	}
}
