/*
 * Builds the summary groups for an OPM loss measurement. FillOpmMfSummaryInformation returns two
 * groups: "LinkDefintion", with the fiber type and the connector and splice counts, and
 * "NetworkApplicationSummary", with one pass or fail field per network-application standard.
 * Verdicts come from checking each reading against the wavelength threshold of every standard that
 * matches the fiber type. A length check that does not pass then overrides the reading verdict.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Olts.OPM;

namespace Ralsanex.FastReporter.OltsPlug.OPM
{
	internal class OpmMfLossSummaryInformation
	{
		/// <summary>
		/// Getting GroupCollection ol Summary Data  for Loss MF
		/// </summary>
		public static GroupCollection FillOpmMfSummaryInformation(OpticalMeasurement opticalMeasurement)
		{
			GroupCollection groupCollection = new GroupCollection();

			groupCollection.Add(FillLinkDefinitionInformation(opticalMeasurement));
			groupCollection.Add(FillNetworkApplicationSummaryInformation(opticalMeasurement));

			return groupCollection;
		}

		/// <summary>
		/// Getting Group of Link Defintion Field 
		/// </summary>
		private static Group FillLinkDefinitionInformation(OpticalMeasurement opticalMeasurement)
		{
			OpmResult opmResultData = (OpmResult)opticalMeasurement.Measurement;
			FieldCollection resultTableContentList = new FieldCollection();
			
			// The connector count falls back to 2 and the splice count to 0 when the link
			// definition is missing or its count is not positive.
			int noOfConnections = opmResultData?.OpmResultData?.LinkDefinition?.ConnectorCount > 0 ? opmResultData.OpmResultData.LinkDefinition.ConnectorCount : 2;
			int noOfSplice = opmResultData?.OpmResultData?.LinkDefinition?.SpliceCount > 0 ? opmResultData.OpmResultData.LinkDefinition.SpliceCount : 0;

			// Without measurements the group is returned empty, before the fiber type lookup,
			// which indexes the wavelength list.
			if (opmResultData?.OpmResultData?.Measurements is null)
			{
				return new Group("LinkDefintion", resultTableContentList);
			}

			// Add Fiber type field to resultTableContentList
			GetFiberType(opmResultData, resultTableContentList);

			// The connections field ranges from 2 to 99 in steps of 2; the splice field ranges
			// from 0 to 99 with a step of 0.
			RangeField numberOfConnections = new RangeField("NumberOfConnections", Resources.NumberOfConnections, value: noOfConnections, string.Empty,
				precision: 0, minimum: 2.0, maximum: 99.0, stepIncrement: 2.0);
			
			resultTableContentList.Add(numberOfConnections);
			
			RangeField numberOfSplice = new RangeField("NumberOfSplice", Resources.NumberOfSplice, value: noOfSplice, string.Empty, precision: 0, minimum: 0, maximum: 99.0, stepIncrement: 0.0);
			resultTableContentList.Add(numberOfSplice);

			return new Group("LinkDefintion", resultTableContentList);
		}

		/// <summary>
		/// Getting Group of NetworkApplicationSummary Field 
		/// </summary>
		private static Group FillNetworkApplicationSummaryInformation(OpticalMeasurement opticalMeasurement)
		{
			OpmResult opmResultData = (OpmResult)opticalMeasurement.Measurement;
			StandardThreshold[] standardThresholds = OpmFileProcessing.GetStandardThresholds(ServiceRepository.ApplicationSetting);
			FiberType? fiberType = OpmLossThresholdInformation.GetFiberType(opmResultData);
			Dictionary<string, Verdict> dict = GetStandardDictionary(opticalMeasurement, standardThresholds, fiberType);
			FieldCollection resultTableContentList = new FieldCollection();

			// Each standard becomes a read-only field: Pass shows "P", and every other verdict,
			// Unknown and Undetermined included, shows "F".
			foreach (KeyValuePair<string, Verdict> keyValuePair in dict)
			{
				resultTableContentList.Add(new Field(keyValuePair.Key, keyValuePair.Value.Equals(Verdict.Pass) ? "P" : "F", keyValuePair.Key) { IsReadOnly = true });
			}

			return new Group("NetworkApplicationSummary", resultTableContentList);
		}

		/// <summary>
		/// For each wavelength key in the high/low list, every standard whose FiberType string
		/// equals the fiber type and that has network-application thresholds is checked against its
		/// threshold whose formatted wavelength equals the key.
		/// </summary>
		private static Dictionary<string, Verdict> GetStandardDictionary(OpticalMeasurement opticalMeasurement, StandardThreshold[] standardThresholds, FiberType? fiberType)
		{
			Verdict verdict = Verdict.Pass;
			Dictionary<string, Verdict> standardDictionary = new Dictionary<string, Verdict>();

			OpmFileProcessing.GetHighLowDictionary(opticalMeasurement, out OpmResult opmResultData, out List<KeyValuePair<string, OpmMeasurement>> keyValuePairList);
			foreach (KeyValuePair<string, OpmMeasurement> keyValuePair in keyValuePairList)
			{
				foreach (StandardThreshold standard in standardThresholds.Where(standard => standard.FiberType.Equals(fiberType.ToString()) && standard.NetworkAppThresholds != null))
				{
					NetAppStd? s = standard.NetworkAppThresholds?.FirstOrDefault(t => t.Wavelength?.Formatted.Length != null && t.Wavelength.Formatted.Length == keyValuePair.Key);
					// A standard with no threshold for this wavelength adds nothing for this key.
					if (s != null)
					{
						// The verdict is reassigned for every reading, so the entry stored for the
						// standard holds the result of its last reading.
						foreach (Reading reading in keyValuePair.Value.Readings)
						{
							OpmFileProcessing.GetReadingValidity(reading, out bool isOverRange, out bool isUnderRange, out bool isMissingData);
							if (isMissingData)
							{
								verdict = Verdict.Unknown;
							}
							else
							{
								if (isOverRange || isUnderRange)
								{
									verdict = Verdict.Undetermined;
								}
								else
								{
									// Parses the first space-separated token of the formatted log
									// value with invariant culture, so "-3.25 dB" gives -3.25.
									verdict = OpmMfStatusCalculation.SetWavelengthDependentResultStatusForNetworkApplicationThreshold(Convert.ToDouble(reading.Formatted.Log.Split(' ')[0], CultureInfo.InvariantCulture), s);
								}
								if (opmResultData.OpmResultData.Measurements[0].FiberLength != null)
								{
									// When the first measurement has a fiber length, a length
									// verdict other than Pass replaces the reading verdict.
									Verdict statusBasedOnLength= OpmMfStatusCalculation.SetWavelengthIndependentResultStatus(opmResultData.OpmResultData.Measurements[0], standard.LengthThresholds, ServiceRepository.ApplicationSetting);
									if (opmResultData.OpmResultData.Measurements[0].FiberLength != null && statusBasedOnLength != Verdict.Pass)
									{
										verdict = statusBasedOnLength;
									}
								}
							}
						}
						// Dictionary.Add throws if the same standard name is reached again under
						// another wavelength key.
						standardDictionary.Add(standard.Name, verdict);
					}
				}
			}
			return standardDictionary;
		}

		/// <summary>
		/// With connector data, the first connector's fiber type is used, or a default derived from
		/// the first wavelength when that type is NotDefined. Without connector data, the option
		/// list comes from the wavelengths and its first entry is selected. Both paths expect at
		/// least one wavelength.
		/// </summary>
		private static void GetFiberType(OpmResult opticalMeasurementData, FieldCollection resultTableContentList)
		{
			List<string> wavelengthList = GetWavelengthList(opticalMeasurementData);
			if (opticalMeasurementData?.OpmResultData?.Connectors?.ActualConnectors != null)
			{
				string? connectorFiberType = opticalMeasurementData?.OpmResultData.Connectors.ActualConnectors.Connectors[0].FiberType.ToString();
				List<string> fiberTypeList = new List<string>();
				string actualFiberType = opticalMeasurementData.OpmResultData.Connectors.ActualConnectors.Connectors[0].FiberType.Equals(FiberType.NotDefined) ? OpmFileProcessing.GetDefaultFiberTypeBasedOnWavelength(wavelengthList[0]).ToString() : connectorFiberType;

				OpmFileProcessing.GetFiberTypeList(fiberTypeList, actualFiberType);
				OptionField fiberTypeField = new OptionField(fiberTypeList, "FiberType", resource: Resources.FiberType) { Value = actualFiberType };
				resultTableContentList.Add(fiberTypeField);
			}
			else
			{
				// Adds available fiber type info in Field if ActualConnectors attributes are not available in the .fio file
				List<string> availableFiberTypeList = OpmFileProcessing.GetFiberTypeBasedOnWavelength(wavelengthList);
				OptionField availableFiberType = new OptionField(availableFiberTypeList, "FiberType", resource: Resources.FiberType) { Value = availableFiberTypeList[0] };
				resultTableContentList.Add(availableFiberType);
			}
		}

		private static List<string> GetWavelengthList(OpmResult opticalMeasurementData)
		{
			List<string> waveLengthList = new List<string>();

			// Reads indices 0, 12, 24 and so on, keeping each formatted wavelength once in
			// first-seen order; with 24 measurements only indices 0 and 12 are read.
			for (int index = 0; index < opticalMeasurementData.OpmResultData.Measurements.Count(); index += 12)
			{
				string? waveLength = opticalMeasurementData.OpmResultData.Measurements[index].Wavelength.Formatted.Length;
				if (!waveLengthList.Contains(waveLength))
				{
					waveLengthList.Add(waveLength);
				}
			}
			return waveLengthList;
		}
	}
}
