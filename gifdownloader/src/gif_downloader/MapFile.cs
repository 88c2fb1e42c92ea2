/*
 * Pairs a map name with the file that carries it; RequestMap and FileManager.GetFilesList fill
 * both from the service's answer, and NeededMapFiles sets them from the parsed list.
 */
namespace gif_downloader
{
    class MapFile
    {
        /// <summary>
        /// Both fields stay null until set.
        /// </summary>
        private string _mapname;
        private string _filename;
        public string Mapname
        {

            get
            {
                return this._mapname;
            }
            set
            {
                this._mapname = value;
            }
        }
        public string FileName
        {
            get
            {
                return this._filename;
            }
            set
            {
                this._filename = value;
            }
        }
    }
}
