/*
 * Describes one installable package version. tools.GetVersions fills it from the update server's
 * XML list, tools.GetLocalServiceSetups fills it from a VersionInfo.xml on disk, and
 * tools.WriteVersionInfo writes it back. VisibleName gives its text form and FileName picks the
 * archive name by Type.
 */
using System;
using VAkos;

namespace SyroTec.Models
{
    public class InstallItem
    {
        private Int32 _ItemIndex;
        private string _dbVersion;
        private string _MelrefenVersion;
        private string _Release;
        private VersionType _Type;
        private string _LocalPath;
        private bool _beta;
        private int _serviceVersion;

        public InstallItem()
        {
        }

        /// <summary>
        /// Sets Type through the field. Beta, ServiceVersion and LocalPath keep their defaults of
        /// false, 0 and null.
        /// </summary>
        public InstallItem(Int32 ItemIndex, string dbVersion, string MelrefenVersion, string Release, VersionType Type)
        {
            this.ItemIndex = ItemIndex;
            this.dbVersion = dbVersion;
            this.MelrefenVersion = MelrefenVersion;
            this.Release = Release;
            this._Type = Type;
        }

        public override string ToString()
        {
            return VisibleName;
        }
        public bool Beta { get => _beta; set => _beta = value; }
        public int ServiceVersion { get => _serviceVersion; set => _serviceVersion = value; }
    public string LocalPath { get => _LocalPath; set => _LocalPath = value; }
        public string FileName
        {
            get
            {
                // Every Type value other than Melrefen gives the service archive name.
                if (_Type == VersionType.Melrefen)
                    return "Melrefen.zip";
                else
                    return "MelrefenService.zip";
            }
        }
        public VersionType Type { get => _Type; set => _Type = value; }
        public Int32 ItemIndex { get => _ItemIndex; set => _ItemIndex = value; }
        public string dbVersion { get => _dbVersion; set => _dbVersion = value; }
        public string MelrefenVersion { get => _MelrefenVersion; set => _MelrefenVersion = value; }
        public string Release { get => _Release; set => _Release = value; }
        public string VisibleName
        {
            get
            {
                // dbVersion must be set before this runs. A value shorter than five characters
                // shows as 0.0.00.
                string shownVersion = (_dbVersion.Length < 5) ? "00000" : _dbVersion;
                // Takes characters 0, 2 and 3-4 and skips index 1, so dbVersion "31204" shows as
                // (3.2.04).
                return ((_Type == VersionType.MelrefenService) ? "Service " : "Melrefen ") + _MelrefenVersion + " (" + shownVersion.Substring(0, 1) + "." + shownVersion.Substring(2, 1) + "." + shownVersion.Substring(3, 2) + ") Release:" + _Release;
            }
        }
    }
}
