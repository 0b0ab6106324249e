/*
 * Runs an install or upgrade of a Melrefen service without user interaction, entirely from its
 * constructor. It creates empty settings, fills them from the command-line arguments, then
 * branches on the chosen setup type. An install takes the last beta package, downloads it,
 * extracts it into the install path and registers the service, refusing if a service of that name
 * already exists. An upgrade handles one named service, or all installed servers that have a
 * message port (optionally filtered by database version). For each, it stops the service, empties
 * its folder, extracts the package matching its database version and starts it again. Failures
 * print a message and end the process with -1 through Environment.Exit.
 */
using SyroTec.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace SyroTec
{
    public class SilentSetup
    {
        /// <summary>
        /// Starter Melrefen server oppsett uten bruker interaksjon
        /// </summary>
        public SilentSetup(string[] param)
        {
            // Order matters: the settings object must exist before ProcessParameters writes into
            // it, and StartTask reads the InstallType that parsing sets.
            InstallSettings = new MelrefenServerSettings();
            ProcessParameters(param);
            StartTask();
        }

        #region properties

        public MelrefenServerSettings InstallSettings { get; set; }

        public SetupType InstallType { get; set; }

        /// <summary>
        /// Set by StartInstall and by each UpgradeService call to the package looked up there.
        /// After an all-servers upgrade it holds whatever the last server's lookup returned, which
        /// may be null.
        /// </summary>
        public InstallItem currentInstallItem { get; set; }

        #endregion

        /// <summary>
        /// Branches on the type set by -i or -o; if several are given, the last one parsed wins.
        /// With neither, the process ends with -1.
        /// </summary>
        private void StartTask()
        {

            if (InstallType == SetupType.InstallMelrefen19 || InstallType == SetupType.InstallMelrefen20)
            {
                StartInstall(InstallType);
            }
            else if (InstallType == SetupType.Upgrade)
            {
                StartUpgrade();
            }
            else
            {
                Console.WriteLine("Ingen versjon er valgt");
                Environment.Exit(-1);
            }
        }

        public void StartInstall(SetupType setuptype)
        {
            Console.WriteLine("\n** Starter installasjon av Melrefen service (" + InstallSettings.ServiceName + ")");
            String _destinationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MelrefenService.zip");

            // Takes the last package marked Beta, in the order GetVersions returns them. If there
            // is none, the method returns without output and the process ends with 0.
            currentInstallItem = tools.GetVersions(VersionType.MelrefenService).Where(x => x.Beta == true).LastOrDefault();


            if (currentInstallItem != null)
            {
                Console.WriteLine("Laster ned filer .....");
                // The archive is downloaded before the service-name check, so it is fetched even
                // when the install is then refused.
                tools.DownloadFile("20", _destinationFile, currentInstallItem, null, null);
                if (!tools.ServiceExists(InstallSettings.ServiceName))
                {
                    Console.WriteLine("Pakker ut filer .....");
                    if (tools.ExtractZip(_destinationFile, InstallSettings.InstallPath))
                    {
                        Console.WriteLine("Installerer service .....");
                        // A return value of 0 counts as success, and the service parameters and
                        // registry settings are written only after it.
                        if (tools.InstallService(InstallSettings.ServiceName, InstallSettings.InstallPath, false) == 0)
                        {
                            tools.SetServiceParameter(InstallSettings.ServiceName);
                            tools.WriteRegistrySettings(InstallSettings, currentInstallItem);
                            Thread.Sleep(1000);
                        }
                        else
                        {
                            Console.WriteLine("Servicen ble ikke installert");
                            Environment.Exit(-1);
                        }
                    }
                    else
                    {
                        Console.WriteLine("FEIL: Feil ved utpakking av filer. Avbryter.");
                        Environment.Exit(-1);
                    }
                }
                else
                {
                    Console.WriteLine("Service med samme navn er allerede installert");
                    Environment.Exit(-1);
                }

                Console.WriteLine("\n**FERDIG**");
            }
        }


        /// <summary>
        /// Get the serveres I need to update. Either a list of all servers or the individual servere given as parameter
        /// </summary>
        public void StartUpgrade()
        {

            // With -a, each installed server is considered, and one whose MsgPort is 0 or less is
            // skipped. A bare -a leaves SelectedDatabaseVersion empty, so every such server is
            // upgraded. -a2.0.47 limits the run to servers whose formatted DbVersion equals
            // "2.0.47".
            if (InstallSettings.UpgradeAllServices)
            {
                foreach (cServers server in tools.ListInstalledServers())
                {
                    if (server.MsgPort > 0)
                    {
                        String dbversion = tools.FormatDBVersion(server.DbVersion);

                        // all servers or filtered on the db-version to be updated
                        if (string.IsNullOrEmpty(InstallSettings.SelectedDatabaseVersion) || (dbversion == InstallSettings.SelectedDatabaseVersion))
                        {
                            UpgradeService(server.Navn, server.DbVersion);
                        }
                    }
                }
                return;
            }

            // Otherwise the one server named by -n is upgraded, using the database version from
            // its stored parameters. With neither -a nor -n, nothing happens and the process ends
            // with 0.
            if (!string.IsNullOrEmpty(InstallSettings.ServiceName))
            {
                var _cServer = tools.GetServiceParam(InstallSettings.ServiceName);
                UpgradeService(InstallSettings.ServiceName, _cServer.DbVersion);
                return;
            }
        }


        private void UpgradeService(String servicename, int dbversion)
        {
            String _destinationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MelrefenService.zip");
            var service = tools.GetServiceParam(servicename);
            // Picks the last package whose dbVersion text equals the server's numeric version as a
            // string; for example, version 47 matches only "47".
            currentInstallItem = tools.GetVersions(VersionType.MelrefenService).Where(x => x.dbVersion == dbversion.ToString()).LastOrDefault();

            Console.WriteLine("Starter oppgradering av " + servicename);


            // A server without Installdir is reported and skipped before it is stopped. In an
            // all-servers run the loop then moves on to the next server.
            if (string.IsNullOrEmpty(service.Installdir))
            {
                Console.WriteLine("INFO: Tjenesten mangler Installdir. Avbryter...\n");
                return;
            }

            // Nothing is stopped or emptied when there is no package for the database version.
            if (currentInstallItem == null)
            {
                Console.WriteLine("INFO: Fant ingen pakke for databaseversjon " + dbversion + ". Avbryter...\n");
                return;
            }


            // Status strings are compared literally. A running service ("Kjører") is stopped, an
            // unknown status ("Ukjent") ends the process, and any other status continues without
            // stopping. CheckServiceStatus is queried again for the second test.
            if (tools.CheckServiceStatus(servicename) == "Kjører")
            {
                Console.WriteLine("Stopper tjenesten .....");
                if (tools.StopService(servicename))
                {
                    Console.WriteLine("Tjenesten er stoppet .....");
                }
                else
                {
                    Console.WriteLine("FEIL: Kunne ikke stoppe tjenesten.");
                    Environment.Exit(-1);
                }
            }
            else if (tools.CheckServiceStatus(servicename) == "Ukjent")
            {
                Console.WriteLine("FEIL: Kunne ikke stoppe tjenesten! Ukjent status.");
                Environment.Exit(-1);
            }


            // Clears the whole install directory; the download and extraction that follow refill
            // it.
            tools.EmptyDirectory(new DirectoryInfo(service.Installdir), true);

            Console.WriteLine("Laster ned filer .....");
            tools.DownloadFile("20", _destinationFile, currentInstallItem, null, null);

            Console.WriteLine("Pakker ut filer .....");
            if (tools.ExtractZip(_destinationFile, service.Installdir))
            {
                // Restarts whenever the status after extraction is "Stoppet", which also starts a
                // service that was already stopped before the upgrade.
                if (tools.CheckServiceStatus(servicename) == "Stoppet")
                {
                    Console.WriteLine("Starter tjenesten .....");
                    if (!tools.StartService(servicename, true))
                    {
                        Console.WriteLine("FEIL: Klarte ikke starte servicen på nytt!");
                        Environment.Exit(-1);
                    }
                }
            }
            else
            {
                Console.WriteLine("FEIL: Feil ved utpakking av filer. Avbryter.");
                Environment.Exit(-1);
            }


            Console.WriteLine("** FERDIG **\n");
        }



        /// <summary>
        /// Process the paameter list and store the values in a Melrefen server config object for use later
        /// </summary>
        /// <param name="param">List of parameters</param>
        private void ProcessParameters(string[] param)
        {
            foreach (string a in param)
            {
                String p = a.Replace("%"," ");
                // Each argument is matched on its first two characters. Unmatched ones, including
                // the program path at element 0, are ignored, and a later flag overwrites an
                // earlier one. Values are cut from p, where "%" has become a space; for example,
                // -nMy%Server gives ServiceName "My Server". Because one character replaces one, a
                // and p have equal lengths.
                switch (a.Substring(0, 2))
                {
                    case "-i":
                        // Only the exact values 19 and 20 set a type; any other -i value leaves
                        // InstallType unchanged.
                        if (p.Substring(2, a.Length - 2) == "19")
                        {
                            InstallType = SetupType.InstallMelrefen19;
                        }
                        else if (p.Substring(2, a.Length - 2) == "20")
                        {
                            InstallType = SetupType.InstallMelrefen20;
                        }
                        break;
                    case "-o":
                        InstallType = SetupType.Upgrade;
                        break;
                    case "-f":
                        InstallSettings.InstallPath = p.Substring(2, a.Length - 2);
                        break;
                    case "-d":
                        InstallSettings.DatabasePath = p.Substring(2, a.Length - 2);
                        break;
                    case "-t":
                        InstallSettings.DocumentPath = p.Substring(2, a.Length - 2);
                        break;
                    case "-c":
                        // Convert.ToInt32 throws on a non-numeric value, and the exception
                        // surfaces through the task in Program.Main.
                        InstallSettings.MelrefenPort = Convert.ToInt32(p.Substring(2, a.Length - 2));
                        break;
                    case "-p":
                        InstallSettings.ServerPort = Convert.ToInt32(p.Substring(2, a.Length - 2));
                        break;
                    case "-n":
                        InstallSettings.ServiceName = p.Substring(2, a.Length - 2);
                        break;
                    case "-s":
                        InstallSettings.Sessions = Convert.ToInt32(p.Substring(2, a.Length - 2));
                        break;
                    // -a both turns on the all-servers upgrade and sets the database-version
                    // filter, which is empty when nothing follows the flag.
                    case "-a":
                        InstallSettings.UpgradeAllServices = true;
                        InstallSettings.SelectedDatabaseVersion = p.Substring(2, a.Length - 2);
                        break;
                }
            }
        }

        /// <summary>
        /// Validate the given parameters
        /// </summary>
        /// <param name="_settings"></param>
        /// <returns></returns>
        private bool ValidateSettings(MelrefenServerSettings _settings)
        {
            return true;
        }

    }
}
