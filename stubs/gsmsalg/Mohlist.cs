// Stand-in for the gsmsalg master-list library, which can't be had: it keeps only the two
// members CustomSpy calls. Its challenge answer is its own, checked by no real master server.
using System;
using System.Security.Cryptography;
using System.Text;
using gif_downloader;

namespace gsmsalg
{
    class Mohlist
    {
        const string GameName = "mohaa";
        const string GameKey = "standin";

        /// <summary>
        /// The master's fields for the game, up to its closing "final" field.
        /// </summary>
        public static string[] MohServers()
        {
            string[] fields = MasterList.QueryGamespy(GameName, GameKey);
            int end = Array.IndexOf(fields, "final");
            if (end < 0)
            {
                end = fields.Length;
            }
            string[] servers = new string[end];
            Array.Copy(fields, servers, end);
            return servers;
        }

        /// <summary>
        /// A case-sensitive answer made from the challenge, the key and the encoding type.
        /// </summary>
        public static string createChallengeResponse(string challenge, string key, int enctype)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.ASCII.GetBytes(challenge.TrimEnd('\0') + key + enctype));
                return Convert.ToBase64String(hash).Substring(0, 8);
            }
        }
    }
}
