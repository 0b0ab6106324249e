/*
 * Static helpers for installing and managing Windows services whose ImagePath names
 * MelrefenService.exe. They find these services in the registry, read and write their Parameters
 * key, start and stop them, fetch version lists and archives over HTTP, unpack archives and
 * register the service with Installutil. Settings are read into cServers (GetServiceParam) and
 * written from MelrefenServerSettings and InstallItem (WriteRegistrySettings). CreateParametersKey
 * only creates a key for a service whose Services key exists, so InstallService must register a
 * service before its settings can be written. On failure, UI paths show a MessageBox and return
 * false or -1. Console paths print a "FEIL:" line and end the process with exit code -1.
 */
using Ionic.Zip;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Xml;
using VAkos;
using SyroTec.Models;

namespace SyroTec
{
    // Version type - we can install Melrefen (main software) or Service (listener service) or both..
    public enum VersionType { MelrefenService, Melrefen};

    class tools
    {
        /// <summary>
        /// InstallService appends "Installutil" straight to this path, relying on the trailing
        /// separator the runtime directory carries.
        /// </summary>
        public static readonly string _RuntimePath = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory();
        /// <summary>
        /// Fallback location under HKEY_CURRENT_CONFIG that OpenParametersKey tries when the
        /// service has no Parameters key.
        /// </summary>
        public const string _RegRootPath = @"Software\Melrefen\Servers";
        public const string _RegAppPath = @"Software\Melrefen\ServerInstall";
        /// <summary>
        /// Used by SetServiceParameter. The other lookups spell the same path inline.
        /// </summary>
        public const string _RegServicesPath = @"SYSTEM\CurrentControlSet\services";

