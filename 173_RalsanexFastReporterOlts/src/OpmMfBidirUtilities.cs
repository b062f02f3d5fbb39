/*
 * Pairs multi-fiber loss measurements taken in opposite directions into virtual bidirectional
 * pairs. GetVirtualBdrMeasurement splits the selection into AB and BA lists. GetMatchedFilePair
 * then takes each AB measurement and finds the first BA measurement that the matching table links
 * to it. It accepts the pair only if BasicBidirCheck (wavelengths, polarity, fiber length) and
 * then AdditionalBidirCheck (link definition, thresholds, expected connectors) both pass. A
 * rejected pair raises a modal dialog whose OK-to-all choice sets the shared static IsOkToAll
 * flag, which silences later dialogs until the next pairing run resets it.
 */
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.Common.Interfaces;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using static Ralsanex.FastReporter.Common.Utilities;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.Olts.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Olts
{
	public static class OpmMfBidirUtilities
	{
		/// <summary>
		/// Set when the user picks OK-to-all in the pairing error dialog; while true,
		/// GetMatchedFilePair shows no further pairing errors. It is static, so every caller shares
		/// it, and only GetMatchedFilePair resets it, at its start.
		/// </summary>
		internal static bool IsOkToAll;
		/// <summary>
		/// Counterpart flag set by DisplayWarningErrorMessage; GetMatchedFilePair clears it
		/// together with IsOkToAll.
		/// </summary>
		internal static bool WarningOkToAll;

		/// <summary>
		/// Returns the accepted AB/BA pairs; measurements of other types or directions, and AB
		/// measurements with no acceptable partner, are left out. Passing showErrorMessages as
		/// false suppresses every dialog.
		/// </summary>
		public static IEnumerable<MatchedFilePair> GetVirtualBdrMeasurement(DataTable matchedMeasurements, List<IMeasurement> selectedMeasurements, bool showErrorMessages = true)
		{
			GetAbBaDirectionMeasurements(out List<IMeasurement> baDirectionFiles, out List<IMeasurement> abDirectionFiles, selectedMeasurements);
			return GetMatchedFilePair(abDirectionFiles, baDirectionFiles, matchedMeasurements, showErrorMessages);
		}

		/// <summary>
		/// Works on a copy of the selection and keeps only Loss_MF measurements; those with a
		/// direction other than AB or BA fall through the switch and are dropped.
		/// </summary>
		private static void GetAbBaDirectionMeasurements(out List<IMeasurement> baDirectionMeasurements, out List<IMeasurement> abDirectionMeasurements, List<IMeasurement> selectedMeasurements)
		{
			List<IMeasurement> selected = new List<IMeasurement>(selectedMeasurements);
			baDirectionMeasurements = new List<IMeasurement>();
			abDirectionMeasurements = new List<IMeasurement>();
			foreach (IMeasurement measurement in selected.Where(measurement => measurement.MeasurementType.Equals(Resources.Loss_MF)))
			{
				switch (measurement.Direction)
				{
					case MeasurementDirection.AB:
						abDirectionMeasurements.Add(measurement);
						break;
					case MeasurementDirection.BA:
						baDirectionMeasurements.Add(measurement);
						break;
				}
			}
		}

		private static IEnumerable<MatchedFilePair> GetMatchedFilePair(List<IMeasurement> abDirectionFileList, List<IMeasurement> baDirectionFileList,
			   DataTable matchedDataTable, bool showErrorMessages = true)
		{
			IsOkToAll = false;
			WarningOkToAll = false;
			// Uses arrays so a BA slot can be nulled once it is paired without shifting the
			// indices of the remaining candidates.
			var abMeasurementLst = abDirectionFileList.ToArray();
			var baMeasurementLst = baDirectionFileList.ToArray();
			var matchedFileList = new List<MatchedFilePair>();
			foreach (var abMeasurement in abMeasurementLst)
			{
				// Duplex measurements are never paired here, even if the matching table links
				// them.
				if (abMeasurement != null && abMeasurement.MeasurementType.Equals(Resources.Loss_MF) && !OpmFileProcessing.IsDuplexMeasurement(abMeasurement))
				{
					int abMeasurementMatchedIndex = -1;
					// Takes the first BA candidate the table matches; slots already paired are
					// null and skipped.
					for (var i = 0; i < baMeasurementLst.Length; i++)
					{
						if (baMeasurementLst[i] != null && baMeasurementLst[i].TestFile.FileName != null)
						{
							var baMeasurement = baMeasurementLst[i];
							if (baMeasurement != null && baMeasurement.MeasurementType.Equals(Resources.Loss_MF))
							{
								// Keys combine file name and measurement id, for example file run1
								// with id 3 gives "run1<3>", so several measurements in one file
								// stay distinct in the matching table.
								string ABKey = $"{abMeasurement.TestFile.FileName}<{abMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue}>";
								string BAKey = $"{baMeasurementLst[i].TestFile.FileName}<{baMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue}>";
								if (MatchingUtility.GetMatchedStatus(ABKey, BAKey, matchedDataTable))
								{
									abMeasurementMatchedIndex = i;
									break;
								}
							}
						}
					}
					// A value of -1 means no BA partner was found, and the AB measurement is
					// skipped silently with no dialog.
					if (abMeasurementMatchedIndex >= 0)
					{
						var abResult = abMeasurement.MeasurementReaderObject as OpticalMeasurement;
						var baResult = baMeasurementLst[abMeasurementMatchedIndex].MeasurementReaderObject as OpticalMeasurement;
						if (abResult != null && baResult != null)
						{
							// These explicit casts throw if the reader's measurement is not an
							// OpmResult.
							var abOpmResult = (OpmResult)abResult.Measurement;
							var baOpmResult = (OpmResult)baResult.Measurement;
							if (BasicBidirCheck(abOpmResult, baOpmResult))
							{
								// Additional checks run only after the basic ones pass, so each
								// rejected pair shows at most one dialog: FieldsCorrectable detail
								// for an additional-check failure, FieldsUncorrectable for a basic
								// one.
								if (AdditionalBidirCheck(abOpmResult, baOpmResult))
								{
									var biDirectionalFileList = new List<ITestFile>
									{
										abMeasurement.TestFile,
										baMeasurementLst[abMeasurementMatchedIndex].TestFile
									};
									MatchedFilePair matchedFilePair = new MatchedFilePair
									{
										DataAbMeasurement = abMeasurement,
										DataBaMeasurement = baMeasurementLst[abMeasurementMatchedIndex],
										BiDirectionalFileList = biDirectionalFileList
									};
									matchedFileList.Add(matchedFilePair);
									// Nulls the used BA slot so no later AB measurement can claim
									// it; a BA measurement rejected by the checks keeps its slot
									// and stays available.
									Array.Clear(baMeasurementLst, abMeasurementMatchedIndex, 1);
								}
								else if (!IsOkToAll && showErrorMessages)
								{
									DisplayVirtualBidirCreationError(abMeasurement, baMeasurementLst[abMeasurementMatchedIndex],
																	Resource.VirtualBdrError_Message, Resources.VirtualBdr_FieldsCorrectable);
								}
							}
							else if (!IsOkToAll & showErrorMessages)
							{
								DisplayVirtualBidirCreationError(abMeasurement, baMeasurementLst[abMeasurementMatchedIndex],
																Resource.VirtualBdrError_Message, Resources.VirtualBdr_FieldsUncorrectable);
							}
						}
					}
				}
			}
			return matchedFileList;
		}

		/// <summary>
		/// Builds the distinct wavelength list of each side: the Where filter is evaluated lazily,
		/// so Contains sees values added in earlier iterations and skips repeats.
		/// </summary>
		internal static bool BasicBidirCheck(OpmResult abResult, OpmResult baResult)
		{
			var wavelengthAB = new List<double?>();
			var wavelengthBA = new List<double?>();
			foreach (var measurement in abResult.OpmResultData.Measurements.Where(opmMeasurement => !wavelengthAB.Contains(opmMeasurement.Wavelength.Value)))
			{
				wavelengthAB.Add(measurement.Wavelength.Value);
			}
			foreach (var measurement in baResult.OpmResultData.Measurements.Where(opmMeasurement => !wavelengthBA.Contains(opmMeasurement.Wavelength.Value)))
			{
				wavelengthBA.Add(measurement.Wavelength.Value);
			}
			var matchedWavelength = 0;
			// Matches are counted only when both sides have the same number of distinct
			// wavelengths; otherwise matchedWavelength stays 0. Example: AB {1310, 1550} and BA
			// {1550, 1310} give 2, equal to AB's count, so the test passes; AB {1310, 1550} and BA
			// {1310} give 0 and fail.
			if (wavelengthAB.Count == wavelengthBA.Count)
			{
				matchedWavelength += wavelengthAB.Count(w1 => wavelengthBA.Any(w2 => w1.Equals(w2)));
			}
			return IsFileMatchForBasicBidirParameters(abResult, baResult, matchedWavelength, wavelengthAB);
		}

		private static bool IsFileMatchForBasicBidirParameters(OpmResult abResult, OpmResult baResult, int matchedWavelength, List<double?> wavelengthAB)
		{
			// Equals on the actual-connector polarity treats two missing values as a match.
			bool mediaTypeMatchFlag = Equals(abResult.OpmResultData.Connectors?.ActualConnectors?.PolarityType, baResult.OpmResultData.Connectors?.ActualConnectors?.PolarityType);

			bool wavelengthMatchFlag = matchedWavelength.Equals(wavelengthAB.Count);

			// Only the first measurement of each result supplies the fiber length.
			double? abLength = abResult.OpmResultData.Measurements[0]?.FiberLength?.LengthInfo?.Length;
			double? baLength = baResult.OpmResultData.Measurements[0]?.FiberLength?.LengthInfo?.Length;


			bool opmLengthMatch = false;

			// if both are null, only media type and wavelengths are compared
			if (abLength == null && baLength == null)
				return (mediaTypeMatchFlag && wavelengthMatchFlag);

			// if one is not null (but the other is null) return false
			if (abLength == null || baLength == null)
				return false;

			// Lengths match when their difference is below 5% of the longer length plus 1.5.
			// Example: 100 and 97 differ by 3, under 6.5, so they match; 10 and 7 differ by 3,
			// over 2.0, so they do not.
			if (abLength > baLength)
			{
				if ((abLength - baLength) < (abLength * .05) + 1.5)
					opmLengthMatch = true;
			}
			else
			{
				if ((baLength - abLength) < (baLength * .05) + 1.5)
					opmLengthMatch = true;
			}
			return (mediaTypeMatchFlag && wavelengthMatchFlag && opmLengthMatch);
		}

		internal static bool AdditionalBidirCheck(OpmResult abResult, OpmResult baResult)
		{
			// Runs when either side has a link definition. Connector count, splice count and the
			// first actual connector's fiber type must all be equal, and null-propagated values
			// compare equal only when both are null.
			if (abResult.OpmResultData.LinkDefinition != null || baResult.OpmResultData.LinkDefinition != null)
			{
				if (Equals(abResult.OpmResultData?.LinkDefinition?.ConnectorCount, baResult.OpmResultData?.LinkDefinition?.ConnectorCount) &&
					Equals(abResult.OpmResultData?.LinkDefinition?.SpliceCount, baResult.OpmResultData?.LinkDefinition?.SpliceCount) &&
					Equals(abResult.OpmResultData.Connectors?.ActualConnectors?.Connectors[0]?.FiberType, baResult.OpmResultData.Connectors?.ActualConnectors?.Connectors[0]?.FiberType))
				{
					/* Do nothing */
				}
				else
					return false;
			}

			// Threshold branches are tried in order, and a branch is entered only when both sides
			// carry that kind of threshold. If the kinds differ, or only one side has a threshold
			// set, no branch is taken and the method returns false; both sets absent is accepted.
			if ((abResult.OpmResultData.ThresholdSet?.OpmThresholds != null) &&
				(baResult.OpmResultData.ThresholdSet?.OpmThresholds != null))
			{
				// Returns true as soon as one AB threshold passes its wavelength comparison and
				// the expected connectors match, so later AB thresholds are compared only while
				// the connector check fails. An empty list or a connector mismatch ends in false.
				foreach (var abThreshold in abResult.OpmResultData.ThresholdSet.OpmThresholds)
				{
					if (!IsValidOpmThresholds(baResult, abThreshold))
						return false;
					if (IsAllThresholdsMatch(abResult, baResult))
						return true;
				}
			}

			else if ((abResult.OpmResultData.ThresholdSet?.CablingThresholds != null) &&
					 (baResult.OpmResultData.ThresholdSet?.CablingThresholds != null))
			{
				// Cabling thresholds are compared by set name, not value by value.
				if (abResult.OpmResultData.ThresholdSet.Name != baResult.OpmResultData.ThresholdSet.Name)
						return false;
				return IsAllThresholdsMatch(abResult, baResult);
			}

			else if ((abResult.OpmResultData.ThresholdSet?.NetworkAppThresholds != null) &&
					 (baResult.OpmResultData.ThresholdSet?.NetworkAppThresholds != null))
			{
				// Network application thresholds also require equal length limits.
				if (abResult.OpmResultData.ThresholdSet.Name != baResult.OpmResultData.ThresholdSet.Name || !IsMatchLengthThresholds(abResult, baResult))
					return false;
				return IsAllThresholdsMatch(abResult, baResult);
			}

			else if ((abResult.OpmResultData.ThresholdSet?.DynamicLinkThresholds != null) &&
					 (baResult.OpmResultData.ThresholdSet?.DynamicLinkThresholds != null))
			{
				// Every AB dynamic threshold must agree with the BA thresholds at its wavelength.
				// The length check does not depend on the loop variable, so it gives the same
				// answer on each pass. An empty AB list skips straight to the connector check.
				foreach (var thresholdAb in abResult.OpmResultData.ThresholdSet.DynamicLinkThresholds)
				{
					if (!IsValidDynamicThresholds(baResult, thresholdAb))
						return false;
					if (!IsMatchLengthThresholds(abResult, baResult))
						return false;
				}
				if (IsAllThresholdsMatch(abResult, baResult))
					return true;
			}
			else if ((abResult.OpmResultData.ThresholdSet == null) && (baResult.OpmResultData.ThresholdSet == null))
				return true;
			return false;
		}

		/// <summary>
		/// For each BA threshold at the same wavelength, connector loss, splice loss, attenuation
		/// and first-connector loss must each be absent on both sides or present on both with equal
		/// Value and Applied; presence on one side only fails. A wavelength with no BA threshold
		/// has nothing to compare and passes.
		/// </summary>
		private static bool IsValidDynamicThresholds(OpmResult baResult, DynamicLinkThreshold thresholdAb)
		{
			foreach (var thresholdBa in baResult.OpmResultData.ThresholdSet.DynamicLinkThresholds.Where(opmThreshold => thresholdAb.Wavelength.Value.Equals(opmThreshold.Wavelength.Value)))
			{
				if (thresholdBa.ConnectorLoss != null && thresholdAb.ConnectorLoss != null)
				{
					if (thresholdAb.ConnectorLoss?.Value == thresholdBa.ConnectorLoss?.Value &&
						thresholdAb.ConnectorLoss.Applied.Equals(thresholdBa.ConnectorLoss.Applied))
						//do nothing
						;
					else
						return false;
				}
				else if (thresholdAb.ConnectorLoss != null || thresholdBa.ConnectorLoss != null)
					return false;
				if (thresholdBa.SpliceLoss != null && thresholdAb.SpliceLoss != null)
				{
					if ((thresholdAb.SpliceLoss?.Value == thresholdBa.SpliceLoss?.Value) &&
						(thresholdAb.SpliceLoss.Applied.Equals(thresholdBa.SpliceLoss.Applied)))
						//do nothing
						;
					else
						return false;
				}
				else if (thresholdAb.SpliceLoss != null || thresholdBa.SpliceLoss != null)
					return false;
				if (thresholdBa.Attenuation != null && thresholdAb.Attenuation != null)
				{
					if ((thresholdAb.Attenuation?.Value == thresholdBa.Attenuation?.Value) &&
						(thresholdAb.Attenuation.Applied.Equals(thresholdBa.Attenuation.Applied)))
						//do nothing
						;
					else
						return false;
				}
				else if (thresholdAb.Attenuation != null || thresholdBa.Attenuation != null)
					return false;
				if (thresholdBa.FirstConnectorLoss != null && thresholdAb.FirstConnectorLoss != null)
				{
					if ((thresholdAb.FirstConnectorLoss?.Value == thresholdBa.FirstConnectorLoss?.Value) &&
						(thresholdAb.FirstConnectorLoss.Applied.Equals(thresholdBa.FirstConnectorLoss.Applied)))
						continue;
					else
						return false;
				}
				else if (thresholdAb.FirstConnectorLoss != null || thresholdBa.FirstConnectorLoss != null)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Applies the same rule to the Max and Min limits at the AB threshold's wavelength: both
		/// absent, or both present with equal Value and Applied. Relies on the caller having
		/// checked that BA has OpmThresholds.
		/// </summary>
		private static bool IsValidOpmThresholds(OpmResult baResult, OpmThresholds threshold)
		{
			foreach (var thresholdBa in baResult.OpmResultData.ThresholdSet.OpmThresholds.Where(opmThreshold => threshold.Wavelength.Value.Equals(opmThreshold.Wavelength.Value)))
			{
				if ((thresholdBa.Max != null && threshold.Max != null) &&
					(thresholdBa.Max.Value.Equals(threshold.Max.Value)) &&
					(thresholdBa.Max.Applied.Equals(threshold.Max.Applied)))
					// do nothing
					;
				else if (thresholdBa.Max != null || threshold.Max != null)
					return false;

				if ((thresholdBa.Min != null && threshold.Min != null) &&
					(thresholdBa.Min.Value.Equals(threshold.Min.Value)) &&
					(thresholdBa.Min.Applied.Equals(threshold.Min.Applied)))
					continue;
				else if (thresholdBa.Min != null || threshold.Min != null)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Max and Min are each accepted only when absent on both sides or present on both with
		/// equal Length; if only one side has LengthThresholds, the check fails. Assumes both
		/// ThresholdSet objects are non-null, which every calling branch ensures.
		/// </summary>
		private static bool IsMatchLengthThresholds(OpmResult abResult, OpmResult baResult)
		{
			if (abResult.OpmResultData.ThresholdSet.LengthThresholds != null && baResult.OpmResultData.ThresholdSet.LengthThresholds != null)
			{
				//Maximum Length Thresholds
				if ((abResult.OpmResultData.ThresholdSet.LengthThresholds.Max == null || baResult.OpmResultData.ThresholdSet.LengthThresholds.Max == null) ||
					(abResult.OpmResultData.ThresholdSet.LengthThresholds.Max.Length != baResult.OpmResultData.ThresholdSet.LengthThresholds.Max.Length))
					if ((abResult.OpmResultData.ThresholdSet.LengthThresholds.Max != null || baResult.OpmResultData.ThresholdSet.LengthThresholds.Max != null))
						return false;

				//Minimum Length Thresholds
				if ((abResult.OpmResultData.ThresholdSet.LengthThresholds.Min == null || baResult.OpmResultData.ThresholdSet.LengthThresholds.Min == null) ||
					(abResult.OpmResultData.ThresholdSet.LengthThresholds.Min.Length != baResult.OpmResultData.ThresholdSet.LengthThresholds.Min.Length))
					if (abResult.OpmResultData.ThresholdSet.LengthThresholds.Min != null || baResult.OpmResultData.ThresholdSet.LengthThresholds.Min != null)
						return false;
				return true;
			}
			else if (abResult.OpmResultData.ThresholdSet.LengthThresholds == null && baResult.OpmResultData.ThresholdSet.LengthThresholds == null)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Compares expected connectors rather than threshold values: the polarity types and the
		/// first row layout of the first connector must be equal. When Connectors is null on both
		/// sides, both values are null and count as equal.
		/// </summary>
		private static bool IsAllThresholdsMatch(OpmResult abResult, OpmResult baResult)
		{
			PolarityType? abPolarityType = abResult.OpmResultData.Connectors?.ExpectedConnectors.PolarityType;
			PolarityType? baPolarityType = baResult.OpmResultData.Connectors?.ExpectedConnectors.PolarityType;
			if ((abPolarityType == baPolarityType) &&
				(abResult.OpmResultData.Connectors?.ExpectedConnectors.Connectors[0].RowLayouts[0] == baResult.OpmResultData.Connectors?.ExpectedConnectors.Connectors[0].RowLayouts[0]))
				/* Do Nothing*/
				;
			else
				return false;
			return true;
		}

		internal static void DisplayVirtualBidirCreationError(IMeasurement opmMfAbMeasurement, IMeasurement opmMfBaMeasurement, string virtualBdrErrorMessage, string virtualBdrFieldsUnmatchedError)
		{
			// Reads the "Identifiers" id field of each measurement for the message text.
			string abId = opmMfAbMeasurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value.ToString();
			string baId = opmMfBaMeasurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value.ToString();
			// Format arguments in order: AB file name without its directory, AB id, BA file name,
			// BA id, then the field detail text.
			string virtualBdrErrMsg = string.Format(virtualBdrErrorMessage, Path.GetFileName(opmMfAbMeasurement.TestFile.FileName), abId, Path.GetFileName(opmMfBaMeasurement.TestFile.FileName), baId, virtualBdrFieldsUnmatchedError);
			var errorDialog = new MessageDialog(SystemIcons.Information, Resources.VirtualFileCreationError, virtualBdrErrMsg, Resources.Ok, new[] { Resources.Ok, Resources.OkToAll });
			errorDialog.ShowDialog();
			// Choosing OK-to-all sets IsOkToAll, which GetMatchedFilePair checks before showing
			// each later dialog in the same run.
			if (errorDialog.SelectedButtonText == Resources.OkToAll)
			{
				IsOkToAll = true;
			}
		}

		internal static void DisplayWarningErrorMessage(string strWarningMessage)
		{
			var errorDialog = new MessageDialog(SystemIcons.Information, Resources._24FiberFileCreationError, strWarningMessage, Resources.Ok, new[] { Resources.Ok, Resources.OkToAll });
			errorDialog.ShowDialog();
			// Choosing OK-to-all sets WarningOkToAll; this method does not check the flag itself,
			// so callers decide whether to show the warning again.
			if (errorDialog.SelectedButtonText == Resources.OkToAll)
			{
				WarningOkToAll = true;
			}
		}
	}
}
