/*
 * Persists per-user settings through ApplicationSettingsBase: measurement and field-of-application
 * choices, window column layouts and the UI culture. The collections are stored with binary
 * serialization and the culture as a string. On first run the constructor takes the thread's UI
 * culture and saves it, so CurrentCultureInfo is not null after construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Threading;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.HostApplication.Project_Control;

namespace Ralsanex.FastReporter.HostApplication
{
	internal sealed class CustomSettings : ApplicationSettingsBase
	{
    internal CustomSettings()
    {
      // No default value is declared for the culture, so on first run it reads as null and is
      // seeded here.
      if (CurrentCultureInfo == null)
      {
        CurrentCultureInfo = Thread.CurrentThread.CurrentUICulture;
        Save();
      }
    }
    [UserScopedSetting]
    [SettingsSerializeAs(SettingsSerializeAs.Binary)]
    [DefaultSettingValue("")]
		public Dictionary<SupportedMeasurementTypeInfo, bool> SupportedMeasurements
		{
			get
			{
				return (Dictionary<SupportedMeasurementTypeInfo, bool>)this["SupportedMeasurements"];
			}
			set
			{
				this["SupportedMeasurements"] = value;
			}
		}
    [UserScopedSetting]
		[SettingsSerializeAs(SettingsSerializeAs.Binary)]
    [DefaultSettingValue("")]
		public Dictionary<string, List<ColumnConfiguration>> MeasurementWindowContextMenuDictionary
		{
			get
			{
				return (Dictionary<string, List<ColumnConfiguration>>)this["MeasurementWindowContextMenuDictionary"];
			}
			set
			{
				this["MeasurementWindowContextMenuDictionary"] = value;
			}
		}

    [UserScopedSetting]
		[SettingsSerializeAs(SettingsSerializeAs.Binary)]
    [DefaultSettingValue("")]
		public Hashtable FilesWindowContextMenuDictionary
		{
			get
			{
				return (Hashtable)this["FilesWindowContextMenuDictionary"];
			}
			set
			{
				this["FilesWindowContextMenuDictionary"] = value;
			}
		}
    [UserScopedSetting]
		[SettingsSerializeAs(SettingsSerializeAs.Binary)]
    [DefaultSettingValue("")]
		public List<ColumnConfiguration> FilesWindowColumnSettings
		{
			get
			{
				return (List<ColumnConfiguration>)this["FilesWindowColumnSettings"];
			}
			set
			{
				this["FilesWindowColumnSettings"] = value;
			}
		}
    [UserScopedSetting]
		[SettingsSerializeAs(SettingsSerializeAs.Binary)]
    [DefaultSettingValue("")]
		public Dictionary<FieldOfApplication, bool> SupportedFoa
		{
			get
			{
				return (Dictionary<FieldOfApplication, bool>)this["SupportedFoa"];
			}
			set
			{
				this["SupportedFoa"] = value;
			}
		}
    [UserScopedSetting]
		[SettingsSerializeAs(SettingsSerializeAs.String)]
    // No default value: an empty one makes Mono create an instance, and CultureInfo has no parameterless constructor.
		public CultureInfo CurrentCultureInfo
		{
			get
			{
				return (CultureInfo)this["CurrentCultureInfo"];
			}
			// Neutral cultures are turned into specific ones before storing: for example,
			// "zh-Hans" has two-letter name "zh" and becomes "zh-CN", and "zh-Hant" becomes
			// "zh-TW".
			set
			{
				CultureInfo cultureInfo = value;
				try
				{
					if (cultureInfo.IsNeutralCulture)
					{
						if (cultureInfo.Name == "zh-CHS" || cultureInfo.Name == "zh-Hans")
						{
							cultureInfo = CultureInfo.CreateSpecificCulture(cultureInfo.TwoLetterISOLanguageName + "-CN");
						}
						else if (cultureInfo.Name == "zh-Hant" || cultureInfo.Name == "zh-CHT")
						{
							cultureInfo = CultureInfo.CreateSpecificCulture(cultureInfo.TwoLetterISOLanguageName + "-TW");
						}
						else
						{
							// Other neutral cultures go through CreateSpecificCulture with only
							// the language code, which picks that language's default region.
							cultureInfo = CultureInfo.CreateSpecificCulture(cultureInfo.TwoLetterISOLanguageName);
						}
					}
				}
				catch
				{
					//do nothing
				}
				finally
				{
					this["CurrentCultureInfo"] = cultureInfo;
				}
			}
		}
	}
}
