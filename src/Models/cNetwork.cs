/*
 * Talks to a server over TCP using big-endian four-byte integers. A message is one integer, a
 * string is a byte count followed by ASCII bytes, and a file is a byte count followed by its
 * content. Connect must succeed before any read or write, because it is the only place the stream
 * is set; GetServerVersion calls it itself. Each Connect closes the previous TcpClient and opens a
 * new one. Connection errors go to a message box.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace SyroTec.Models
{
    public class cNetwork : IDisposable
    {

        /// <summary>
        /// Each code travels as one Int32 through SendMessage and GetMessage. Within this class
        /// only MSG_OK, MSG_GETDBVERSION and MSG_ERROR_READFILE are sent.
        /// </summary>
        public const Int32 MSG_BACKUP_ERROR = 901;
        public const Int32 MSG_ERROR_KEYBUILD = 991;
        public const Int32 MSG_ERROR_REVISE_BUSY = 992;
        public const Int32 MSG_ERROR_INITDB = 993;
        public const Int32 MSG_ERROR_ZIP = 994;
        public const Int32 MSG_ERROR_INVALID_DBNAVN = 995;
        public const Int32 MSG_ERROR_INSTALLDB = 996;
        public const Int32 MSG_ERROR_UPGRADEDB = 997;
        public const Int32 MSG_ERROR_UNZIP = 998;
        public const Int32 MSG_ERROR_READFILE = 999;
        public const Int32 MSG_OK = 1000;
        public const Int32 MSG_GETDBVERSION = 1700;
        public const Int32 MSG_GET_FIRMANAVN = 1701;
        public const Int32 MSG_INSTALL_KOPIDB = 2000;
        public const Int32 MSG_GET_KOPIDB = 2001;
        public const Int32 MSG_CREATE_KOPIDB = 2002;
        public const Int32 MSG_REMOVEDB_SILENT = 2003;
        public const Int32 MSG_START_UPGRADE_DB = 2004;
        public const Int32 MSG_UPGRADE_COMPLETED = 2005;
        public const Int32 MSG_UPGRADE_BEGINTASK = 2006;
        public const Int32 MSG_RUN_KEYBUILD = 2007;

        private TcpClient client;
        /// <summary>
        /// Null until Connect succeeds. It belongs to client and closes with it.
        /// </summary>
        private NetworkStream stream;
        public string _hostName;
        public Int32 _hostPort = -1;
        /// <summary>
        /// Used by the parameterless constructor, which leaves _hostName null, so Connect throws
        /// unless _hostName is assigned first.
        /// </summary>
        private Int32 _serverPort = 1640;

        public cNetwork()
        {
            client = new TcpClient();
        }

        public cNetwork(string HostName, Int32 ServerPort)
        {
            client = new TcpClient();
            _serverPort = ServerPort;
            _hostName = HostName;
        }
        private Int32 ReadInt32()
        {
            byte[] buff = new byte[4];
            // A read may return only part of the message, so read on until all four bytes came.
            int read = 0, count;
            while (read < 4 && (count = stream.Read(buff, read, 4 - read)) > 0)
                read += count;
            if (read == 4)
            {
                // Network order is big-endian, so on a little-endian machine the bytes are
                // reversed: 00 00 03 E8 becomes 1000 (MSG_OK).
                if (BitConverter.IsLittleEndian)
                {
                    Array.Reverse(buff);
                }
                return BitConverter.ToInt32(buff, 0);
            }
            // Reached when the stream ends early, so a lost connection and a real 0 look the same
            // to callers.
            return 0;
        }
        /// <summary>
        /// Connect and ask for server version
        /// </summary>
        /// <returns>Returns server version as int</returns>
        public Int32 GetServerVersion()
        {
            bool res;
            res = Connect();
            if (res)
            {
                SendMessage(MSG_GETDBVERSION);
                // Returns 0 if the reply is cut off. -1 only means the connection failed.
                return ReadInt32();
            }
            else
                return -1; // ved feil
        }

        private void WriteInt32(Int32 i)
        {
            byte[] buff = BitConverter.GetBytes(i);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(buff);
            }
            stream.Write(buff, 0, 4);
        }

        public Int32 GetMessage()
        {
            return ReadInt32();
        }

        public void SendMessage(Int32 msg)
        {
            WriteInt32(msg);
        }

        public void WriteString(string s)
        {
            // Characters outside ASCII become '?'. The prefix counts bytes, which for ASCII equals
            // the character count.
            Byte[] buff = Encoding.ASCII.GetBytes(s);
            WriteInt32(buff.Length);
            stream.Write(buff, 0, buff.Length);
        }

        public string ReadString()
        {
            Int32 len = ReadInt32();
            if (len > 0)
            {
                byte[] buff = new byte[len];
                int read = 0, count;
                while (read < len && (count = stream.Read(buff, read, len - read)) > 0)
                    read += count;
                return Encoding.ASCII.GetString(buff, 0, read);
            }
            // Null stands for both an empty string and a failed length read. A stream that ends
            // mid-string returns only the bytes that arrived.
            return null;
        }

        /// <summary>
        /// Expects the layout WriteFile produces: a length, then that many bytes. The peer then
        /// gets MSG_OK or MSG_ERROR_READFILE.
        /// </summary>
        public bool ReadFile(string filename)
        {
            bool result = false;
            Int32 flen = ReadInt32();

            if (flen > 0)
            {
                // CreateNew throws if filename already exists, and that exception leaves without
                // sending any reply to the peer.
                using (FileStream fs = new FileStream(filename, FileMode.CreateNew))
                {
                    byte[] buff = new byte[512];
                    int readed = 0;
                    while (readed < flen)
                    {
                        Int32 count = stream.Read(buff, 0, 512);
                        if (count <= 0)
                            break;
                        fs.Write(buff, 0, count);
                        readed += count;
                    }
                    // If the stream ends early, the partial file stays on disk and the peer gets
                    // MSG_ERROR_READFILE.
                    if (readed >= flen)
                    {
                        SendMessage(MSG_OK);
                        result = true;
                    }
                }
            }

            if (!result)
                SendMessage(MSG_ERROR_READFILE);

            return result;
        }

        /// <summary>
        /// Write specified file data with the TcpClient.
        /// </summary>
        /// <param name="filename">File to write</param>
        /// <returns>Returns true if successfull, false otherwise</returns>
        public bool WriteFile(string filename)
        {
            bool result = false;
            if (!File.Exists(filename)) return false;
            FileInfo info = new FileInfo(filename);
            // The length is cast to Int32, so files must stay below 2 GiB.
            Int32 flen = (Int32)info.Length;

            WriteInt32(flen);
            // The zero length has already been sent, so a peer running ReadFile answers
            // MSG_ERROR_READFILE.
            if (flen <= 0)
                return false;

            int writed = 0;
            using (FileStream fs = new FileStream(filename, FileMode.Open))
            {
                byte[] buff = new byte[1024];
                int count;
                while ((count = fs.Read(buff, 0, 1024)) > 0)
                {
                    stream.Write(buff, 0, count);
                    writed += count;
                }
            }
            // No acknowledgement is read here. A caller that wants the peer's reply reads it with
            // GetMessage.
            if (writed == flen)
                result = true;

            return result;

        }

        /// <summary>
        /// Connect to a spesified Host Address
        /// </summary>
        /// <returns>true if connection  is sucessfull, false if not</returns>
        public bool Connect()
        {
            // The old client is closed before a new one is made, since a closed TcpClient cannot
            // connect again.
            client.Close();
            client = new TcpClient();
            try
            {
                client.Connect(_hostName, _serverPort);
                stream = client.GetStream();
            }
            catch (SocketException e)
            {
                // Only socket failures are caught. A null host name throws ArgumentNullException
                // to the caller.
                MessageBox.Show(e.Message);
                return false;
            }
            return true;
        }

        public bool isConnected()
        {
            // TcpClient.Connected reflects the last socket operation, not a live check of the
            // peer.
            return client.Connected;
        }

        public void Dispose()
        {
            if (client != null)
                client.Close();
        }
    }
}
