/*
 * One update-manifest entry; Folder stays empty for MainFolder entries.
 */
using System;
namespace AppUpdate
{
    class AppFile
    {
        public string Version = "";
        public string Name = "";
        public string Folder = "";

        public AppFile()
        {
        }
    }
}
