/*
 * Starts the program either as a Windows Forms window or as an unattended console setup, depending
 * on whether any command-line arguments were given. With arguments, output goes to the parent
 * console and "-?" prints the argument list. Otherwise a SilentSetup is built on a worker task,
 * and its outcome sets the exit code. Assembly resolution is hooked first, so DLLs embedded as
 * resources named "SyroTec.<name>.dll" are loaded from memory and cached by simple name.
 */
using SyroTec.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SyroTec
{
    static class Program
    {
        /// <summary>
        /// Cache of embedded assemblies already loaded, keyed by simple name. A second resolve
        /// request for the same name returns the stored Assembly instead of loading the bytes
        /// again.
        /// </summary>
        static Dictionary<string, Assembly> dlls = new Dictionary<string, Assembly>();

        [DllImport("kernel32.dll")]
        static extern bool AttachConsole(int dwProcessId);

        [STAThread]
        static void Main()
        {
            // Subscribed before anything else runs, so later requests for assemblies that are not
            // found beside the executable can be served from embedded resources.
            AppDomain.CurrentDomain.AssemblyResolve += FindAssembly;

            string[] args = Environment.GetCommandLineArgs();

            try
            {

                // GetCommandLineArgs puts the program path at element 0, so a length of 1 means no
                // arguments were passed and the GUI is shown.
                if (args.Length == 1)
                {
                    StartWindowsApp();
                }
                else
                {
                    //Redirecte wirting to console
                    AttachConsole(-1);

                    if (args.Length == 2 && args[1] == "-?")
                    {
                        PrintArgumentliste();
                        Environment.Exit(0);
                    }

                    // The whole setup runs inside the SilentSetup constructor. Environment.Exit
                    // calls made inside it end the process from the worker thread. An exception
                    // thrown there is rethrown by Wait, wrapped in an AggregateException, and
                    // handled by the catch below.
                    var task = Task.Run(() => new SilentSetup(args));
                    task.Wait();
                    Environment.Exit(task.IsFaulted ? -1 : 0);
                }
            }
            catch (Exception e)
            {
                // Covers failures from both branches, including the GUI; in every such case the
                // process exits with -1.
                Console.WriteLine("FEIL: " + e.Message);
                Environment.Exit(-1);
            }
        }

        private static void StartWindowsApp()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMelrefenServerAdmin());
        }

        private static System.Reflection.Assembly FindAssembly(object sender, ResolveEventArgs args)
        {
            // Uses only the simple name. "DotNetZip, Version=..." becomes "DotNetZip", which is
            // looked up as the resource "SyroTec.DotNetZip.dll".
            String name = new AssemblyName(args.Name).Name;
            if (dlls.ContainsKey(name))
                return dlls[name];

            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SyroTec." + name + ".dll"))
            {
                // Not embedded, such as a satellite resource assembly: left to the runtime.
                if (stream == null)
                    return null;
                // Loads from a byte array, so the assembly has no file location. It is cached
                // before returning, so later requests for the same name skip this step.
                var assembly = Assembly.Load(new BinaryReader(stream).ReadBytes((int)stream.Length));
                dlls[name] = assembly;
                return assembly;
            }
        }

        /// <summary>
        /// Prints the usage text for "-?". Each value follows its flag with no space, as in -p1640.
        /// These two-character prefixes are the ones SilentSetup.ProcessParameters matches.
        /// </summary>
        private static void PrintArgumentliste()
        {
            Console.WriteLine("\n\nParametere for ny installasjon");
            Console.WriteLine("*******************************");
            Console.WriteLine("\n\t-i : Installasjon (19, 20) *");
            Console.WriteLine("\t-f : Service path *");
            Console.WriteLine("\t-d : Database path *");
            Console.WriteLine("\t-t : Dokument path *");
            Console.WriteLine("\t-c : Melrefen port *");
            Console.WriteLine("\t-p : Server port *");
            Console.WriteLine("\t-n : Service navn *");
            Console.WriteLine("\t-s : Session (default : 2)\n");
            Console.WriteLine("Eks. SyroTec.exe -i20 -fc:\\MelrefenServers\\Cordelserver1 -dc:\\melrefen\\data -tc:\\melrefen -c23555 -p1640 -nCordelserver1 -s2 \n");
            Console.WriteLine("\nParametere for oppgradering");
            Console.WriteLine("****************************");
            Console.WriteLine("\n\t-o : Oppgradering til nyeste versjon for den aktive databasen *");
            Console.WriteLine("\t-n : Service navn *");
            Console.WriteLine("\t-a : Oppgraderer alle servere som er installert *");
            Console.WriteLine("\t-a<dbversion> : Oppgraderer alle servere med angitte databaseversjon *\n");
            Console.WriteLine("Eks. SyroTec.exe -o -nCordelserver1");
            Console.WriteLine("Eks. SyroTec.exe -o -a2.0.47 \n");
        }
    }
}
