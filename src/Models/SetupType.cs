/*
 * Lists the setup kinds: two named installs, or an upgrade.
 */
namespace SyroTec.Models
{
    public enum SetupType
    {
        /// <summary>
        /// Zero, so an unset SetupType reads as Undefined.
        /// </summary>
        Undefined,
        InstallMelrefen19,
        InstallMelrefen20,
        Upgrade
    }
}
