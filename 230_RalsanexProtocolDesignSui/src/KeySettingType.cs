namespace Ralsanex.Protocol.Design.Sui{

    /// <summary>
    /// Type of key in the Application Settings Table 
    /// index correspond to Application.KeySettingsType in UserSettings
    /// </summary>
    public enum KeySettingType
    {
        /// <summary>
        /// The order must match Application.KeySettingsType in UserSettings, counting from LONG =
        /// 0.
        /// </summary>
        LONG = 0,
        BOOL,
        STRING,
        DOUBLE,
        INT64
    }
}
