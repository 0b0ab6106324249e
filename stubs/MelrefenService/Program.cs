// Stand-in for the Melrefen service (MelrefenService.exe) that SyroTec installs, started as its
// ImagePath gives it: MelrefenService.exe <service name>. It records its database version (from
// dbversion.txt in its package) as DbVersion in its Parameters key and answers SyroTec's cNetwork
// messages on 127.0.0.1:MessageServerPort, each a 4-byte big-endian int: MSG_GETDBVERSION gets the
// database version, MSG_RUN_KEYBUILD gets MSG_OK when the DatabasePath folder exists, else
// MSG_ERROR_KEYBUILD.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;

namespace MelrefenService
{
    static class Program
    {
        const int MSG_ERROR_KEYBUILD = 991;
        const int MSG_OK = 1000;
        const int MSG_GETDBVERSION = 1700;
        const int MSG_RUN_KEYBUILD = 2007;

        static int dbVersion;
        static string databasePath;

        static void Main(string[] args)
        {
            string name = args[0];
            dbVersion = int.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dbversion.txt")).Trim());
            int port;
            using (RegistryKey parameters = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + name + @"\Parameters", true))
            {
                parameters.SetValue("DbVersion", dbVersion.ToString(), RegistryValueKind.String);
                port = int.Parse(parameters.GetValue("MessageServerPort").ToString());
                databasePath = parameters.GetValue("DatabasePath", "").ToString();
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    byte[] buff = new byte[4];
                    while (ReadFully(stream, buff))
                    {
                        switch (ToInt(buff))
                        {
                            case MSG_GETDBVERSION:
                                Write(stream, dbVersion);
                                break;
                            case MSG_RUN_KEYBUILD:
                                Write(stream, Directory.Exists(databasePath) ? MSG_OK : MSG_ERROR_KEYBUILD);
                                break;
                        }
                    }
                }
                catch (IOException)
                {
                    // The caller went away.
                }
            }
        }

        static bool ReadFully(Stream stream, byte[] buff)
        {
            int read = 0;
            while (read < buff.Length)
            {
                int count = stream.Read(buff, read, buff.Length - read);
                if (count <= 0)
                    return false;
                read += count;
            }
            return true;
        }

        static int ToInt(byte[] buff)
        {
            return IPAddress.NetworkToHostOrder(BitConverter.ToInt32(buff, 0));
        }

        static void Write(Stream stream, int value)
        {
            stream.Write(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(value)), 0, 4);
        }
    }
}
