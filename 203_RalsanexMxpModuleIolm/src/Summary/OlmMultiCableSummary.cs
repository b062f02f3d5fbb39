/*
 * Builds an XML test summary for a multi-fiber cable OLM test on top of OlmSummary, and does so
 * from the constructor. Test information and threshold parameters come only from the first
 * measurement of the first cable. Results cover a global status, optional optical-switch details
 * and twelve per-fiber groups with per-wavelength subgroups, plus a list of report-file blobs.
 * Every builder reads the shared OlmDataList, Metadata and thresholdsValidator from the base
 * class. filenameList is indexed in step with OlmDataList, so it must be set before building
 * starts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Olm;
using Ralsanex.Otdr.Helper;
using Ralsanex.Otdr.Threshold;
using ThresholdsValidator = Ralsanex.Olm.ThresholdsValidator;

namespace Ralsanex.Mxp.Module.Iolm.Summary
{
	/// <summary>
	/// Multi-cable summary whose XML content is complete once the constructor returns; no builder
	/// is meant to be called again afterwards.
	/// </summary>
	internal class OlmMultiCableSummary : OlmSummary
	{
		/// <summary>
		/// Report file names, one per cable in OlmDataList order; entries that are null or empty
		/// are left out of the blob list.
		/// </summary>
		private readonly List<string> filenameList;


		/// <summary>
		/// Passes null for two base-class arguments. Every builder indexes
		/// OlmDataList[0].OlmMeasures[0], so the list and its first measure list must both be
		/// non-empty.
		/// </summary>
		public OlmMultiCableSummary(string summaryName, List<OlmData> olmDataList, Metadata metadata, List<string> filenameList, ThresholdsValidator thresholdsValidator)
			: base(summaryName, olmDataList, metadata, null, null, thresholdsValidator)
		{
			// Must be assigned before BuildSummary, because BuildFiberResults and
			// BuildVariableResultsBlob read filenameList.
			this.filenameList = filenameList;
			BuildSummary();
		}


		/// <summary>
		/// The test-information node is created under the test-summary node, then the info,
		/// parameter and result sections are appended to it in that order.
		/// </summary>
		private void BuildSummary()
		{
			XmlNode testSummaryNode = GetTestSummaryNode();
			XmlNode testInformationNode = GetTestInfoNode(testSummaryNode);

			BuildTestInfo(testInformationNode);
			BuildParameters(testInformationNode);
			BuildResults(testInformationNode);
		}


		private void BuildTestInfo(XmlNode testInfoNode)
		{
			// All cables are described by the first cable's first measurement, so job, operator
			// and unit details of the other cables are not written.
			OlmMeasurement olm = OlmDataList[0].OlmMeasures[0];
			XmlNode testInformationNode = GetTestInformationNode(testInfoNode);

			BuildTestInfoSystemFields(testInformationNode, olm);
			BuildTestJobInfo(testInformationNode, olm);
			BuildIdentifiers(testInformationNode, olm.CustomIDList, olm.CustomIDConfigurationList);
			BuildTestInfoEquipment(testInformationNode, olm);
			BuildTestInfoDateTimeFields(testInformationNode, olm);
		}


		private void BuildTestInfoSystemFields(XmlNode testInformationNode, OlmMeasurement olm)
		{
			// The test name and version numbers are fixed constants, not read from the
			// measurement; operator-id is always written as "0".
			AddTestInfoElement(testInformationNode, "test-name", "com.dorlerex.ECiOLMMFC");
			AddTestInfoElement(testInformationNode, "major-number", "1");
			AddTestInfoElement(testInformationNode, "minor-number", "2001");
			AddTestInfoElement(testInformationNode, "module-serial-number", TestInfoData.GetSerialNumberA(olm));
			AddTestInfoElement(testInformationNode, "customer-name", Common.Summary.TestInfoData.GetCustomerName(olm.JobInformation));
			AddTestInfoElement(testInformationNode, "job-id", Common.Summary.TestInfoData.GetJobId(olm.JobInformation));
			AddTestInfoElement(testInformationNode, "contractor-name", Common.Summary.TestInfoData.GetCompanyName(olm.JobInformation));
			AddTestInfoElement(testInformationNode, "operator-id", "0");
			AddTestInfoElement(testInformationNode, "comment", TestInfoData.GetComment(olm.JobInformation));
			// The timestamp element gets both the raw timestamp and a date formatted through
			// Metadata.
			AddTestInfoElement(testInformationNode, "timestamp", Common.Summary.TestInfoData.GetTimeStamp(olm.DateTime), Common.Summary.TestInfoData.GetTestDate(olm.DateTime, Metadata));
		}


		private void BuildTestJobInfo(XmlNode testInformationNode, OlmMeasurement olm)
		{
			AddTestInfoElement(testInformationNode, "operator", olm.OperatorA);
			AddTestInfoElement(testInformationNode, "operator-b", olm.OperatorB);
		}


		private void BuildTestInfoEquipment(XmlNode testInformationNode, OlmMeasurement olm)
		{
			AddTestInfoElement(testInformationNode, "unit-id", TestInfoData.GetModelA(olm));
			AddTestInfoElement(testInformationNode, "unit-id-b", TestInfoData.GetModelB(olm));
			AddTestInfoElement(testInformationNode, "module-serial-number-b", TestInfoData.GetSerialNumberB(olm));
			AddTestInfoElement(testInformationNode, "unit-serial-number", TestInfoData.GetSerialNumberA(olm));
			AddTestInfoElement(testInformationNode, "unit-serial-number-b", TestInfoData.GetSerialNumberB(olm));
		}


		private void BuildTestInfoDateTimeFields(XmlNode testInformationNode, OlmMeasurement olm)
		{
			// Calibration entries for units A and B each carry a raw timestamp and a
			// Metadata-formatted date, as the test timestamp does.
			AddTestInfoElement(testInformationNode, "calibration-date", TestInfoData.GetCalibrationDateTimeSpamp(olm.UnitA), TestInfoData.GetCalibrationDate(olm.UnitA, Metadata));
			AddTestInfoElement(testInformationNode, "calibration-date-b", TestInfoData.GetCalibrationDateTimeSpamp(olm.UnitB), TestInfoData.GetCalibrationDate(olm.UnitB, Metadata));
			AddTestInfoElement(testInformationNode, "test-duration", Common.Summary.TestInfoData.FormatTimeSpan(olm.Duration));
		}


		private void BuildParameters(XmlNode testInfoNode)
		{
			// Without an OLM result on the first cable, no parameters node is created at all.
			if (!OlmDataList[0].HasOlmResult)
			{
				return;
			}

			OlmMeasurement olmMeasurement = OlmDataList[0].OlmMeasures[0];
			XmlNode testParametersNode = GetTestParametersNode(testInfoNode);

			// A measurement with no thresholds gets only the "no thresholds" marker and no limit
			// values.
			if (olmMeasurement.Thresholds == null)
			{
				AddNoThresholds(testParametersNode);
				return;
			}

			Thresholds certifiedThresholds = null;

			// When the measurement carries no OTDR thresholds, the full certified set is looked up
			// by the thresholds' name. It supplies the link-length limits here and the
			// per-wavelength limits later. Otherwise the measurement's own thresholds are used,
			// and certifiedThresholds stays null.
			if (olmMeasurement.Thresholds.Otdr == null || olmMeasurement.Thresholds.Otdr.Count == 0)
			{
				certifiedThresholds = ThresholdsConfigHelper.GetCertifiedThresholdsFromName(olmMeasurement.Thresholds.Name, true);
				BuildLinkLengthThresholdsParameters(testParametersNode, certifiedThresholds);
			}
			else
			{
				BuildLinkLengthThresholdsParameters(testParametersNode, olmMeasurement.Thresholds);
			}

			// BuildThresholdsParameters repeats the same Otdr test to decide whether to use
			// certifiedThresholds or the measurement's thresholds.
			BuildThresholdsParameters(testParametersNode, olmMeasurement, certifiedThresholds);
		}


		private void BuildLinkLengthThresholdsParameters(XmlNode testParametersNode, Thresholds thresholds)
		{
			// Each limit always writes its apply flag ("True" or "False"), but writes the value
			// element, in the Metadata distance unit, only when the limit applies.
			bool applyMaxLength = ParametersData.GetThresholdApplicable(thresholds.MaximumLinkLength);
			AddParameterElement(testParametersNode, applyMaxLength.ToString(CultureInfo.InvariantCulture), "applyMaxLinkLength");
			if (applyMaxLength)
			{
				AddParameterElement(testParametersNode, ParametersData.GetLengthThresholdValue(thresholds.MaximumLinkLength), "maxLinkLength", Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());
			}

			bool applyMinLength = ParametersData.GetThresholdApplicable(thresholds.MinimumLinkLength);
			AddParameterElement(testParametersNode, applyMinLength.ToString(CultureInfo.InvariantCulture), "applyMinLinkLength");
			if (applyMinLength)
			{
				AddParameterElement(testParametersNode, ParametersData.GetLengthThresholdValue(thresholds.MinimumLinkLength), "minLinkLength", Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());
			}
		}


		private void BuildThresholdsParameters(XmlNode testParametersNode, OlmMeasurement olm, Thresholds certifiedThresholds)
		{
			if (olm.Thresholds.Otdr == null || olm.Thresholds.Otdr.Count == 0)
			{
				// If the certified lookup found nothing, a group node is requested for each used
				// wavelength and then discarded, so no threshold values are written.
				if (certifiedThresholds == null)
				{
					foreach (double wavelength in olm.WavelengthsUsed)
					{
						GetParameterGroupNode(testParametersNode, "wavelengthGroup", Services.GetFormattedWavelength(wavelength));
					}
				}
				else
				{
					foreach (BasicThreshold threshold in certifiedThresholds.Otdr)
					{
						// Only thresholds whose wavelength and fiber type match ones used in the
						// measurement are written; the others are skipped.
						if (IsWavelengthFiberTypeUsed(olm.WavelengthsUsed, olm.FiberTypes, threshold))
						{
							BuildThresholdParameters(testParametersNode, threshold, certifiedThresholds);
						}
					}
				}
			}
			else
			{
				foreach (BasicThreshold threshold in olm.Thresholds.Otdr)
				{
					if (IsWavelengthFiberTypeUsed(olm.WavelengthsUsed, olm.FiberTypes, threshold))
					{
						BuildThresholdParameters(testParametersNode, threshold, olm.Thresholds);
					}
				}
			}
		}


		private void BuildResults(XmlNode testInfoNode)
		{
			XmlNode testResultNode = GetTestResultNode(testInfoNode);

			BuildFixedResults(testResultNode);
			BuildVariableResults(testResultNode);
			BuildVariableResultsBlob(testResultNode, "111");
		}


		private void BuildFixedResults(XmlNode testResultNode)
		{
			OlmMeasurement olmMeasurement = OlmDataList[0].OlmMeasures[0];
			XmlNode testFixedResultsNode = GetFixedResultsNode(testResultNode);

			// The global status is computed over every cable in OlmDataList, not just the first.
			AddResultElement(testFixedResultsNode, MultiFiberCableData.GetOlmDataListGlobalMeasureState(OlmDataList, thresholdsValidator), "globalStatus");

			// Only the first optical switch is described, and nothing is written when there is
			// none.
			if (olmMeasurement.OpticalSwitches != null && olmMeasurement.OpticalSwitches.Count > 0)
			{
				BuildMpoSwitchInformation(testFixedResultsNode, olmMeasurement.OpticalSwitches[0]);
			}
		}


		private void BuildMpoSwitchInformation(XmlNode testFixedResultsNode, Ralsanex.Otdr.OpticalSwitch opticalSwitch)
		{
			AddResultElement(testFixedResultsNode, opticalSwitch.Manufacturer, "manufacturer");
			AddResultElement(testFixedResultsNode, opticalSwitch.Product, "productNumber");
			AddResultElement(testFixedResultsNode, opticalSwitch.ProductName, "productName");
			AddResultElement(testFixedResultsNode, opticalSwitch.SerialNumber, "serialNumber");
		}


		private void BuildVariableResults(XmlNode testResultNode)
		{
			XmlNode variableResultsNode = GetVariableResultsNode(testResultNode);

			BuildFiberResults(variableResultsNode);
		}


		private void BuildFiberResults(XmlNode testVariableResultsNode)
		{
			// Exactly 12 fiber groups are always written, with ids 0 to 11. For example, with 8
			// cables, groups 0 to 7 hold data and groups 8 to 11 are "Skipped" with ports 9 to 12.
			// Cables beyond the twelfth are not reported.
			for (int cableIndex = 0; cableIndex < 12; cableIndex++)
			{
				XmlNode variableResultGroupNode = GetVariableResultGroupNode(testVariableResultsNode, "fiberDetails", cableIndex.ToString(CultureInfo.InvariantCulture));

				if (cableIndex < OlmDataList.Count)
				{
					OlmData olmData = OlmDataList[cableIndex];
					OlmMeasurement olm = olmData.OlmMeasures[0];

					BuildFiberResults(variableResultGroupNode, olmData, cableIndex);
					BuildFiberWavelengthResults(variableResultGroupNode, olm);
				}
				else
				{
					BuildEmptyFiberResults(variableResultGroupNode, cableIndex);
				}
			}
		}


		private void BuildEmptyFiberResults(XmlNode testVariableResultNode, int index)
		{
			// The switch port is one-based, while the group id is zero-based.
			int cable = index + 1;
			AddResultElement(testVariableResultNode, cable.ToString(CultureInfo.InvariantCulture), "switchPort");
			AddResultElement(testVariableResultNode, "Skipped", "acquisitionStatus");

			BuildEmptyFiberWavelengthResults(testVariableResultNode);
		}


		private void BuildEmptyFiberWavelengthResults(XmlNode testVariableResultNode)
		{
			// Skipped fibers reuse the first cable's wavelength list, so every group has the same
			// wavelength subgroups.
			if (!OlmDataList[0].HasOlmResult)
			{
				return;
			}

			foreach (double wavelength in OlmDataList[0].OlmMeasures[0].WavelengthsUsed)
			{
				XmlNode variableResultGroupNode = GetVariableResultGroupNode(testVariableResultNode, "fiberWavelengthDetails", Services.GetFormattedWavelength(wavelength));
				AddResultElement(variableResultGroupNode, Services.GetFormattedWavelength(wavelength), "wavelength", Unit.nm.ToString());
			}
		}


		/// <summary>
		/// Used when a measured fiber has no link result at one of the first cable's wavelengths;
		/// it writes only the wavelength.
		/// </summary>
		private void BuildEmptyFiberWavelengthResults(XmlNode testVariableResultNode, double wavelength)
		{
			XmlNode variableResultGroupNode = GetVariableResultGroupNode(testVariableResultNode, "fiberWavelengthDetails", Services.GetFormattedWavelength(wavelength));
			AddResultElement(variableResultGroupNode, Services.GetFormattedWavelength(wavelength), "wavelength", Unit.nm.ToString());
		}


		private void BuildFiberResults(XmlNode testVariableResultNode, OlmData olmData, int index)
		{
			OlmMeasurement olm = olmData.OlmMeasures[0];
			int cable = index + 1;
			AddResultElement(testVariableResultNode, cable.ToString(CultureInfo.InvariantCulture), "switchPort");

			AddResultElement(testVariableResultNode, olm.CompletionStatus.ToString(), "acquisitionStatus");

			// The file name is written only when the first cable has an OLM result and this
			// cable's link length is a number. Otherwise an empty value keeps the element present.
			// filenameList[index] must exist for every reported cable.
			if (OlmDataList[0].HasOlmResult && !double.IsNaN(olm.LinkLength))
			{
				AddResultElement(testVariableResultNode, filenameList[index], "file-name");
			}
			else
			{
				AddResultElement(testVariableResultNode, string.Empty, "file-name");
			}

			AddResultElement(testVariableResultNode, Services.GetStatus(olmData.GlobalStatus), "status");
			AddResultElement(testVariableResultNode, MultiFiberCableData.GetIdentifiers(olm), "identifiers");

			// Link length and its status are written only when this cable itself has an OLM
			// result.
			if (!OlmDataList[index].HasOlmResult)
			{
				return;
			}

			AddResultElement(testVariableResultNode, ResultsData.GetLinkLength(olm.LinkLength, olm.LinkLengthAccuracy), "linkLength", Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());
			AddResultElement(testVariableResultNode, ResultsData.GetLinkLengthStatus(olm.LinkLength, thresholdsValidator), "linkLengthStatus");
		}


		private void BuildFiberWavelengthResults(XmlNode testVariableResultNode, OlmMeasurement olm)
		{
			if (!OlmDataList[0].HasOlmResult)
			{
				return;
			}

			// Iterating the first cable's wavelengths gives every fiber the same subgroup set,
			// even if this cable measured a different set.
			foreach (double wavelength in OlmDataList[0].OlmMeasures[0].WavelengthsUsed)
			{
				LinkResult linkResult = olm.LinkResults.FindByWavelength(wavelength);
				if (linkResult != null)
				{
					// Loss and ORL are judged by the validator selected for this wavelength, not
					// by the shared validator.
					ThresholdsValidator validator = thresholdsValidator.GetValidator(linkResult.Wavelength);
					XmlNode variableResultGroupNode = GetVariableResultGroupNode(testVariableResultNode, "fiberWavelengthDetails", Services.GetFormattedWavelength(linkResult.Wavelength));
					AddResultElement(variableResultGroupNode, Services.GetFormattedWavelength(linkResult.Wavelength), "wavelength", Unit.nm.ToString());

					// The UnderEstimatedLoss flag both adds a comment to the loss value and feeds
					// into the loss status.
					AddResultElement(variableResultGroupNode, ResultsData.GetLinkLoss(linkResult.Loss), "linkLoss", Unit.dB.ToString(), ResultsData.GetLinkLossComment(linkResult.UnderEstimatedLoss));
					AddResultElement(variableResultGroupNode, ResultsData.GetLinkLossStatus(linkResult.Loss, linkResult.UnderEstimatedLoss, validator), "linkLossStatus");

					AddResultElement(variableResultGroupNode, ResultsData.GetLinkOrl(linkResult.Orl), "linkOrl", Unit.dB.ToString());
					AddResultElement(variableResultGroupNode, ResultsData.GetLinkOrlStatus(linkResult.Orl, validator), "linkOrlStatus");

					// Propagation delay is written only for wavelengths that are not single-mode
					// and when the value is not NaN. GetLinkPropagationDelay chooses the unit and
					// returns it through the out parameter.
					if (!Wavelength.IsSingleMode(linkResult.Wavelength) && !double.IsNaN(linkResult.PropagationDelay))
					{
						Unit unit;
						AddResultElement(variableResultGroupNode, ResultsData.GetLinkPropagationDelay(linkResult.PropagationDelay, out unit), "propDelay", unit.ToString());
					}
				}
				else
				{
					BuildEmptyFiberWavelengthResults(testVariableResultNode, wavelength);
				}
			}
		}


		private void BuildVariableResultsBlob(XmlNode testResultNode, string type)
		{
			XmlNode variableResultsNode = GetVariableResultsBlobNode(testResultNode);

			// Each non-empty file name adds one blob node, in list order, all of the type passed
			// in.
			foreach (string filename in filenameList)
			{
				if (!string.IsNullOrEmpty(filename))
				{
					AddResultBlobNode(variableResultsNode, type, GetReportFilename(filename));
				}
			}
		}


		private string GetReportFilename(string filename)
		{
			if (filenameList != null && filenameList.Count > 0)
			{
				// Names not ending in "pdf" are returned unchanged. For "cable.pdf", the last
				// three characters are replaced, giving "cable.iolm"; the dot is kept.
				if (!filename.EndsWith("pdf"))
				{
					return filename;
				}

				return filename.Substring(0, filename.Length - 3) + "iolm";
			}

			// When filenameList is null or empty, the file name from Metadata is used instead.
			return Metadata.FileName;
		}
	}
}
