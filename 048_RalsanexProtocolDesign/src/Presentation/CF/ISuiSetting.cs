namespace Ralsanex.Protocol.Design.Presentation.CF
{
    /// <summary>
    /// Parameterless handler, so listeners must reread the setting themselves after it changes.
    /// </summary>
    public delegate void SettingChangedEventHandler();

    /// <summary>
    /// A configuration setting that announces its changes.
    /// </summary>
    public interface ISuiSetting
    {
        /// <summary>
        /// Notifies listeners that the configuration setting has changed
        /// </summary>
        event SettingChangedEventHandler SettingChanged;
    }
}
