/*
 * Reads and adjusts the threshold settings of iOLM measurements, which arrive either as a single
 * OlmMeasurement or as an OlmBidirectionalMeasurement. The GetThresholds overloads unwrap the
 * measurement into an OlmMeasurement and a BasicThresholdCollection, and all of them funnel into
 * FetchThresholds. FetchThresholds picks a fill strategy by wavelength: one given wavelength, the
 * wavelengths the measurement used, or the fiber-type lists, falling back to application defaults.
 * The other helpers toggle bidirectional thresholds, decide iCert status and classify threshold
 * items by their resource names.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Value;
using System;
using System.Collections.Generic;
using System.Linq;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.iOLM
{
	public static class OlmThresholdProcessing
	{
		/// <summary>
		/// For a single measurement, stores the unidir flags, then keeps the Bidir set in step with
		/// isChecked. For any other reader, hands the cast to OlmBidirectionalMeasurement to
		/// OlmBaseFileProcessing.
		/// </summary>
		public static void UpdateAdvancedBidirThresholds(IMeasurement item, bool isChecked, bool applyUnidir, bool ignoreUnidir)
		{
			if (item.MeasurementReaderObject is OlmMeasurement)
			{
				OlmMeasurement? iolmMeasurement = item.MeasurementReaderObject as OlmMeasurement;
				if (iolmMeasurement != null)
				{
					iolmMeasurement.Thresholds.ApplyUnidirThreshold = applyUnidir;
					iolmMeasurement.Thresholds.IgnoreUnidirElements = ignoreUnidir;
				}

				var thresholdCollection = GetThresholds(item);

				// Seeds Bidir from the OTDR set when it is empty or the option is on. With
				// isChecked false and Bidir already cleared, this reseeds it, and the else branch
				// below clears it again when SpliceLoss is set.
				if (thresholdCollection.Bidir.Count == 0 || isChecked)
				{
					thresholdCollection.Bidir = thresholdCollection.Otdr.Clone() as BasicThresholdCollection;
				}

				if (thresholdCollection.Bidir[0].SpliceLoss == null)
				{
					// Only the first entry is checked. A missing SpliceLoss is created with
					// Applicable taken from isChecked, and the collection flags are left
					// untouched.
					thresholdCollection.Bidir[0].SpliceLoss = new ThresholdValue() { Applicable = isChecked };
				}
				else
				{
					thresholdCollection.Bidir.ApplyThresholdsOnElementsStatus = isChecked;
					thresholdCollection.ApplyBidirSpecificThreshold = isChecked;

					// Unchecking empties Bidir, so the next call starts from the OTDR set again.
					if (!isChecked)
					{
						thresholdCollection.Bidir.Clear();
					}
				}
			}
			else
			{
				OlmBaseFileProcessing.UpdateValuesInMeasurement(item.MeasurementReaderObject as OlmBidirectionalMeasurement, isChecked, applyUnidir, ignoreUnidir);
			}
		}

		/// <summary>
		/// Starts from the certification flag and can only narrow it. A single measurement of the
		/// config type keeps the flag. Any other measurement also needs a fiber type that is
		/// neither Unknown nor zero or below.
		/// </summary>
		public static bool IsICertMeasurement(IMeasurement item)
		{
			var isiCert = ((IExtendedMeasurementForCertification)item).IsIcertMeasurement;

			if (isiCert)
			{
				if (item.MeasurementReaderObject is OlmMeasurement)
				{
					var iolmMeasurement = item.MeasurementReaderObject as OlmMeasurement;
					if (item.MeasurementType != CommonResources.MeasurementTypeIOLM_Config)
					{
						isiCert = iolmMeasurement.FiberTypes != FiberTypes.Unknown && iolmMeasurement.FiberTypes > 0;
					}
				}
				else
				{
					var iolmMeasurement = item.MeasurementReaderObject as OlmBidirectionalMeasurement;

					// For bidirectional files, only the A-to-B measurement's fiber type decides.
					isiCert = iolmMeasurement.MeasurementAB.FiberTypes != FiberTypes.Unknown && iolmMeasurement.MeasurementAB.FiberTypes > 0;
				}
			}

			return isiCert;
		}

		/// <summary>
		/// For an OlmBdrMeasurement, pairs the A-to-B measurement with the OTDR thresholds of the
		/// bidirectional object itself, not those of MeasurementAB. It then selects through the
		/// Wavelength.Any overload.
		/// </summary>
		public static List<BasicThreshold> GetThresholds(IMeasurement measurement, FiberTypes fiberTypes, string selectedType)
		{
			OlmMeasurement? iolmMeasurement = null;
			BasicThresholdCollection? thresholds = null;

			if (measurement is OlmBdrMeasurement)
			{
				iolmMeasurement = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement)?.MeasurementAB;
				thresholds = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement)?.Thresholds.Otdr;
			}
			else
			{
				iolmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
				thresholds = iolmMeasurement.Thresholds.Otdr;
			}

			return GetThresholds(iolmMeasurement, thresholds, fiberTypes, selectedType);
		}

		/// <summary>
		/// Returns null through the ?. chain when the reader is not of the expected type.
		/// </summary>
		public static Thresholds GetThresholds(IMeasurement measurement)
		{
			if (measurement is OlmBdrMeasurement)
			{
				return (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement)?.MeasurementAB.Thresholds;
			}

			return (measurement.MeasurementReaderObject as OlmMeasurement)?.Thresholds;
		}

		public static List<BasicThreshold> GetThresholds(OlmMeasurement olmMeasure, BasicThresholdCollection thresholds, FiberTypes fiberTypes, double wavelength, string selectedType, bool isAxsMeasurement = false)
		{
			return FetchThresholds(olmMeasure, thresholds, fiberTypes, wavelength, selectedType, isAxsMeasurement);
		}

		public static List<BasicThreshold> GetThresholds(OlmMeasurement olmMeasure, BasicThresholdCollection thresholds, FiberTypes fiberTypes, string selectedType)
		{
			// Passing Wavelength.Any sends selection to the measured wavelengths or fiber types,
			// never one fixed wavelength.
			return FetchThresholds(olmMeasure, thresholds, fiberTypes, Wavelength.Any.Value, selectedType);
		}

		public static List<BasicThreshold> GetThresholds(OlmBidirectionalMeasurement olmMeasure, BasicThresholdCollection thresholds, FiberTypes fiberTypes, string selectedType)
		{
			return FetchThresholds(olmMeasure.MeasurementAB, thresholds, fiberTypes, Wavelength.Any.Value, selectedType);
		}

		private static List<BasicThreshold> FetchThresholds(OlmMeasurement olmMeasure, BasicThresholdCollection thresholds, FiberTypes fiberTypes, double wavelength, string selectedType, bool isAxsMeasurement = false)
		{
			List<BasicThreshold> thresholdList = new List<BasicThreshold>();

			// The list is filled in place, using the wavelengths recorded on the measurement.
			FetchThresholds(olmMeasure, thresholds, fiberTypes, wavelength, thresholdList, olmMeasure.WavelengthsUsed, selectedType, isAxsMeasurement);

			return thresholdList;
		}

		private static void FetchThresholds(OlmMeasurement olmMeasure, BasicThresholdCollection thresholds, FiberTypes fiberTypes, double wavelength, List<BasicThreshold> thresholdList, double[] wavelengthUsed, string selectedType, bool isAxsMeasurement)
		{
			// A concrete wavelength takes priority over the wavelengths actually used.
			if (((Wavelength)wavelength) != Wavelength.Any)
			{
				OtdrOlmThresholdInformation.FillThresholdListForWavelengthAny(olmMeasure, thresholds, fiberTypes, wavelength, thresholdList, isAxsMeasurement);
			}
			else if (wavelengthUsed != null && wavelengthUsed.Length > 0)
			{
				// The config flag is true only when selectedType equals the config type; a null
				// selectedType gives false.
				OtdrOlmThresholdInformation.FillThresholdListForWavelengthUsed(olmMeasure, thresholds, fiberTypes, thresholdList, wavelengthUsed,
					selectedType?.Equals(CommonResources.MeasurementTypeIOLM_Config) ?? false, isAxsMeasurement);
			}
			else
			{
				// Reached only when no specific wavelength is given and no used wavelengths are
				// known.
				if (thresholds.Count > 0)
				{
					OtdrOlmThresholdInformation.FillThresholdListBasedOnFiberTypes(thresholds, fiberTypes, thresholdList);
				}

				// Defaults are created only when the fiber-type match produced nothing.
				if (thresholdList.Count > 0)
				{
					return;
				}

				// None and Unknown both fall back to MultiMode50 defaults.
				var fiberType = fiberTypes == FiberTypes.None || fiberTypes == FiberTypes.Unknown ? FiberTypes.MultiMode50 : fiberTypes;

				// Builds one threshold for each wavelength key in the application's defaults for
				// that fiber type, with the key converted to an integer nominal wavelength.
				var defaultThresholds = OlmProperties.CreateInstance().ApplicationThresholds[fiberType.ToString()].WavelengthDependentThresholds.Keys
							.Select(wavelengthKey =>
												new BasicThreshold()
												{
													FiberTypes = fiberType,
													NominalWavelength = Convert.ToInt32(wavelengthKey)
												}
							);

				foreach (var defaultThreshold in defaultThresholds)
				{
					thresholdList.Add(defaultThreshold);
					// Also added to the caller's collection, so it is no longer empty on later
					// calls and those calls take the fiber-type step.
					thresholds.Add(defaultThreshold);
				}
			}
		}

		/// <summary>
		/// Rejoins the comma-separated parts with ", " and drops the trailing separator. For
		/// example, "A,B" becomes "A, B, " and then "A, B". Spaces inside parts are kept, so "A, B"
		/// becomes "A,  B". An empty input gives ", ", which Remove(0) turns into "".
		/// </summary>
		public static string GetTypeText(string selectedType)
		{
			var value = string.Empty;
			value = selectedType.Split(',').Aggregate(value, (current, item) => current + item + ", ");

			int n = value.Length;
			return value.Remove(n - 2).TrimEnd();
		}

		/// <summary>
		/// Exact name match against the five link-level thresholds whose values depend on
		/// wavelength.
		/// </summary>
		public static bool IsWavelengthDependentLinkThreshold(ContractLayer.ThresholdItem thresholdItem)
		{
			return thresholdItem.Name == Resources.MINIMUM_LINK_LOSS || thresholdItem.Name == Resources.MAXIMUM_LINK_LOSS || thresholdItem.Name == Resources.MAXIMUM_ATTENUATION ||
					thresholdItem.Name == Resources.FiberSectionAttenuation || thresholdItem.Name == CommonResources.MaxDynamicLoss;
		}

		/// <summary>
		/// Mixes exact matches with substring checks, so names that embed one of these labels, such
		/// as ones with a prefix or suffix, also count as element thresholds.
		/// </summary>
		public static bool IsElementThreshold(ContractLayer.ThresholdItem thresholdItem)
		{
			return thresholdItem.Name == Resources.MAXIMUM_SPLICE_LOSS
								|| thresholdItem.Name == Resources.MAXIMUM_BIDIR_SPLICE_LOSS
								|| thresholdItem.Name == Resources.MAXIMUM_CONFIG_SPLICE_LOSS
								|| thresholdItem.Name == Resources.MAXIMUM_CONNECTOR_REFLECTANCE
								|| thresholdItem.Name == Resources.MAXIMUM_CONNECTOR_LOSS
								|| thresholdItem.Name == Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS
								|| thresholdItem.Name == Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS
								|| thresholdItem.Name == Resources.MAXIMUM_SECTION_ATTENUATION
								|| thresholdItem.Name.Contains(Resources.MAXIMUM_SPLICE_LOSS)
								|| thresholdItem.Name.Contains(Resources.MAXIMUM_CONNECTOR_LOSS)
								|| thresholdItem.Name.Contains(Resources.MAXIMUM_CONFIG_SPLICE_LOSS)
								|| thresholdItem.Name.Contains(Resources.MAXIMUM_BIDIR_SPLICE_LOSS)
								|| thresholdItem.Name.Contains(Resources.FIRST_CONNECTOR_REFLECTANCE)
								|| thresholdItem.Name.Contains(Resources.LAST_CONNECTOR_REFLECTANCE)
								|| thresholdItem.Name.Contains(Resources.MAXIMUM_CONNECTOR_REFLECTANCE)
								|| thresholdItem.Name.Contains(Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS)
								|| thresholdItem.Name.Contains(Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS)
								|| thresholdItem.Name == Resources.MAXIMUM_COUPLER_LOSS
								|| thresholdItem.Name == Resources.MAXIMUM_COUPLER_REFLECTANCE
								|| thresholdItem.Name.Contains(Resources.MAXIMUM_COUPLER_LOSS)
								|| thresholdItem.Name.Contains(Resources.MAXIMUM_COUPLER_REFLECTANCE)
								|| thresholdItem.Name.Contains(Resources.MAXIMUM_SPLITTER_LOSS)
								|| thresholdItem.Name == Resources.MAXIMUM_SPLITTER_REFLECTANCE
								|| thresholdItem.Name.Contains(Resources.MAXIMUM_SPLITTER_REFLECTANCE)
								|| thresholdItem.Name == Resources.UnbalancedThresholdReflectance
								|| thresholdItem.Name.Contains(Resources.UnbalancedLossThreshold)
								|| thresholdItem.Name == Resources.FIRST_CONNECTOR_LOSS
								|| thresholdItem.Name == Resources.LAST_CONNECTOR_LOSS
								|| thresholdItem.Name.Contains(Resources.UnbalancedThresholdReflectance);
		}
	}
}
