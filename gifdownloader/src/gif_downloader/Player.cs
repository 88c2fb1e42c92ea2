/*
 * Holds one player's values as raw strings: nothing is parsed or checked, and each property just
 * reads or writes its own backing field.
 */
using System;

namespace gif_downloader
{
    class Player : Object
    {
        private string _name;
        private string _frags;
        private string _deaths;
        private string _ping;
        private string _samp;
        private string _id;
        /// <summary>
        /// Ping, like every value here, is null until set.
        /// </summary>
        public string Ping
        {

            get
            {
                return this._ping;
            }
            set
            {
                this._ping = value;
            }
        }
        public string Name
        {

            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        public string Deaths
        {

            get
            {
                return this._deaths;
            }
            set
            {
                this._deaths = value;
            }
        }
        /// <summary>
        /// Kills reads and writes the _frags field.
        /// </summary>
        public string Kills
        {
            get
            {
                return this._frags;
            }
            set
            {
                this._frags = value;
            }
        }
        public string Sample
        {
            get
            {
                return this._samp;
            }
            set
            {
                this._samp = value;
            }
        }
        public string ID
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
    }
}