        // list Windows services with cordelservice.exe as PathToImage
        public static List<cServers> ListInstalledServers()
        {
            // Every subkey of Services is checked. A service counts when its ImagePath contains
            // "MelrefenService.exe" anywhere, matched case-sensitively.
            List<cServers> Servers = new List<cServers>();

            using (RegistryKey rkRegServices = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services"))
            {
                foreach (string srvname in rkRegServices.GetSubKeyNames())
                {
                    try
                    {
                        using (RegistryKey rkService = rkRegServices.OpenSubKey(srvname))
                        {
                            string path = (string)rkService.GetValue("ImagePath");
                            if (!String.IsNullOrEmpty(path) && path.Contains("MelrefenService.exe"))
                            {
                                try
                                {
                                    Servers.Add(GetServiceParam(srvname));
                                }
                                catch (NullReferenceException e)
                                {
                                    // The service name is added so the caller can tell which entry
                                    // failed. Other exception types from GetServiceParam pass
                                    // through unchanged.
                                    throw new Exception("Nullreference ved lesing av service: " + srvname, e);
                                }
                            }
                        }
                    }
                    catch (SecurityException)
                    {
                        // utenerfor servicegruppe (system) - gitt rettigheter
                    }
                }
            }

            return Servers;
        }

        public static RegistryKey OpenServiceKey(string serviceName)
        {
            // Opened read-only. Returns null when the service does not exist, and the caller owns
            // and disposes the key.
            return Registry.LocalMachine.OpenSubKey(
                String.Format(@"SYSTEM\CurrentControlSet\Services\{0}", serviceName));
        }

        public static RegistryKey OpenParametersKey(string serviceName, bool writeable)
        {
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(
                String.Format(@"SYSTEM\CurrentControlSet\Services\{0}\Parameters", serviceName), writeable);
            // nytt i vs2010 - fortsatt lagring av parameterene i Registry.CurrentConfig
            if (regKey == null)
            {
                // Returns null when neither location exists, so callers must check before reading.
                regKey = Registry.CurrentConfig.OpenSubKey(String.Format(@"{0}\{1}", _RegRootPath, serviceName), writeable);
            }
            return regKey;
        }

        public static RegistryKey CreateParametersKey(string serviceName)
        {

            RegistryKey regKey = OpenParametersKey(serviceName, true);
            // A key is only created under HKLM, and only for a registered service. Otherwise null
            // is returned, which makes WriteRegistrySettings fail at its first SetValue and return
            // false. If the key was found under the CurrentConfig fallback, writes go there.
            if (regKey == null && ServiceExists(serviceName))
            {
                regKey = Registry.LocalMachine.CreateSubKey(
                    String.Format(@"SYSTEM\CurrentControlSet\Services\{0}\Parameters", serviceName));
            }
            return regKey;

        }

        public static bool ServiceExists(string serviceName)
        {
            // Tests only that the registry key exists, not whether the service can run.
            using (RegistryKey rk = tools.OpenServiceKey(serviceName))
            {
                return (rk != null);
            }
        }

        public static cServers GetServiceParam(string _srvName)
        {
            // These defaults are returned as they are when the service has no Parameters key.
            // ServiceStatus then stays "" because CheckServiceStatus is not called.
            cServers service = new cServers
            {
                Navn = _srvName,
                DbPath = "",
                DocumentRootPath = "",
                Installdir = "",
                ServerVersion = "",
                ServiceStatus = ""
            };
            using (RegistryKey rkParam = OpenParametersKey(_srvName, false))
            {
                if (rkParam != null)
                {
                    service.DbPath = rkParam.GetValue("DatabasePath")?.ToString() ?? "";
                    service.DocumentRootPath = rkParam.GetValue("DocumentRootPath", "")?.ToString() ?? "";
                    // Values are stored as strings (see WriteRegistrySettings), so each is turned
                    // to text and parsed. A missing or non-numeric value such as "abc" gives 0.
                    service.TfPort = (Int32.TryParse(rkParam.GetValue("TFServerPort", 0).ToString(), out Int32 val) ? val : 0);
                    service.MsgPort = (Int32.TryParse(rkParam.GetValue("MessageServerPort", 0).ToString(), out Int32 valmsg) ? valmsg : 0);
                    service.Logglevel = (Int32.TryParse(rkParam.GetValue("Logglevel", 0).ToString(), out Int32 valloglvl) ? valloglvl : 0);
                    service.PreviewLevel = (Int32.TryParse(rkParam.GetValue("Preview", 0).ToString(), out Int32 valpreview) ? valpreview : 0);
                    service.DbVersion = (Int32.TryParse(rkParam.GetValue("DbVersion", 0).ToString(), out Int32 valver) ? valver : 0);
                    service.ServiceStatus = CheckServiceStatus(_srvName);
                    // A missing Installversion counts as "V.1". Only the exact text "V.2" reads
                    // the two fields below.
                    service.ServerVersion = rkParam.GetValue("Installversion")?.ToString() ?? "V.1";
                    if (service.ServerVersion.Equals("V.2"))
                    {
                        service.Numsessions = (Int32.TryParse(rkParam.GetValue("Numsessions", 0).ToString(), out Int32 valNumSess) ? valNumSess : 0);
                        // With no Installdir value the default 0 is used, so Installdir becomes
                        // "0" rather than empty.
                        service.Installdir = rkParam.GetValue("Installdir", 0).ToString();
                    }
                }
            }
            return service;
        }

        /* use to check if a service is registered (be installed) */
        public static string CheckServiceStatus(string name)
        {
            try
            {
                using (ServiceController controller = new ServiceController(name))
                {
                    // States such as StartPending or Paused fall to the default branch.
                    switch (controller.Status)
                    {
                        case ServiceControllerStatus.Stopped:
                            return "Stoppet";
                        case ServiceControllerStatus.Running:
                            return "Kjører";
                        default:
                            return "Ukjent";
                    }
                }
            }
            catch (InvalidOperationException)
            {
                // Reading Status for a name with no such service throws InvalidOperationException,
                // which is how an absent service is told apart.
                return "Ikke installert";
            }
            catch (Exception)
            {
                return "Ukjent";
            }
        }

        /// <summary>
        /// The quoted ImagePath "C:\Program Files\X\MelrefenService.exe" Svc1 gives C:\Program
        /// Files\X. The unquoted C:\X\MelrefenService.exe Svc1 splits at the first space and gives
        /// C:\X.
        /// </summary>
        public static string TrimServicePath(string imgPath)
        {
            // A quoted program path may hold spaces, so it ends at the closing quote.
            return Path.GetDirectoryName(imgPath.StartsWith("\"") ? imgPath.Split('"')[1] : imgPath.Split(' ')[0]);
        }


        public static bool RestartService(string srvname)
        {
            bool _result = true;
            try
            {
                using (ServiceController srvCtrl = new ServiceController(srvname))
                {
                    // Waits up to 5 s for Stopped and then 3 s for Running. A timeout throws and
                    // is reported like any other failure.
                    TimeSpan timeout = TimeSpan.FromMilliseconds(5000);
                    // Stop throws for a service that is not running, so a stopped service is not
                    // started here.
                    srvCtrl.Stop();
                    srvCtrl.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                    timeout = TimeSpan.FromMilliseconds(3000);
                    srvCtrl.Start();
                    srvCtrl.WaitForStatus(ServiceControllerStatus.Running, timeout);
                    // A message box is shown on success too, so this needs a UI context in every
                    // case.
                    MessageBox.Show("Restart vellykket", "Restart status:");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Restart status:");
                _result = false;
            }
            return _result;
        }

        public static bool StartService(string srvname, bool runFromConsole = false)
        {
            bool _result = true;
            try
            {
                using (ServiceController srvCtrl = new ServiceController(srvname))
                {
                    TimeSpan timeout = TimeSpan.FromMilliseconds(6000);
                    srvCtrl.Start();
                    srvCtrl.WaitForStatus(ServiceControllerStatus.Running, timeout);
                }
            }
            catch (Exception e)
            {
                // From the console, any failure ends the process with exit code -1 instead of
                // returning false.
                if (runFromConsole)
                {
                    Console.WriteLine("FEIL: " + e.Message);
                    Environment.Exit(-1);
                }
                else
                {
                    MessageBox.Show(e.Message);
                    _result = false;
                }
            }
            return _result;
        }

        public static bool StopService(string srvname)
        {
            bool result = true;
            try
            {
                using (ServiceController srvCtrl = new ServiceController(srvname))
                {
                    // Waits up to 5 s. Any failure, including a timeout or an already stopped
                    // service, shows a message box and returns false.
                    TimeSpan timeout = TimeSpan.FromMilliseconds(5000);
                    srvCtrl.Stop();
                    srvCtrl.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                result = false;
            }
            return result;
        }

        public static string getServicePath(string _servName)
        {
            // Returns null when the service key is missing. Otherwise it returns the folder of the
            // executable, found by TrimServicePath.
            using (RegistryKey rkRegServices = OpenServiceKey(_servName))
            {
                if (rkRegServices != null)
                    return TrimServicePath(rkRegServices.GetValue("ImagePath", "").ToString());
                else
                    return null;
            }
        }
        public static bool PrepareLocalPath(string LocalPath)
        {
            bool _result = true;
            // Returns true when the folder already exists or could be created, along with any
            // missing parent folders.
            if (!Directory.Exists(LocalPath))
            {
                try
                {
                    Directory.CreateDirectory(LocalPath);
                }
                catch (Exception)
                {
                    _result = false;
                }
            }
            return _result;
        }
        public static bool WriteVersionInfo(InstallItem Item)
        {
            bool _result = true;
            string _file = Item.LocalPath + @"\VersionInfo.xml";
            // The section name follows the item type. GetLocalServiceSetups reads only the
            // "Service" section back, so it does not find items of type Melrefen.
            string type = ((Item.Type == VersionType.Melrefen) ? "Melrefen" : "Service");
            try
            {
                Xmlconfig v = new Xmlconfig(_file, true);
                v.Settings[type]["dbVersion"].Value = Item.dbVersion;
                v.Settings[type]["MelrefenVersion"].Value = Item.MelrefenVersion;
                v.Settings[type]["Release"].Value = Item.Release;
                v.Settings[type]["ServiceVersion"].Value = Item.ServiceVersion.ToString();
                v.Settings[type]["Beta"].Value = Item.Beta.ToString();
                v.Commit();
            }
            catch (Exception)
            {
                // Any failure, including one inside Xmlconfig, is reported only as false.
                _result = false;
            }
            return _result;
        }
        public static List<InstallItem> GetAllLocalServiceSetups(string directory)
        {
            // get version infos from each subfolder of setupfiles (assume there are more than
            // one version of the service there..)
            string[] subdirs = Directory.GetDirectories(directory);
            // Directory.GetDirectories throws if directory does not exist. No folder is created
            // here, unlike in GetLocalServiceSetups.
            List<InstallItem> result = new List<InstallItem>();
            foreach (string tmp in subdirs)
            {
                string[] x = tmp.Split(new char[] { '\\' });
                string subname = x[x.Length - 1];
                // Only the last path segment is matched, case-insensitively, so a folder named
                // "SetupFiles2" is included.
                if (subname.ToLower().Contains("setupfiles"))
                {
                    List<InstallItem> tmpResult = GetLocalServiceSetups(Path.Combine(directory, subname));
                    result.AddRange(tmpResult);
                }
            }
            return result;
        }

        public static List<InstallItem> GetLocalServiceSetups(string LocalPath)
        {
            List<InstallItem> result = new List<InstallItem>();

            // Creates LocalPath if it is missing, so an absent folder yields an empty list instead
            // of an exception.
            PrepareLocalPath(LocalPath);

            string[] subDirs = Directory.GetDirectories(LocalPath);
            foreach (string s in subDirs)
            {
                if (s != "." && s != "..")
                {
                    string _file = Path.Combine(LocalPath, s, "VersionInfo.xml");
                    // Subfolders without VersionInfo.xml are skipped without notice.
                    if (File.Exists(_file))
                    {
                        Xmlconfig _vInfo = new Xmlconfig(_file, false);
                        string _type = "Service"; // for future..
                        // Type is not set, so it keeps the enum default MelrefenService, which
                        // matches the "Service" section read here.
                        InstallItem tmpInstItem = new InstallItem();
                        tmpInstItem.dbVersion = _vInfo.Settings[_type]["dbVersion"].Value;
                        tmpInstItem.MelrefenVersion = _vInfo.Settings[_type]["MelrefenVersion"].Value;
                        tmpInstItem.Release = _vInfo.Settings[_type]["Release"].Value;
                        // ServiceVersion and Beta stay 0 and false when ServiceVersion is empty. A
                        // non-numeric or non-boolean value throws FormatException to the caller.
                        if (_vInfo.Settings[_type]["ServiceVersion"].Value.Length > 0)
                        {
                            tmpInstItem.ServiceVersion = Convert.ToInt32(_vInfo.Settings[_type]["ServiceVersion"].Value);
                            tmpInstItem.Beta = Convert.ToBoolean(_vInfo.Settings[_type]["Beta"].Value);
                        }
                        tmpInstItem.LocalPath = Path.Combine(LocalPath, s);
                        result.Add(tmpInstItem);
                        _vInfo.Dispose();
                    }
                }
            }
            return result;
        }

        public static bool CopyServiceToFolder(string targetPath, string srcPath)
        {

            try
            {
                if (File.Exists(srcPath))
                {
                    using (ZipFile zip = ZipFile.Read(srcPath))
                    {
                        // Entries are extracted one by one, overwriting existing files. Returns
                        // true only when the archive exists.
                        foreach (ZipEntry e in zip)
                        {
                            e.Extract(targetPath, ExtractExistingFileAction.OverwriteSilently);
                        }
                        return true;
                    }
                }
                return false;
            }
            catch (ZipException e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
        }

        public static bool EmptyDirectory(DirectoryInfo folder, bool silently)
        {
            bool result = true;
            // Deletes all files, then each subfolder with its contents, but keeps folder itself. A
            // failure does not stop the loops; it only makes the result false.
            if (folder.Exists)
            {
                foreach (FileInfo file in folder.GetFiles())
                {
                    try
                    {
                        file.Delete();
                    }
                    catch (Exception e)
                    {
                        result = false;
                        // With silently set, failures still make the result false but show no
                        // message box.
                        if (!silently)
                        {
                            MessageBox.Show("Klarte ikke å slette filen " + file.Name + ": " + e.Message);
                        }
                    }
                }
                foreach (DirectoryInfo subfolder in folder.GetDirectories())
                {
                    try
                    {
                        subfolder.Delete(true);
                    }
                    catch (Exception e)
                    {
                        result = false;
                        if (!silently)
                        {
                            MessageBox.Show("Klarte ikke å slette mappen " + subfolder.Name + ": " + e.Message);
                        }
                    }
                }
            }
            else
            {
                // A missing folder also returns false.
                result = false;
            }
            return result;
        }

        public static bool WriteRegistrySettings(MelrefenServerSettings settings, InstallItem item)
        {
            try
            {
                using (RegistryKey parentKey = tools.CreateParametersKey(settings.ServiceName))
                {
                    // All values are stored as strings, and GetServiceParam parses them back with
                    // Int32.TryParse.
                    parentKey.SetValue("DatabasePath", settings.DatabasePath, RegistryValueKind.String);
                    parentKey.SetValue("DocumentRootPath", settings.DocumentPath, RegistryValueKind.String);
                    parentKey.SetValue("TFServerPort", settings.MelrefenPort.ToString(), RegistryValueKind.String);
                    parentKey.SetValue("MessageServerPort", settings.ServerPort.ToString(), RegistryValueKind.String);
                    // Logglevel and DbVersion are reset to "0" on every call, replacing any
                    // earlier values.
                    parentKey.SetValue("Logglevel", "0", RegistryValueKind.String);
                    parentKey.SetValue("DbVersion", "0", RegistryValueKind.String);
                    // ServiceVersion 2 writes "V.2" plus Installdir and Numsessions, so the
                    // default Sessions of 2 becomes "2". Any other value writes "V.1", including 0
                    // from a local setup without ServiceVersion.
                    if (item.ServiceVersion == 2)
                    {
                        parentKey.SetValue("Installversion", "V.2", RegistryValueKind.String);
                        parentKey.SetValue("Installdir", settings.InstallPath, RegistryValueKind.String);
                        parentKey.SetValue("Numsessions", settings.Sessions.ToString(), RegistryValueKind.String);
                    }
                    else
                        parentKey.SetValue("Installversion", "V.1", RegistryValueKind.String);

                    return true;
                }
            }
            catch (Exception e)
            {
                // A null key from CreateParametersKey ends up here as an exception, so false also
                // covers an unregistered service.
                Console.WriteLine("INFO: " + e.Message);
                return false;
            }
        }

        public static void DownloadFile(string version, string _localPath, InstallItem _item, string _user = null, string _pass = null)
        {
            // The query carries the item's dbVersion and ServiceVersion, for example
            // dbver=31204&servicever=2.
            string url = String.Format(@"http://updates.example/MelrefenServer/DownloadServiceEx.php?dbver={0}&servicever={1}", _item.dbVersion, _item.ServiceVersion.ToString());
            using (WebClient wc = new WebClient())
            {
                // A null proxy makes WebClient connect directly instead of through the system
                // proxy.
                wc.Proxy = null;
                // Any failure, including a malformed URL, ends the process with exit code -1.
                try
                {
                    // Credentials are sent only when both user and password are given.
                    if (_user != null & _pass != null)
                    {
                        wc.Credentials = new NetworkCredential(_user, _pass);
                    }
                    wc.DownloadFile(new Uri(url), _localPath);
                }
                catch (UriFormatException ue)
                {
                    Console.WriteLine("FEIL: " + ue.Message);
                    Environment.Exit(-1);
                }
                catch (Exception e)
                {
                    Console.WriteLine("FEIL: " + e.Message);
                    Environment.Exit(-1);
                }
            }
        }

        public static int InstallService(string ServiceName, string ServicePath, bool runFromConsole = false)
        {
            int exitcode = 0;
            try
            {
                using (Process myProcess = new Process())
                {
                    // Quotes are removed from both values so they cannot close the quoted
                    // arguments early. A trailing backslash is trimmed from the name because a
                    // backslash right before the closing quote would escape it.
                    string safeName = (ServiceName ?? "").Replace("\"", "").TrimEnd('\\');
                    string safePath = (ServicePath ?? "").Replace("\"", "");
                    myProcess.StartInfo.FileName = _RuntimePath + @"Installutil";
                    // For name Svc1 and path C:\X the arguments are /name="Svc1"
                    // /LogToConsole=false "C:\X\MelrefenService.exe".
                    myProcess.StartInfo.Arguments = String.Format("/name=\"{0}\" /LogToConsole=false \"{1}\\MelrefenService.exe\"", safeName, safePath);
                    myProcess.StartInfo.CreateNoWindow = true;
                    myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    myProcess.Start();
                    myProcess.WaitForExit();
                    // Installutil's exit code is returned unchanged. -1 means the process could
                    // not be started.
                    exitcode = myProcess.ExitCode;
                }
            }
            catch (Exception e)
            {
                if (runFromConsole)
                {
                    Console.WriteLine("FEIL: " + e.Message);
                    Environment.Exit(-1);
                }
                else
                {
                    MessageBox.Show(e.Message);
                    exitcode = -1;
                }
            }
            return exitcode;
        }

        public static void SetServiceParameter(string paramNavn)
        {
            // CreateSubKey opens the service key writable and creates it if missing. The service
            // name is appended to ImagePath as an argument, which TrimServicePath later drops
            // again. Each call appends once more, so it is called once, after InstallService.
            using (RegistryKey rkService = Registry.LocalMachine.CreateSubKey(String.Format(@"{0}\{1}", _RegServicesPath, paramNavn)))
            {
                string servicePath = rkService.GetValue("ImagePath", "").ToString();
                rkService.SetValue("ImagePath", String.Format(@"{0} {1}", servicePath, paramNavn));
            }
        }
        public static bool ExtractZip(string sourcePath, string destinationPath)
        {
            bool _res = false;
            try
            {
                if (File.Exists(sourcePath))
                {
                    using (ZipFile zip = ZipFile.Read(sourcePath))
                    {
                        // Extracts everything, overwriting existing files. A missing archive
                        // returns false, but any exception ends the process with exit code -1.
                        zip.ExtractAll(destinationPath, ExtractExistingFileAction.OverwriteSilently);
                        _res = true;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("FEIL: " + e.Message);
                Environment.Exit(-1);
            }
            return _res;
        }
        public static List<InstallItem> GetVersions(VersionType vt)
        {
            string url;
            // Each type has its own list URL and XPath. The default branch is only reached for
            // values outside the enum.
            switch (vt)
            {
                case VersionType.MelrefenService:
                    url = @"http://updates.example/MelrefenServer/GetAvailableServiceVersions.php?ver=2";
                    break;
                case VersionType.Melrefen:
                    url = @"http://updates.example/MelrefenServer/GetAvailableMelrefenVersions.php";
                    break;
                default:
                    return null;
            }

            using (WebClient wc = new WebClient())
            {
                wc.Proxy = null;
                try
                {
                    List<InstallItem> _items = new List<InstallItem>();

                    XmlDocument root = new XmlDocument();
                    using (Stream data = wc.OpenRead(url))
                    {
                        root.Load(data);
                    }
                    XmlNodeList nodes;
                    if (vt == VersionType.MelrefenService)
                        nodes = root.SelectNodes("/Services/Service");
                    else
                        nodes = root.SelectNodes("/Cordels/Melrefen");

                    foreach (XmlNode node in nodes)
                    {
                        InstallItem tmpItem = new InstallItem();
                        tmpItem.Type = vt;
                        foreach (XmlNode x in node.ChildNodes)
                        {
                            // Child element names are compared in lower case. Unknown elements are
                            // ignored, and missing ones leave the item's defaults.
                            switch (x.Name.ToLower())
                            {
                                case "dbversion":
                                    tmpItem.dbVersion = x.InnerText;
                                    break;
                                case "release":
                                // Either element name fills Release, and if both appear the later
                                // one wins.
                                case "version":
                                    tmpItem.Release = x.InnerText;
                                    break;
                                case "cordelversion":
                                    tmpItem.MelrefenVersion = x.InnerText;
                                    break;
                                case "beta":
                                    // The value is parsed as a number first, so "1" gives true and
                                    // "0" gives false. Text like "true" throws and makes the whole
                                    // list null.
                                    if (x.InnerText.Length > 0)
                                        tmpItem.Beta = Convert.ToBoolean(Convert.ToInt16(x.InnerText));
                                    else
                                        tmpItem.Beta = false;
                                    break;
                                case "serviceversion":
                                    // An empty element gives 1, but a missing element leaves
                                    // ServiceVersion at 0, which WriteRegistrySettings also treats
                                    // as "V.1".
                                    if (x.InnerText.Length > 0)
                                        tmpItem.ServiceVersion = Convert.ToInt32(x.InnerText);
                                    else
                                        tmpItem.ServiceVersion = 1;
                                    break;
                                default:
                                    break;
                            }
                        }
                        _items.Add(tmpItem);
                    }
                    return _items;
                }
                catch (UriFormatException e)
                {
                    // Every error, from the network or the XML, gives null rather than an empty
                    // list, so callers must check for null.
                    Console.WriteLine("INFO: " + e.Message);
                    return null;
                }

                catch (Exception e)
                {
                    Console.WriteLine("INFO: " + e.Message);
                    return null;
                }
            }
        }

        public static string FormatDBVersion(int dbVersion)
        {
            // Both 0 and -1 show as "0.0.00".
            if (dbVersion != 0 && dbVersion != -1)
            {
                char[] tmp = dbVersion.ToString().ToCharArray();
                // Uses digits 1 to 4 and skips the first, so 31204 becomes "1.2.04". A value with
                // fewer than five digits throws IndexOutOfRangeException.
                string _res = tmp[1].ToString() + "." + tmp[2].ToString() + "." + tmp[3].ToString() + tmp[4].ToString();
                return _res;
            }
            else
                return "0.0.00";
        }
    }
}
