/*
 * Builds and repairs the auto-naming field lists for the Next and Current acquisitions, all from
 * one field builder, CreateDictionary. A static template, NextDictionary, is built once without
 * custom IDs and is the reference every Next list is checked against. A Next list whose field
 * count, field ids or read-only flags differ from it is replaced by a fresh default Next list,
 * which gets the old per-field settings only in the id and read-only case. Current lists hold one
 * field list per trace, named from that trace's custom IDs. Callers must keep the list returned by
 * SetDefaultConfiguration and ValidateNextConfigWithTestParameters, as it may be a new object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Otdr.Optical;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Globalization.Properties;

namespace Ralsanex.Catalog.Otdr.Models.Identification
{
	[CLSCompliant(false)]
	public class ConfigBuilder
	{
		/// <summary>
		/// Built once with no custom IDs; its field ids, count and read-only flags define a valid
		/// Next list, and its fields are the defaults handed to the reset calls.
		/// </summary>
		private static readonly AutoNamingFieldsDictionary NextDictionary;

		static ConfigBuilder()
		{
			NextDictionary = CreateDictionary(null);
		}

		public static void IdentifyAsNextConfig(AutoNamingCustomIDConfigurationList configurationList)
		{
			configurationList.Id = (int)ConfigListId.Next;
			configurationList.DisplayedName = Resources.NEXT_ACQUISITION;
		}

		#region Create Config
		/// <summary>
		/// Builds a default Next list: increments and increment formatting on, file extension
		/// chosen by isDorlerex, and fields from a new dictionary without custom IDs.
		/// </summary>
		public static AutoNamingCustomIDConfigurationList CreateNextConfig(bool isDorlerex, bool copyDirection)
		{
			var nextConfig = new AutoNamingCustomIDConfigurationList
			{
				SupportIncrement = true,
				SupportIncrementFormatting = true
			};

			nextConfig.FileExtension = isDorlerex ? Resources.INVARIANT_OTDR_EXTENSION_WITH_POINT : Resources.INVARIANT_OTDR_BELLCORE_EXTENSION_WITH_POINT;

			IdentifyAsNextConfig(nextConfig);

			// A fresh dictionary is built, so every next config built here holds its own field
			// objects and the shared template stays untouched.
			ApplyDictionary(nextConfig.AutoNamingCustomIDConfigurations, CreateDictionary(null));

			// The return value of this call is discarded and nextConfig itself is returned, so
			// only changes made in place on nextConfig take effect.
			SetDefaultConfiguration(nextConfig, false, isDorlerex, copyDirection, false);

			return nextConfig;
		}

		/// <summary>
		/// Builds the Current list with one field list per trace, each from a dictionary built from
		/// that trace's own custom IDs. Increments are read-only and supported only while the
		/// acquisition is unsaved. An empty trace array gives no lists and no independent fields.
		/// </summary>
		public static AutoNamingCustomIDConfigurationList CreateCurrentConfig(SinglePulseTrace[] singlePulseTraces, bool isDorlerex, bool isSaved)
		{
			var currentConfig = new AutoNamingCustomIDConfigurationList
			{
				Id = (int)ConfigListId.Current,
				DisplayedName = Resources.CURRENT_ACQUISITION,
				SupportIncrement = !isSaved,
				ReadOnlyIncrement = true,
				FileExtension = isDorlerex ? Resources.INVARIANT_OTDR_EXTENSION_WITH_POINT : Resources.INVARIANT_OTDR_BELLCORE_EXTENSION_WITH_POINT
			};

			var independantValueFields = new List<int>();

			currentConfig.AutoNamingCustomIDConfigurationsLists.Clear();

			foreach (var singlePulseTrace in singlePulseTraces)
			{
				var autoNamingConfigurationList = new List<AutoNamingCustomIDConfiguration>();

				currentConfig.AutoNamingCustomIDConfigurationsLists.Add(autoNamingConfigurationList);

				AutoNamingFieldsDictionary dictionary = CreateDictionary(singlePulseTrace.CustomIDList);

				ApplyDictionary(autoNamingConfigurationList, dictionary);

				foreach (var fieldId in dictionary.Fields.Keys)
				{
					// Collects each id above the app-specific id for 10000 only once, so three
					// traces sharing the same slot ids still add each id a single time.
					if (fieldId > AutoNamingFieldsDictionary.GetAppSpecificFieldId(10000)
						&& !independantValueFields.Contains(fieldId))
					{
						independantValueFields.Add(fieldId);
					}
				}
			}

			currentConfig.IndependantValueFields = independantValueFields;

			return currentConfig;
		}

		/// <summary>
		/// Resets a list to the template defaults according to its Id. setDefaultOnlyOnDefaultFiled
		/// picks SetDefaultFieldsConfiguration over the full SetDefaultConfiguration. In the
		/// Current branch translate, isDorlerex and copyDirection are not used.
		/// </summary>
		public static AutoNamingCustomIDConfigurationList SetDefaultConfiguration(
			AutoNamingCustomIDConfigurationList configurationList,
			bool translate,
			bool isDorlerex,
			bool copyDirection,
			bool setDefaultOnlyOnDefaultFiled)
		{
			if (configurationList.Id == (int)ConfigListId.Current)
			{
				// Save autonaming configuration 
				bool? readOnlyValue = null;
				bool? useComboBoxInValueField = null;
				// The app-specific field 10 is read before the reset because the reset overwrites
				// its flags; if the field is absent, the flags stay null and nothing is restored.
				AutoNamingCustomIDConfiguration dirConfig = configurationList.AutoNamingCustomIDConfigurations.FirstOrDefault(c => c.ID == AutoNamingFieldsDictionary.GetAppSpecificFieldId(10));
				if (dirConfig != null)
				{
					readOnlyValue = dirConfig.ReadOnlyValue;
					useComboBoxInValueField = dirConfig.UseComboBoxInValueField;
				}

				if (setDefaultOnlyOnDefaultFiled)
				{
					configurationList.SetDefaultFieldsConfiguration(NextDictionary.Fields.Values.ToList());
				}
				else
				{
					configurationList.SetDefaultConfiguration(NextDictionary.Fields.Values.ToList());
				}

				// Restore autonaming configuration
				dirConfig = configurationList.AutoNamingCustomIDConfigurations.FirstOrDefault(c => c.ID == AutoNamingFieldsDictionary.GetAppSpecificFieldId(10));
				// Looked up again because the reset may replace the field object; a saved flag is
				// restored only when the field exists both before and after the reset.
				if (dirConfig != null)
				{
					if (readOnlyValue != null)
					{
						dirConfig.ReadOnlyValue = readOnlyValue.Value;
					}
					if (useComboBoxInValueField != null)
					{
						dirConfig.UseComboBoxInValueField = useComboBoxInValueField.Value;
					}
				}

				foreach (var config in configurationList.AutoNamingCustomIDConfigurations)
				{
					if (config.DefaultCustomIDConfiguration != null)
					{
						config.DefaultCustomIDConfiguration.AutoIncrement = false;
					}
				}
			}
			else
			{
				// A count that differs from the template, such as a saved list with one field
				// fewer, is not repaired: a new default Next list is returned, none of the old
				// settings are copied, and translate is not applied.
				if (configurationList.AutoNamingCustomIDConfigurations.Count != NextDictionary.Fields.Count)
				{
					return CreateNextConfig(isDorlerex, copyDirection);
				}

				configurationList = ValidateNextConfigWithTestParameters(configurationList, isDorlerex, copyDirection);

				if (setDefaultOnlyOnDefaultFiled)
				{
					configurationList.SetDefaultFieldsConfiguration(NextDictionary.Fields.Values.ToList());
				}
				else
				{
					configurationList.SetDefaultConfiguration(NextDictionary.Fields.Values.ToList());
				}

				if (translate)
				{
					TranslateConfigList(configurationList);
				}
			}

			return configurationList;
		}

		/// <summary>
		/// Checks the fields in order and stops at the first one whose id is missing from the
		/// template or whose ReadOnlyValue differs from it. That triggers a rebuild: a cloned
		/// default Next list gets its default fields set, and CopyConfig then moves the old
		/// settings into it by id. If every field passes, the same list is returned with only its
		/// file extension updated for isDorlerex.
		/// </summary>
		public static AutoNamingCustomIDConfigurationList ValidateNextConfigWithTestParameters(AutoNamingCustomIDConfigurationList configurationList, bool isDorlerex, bool copyDirection)
		{
			foreach (var config in configurationList.AutoNamingCustomIDConfigurations)
			{
				if (!NextDictionary.Fields.ContainsKey(config.ID) || NextDictionary.Fields[config.ID].ReadOnlyValue != config.ReadOnlyValue)
				{
					AutoNamingCustomIDConfigurationList newConfigurationList = CreateNextConfig(isDorlerex, copyDirection).Clone() as AutoNamingCustomIDConfigurationList;

					newConfigurationList.SetDefaultFieldsConfiguration(NextDictionary.Fields.Values.ToList());

					CopyConfig(configurationList, newConfigurationList, copyDirection);

					return newConfigurationList;
				}
			}

			configurationList.FileExtension = isDorlerex ? Resources.INVARIANT_OTDR_EXTENSION_WITH_POINT : Resources.INVARIANT_OTDR_BELLCORE_EXTENSION_WITH_POINT;

			return configurationList;
		}

		/// <summary>
		/// Matches fields by ID, so fields found only in the new list keep their defaults and
		/// fields found only in the old list are dropped. The value of app-specific field 10 is
		/// copied only when copyDirection is true.
		/// </summary>
		private static void CopyConfig(AutoNamingCustomIDConfigurationList configurationList, AutoNamingCustomIDConfigurationList newConfigurationList, bool copyDirection)
		{
			foreach (var newConfig in newConfigurationList.AutoNamingCustomIDConfigurations)
			{
				AutoNamingCustomIDConfiguration config = configurationList.AutoNamingCustomIDConfigurations.FirstOrDefault(c => c.ID == newConfig.ID);

				if (config != null)
				{
					newConfig.CurrentIncrement = config.CurrentIncrement;
					newConfig.IncludeInFileNameGeneration = config.IncludeInFileNameGeneration;

					newConfig.CustomIDConfiguration.AutoIncrement = config.CustomIDConfiguration.AutoIncrement;
					newConfig.CustomIDConfiguration.IncrementStart = config.CustomIDConfiguration.IncrementStart;
					newConfig.CustomIDConfiguration.IncrementStep = config.CustomIDConfiguration.IncrementStep;
					newConfig.CustomIDConfiguration.IncrementStop = config.CustomIDConfiguration.IncrementStop;

					newConfig.CustomIDConfiguration.Name = config.CustomIDConfiguration.Name;
					newConfig.CustomIDConfiguration.Level = config.CustomIDConfiguration.Level;

					newConfig.IncrementFormat = config.IncrementFormat;

					if (copyDirection || config.ID != AutoNamingFieldsDictionary.GetAppSpecificFieldId(10))
					{
						newConfig.CustomIDConfiguration.Value = config.CustomIDConfiguration.Value;
					}
				}
			}
			newConfigurationList.Separator = configurationList.Separator;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Builds the fields in a fixed order: standard fields, then five custom-ID slots at
		/// app-specific ids 10001 to 10005, then the measurement and module fields, and last a
		/// read-only field at app-specific id 18.
		/// </summary>
		private static AutoNamingFieldsDictionary CreateDictionary(CustomIDCollection customIDList)
		{
			var autoContractIdDefault = Resources.INVARIANT_NONE;

			var autoNamingFields = new AutoNamingFieldsDictionary(40);

			autoNamingFields.AddJobId();
			autoNamingFields.AddCompany();
			autoNamingFields.AddCustomer();
			autoNamingFields.AddOperatorA();
			autoNamingFields.AddOperatorB();
			autoNamingFields.AddComment(false);

			var customIdListMenu = new List<object> 
				{
					Resources.INVARIANT_OLT,
					Resources.INVARIANT_ONT,
					Resources.INVARIANT_FDH,
					Resources.INVARIANT_DROP_TERMINAL,
					Resources.INVARIANT_SPLITTER,
					Resources.INVARIANT_CABLE_ID,
					Resources.INVARIANT_FIBER_ID,
					Resources.INVARIANT_LOCATION,
					Resources.INVARIANT_LOCATION_A,
					Resources.INVARIANT_LOCATION_B,
					Resources.NONE
				};

			if (customIDList != null && customIDList.Count > 0)
			{
				// There are always five slots: entries past the fifth are ignored, and a missing
				// or unnamed entry gets the none label. Example: entries named A1 and an empty
				// name give slot 10001 the name A1 and slots 10002 to 10005 the none label.
				for (int customIDPosition = 0; customIDPosition < 5; customIDPosition++)
				{
					AutoNamingCustomIDConfiguration autoNamingCustomID;

					CustomID customID = null;

					if (customIDPosition < customIDList.Count)
					{
						customID = customIDList[customIDPosition];
					}

					autoNamingCustomID = AutoNamingCustomIDConfiguration.CreateDefault(customID == null || String.IsNullOrEmpty(customID.Name) ? autoContractIdDefault : customID.Name, 40);

					autoNamingFields.AddAppSpecificConfig(10000 + customIDPosition + 1, autoNamingCustomID, true, customIdListMenu, 15);
				}
			}
			else
			{
				// With no custom IDs, default slots are used: cable, fiber, location A, location B
				// and a none-named slot, each stopping its increment at 999. Only the fiber slot
				// passes true and starts with a fiber value.
				var autoContractCableIdField = AutoNamingCustomIDConfiguration.CreateWithDefaultIncrement(Resources.INVARIANT_CABLE_ID, 40, false);
				autoContractCableIdField.CustomIDConfiguration.IncrementStop = 999;
				autoNamingFields.AddAppSpecificConfig(10001, autoContractCableIdField, true, customIdListMenu, 15);

				var autoContractFiberIdField = AutoNamingCustomIDConfiguration.CreateWithDefaultIncrement(Resources.INVARIANT_FIBER_ID, 40, true);
				autoContractFiberIdField.CustomIDConfiguration.IncrementStop = 999;
				autoContractFiberIdField.CustomIDConfiguration.Value = Resources.INVARIANT_FIBER;
				autoNamingFields.AddAppSpecificConfig(10002, autoContractFiberIdField, true, customIdListMenu, 15);

				var autoContractLocationAField = AutoNamingCustomIDConfiguration.CreateWithDefaultIncrement(Resources.INVARIANT_LOCATION_A, 40, false);
				autoContractLocationAField.CustomIDConfiguration.IncrementStop = 999;
				autoNamingFields.AddAppSpecificConfig(10003, autoContractLocationAField, true, customIdListMenu, 15);

				var autoContractLocationBField = AutoNamingCustomIDConfiguration.CreateWithDefaultIncrement(Resources.INVARIANT_LOCATION_B, 40, false);
				autoContractLocationBField.CustomIDConfiguration.IncrementStop = 999;
				autoNamingFields.AddAppSpecificConfig(10004, autoContractLocationBField, true, customIdListMenu, 15);

				var autoContractField = AutoNamingCustomIDConfiguration.CreateWithDefaultIncrement(autoContractIdDefault, 40, false);
				autoContractField.CustomIDConfiguration.IncrementStop = 999;
				autoNamingFields.AddAppSpecificConfig(10005, autoContractField, true, customIdListMenu, 15);
			}

			autoNamingFields.AddDirection();
			autoNamingFields.AddCustom();
			autoNamingFields.AddWavelenght();
			autoNamingFields.AddPulse();
			autoNamingFields.AddDuration();
			autoNamingFields.AddModuleSerialNumber();
			autoNamingFields.AddModuleType();
			autoNamingFields.AddModuleCalibrationDate();

			var autoContractAnalysisVersion = AutoNamingCustomIDConfiguration.CreateReadOnly(Resources.ANALYSIS_VERSION);
			autoNamingFields.AddAppSpecificConfig(18, autoContractAnalysisVersion);

			return autoNamingFields;
		}

		/// <summary>
		/// Appends the dictionary's field objects in enumeration order and does not clear the
		/// target list first.
		/// </summary>
		private static void ApplyDictionary(List<AutoNamingCustomIDConfiguration> configurationList, AutoNamingFieldsDictionary dictionary)
		{
			foreach (var item in dictionary.Fields)
			{
				configurationList.Add(item.Value);
			}
		}

		/// <summary>
		/// Refreshes localized names: the list's display name by Id, and the field names for ids 0
		/// to 5, 11 and 12 and for the listed enum fields, which are reset to their default names.
		/// All other fields keep the names the user set.
		/// </summary>
		private static void TranslateConfigList(AutoNamingCustomIDConfigurationList configList)
		{
			switch (configList.Id)
			{
				case (int)ConfigListId.Next:
					configList.DisplayedName = Resources.NEXT_ACQUISITION;
					break;
				case (int)ConfigListId.Current:
					configList.DisplayedName = Resources.CURRENT_ACQUISITION;
					break;
			}

			foreach (var currentConfig in configList.AutoNamingCustomIDConfigurations)
			{
				if (currentConfig.ID < 100)
				{
					if ((currentConfig.ID >= 0 && currentConfig.ID <= 5) || currentConfig.ID == 11 || currentConfig.ID == 12)
					{
						currentConfig.CustomIDConfiguration.Name = currentConfig.DefaultCustomIDConfiguration.Name;
					}
				}
				else
				{
					// Ids from 100 up are offset by 100 before the enum lookup, so id 100 maps to
					// enum value 0.
					var autonamingId = (OtdrAutoNamingFields)(currentConfig.ID - 100);
					switch (autonamingId)
					{
						case OtdrAutoNamingFields.Direction:
						case OtdrAutoNamingFields.Wavelengths:
						case OtdrAutoNamingFields.Pulse:
						case OtdrAutoNamingFields.Environment:
						case OtdrAutoNamingFields.AnalysisSoftwareVersion:
							currentConfig.CustomIDConfiguration.Name = currentConfig.DefaultCustomIDConfiguration.Name;
							break;
					}
				}
			}
		}
		#endregion
	}
}
