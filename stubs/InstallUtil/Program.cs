// Stand-in for the framework's InstallUtil, which Mono lacks. SyroTec runs it as
// _RuntimePath + "Installutil" (with Debian's Mono /usr/lib/mono/4.5Installutil, where the setup
// puts a script that starts this program) with the arguments
//   /name="<name>" [/u] /LogToConsole=false "<folder>\MelrefenService.exe"
// Install registers HKLM\SYSTEM\CurrentControlSet\Services\<name> with ImagePath the program's
// full path; /u first stops the service when it is running, through the same service manager
// stand-in the program uses, then removes that key with its Parameters. Exit code 0 on success,
// 1 otherwise.
using System;
using System.IO;
using System.ServiceProcess;
using Microsoft.Win32;

namespace InstallUtil
{
    static class Program
    {
        const string ServicesPath = @"SYSTEM\CurrentControlSet\Services";

        static int Main(string[] args)
        {
            string name = null;
            string program = null;
            bool uninstall = false;
            foreach (string a in args)
            {
                if (a.StartsWith("/name=", StringComparison.OrdinalIgnoreCase))
                    name = a.Substring("/name=".Length).Trim('"');
                else if (a.Equals("/u", StringComparison.OrdinalIgnoreCase) || a.Equals("/uninstall", StringComparison.OrdinalIgnoreCase))
                    uninstall = true;
                else if (!a.StartsWith("/LogToConsole=", StringComparison.OrdinalIgnoreCase))
                    program = a.Trim('"');
            }
            if (string.IsNullOrEmpty(name) || name.Contains("\\") || name.Contains("/"))
            {
                Console.Error.WriteLine("Installutil: mangler gyldig /name=");
                return 1;
            }

            using (RegistryKey services = Registry.LocalMachine.CreateSubKey(ServicesPath))
            {
                bool exists;
                using (RegistryKey service = services.OpenSubKey(name))
                {
                    exists = service != null;
                }
                if (uninstall)
                {
                    if (!exists)
                    {
                        Console.Error.WriteLine("Installutil: servicen " + name + " er ikke installert");
                        return 1;
                    }
                    using (ServiceController controller = new ServiceController(name))
                    {
                        if (controller.Status == ServiceControllerStatus.Running)
                        {
                            controller.Stop();
                            controller.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                        }
                    }
                    services.DeleteSubKeyTree(name);
                    Console.WriteLine("Installutil: servicen " + name + " er fjernet");
                    return 0;
                }

                if (exists)
                {
                    Console.Error.WriteLine("Installutil: servicen " + name + " finnes allerede");
                    return 1;
                }
                // The caller joins the folder and file name with '\'; the stored path uses '/' so
                // the folder part of ImagePath is a real folder here.
                string fullPath = Path.GetFullPath((program ?? "").Replace('\\', '/'));
                if (!File.Exists(fullPath))
                {
                    Console.Error.WriteLine("Installutil: finner ikke " + fullPath);
                    return 1;
                }
                using (RegistryKey service = services.CreateSubKey(name))
                {
                    service.SetValue("ImagePath", fullPath, RegistryValueKind.String);
                }
                Console.WriteLine("Installutil: servicen " + name + " er installert");
                return 0;
            }
        }
    }
}
