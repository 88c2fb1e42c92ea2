/*
 * Sends one UDP query to a game server and waits for a single reply datagram, returned as ASCII
 * text. queryServer wraps the command with QueryUtil.MakeOOB and lets the caller choose port and
 * wait. GsQueryStatus sends a plain fixed query to a fixed port. Both poll a non-blocking socket
 * rather than blocking in Receive.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace gif_downloader
{
	class MOHQuery
	{
		/// <summary>
		/// Returns "" with a message box when the IP or command is missing, null on timeout or any
		/// error such as a bad IP, and otherwise the first datagram's text.
		/// </summary>
		public static string queryServer(string StrServerIP,int port,int timeout,string command)
		{
            if (StrServerIP == null || command == null || StrServerIP == "" ||  command == "")
            {
                MessageBox.Show("No IP Specified");
                return "";
            }

			string response = null;
			Socket s=new Socket(AddressFamily.InterNetwork,SocketType.Dgram,ProtocolType.Udp);
			try
			{
				IPAddress ServerIP=IPAddress.Parse(StrServerIP);
				IPEndPoint serverEndPoint=new IPEndPoint(ServerIP,port);
				s.Connect(serverEndPoint);

				byte[] qry = QueryUtil.MakeOOB(command);
				s.Send(qry,qry.Length,SocketFlags.None);

				
				// From here Receive does not block; the loop calls it only once Available reports
				// data.
				s.Blocking = false;

				// Only the first datagram is read, into a buffer of ReceiveBufferSize bytes.
				byte[] reply = new byte[s.ReceiveBufferSize];

				
				s.DontFragment = true;
			
				// The loop stops only when count equals timeout exactly, so timeout is expected to
				// be at least 1.
				int count = 0;
				int length = 0;
				bool inTime = true;
				bool received = false;

				do
				{
					count++;
					if(s.Available > 0)
					{
						length = s.Receive(reply);
						received = true;
						break;
					}
					// Waits a millisecond a turn, so timeout counts milliseconds.
					Thread.Sleep(1);
				}
				while ( count != timeout );
				if (!received)
				{
					System.Console.Out.WriteLine("TimeOut");
					inTime = false;
				}

				if (inTime) 
				{
					// Encoding.ASCII turns any byte above 127 into '?'.
					response = Encoding.ASCII.GetString(reply, 0, length);
				}
				else 
					System.Console.Out.WriteLine("Socket Timed out");

			}
			catch
			{
			}
			finally
			{
				s.Close();
			}
            return response;

		}
        /// <summary>
        /// Returns "" rather than null on timeout or error. It uses port 12300 and 15000 polls, and
        /// reads the reply into a 500-byte buffer.
        /// </summary>
        public static string GsQueryStatus(string ip)
        {
            string response = "";
        //Setup port and timeout
            int port = 12300;
            int timeout = 15000;
    
            Socket s=new Socket(AddressFamily.InterNetwork,SocketType.Dgram,ProtocolType.Udp);
            try
            {
                IPAddress ip_Server=IPAddress.Parse(ip);
                IPEndPoint Server_EndPoint=new IPEndPoint(ip_Server,port);
                s.Connect(Server_EndPoint);
                byte[] qry = Encoding.ASCII.GetBytes("\\info\\");
                s.Send(qry,qry.Length,SocketFlags.None);
                s.Blocking = false;
                byte[] reply = new byte[500];
                s.DontFragment = true;
                int count = 0;
                int length = 0;
                bool inTime = true;
                bool received = false;
                do
                {
                    count++;
                    if(s.Available > 0)
                    {
                        length = s.Receive(reply);
                        received = true;
                        break;
                    }
                    // Waits a millisecond a turn, so timeout counts milliseconds.
                    Thread.Sleep(1);
                }
                while ( count != timeout );
                if (!received)
                {
                    System.Console.Out.WriteLine("TimeOut");
                    inTime = false;
                }
                if (inTime) 
                {
                    response = Encoding.ASCII.GetString(reply, 0, length);
                }
                else 
                    System.Console.Out.WriteLine("Socket Timed out");

            }
            catch
            {
            }
            finally
            {
                s.Close();
            }
            return response;
        }
	}
    public class QueryUtil
    {
        /// <summary>
        /// Builds the packet over a placeholder string of the right length: four 255 bytes, a 2,
        /// the command, a space, then 10 and 0. For "status" (6 characters) the string is 5+6+3=14
        /// bytes: indexes 0 to 3 are 255, index 4 is 2, indexes 5 to 10 hold the command, index 11
        /// is the space, index 12 is 10 and index 13 is 0.
        /// </summary>
        public static byte[] MakeOOB(string command)
        {
            byte[] oob=System.Text.Encoding.ASCII.GetBytes("xxxxx"+command+" xx");
            byte FFFFFFFF = 255;
			for(int i=0;i<4;++i)
				oob[i]=FFFFFFFF;
            oob[4] = 2;
            oob[oob.Length-2]=10;
			oob[oob.Length-1]=0;
			return oob;
        }
    }
}
