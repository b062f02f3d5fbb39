/*
 * Persists a per-user string dictionary named Credentials through .NET application settings,
 * serialised as binary, with an empty default.
 */
using System.Collections.Generic;
using System.Configuration;

namespace Ralsanex.FastReporter.ElvoNix.Classes
{
  public class CustomUserSettings : ApplicationSettingsBase
  {
    [UserScopedSetting]
    [DefaultSettingValue("")]
    [SettingsSerializeAs(SettingsSerializeAs.Binary)]
    public Dictionary<string, string> Credentials
    {
      get { return ((Dictionary<string, string>)this["Credentials"]); }
      set { this["Credentials"] = value; }
    }

  }
}
