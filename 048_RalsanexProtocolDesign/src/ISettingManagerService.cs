using System.Xml;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Protocol.Design.Presentation.CF;

/// <summary>
/// Represents the service for handling the SUI Settings of Client Framework
/// </summary>
public interface ISettingManagerService
{
    bool StorePowerUpSetting { get; set; }

    ISuiSetting GetSuiSetting(string settingName);

    ISuiSetting GetSuiSetting(string settingPath, string settingName);

    /// <summary>
    /// Load Setting from Xml document
    /// </summary>
    /// <param name="reader"></param>
    void LoadSetting(XmlReader reader);

    /// <summary>
    /// Save Setting to Xml Document
    /// </summary>
    /// <param name="writer"></param>
    void SaveSetting(XmlWriter writer);

    /// <summary>
    /// Restore the settings stored in the power failure file
    /// </summary>
    void RestorePowerFailureSetting();

    /// <summary>
    /// Reset a specific setting with a specific name.
    /// </summary>
    /// <param name="settingName"></param>
    void ResetSetting(string settingName);

    /// <summary>
    /// Reset the setting
    /// </summary>
    /// <param name="setting"></param>
    void ResetSetting(ISuiSetting setting);

    /// <summary>
    /// Initialize the Sui settings from the settings file of the given application and module.
    /// </summary>
    void InitializeSuiSettings(string applicationName, Address moduleAddress);
    
    // Used to reload default state of the application
    void RestoreDefaultAtStartup(string applicationName, Address moduleAddress);

    // Reset all SUI settings
    void RestoreToDefault();
}
