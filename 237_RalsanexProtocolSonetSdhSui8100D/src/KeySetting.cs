/*
 * Supplies default values for named settings from a static table. An entry is found by its exact
 * name. Its text value is then converted by its type tag into a boxed bool, double, long, int or
 * string. The string overload of GetDefaultValue runs both steps, so a caller needs only the
 * setting name. The table is the only shared state, and every lookup reads it.
 */
using System;

namespace Ralsanex.Protocol.SonetSdh.Sui8100.Definitions
{
	public class KeySetting
	{
		/// <summary>
		/// Scans the table in order with a case-sensitive ordinal comparison and returns the first
		/// entry whose name matches, so with duplicate names the earlier entry wins; an unknown or
		/// null name returns null.
		/// </summary>
		public static KeySettingData GetDefaultSetting(string keySetting)
		{
			KeySettingData keySettingData = null;

			for(int i = 0 ; i < DefaultKeySettingsData.Length ; i++)
			{
				if(DefaultKeySettingsData[i].KeySetting == keySetting)
				{
					keySettingData = DefaultKeySettingsData[i];
					break;
				}
			}

			return keySettingData;
		}


		/// <summary>
		/// Converts the entry's text value according to its type tag. A tag outside the five cases,
		/// or a value that fails to parse, yields null. The entry passed in must not be null.
		/// </summary>
		public static object GetDefaultValue(KeySettingData keySettingData)
		{
			object defaultValue = null;

			// Only FormatException is caught; an out-of-range number, such as "70000" under BOOL
			// (beyond Int16), raises OverflowException to the caller instead of returning null.
			try
			{
				switch(keySettingData.KeyType)
				{
					case "BOOL":
						// BOOL text is parsed as a 16-bit integer first, so "0" gives false and
						// any other whole number such as "1" or "-3" gives true, while "true"
						// fails to parse and yields null.
						defaultValue = Convert.ToBoolean(Convert.ToInt16(keySettingData.KeyValue));
						break;

					case "DOUBLE":
						// Parsing follows the current culture's number format.
						defaultValue = Convert.ToDouble(keySettingData.KeyValue);
						break;

					case "INT64":
						defaultValue = Convert.ToInt64(keySettingData.KeyValue);
						break;

					case "LONG":
						// LONG maps to a 32-bit int, not a 64-bit long; INT64 is the tag for long
						// values, so callers must unbox to the matching type.
						defaultValue = Convert.ToInt32(keySettingData.KeyValue);
						break;

					case "STRING":
						defaultValue = keySettingData.KeyValue;
						break;
				}
			}

			catch(FormatException)
			{}

			return defaultValue;
		}


		/// <summary>
		/// Combines name lookup and conversion in one call; a name missing from the table gives a
		/// null entry, so the name should be one listed in DefaultKeySettingsData.
		/// </summary>
		public static object GetDefaultValue(string keySettingName)
		{
			return GetDefaultValue(GetDefaultSetting(keySettingName));
		}


		/// <summary>
		/// Each entry is built as name, type tag, persistency flag, value. The field is public and
		/// not readonly, so replacing the array or its elements changes what every later lookup
		/// returns. STRING entries with an empty value return an empty string, not null.
		/// </summary>
		public static KeySettingData[]	DefaultKeySettingsData = new KeySettingData[]
																	{
																		new KeySettingData("PatternTx_UserPatternBinary", "BOOL", "0", "0"),
																		new KeySettingData("PatternRx_UserPatternBinary", "BOOL", "0", "0"),

																		new KeySettingData("SectionOhTx_Timeslot", "INT64", "0", "1"),
																		new KeySettingData("SectionOhTx_Binary", "BOOL", "0", "0"),
																		new KeySettingData("SectionOhRx_Timeslot", "INT64", "0", "1"),								
																		new KeySettingData("SectionOhRx_Binary", "BOOL", "0", "0"),

																		new KeySettingData("LineOhTx_Timeslot", "INT64", "0", "1"),
																		new KeySettingData("LineOhTx_Binary", "BOOL", "0", "0"),
																		new KeySettingData("LineOhRx_Timeslot", "INT64", "0", "1"),
																		new KeySettingData("LineOhRx_Binary", "BOOL", "0", "0"),

																		new KeySettingData("HopOhTx_Binary", "BOOL", "0", "0"),								
																		new KeySettingData("HopOhRx_Binary", "BOOL", "0", "0"),

																		new KeySettingData("LopOhTx_Binary", "BOOL", "0", "0"),								
																		new KeySettingData("LopOhRx_Binary", "BOOL", "0", "0"),

																		new KeySettingData("ClockSync_FrequencyOffsetRxUnit", "LONG", "0", "0"),
																		new KeySettingData("OpticalPortRx_FrequencyOffsetRxUnit", "LONG", "0", "0"),
																		new KeySettingData("ElectricalPortRx_FrequencyOffsetRxUnit", "LONG", "0", "0"),

																		new KeySettingData("Epms_Standard", "LONG", "0", "0"),

																		new KeySettingData("ReportGenerator_JobId", "STRING", "0", "1"),								
																		new KeySettingData("ReportGenerator_Contractor", "STRING", "0", ""),								
																		new KeySettingData("ReportGenerator_Customer", "STRING", "0", ""),
																		new KeySettingData("ReportGenerator_OperatorName", "STRING", "0", ""),
																		new KeySettingData("ReportGenerator_Comment", "STRING", "0", ""),
																		new KeySettingData("ReportGenerator_ReportTitle", "STRING", "0", "Report Title"),
																		new KeySettingData("ReportGenerator_ReportHeader", "STRING", "0", "Northwind Test Instruments Inc."),
																		new KeySettingData("ReportGenerator_SelectedLogo", "STRING", "0", "Dorlerex.jpg"),
																		new KeySettingData("ReportGenerator_ReportFormat", "LONG", "0", "0"),
																		new KeySettingData("ReportGenerator_ViewReport", "BOOL", "0", "0"),

																		new KeySettingData("Tu3OhTx_Binary", "BOOL", "0", "0"),
																		new KeySettingData("Tu3OhRx_Binary", "BOOL", "0", "0"),
														
																		new KeySettingData("VCATDiffDelay_MeasurementUnit", "LONG", "0", "1"),

																		new KeySettingData("SDT_TestPeriodUnit", "LONG", "0", "2"),
																		new KeySettingData("SDT_NoDefectTimeUnit", "LONG", "0", "2"),
																		new KeySettingData("SDT_ServiceDisruptionUnit", "LONG", "0", "2"),

																		new KeySettingData("SuiPreferences_TestTimeDisplay", "LONG", "0", "0"),
																		new KeySettingData("SuiPreferences_TimeFormat", "LONG", "0", "0"),
																		new KeySettingData("SuiPreferences_TimeZone", "LONG", "0", "0"),

																		new KeySettingData("InstalledSoftwarePackage_InstallVersion", "STRING", "0", "-.-.-.-"),
																		new KeySettingData("InstalledSoftwarePackage_SuiVersion", "STRING", "0", "-.-.-.-"),

																		new KeySettingData("ModuleDescription_IPAddress", "STRING", "0", "---.---.---.---"),
																		new KeySettingData("ModuleDescription_SlotId", "STRING", "0", "---")
																	};
	}
}
