// The plug-in's user settings (the generated Settings.Designer.cs is not in the tree): the names its files read and
// write, typed as their callers use them, with plain defaults for a first start.
namespace Ralsanex.FastReporter.PPMPlug350.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>The power unit shown, as a <see cref="DisplayPowerUnitEnum"/> value (0: the measurement's own unit).</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DisplayPowerUnit
        {
            get { return ((int)(this["DisplayPowerUnit"])); }
            set { this["DisplayPowerUnit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OpmMfFiberMode
        {
            get { return ((bool)(this["OpmMfFiberMode"])); }
            set { this["OpmMfFiberMode"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PPM350DConfigDefaultPathOpen
        {
            get { return ((string)(this["PPM350DConfigDefaultPathOpen"])); }
            set { this["PPM350DConfigDefaultPathOpen"] = value; }
        }
    }
}
