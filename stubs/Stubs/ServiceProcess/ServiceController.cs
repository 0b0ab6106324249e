// Stand-in for the Windows service manager (System.ServiceProcess.ServiceController), which Mono
// does not implement on Linux: only the members that SyroTec calls. A service is a key under
// HKLM\SYSTEM\CurrentControlSet\Services whose ImagePath names the program and its arguments.
// Start runs that program with mono as a process of its own and keeps its process id and
// MessageServerPort in a file beside the program, so every process sees the same state. The
// service is Running while that process lives and answers on that port, else Stopped. Status
// opens no Parameters key: with Mono, closing a second handle on a key empties the caller's
// open handle on it.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4
    }

    public class ServiceController : Component
    {
        private readonly string _name;

        public ServiceController()
        {
        }

        public ServiceController(string name)
        {
            _name = name;
        }

        public ServiceControllerStatus Status
        {
            get
            {
                ReadImagePath(out string program, out _);
                return IsRunning(program) ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
            }
        }

        public void Start()
        {
            ReadImagePath(out string program, out string arguments);
            if (ServiceProcess(program, out _) != null)
                throw new InvalidOperationException("Servicen " + _name + " kjører allerede.");
            string port;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + _name + @"\Parameters"))
            {
                port = key?.GetValue("MessageServerPort")?.ToString() ?? "0";
            }
            using (Process p = new Process())
            {
                // A new session of its own, with no terminal or pipe of the caller's, so the
                // service outlives the caller.
                p.StartInfo.FileName = "/bin/sh";
                p.StartInfo.Arguments = "-c 'exec setsid mono \"$0\" \"$@\" </dev/null >/dev/null 2>&1' \"" + program + "\" " + arguments;
                p.StartInfo.UseShellExecute = false;
                p.Start();
                File.WriteAllText(PidFile(program), p.Id + " " + port);
            }
        }

        public void Stop()
        {
            ReadImagePath(out string program, out _);
            Process process = ServiceProcess(program, out _);
            if (process == null)
                throw new InvalidOperationException("Servicen " + _name + " er ikke startet.");
            process.Kill();
            process.WaitForExit(5000);
            File.Delete(PidFile(program));
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (Status != desiredStatus)
            {
                if (watch.Elapsed > timeout)
                    throw new TimeoutException("Servicen " + _name + " nådde ikke status " + desiredStatus + " i tide.");
                Thread.Sleep(100);
            }
        }

        private void ReadImagePath(out string program, out string arguments)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + _name))
            {
                string imagePath = key?.GetValue("ImagePath") as string;
                if (imagePath == null)
                    throw new InvalidOperationException("Finner ikke servicen " + _name + ".");
                imagePath = imagePath.Trim();
                int end = imagePath.StartsWith("\"") ? imagePath.IndexOf('"', 1) + 1 : imagePath.IndexOf(' ');
                if (end <= 0)
                    end = imagePath.Length;
                program = imagePath.Substring(0, end).Trim('"');
                arguments = imagePath.Substring(end).Trim();
            }
        }

        private static string PidFile(string program)
        {
            return program + ".pid";
        }

        private Process ServiceProcess(string program, out int port)
        {
            port = 0;
            try
            {
                string[] state = File.ReadAllText(PidFile(program)).Split(' ');
                int.TryParse(state[1], out port);
                Process process = Process.GetProcessById(int.Parse(state[0]));
                return process.HasExited ? null : process;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private bool IsRunning(string program)
        {
            if (ServiceProcess(program, out int port) == null)
                return false;
            if (port <= 0)
                return true;
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect("127.0.0.1", port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
