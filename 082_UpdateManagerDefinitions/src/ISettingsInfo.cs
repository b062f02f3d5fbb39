/*
 * Holds where software packages are found, whether recent products are shown, and a user name,
 * password and domain.
 */
namespace UpdateManager.Definitions
{
    /// <summary>
    /// Defines Settings Information
    /// </summary>
    public interface ISettingsInfo
    {
        string SoftwarePackagePath { get; set; }
        bool ShowRecentProducts { get; set; }

        /// <summary>
        /// Chooses between the software-update location and a location the user gives.
        /// </summary>
        SettingType LocationType { get; set; }

        string UserName { get; set; }
        string Password { get; set; }
        string DomainName { get; set; }
    }
}
