/*
 * Holds one installed service's registry settings and status text as tools.GetServiceParam builds
 * them. Numsessions and Installdir are only filled there for services whose Installversion is
 * "V.2".
 */
using System;

namespace SyroTec.Models
{
    public class cServers
    {
        private string _Navn;
        private Int32 _TfPort;
        private Int32 _MsgPort;
        private string _DbPath;
        private string _DocPath;
        private Int32 _Logglevel;
        private Int32 _PreviewLevel;
        private string _ServiceStatus;
        private Int32 _DbVersion;
        private string _InstallVersion;
        private Int32 _Numsessions;
        private string _Installdir;

        public int Numsessions { get => _Numsessions; set => _Numsessions = value; }
        public string Installdir { get => _Installdir; set => _Installdir = value; }
        public string Navn { get => _Navn; set => _Navn = value; }
        public int TfPort { get => _TfPort; set => _TfPort = value; }
        public int MsgPort { get => _MsgPort; set => _MsgPort = value; }
        public string DbPath { get => _DbPath; set => _DbPath = value; }
        /// <summary>
        /// Backed by _DocPath, which the constructors fill from their docpath argument.
        /// </summary>
        public string DocumentRootPath { get => _DocPath; set => _DocPath = value; }
        public int Logglevel { get => _Logglevel; set => _Logglevel = value; }
        public int PreviewLevel { get => _PreviewLevel; set => _PreviewLevel = value; }
        public string ServiceStatus { get => _ServiceStatus; set => _ServiceStatus = value; }
        public int DbVersion { get => _DbVersion; set => _DbVersion = value; }
        /// <summary>
        /// Backed by _InstallVersion. GetServiceParam stores the registry Installversion value
        /// here, or "V.1" when it is missing.
        /// </summary>
        public string ServerVersion { get => _InstallVersion; set => _InstallVersion = value; }

        /// <summary>
        /// Leaves ServiceStatus null and the numeric fields at 0. GetServiceParam sets
        /// ServiceStatus itself.
        /// </summary>
        public cServers()
        {
            _Navn = "";
            _TfPort = 0;
            _MsgPort = 0;
            _DbPath = "";
            _DocPath = "";
            _DbVersion = 0;
            _InstallVersion = "";
            _Numsessions = 0;
            _Installdir = "";
            _PreviewLevel = 0;
        }
        /// <summary>
        /// Starts ServiceStatus at "Ukjent", the value CheckServiceStatus gives for states other
        /// than stopped and running. Logglevel stays 0.
        /// </summary>
        public cServers(string name, Int32 tfport, Int32 msgport, string dbpath, string docpath, Int32 dbver, string serverversion, Int32 numsessions, string installdir)
        {
            _Navn = name;
            _TfPort = tfport;
            _MsgPort = msgport;
            _DbPath = dbpath;
            _DocPath = docpath;
            ServiceStatus = "Ukjent";
            _DbVersion = dbver;
            _InstallVersion = serverversion;
            _Numsessions = numsessions;
            _Installdir = installdir;
            _PreviewLevel = 0;
        }
    }
}
