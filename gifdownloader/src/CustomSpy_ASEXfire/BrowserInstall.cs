/*
 * Points two game-browser clients at CustomSpy.exe, editing their settings files so that joining a
 * server starts that program with only the server address, instead of the game's executable with
 * its own arguments. Each install folder comes from the registry (XfirePath, ASEPath). Each file
 * is read whole, changed by exact text replacement and written back in place, and any failure is
 * shown in a message box.
 */
using System;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;

namespace CustomSpy_ASEXfire
{
    class BrowserInstall
    {
        #region Variables & Constructor

        public BrowserInstall()
        {
        }
        #endregion

        #region Methods

        public void EditXfire()
        {
            string Game;
            string Line;
            string newdoc = "";
            RegistryKey RK = Microsoft.Win32.Registry.LocalMachine;
            // Path is the default value of the Software key read from HKLM, or "" if that lookup
            // failed.
            string Path = XfirePath(RK);
            Game = "xfire_games.ini";
            try
            {
                StreamReader a = new StreamReader(Path + "//" + Game);
                while ((Line = a.ReadLine()) != null)
                {
                    newdoc = newdoc + Line + "\r\n";
                }
                a.Close();
                // Each Replace needs an exact match, spacing included; text already changed or
                // laid out differently stays as is, so a second run changes nothing.
                newdoc = newdoc.Replace("LauncherExe=MOHAA.exe", "LauncherExe=CustomSpy.exe");
                newdoc = newdoc.Replace("LauncherNetworkArgs=%UA_LAUNCHER_PASSWORD_ARGS% +connect %UA_GAME_HOST_NAME%:%UA_GAME_HOST_PORT%", "LauncherNetworkArgs= %UA_GAME_HOST_NAME%:%UA_GAME_HOST_PORT%");
                newdoc = newdoc.Replace("Launch=%UA_LAUNCHER_EXE_PATH% +set cl_playintro 0 %UA_LAUNCHER_EXTRA_ARGS% %UA_LAUNCHER_NETWORK_ARGS%", "Launch=%UA_LAUNCHER_EXE_PATH% %UA_LAUNCHER_NETWORK_ARGS%");
                StreamWriter sw = new StreamWriter(Path + "//" + Game,false);
                // WriteLine adds one more line break after the text, which already ends with one.
                sw.WriteLine(newdoc);
                sw.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        public void EditASE()
        {
            string Game, Game2, Line;
            string newdoc = "";
            string newdoc2 = "";
            // The profile folder is looked up under HKCU, not HKLM as in EditXfire.
            RegistryKey RK = Microsoft.Win32.Registry.CurrentUser;
            string Path = ASEPath(RK);
            Game = "default.plr";
            Game2 = "filters.txt";
            //Edit PLR File
            try
            {
                // The two files have separate try blocks, so a failure on the profile file still
                // lets the filter file be edited.
                StreamReader b = new StreamReader(Path + "//" + Game);
                while ((Line = b.ReadLine()) != null)
                {
                    newdoc = newdoc + Line + "\r\n";
                }
                b.Close();
                newdoc = newdoc.Replace("MOHAA.EXE\"\"", "CustomSpy.EXE\"\"");
                StreamWriter sw = new StreamWriter(Path + "//" + Game,false);
                sw.WriteLine(newdoc);
                sw.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            //Edit Filters    
            try
            {
                StreamReader a = new StreamReader(Path + "//" + Game2);
                while ((Line = a.ReadLine()) != null)
                {
                    newdoc2 = newdoc2 + Line + "\r\n";
                }
                a.Close();
                // The search text spans two lines joined by \r\n; it matches because the loop
                // above rebuilt every line break as CRLF.
                newdoc2 = newdoc2.Replace("ExeName: MOHAA.EXE" +
                "\r\nJoinTemplate: {EXEPATH} +set cl_playintro 0" +
                "[ +set name \"{NAME}\"][ +password \"{PASSWORD}\"] +connect {address}", "ExeName: CustomSpy.exe" +
                "\r\nJoinTemplate: {EXEPATH} {address}");
                StreamWriter sw = new StreamWriter(Path + "//" + Game2,false);
                sw.WriteLine(newdoc2);
                sw.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            
        }
        /// <summary>
        /// Returns the folder of the CurrentProfile path by dropping its last backslash-separated
        /// part, with no trailing backslash: C:\p\q\f.plr splits into four parts and gives C:\p\q.
        /// A missing key, or a value without a backslash, gives "".
        /// </summary>
        public String ASEPath(RegistryKey rkey)
        {
            RegistryKey ASEKey;
            string tempstr;
            ASEKey = rkey.OpenSubKey("Software\\UDP Soft\\The All-Seeing Eye\\Settings");
            if (ASEKey == null)
            {
                return "";
            }
            tempstr = Microsoft.Win32.Registry.GetValue(ASEKey.Name, "CurrentProfile", "").ToString();
            ASEKey.Close();
            char[] parse2 = {'\\' };
            string[] spltArray2 = tempstr.Split(parse2);
            string newtemp = "";
            int tempnum = 0;
            foreach (string elecount in spltArray2)
            {
                tempnum++;
                if ((tempnum) != spltArray2.Length)
                {
                    newtemp = newtemp + elecount;
                    // A backslash follows every kept part except the second-to-last, which ends
                    // the result.
                    if ((tempnum + 1) != spltArray2.Length)
                    {
                        newtemp = newtemp + "\\";
                    }
                }
            }
            return newtemp;
        }
        public String XfirePath(RegistryKey rkey)
        {
            string tempstr="";
            try
            {
                RegistryKey XfireKey = rkey.OpenSubKey("Software\\Xfire");
                // A missing key makes OpenSubKey return null, so .Name throws, the message box
                // shows, and "" is returned.
                tempstr = Microsoft.Win32.Registry.GetValue(XfireKey.Name, "", "").ToString();
                XfireKey.Close();
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return tempstr;
        }
        #endregion
    }
}
