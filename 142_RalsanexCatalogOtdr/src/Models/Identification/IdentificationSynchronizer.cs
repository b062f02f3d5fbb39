/*
 * Moves identification data between OTDR traces and auto-naming field configuration lists, where
 * each inner list of fields belongs to the trace at the same index. GetCurrent builds a list
 * through ConfigBuilder and fills each field's value from its trace. Save runs the other way,
 * writing field values back into the trace's job, cable, fiber and custom-ID data. Synchronize
 * copies filename and increment settings from a reference list by matching field IDs, and
 * UpdateSupportProperties takes field 5 out of filename generation. The private helpers look
 * fields up by ID, and skip the field or return null when an ID is absent.
 */
namespace Ralsanex.Catalog.Otdr.Models.Identification
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;

	using Ralsanex.Kernos;
	using Ralsanex.Kernos.Optical;
	using Ralsanex.Catalog.Optical;
	using Ralsanex.Catalog.Optical.Model.AutoNaming;
	using Ralsanex.Catalog.Otdr.Optical;
	using Ralsanex.Otdr;
	using Ralsanex.Otdr.SignalProcessing;
	using Properties = Ralsanex.Otdr.Globalization.Properties;

	[System.CLSCompliant(false)]
	public static class IdentificationSynchronizer
	{
		/// <summary>
		/// For every per-trace list, the field with ID 5 (the one GetCurrent fills from
		/// JobInformation.Comment) is excluded from filename generation and gets its
		/// ReadOnlyIncludeInFilename flag set; lists without that field are skipped.
		/// </summary>
		public static void UpdateSupportProperties(AutoNamingCustomIDConfigurationList configList)
		{
			foreach (List<AutoNamingCustomIDConfiguration> configs in configList.AutoNamingCustomIDConfigurationsLists)
			{
				AutoNamingCustomIDConfiguration config = configs.FirstOrDefault(c => c.ID == 5 /*Comment*/);
				if (config == null)
				{
					continue;
				}
				config.ReadOnlyIncludeInFilename = true;
				config.IncludeInFileNameGeneration = false;
			}
		}

		/// <summary>
		/// Does nothing when either list is null. Each field is matched by ID against the reference
		/// list's flat AutoNamingCustomIDConfigurations, so a field ID that appears in several
		/// per-trace lists gets the same reference settings in each. Fields with no match are left
		/// alone by CopyConfig.
		/// </summary>
		public static void Synchronize(AutoNamingCustomIDConfigurationList configList, AutoNamingCustomIDConfigurationList refConfigList)
		{
			if (configList == null || refConfigList == null)
			{
				return;
			}

			configList.Separator = refConfigList.Separator;

			// AutoIncrement is copied only when the target list's Id is 2; in other lists each
			// field keeps its own AutoIncrement.
			bool copyAutoIncrement = (configList.Id == 2);
			foreach (List<AutoNamingCustomIDConfiguration> configs in configList.AutoNamingCustomIDConfigurationsLists)
			{
				foreach (AutoNamingCustomIDConfiguration config in configs)
				{
					CopyConfig(config, refConfigList.AutoNamingCustomIDConfigurations.FirstOrDefault(c => c.ID == config.ID), copyAutoIncrement);
				}
			}
		}

		/// <summary>
		/// Copies the filename flag and the increment start, stop, step and Level. Value and Name
		/// are not touched, so data already entered survives a synchronize.
		/// </summary>
		private static void CopyConfig(AutoNamingCustomIDConfiguration config, AutoNamingCustomIDConfiguration refConfig, bool copyAutoIncrement)
		{
			if (config == null || refConfig == null)
			{
				return;
			}

			config.IncludeInFileNameGeneration = refConfig.IncludeInFileNameGeneration;
			config.CustomIDConfiguration.IncrementStart = refConfig.CustomIDConfiguration.IncrementStart;
			config.CustomIDConfiguration.IncrementStop = refConfig.CustomIDConfiguration.IncrementStop;
			config.CustomIDConfiguration.IncrementStep = refConfig.CustomIDConfiguration.IncrementStep;
			config.CustomIDConfiguration.Level = refConfig.CustomIDConfiguration.Level;

            if (copyAutoIncrement)
            {
				config.CustomIDConfiguration.AutoIncrement = refConfig.CustomIDConfiguration.AutoIncrement;
			}
		}

		/// <summary>
		/// Trace i is paired with per-trace list i, and the loop stops at the shorter of the two,
		/// so extra traces or extra lists get no values. Fields missing from a list are skipped by
		/// ApplyValue.
		/// </summary>
		public static AutoNamingCustomIDConfigurationList GetCurrent(SinglePulseTrace[] singlePulseTraces, bool isDorlerex, bool isSaved)
		{
			if (singlePulseTraces == null)
			{
				throw new ArgumentNullException("singlePulseTraces");
			}

			AutoNamingCustomIDConfigurationList configList = ConfigBuilder.CreateCurrentConfig(singlePulseTraces, isDorlerex, isSaved);

			for (int traceIndex = 0; traceIndex < singlePulseTraces.Length && traceIndex < configList.AutoNamingCustomIDConfigurationsLists.Count; traceIndex++)
			{
				List<AutoNamingCustomIDConfiguration> configs = configList.AutoNamingCustomIDConfigurationsLists[traceIndex];

				SinglePulseTrace trace = singlePulseTraces[traceIndex];

				if (trace.JobInformation != null)
				{
					ApplyValue(configs, 0, trace.JobInformation.Id);
					ApplyValue(configs, 1, trace.JobInformation.CompanyName);
					ApplyValue(configs, 2, trace.JobInformation.CustomerName);
					ApplyValue(configs, 5, trace.JobInformation.Comment);
				}

				ApplyValue(configs, 3, trace.OperatorA);
				ApplyValue(configs, 4, trace.OperatorB);

				if (trace.FiberInformation != null)
				{
					// Only BToA yields the B-to-A text; any other direction is written as the
					// A-to-B text. The casts compare the two enums by their integer values.
					ApplyValue(configs, 10, (int)trace.FiberInformation.LocationsDirection == (int)LocationsDirection.BToA ? new TraceDirectionItems(LocationsDirection.BToA).ToString() : new TraceDirectionItems(LocationsDirection.AToB).ToString());
				}

				// When the trace carries custom IDs, custom ID numbers 1 to Count are filled by
				// name from that list; with 3 custom IDs, numbers 1, 2 and 3 are looked up.
				// Otherwise the cable ID, fiber ID and location fields are found by their
				// invariant names and filled from CableInformation and FiberInformation.
				if (trace.CustomIDList != null && trace.CustomIDList.Count > 0)
				{
					for (int i = 1; i <= trace.CustomIDList.Count; i++)
					{
						ApplyCustomIDValue(configs, i, trace);
					}
				}
				else
				{
					AutoNamingCustomIDConfiguration config = null;

					config = configs.FirstOrDefault(c => c.CustomIDConfiguration.Name == Properties.Resources.INVARIANT_CABLE_ID);
					if (config != null && trace.CableInformation != null)
					{
						// Here CableInformation and FiberInformation are read only when present,
						// like JobInformation above.
						config.CustomIDConfiguration.Value = trace.CableInformation.Id;
					}

					config = configs.FirstOrDefault(c => c.CustomIDConfiguration.Name == Properties.Resources.INVARIANT_FIBER_ID);
					if (config != null && trace.FiberInformation != null)
					{
						config.CustomIDConfiguration.Value = trace.FiberInformation.Id;
					}

					config = configs.FirstOrDefault(c => c.CustomIDConfiguration.Name == Properties.Resources.INVARIANT_LOCATION_A);
					if (config != null && trace.FiberInformation != null)
					{
						config.CustomIDConfiguration.Value = trace.FiberInformation.LocationA;
					}

					config = configs.FirstOrDefault(c => c.CustomIDConfiguration.Name == Properties.Resources.INVARIANT_LOCATION_B);
					if (config != null && trace.FiberInformation != null)
					{
						config.CustomIDConfiguration.Value = trace.FiberInformation.LocationB;
					}
				}

				// The custom-filename entry is matched by name, ignoring case, and its value goes
				// to field 11. Field 11 is set to an empty string if there is no list or no such
				// entry.
				CustomID cid = trace.CustomIDList == null ? null : trace.CustomIDList.FirstOrDefault(c => string.Equals(c.Name, Properties.Resources.INVARIANT_CUSTOM_FILENAME, StringComparison.OrdinalIgnoreCase));
				ApplyValue(configs, 11, cid == null ? string.Empty : cid.Value);

				string testWavelength = string.Empty;
				string testPulseWidth = string.Empty;

				int index = 0;

				// Wavelength and pulse text lists every trace in the array, not only the current
				// one, joined with "; " and with no trailing separator, e.g. "w1; w2; w3" for
				// three traces. Every per-trace list therefore gets the same text.
				foreach (SinglePulseTrace t in singlePulseTraces)
				{
						testWavelength += OtdrFormatter.CurrentFormatter.FormatWavelengthExactOrNot(t, true);
						testPulseWidth += OtdrFormatter.CurrentFormatter.FormatPulse(t.Pulse, true);
						if (index < singlePulseTraces.Length - 1)
						{
							testWavelength += "; ";
							testPulseWidth += "; ";
						}

						index++;
				}

				ApplyValue(configs, 12, testWavelength);
				ApplyValue(configs, 13, testPulseWidth);

				// The index is reset because the duration loop reuses it for its separator check.
				index = 0;
				string testDurationValue = OtdrFormatter.CurrentFormatter.FormatDuration(trace.Duration);
				// When the array has traces, the single-trace value is replaced by the durations
				// of all traces, joined like the wavelengths. The first trace in real-time mode
				// replaces the whole text with the REALTIME resource and ends the loop, which
				// drops any durations already added.
				if (singlePulseTraces.Length > 0)
				{
						testDurationValue = string.Empty;
						foreach (SinglePulseTrace t in singlePulseTraces)
						{
								if (t.RealTime)
								{
									testDurationValue = Properties.Resources.REALTIME;
									break;
								}

								testDurationValue += OtdrFormatter.CurrentFormatter.FormatDuration(t.Duration);
								if (index < singlePulseTraces.Length - 1)
								{
									testDurationValue += "; ";
								}

								index++;
						}
				}

				ApplyValue(configs, 14, testDurationValue);

				ApplyValue(configs, 15, trace.UnitA.SerialNumber);

				ApplyValue(configs, 17, trace.UnitA.ModelName);

				// Field 16 gets the last calibration date, formatted to UTC, only when the cast of
				// UnitA succeeds; otherwise it keeps the value the list already held.
				Module7000DInformation dorlerexInfo = trace.UnitA as Module7000DInformation;

				if (dorlerexInfo != null)
				{
					ApplyValue(configs, 16, OtdrFormatter.CurrentFormatter.FormatDateToUtc(dorlerexInfo.LastCalibrationDate));
				}

				// The analysis-version field ID is mapped through AutoNamingFieldsDictionary
				// rather than fixed, and its text is built by GetAnalysisVersion from this trace.
				string analysisVersion = GetAnalysisVersion(trace, string.Empty);
				ApplyCustomValue(configs, OtdrAutoNamingFields.AnalysisSoftwareVersion, analysisVersion);
			}

			return configList;
		}

		/// <summary>
		/// Writes each per-trace list back into the trace at the same index, over the shorter of
		/// the two. Missing job, cable and fiber objects are created first so the assignments below
		/// have targets. A field absent from the list comes back as null from GetValue and
		/// overwrites the trace value with null.
		/// </summary>
		public static void Save(AutoNamingCustomIDConfigurationList configList, SinglePulseTrace[] singlePulseTraces, bool isSaved)
		{
			for (int traceIndex = 0; traceIndex < configList.AutoNamingCustomIDConfigurationsLists.Count && traceIndex < singlePulseTraces.Length; traceIndex++)
			{
				List<AutoNamingCustomIDConfiguration> configs = configList.AutoNamingCustomIDConfigurationsLists[traceIndex];
				SinglePulseTrace trace = null;
				if (traceIndex < singlePulseTraces.Length)
				{
					trace = singlePulseTraces[traceIndex];
				}

				// Lists beyond the trace count are left untouched.
				if (trace.JobInformation == null)
				{
					trace.JobInformation = new JobInformation();
				}
				if (trace.CableInformation == null)
				{
					trace.CableInformation = new CableInformation();
				}
				if (trace.FiberInformation == null)
				{
					trace.FiberInformation = new FiberInformation();
				}

				trace.JobInformation.Id = GetValue(configs, 0);
				trace.JobInformation.CompanyName = GetValue(configs, 1);
				trace.JobInformation.CustomerName = GetValue(configs, 2);
				trace.OperatorA = GetValue(configs, 3);
				trace.OperatorB = GetValue(configs, 4);
				trace.JobInformation.Comment = GetValue(configs, 5);
				// Only text that matches the A-to-B label, ignoring case, gives AToB. Any other
				// text, including null from a missing field 10, gives BToA.
				trace.FiberInformation.LocationsDirection = string.Compare(GetValue(configs, 10), new TraceDirectionItems(LocationsDirection.AToB).ToString(), StringComparison.OrdinalIgnoreCase) == 0 ? LocationsDirection.AToB : LocationsDirection.BToA;

				CustomIDCollection cidList = new CustomIDCollection();
				CustomIDConfigurationCollection cidConfigs = new CustomIDConfigurationCollection();

				// Custom IDs 1 to 5 are collected. For the list whose Id is 2 the stored Value is
				// used; for other lists the value comes from the field's GetValue(true, false).
				for (int traceIndex2 = 1; traceIndex2 <= 5; traceIndex2++)
				{
					AutoNamingCustomIDConfiguration config2 = FindCustomIDConfig(configs, traceIndex2);
					if (config2 != null)
					{
						string cidValue = string.Empty;
						if (configList.Id == 2)
						{
							cidValue = config2.CustomIDConfiguration.Value;
						}
						else
						{
							cidValue = GetValue(config2);
						}

						cidList.Add(new CustomID()
						{
							Name = config2.CustomIDConfiguration.Name,
							Value = cidValue,
							Level = config2.CustomIDConfiguration.Level
						});

						// A clone is stored rather than the list's own configuration object.
						CustomIDConfiguration cidConfig = (CustomIDConfiguration)config2.CustomIDConfiguration.Clone();
						cidConfigs.Add(cidConfig);

						// Custom IDs with the built-in cable, fiber and location names are also
						// mirrored into CableInformation and FiberInformation. This is the reverse
						// of the fallback in GetCurrent.
						if (config2.CustomIDConfiguration.Name == Properties.Resources.INVARIANT_FIBER_ID)
						{
							trace.FiberInformation.Id = cidValue;
						}
						else if (config2.CustomIDConfiguration.Name == Properties.Resources.INVARIANT_CABLE_ID)
						{
							trace.CableInformation.Id = cidValue;
						}
						else if (config2.CustomIDConfiguration.Name == Properties.Resources.INVARIANT_LOCATION_A)
						{
							trace.FiberInformation.LocationA = cidValue;
						}
						else if (config2.CustomIDConfiguration.Name == Properties.Resources.INVARIANT_LOCATION_B)
						{
							trace.FiberInformation.LocationB = cidValue;
						}
					}
				}

				// Field 11 is stored as the custom-filename custom ID, the entry that GetCurrent
				// reads back into field 11.
				AutoNamingCustomIDConfiguration config3 = FindConfig(configs, 11);
				if (config3 != null)
				{
					cidList.Add(new CustomID()
					{
						Name = Properties.Resources.INVARIANT_CUSTOM_FILENAME,
						Value = config3.CustomIDConfiguration.Value,
						Level = config3.CustomIDConfiguration.Level
					});
					cidConfigs.Add(config3.CustomIDConfiguration.Clone() as CustomIDConfiguration);
				}

				// CustomIDList is replaced as a whole, so custom IDs not rebuilt above are dropped
				// from the trace.
				trace.CustomIDList = cidList;

				// The configuration collection is written only when isSaved is false; a saved
				// trace keeps its existing CustomIDConfigurationList.
				if (!isSaved)
				{
					trace.CustomIDConfigurationList = cidConfigs;
				}

			}
		}

		/// <summary>
		/// With a trace, the text starts as its stored AnalysisVersion and the version info comes
		/// from the trace. Without a trace, the file and informational versions are read from the
		/// assembly that contains EventAnalysis, and an attribute whose text does not parse as a
		/// Version leaves that part unset.
		/// </summary>
		public static string GetAnalysisVersion(Trace trc, string defaultValue)
		{
			string res = defaultValue;
			AssemblyInformation info;

			if (trc != null)
			{
				res = trc.SoftwareContext.AnalysisVersion;
				info = trc.GetAnalysisVersion();
			}
			else
			{
				info = new AssemblyInformation();

				Assembly assemblyRef = typeof(EventAnalysis).Assembly;
				object[] attributes = assemblyRef.GetCustomAttributes(false);
				foreach (object attribute in attributes)
				{
					if (string.Equals("System.Reflection.AssemblyFileVersionAttribute", attribute.GetType().FullName, StringComparison.OrdinalIgnoreCase))
					{
						try
						{
							Version version1 = new Version((string)attribute.GetType().GetProperty("Version").GetValue(attribute, null));
							info.FileVersion = version1;
						}
						catch (System.Exception)
						{
						}
					}
					else if (string.Equals("System.Reflection.AssemblyInformationalVersionAttribute", attribute.GetType().FullName, StringComparison.OrdinalIgnoreCase))
					{
						try
						{
							Version version2 = new Version((string)attribute.GetType().GetProperty("InformationalVersion").GetValue(attribute, null));
							info.ProductVersion = version2;
						}
						catch (System.Exception)
						{
						}
					}
				}
			}

			if (info != null)
			{
				string productVer = trc == null ? "1.0" : string.Empty;

				string fileVer = "1.0";

				if (info.ProductVersion != null)
				{
					if (info.ProductVersion.Major == 0 && info.ProductVersion.Minor == 0)
					{
						productVer = string.Empty;
					}
					else
					{
						productVer = info.ProductVersion.ToString(2);
					}
				}

				if (info.FileVersion != null)
				{
					fileVer = info.FileVersion.ToString();
				}

				res = string.Format("OTDR {0} ({1})", productVer, fileVer);
			}

			return res;
		}

		/// <summary>
		/// The OTDR field enum is translated to the application-specific ID before the ordinary
		/// lookup.
		/// </summary>
		private static void ApplyCustomValue(List<AutoNamingCustomIDConfiguration> configList, OtdrAutoNamingFields otdrField, string value)
		{
			int appId = AutoNamingFieldsDictionary.GetAppSpecificFieldId((int)otdrField);
			ApplyValue(configList, appId, value);
		}

		private static void ApplyValue(List<AutoNamingCustomIDConfiguration> configList, int fieldId, string value)
		{
			AutoNamingCustomIDConfiguration config = FindConfig(configList, fieldId);
			if (config == null)
			{
				return;
			}
			config.CustomIDConfiguration.Value = value;
		}

		/// <summary>
		/// Matches the trace's custom ID by exact, case-sensitive name, and a field with no match
		/// is set to an empty string. The caller only calls this when CustomIDList is non-null.
		/// </summary>
		private static void ApplyCustomIDValue(List<AutoNamingCustomIDConfiguration> configList, int customIDNumber, Trace trace)
		{
			AutoNamingCustomIDConfiguration config = FindCustomIDConfig(configList, customIDNumber);
			if (config == null)
			{
				return;
			}
			CustomID cid = trace.CustomIDList.FirstOrDefault(c => c.Name == config.CustomIDConfiguration.Name);

			config.CustomIDConfiguration.Value = cid == null ? string.Empty : cid.Value;
		}

		/// <summary>
		/// Reading counterpart of ApplyCustomValue, using the same ID translation.
		/// </summary>
		private static string GetCustomValue(List<AutoNamingCustomIDConfiguration> configList, OtdrAutoNamingFields otdrField)
		{
			int appId = AutoNamingFieldsDictionary.GetAppSpecificFieldId((int)otdrField);
			return GetValue(configList, appId);
		}

		private static string GetValue(List<AutoNamingCustomIDConfiguration> configList, int fieldId)
		{
			return GetValue(FindConfig(configList, fieldId));
		}

		/// <summary>
		/// Returns null for a missing field; otherwise the value comes from the field's own
		/// GetValue(true, false).
		/// </summary>
		private static string GetValue(AutoNamingCustomIDConfiguration config)
		{
			if (config == null)
			{
				return null;
			}

			return config.GetValue(true, false);
		}

		/// <summary>
		/// Custom ID numbers are offset by 10000 before mapping to an application-specific field
		/// ID, so custom ID 2 is looked up as 10002.
		/// </summary>
		private static AutoNamingCustomIDConfiguration FindCustomIDConfig(List<AutoNamingCustomIDConfiguration> configList, int customIDNumber)
		{
			return FindConfig(configList, AutoNamingFieldsDictionary.GetAppSpecificFieldId(10000 + customIDNumber));
		}

		/// <summary>
		/// Returns the first field with a matching ID, or null when no field matches.
		/// </summary>
		private static AutoNamingCustomIDConfiguration FindConfig(List<AutoNamingCustomIDConfiguration> configList, int fieldId)
		{
			return configList.FirstOrDefault(x => x.ID == fieldId);
		}
	}
}
