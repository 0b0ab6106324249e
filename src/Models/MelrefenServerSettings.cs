/*
 * Holds the choices for one service install, which tools.WriteRegistrySettings copies into the
 * service's Parameters registry key.
 */
namespace SyroTec.Models
{
    public class MelrefenServerSettings
    {
        public MelrefenServerSettings()
        {
            this.UpgradeAllServices = false;
        }
        public string InstallPath { get; set; }
        public string DatabasePath { get; set; }
        public string DocumentPath { get; set; }
        public string ServiceName { get; set; }
        public int MelrefenPort { get; set; }
        public int ServerPort { get; set; }
        public int LogLevel { get; set; }
        public bool UpgradeAllServices { get; set; }
        /// <summary>
        /// This value reaches the registry only when the install item's ServiceVersion is 2.
        /// </summary>
        public int Sessions { get; set; } = 2;
        public string SelectedDatabaseVersion { get; set; }
    }
}
