/*
 * Builds the XML test summary for bidirectional OTDR measurements, and does all of it from within
 * the constructor. The base constructor first stores the OTDR data, metadata and images and sets
 * the formatter's distance unit. BuildSummary then walks every bidirectional trace. For each one
 * it adds a test-info node and fills in the test information, the acquisition parameters and the
 * results. Many values appear twice, once from the A-to-B trace and once from the B-to-A trace,
 * either under a "-b" name or merged into one value. The inherited metadata field supplies the
 * file name, the date formatting and the distance unit throughout.
 */
using System;
using System.Globalization;
using System.Xml;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Common.Artifacts;
using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Mxp.Module.Otdr.Summary
{
    /// <summary>
    /// Summary for bidirectional traces that adds no fields of its own; it reads only the protected
    /// OtdrData, metadata and MeasureImages that OtdrSummary assigns.
    /// </summary>
    internal class OtdrBidirSummary : OtdrSummary
    {
        #region Constructor

        public OtdrBidirSummary(string summaryName, OtdrData otdrData, Metadata metadata, MeasureImages measureImages)
            : base(summaryName, otdrData, metadata, measureImages)
        {
			// BuildSummary starts only after base(...) has returned, so the inherited fields it
			// reads are already assigned; constructing the object is what produces the whole
			// summary.
			BuildSummary();
        }

		#endregion
		
		#region Methodes

		/// <summary>
		/// The summary node is fetched once and shared, and each trace gets its own test-info node
		/// under it: N traces give N test-info nodes, and an empty BidirectionalTraces collection
		/// adds none.
		/// </summary>
		private void BuildSummary()
        {
            XmlNode testSummaryNode = GetTestSummaryNode();
            BidirectionalTrace traceBidir;

            foreach(var t in OtdrData.BidirectionalTraces)
            {
                traceBidir = t;

				XmlNode testInfoNode = GetTestInfoNode(testSummaryNode);

				BuildTestInfo(testInfoNode, traceBidir, metadata);
				BuildParameters(testInfoNode, traceBidir,metadata);

				// The image is looked up by the combined trace's wavelength, formatted by the same
				// helper that formats the wavelength parameters; when no image matches,
				// BuildVariableResultsBlob receives null and skips the image reference.
				var image = GetImage(MeasureImages, Services.GetFormattedWavelength(traceBidir.Wavelength));
				BuildResults(testInfoNode, traceBidir, image);
			}
        }

        /// <summary>
        /// Fills one test-information node by handing it in turn to five helpers: system and
        /// identity fields, job operators, cable and fiber identifiers, equipment, then dates.
        /// </summary>
        private void BuildTestInfo(XmlNode testInfoNode, BidirectionalTrace traceBidir, Metadata metadata)
        {
            XmlNode testInformationNode = GetTestInformationNode(testInfoNode);

            BuildTestInfoSystemFields(testInformationNode, traceBidir, metadata);
            BuildTestJobInfo(testInformationNode, traceBidir);
            BuidTestCableFiberInfo(testInformationNode, traceBidir);
            BuildTestInfoEquipment(testInformationNode, traceBidir);
            BuildTestInfoDateTimeFields(testInformationNode, traceBidir, metadata);
        }

        /// <summary>
        /// Fixed identity values (the test name and version numbers from Constants, and operator-id
        /// "0") are mixed with values merged from both directions: customer, job, contractor and
        /// comment pass A-to-B and B-to-A data to a combining helper, while module-serial-number
        /// reads the A-to-B trace only.
        /// </summary>
        private void BuildTestInfoSystemFields(XmlNode testInformationNode, BidirectionalTrace traceBidir, Metadata metadata)
        {
            AddTestInfoElement(testInformationNode, "test-name", Constants.ECOTDR_BIDIR);
            AddTestInfoElement(testInformationNode, "major-number", Constants.ECOTDR_BIDIR_MAJOR_VERS);
            AddTestInfoElement(testInformationNode, "minor-number", Constants.ECOTDR_BIDIR_MINOR_VERS);
            AddTestInfoElement(testInformationNode, "module-serial-number", TestInfoData.GetSerialNumberA(traceBidir.TraceAB));
            AddTestInfoElement(testInformationNode, "customer-name", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetCustomerName(traceBidir.TraceAB.JobInformation,traceBidir.TraceBA.JobInformation));
			AddTestInfoElement(testInformationNode, "job-id", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetJobId(traceBidir.TraceAB.JobInformation, traceBidir.TraceBA.JobInformation));
			AddTestInfoElement(testInformationNode, "contractor-name", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetCompanyName(traceBidir.TraceAB.JobInformation, traceBidir.TraceBA.JobInformation));
			AddTestInfoElement(testInformationNode, "operator-id", "0");
			AddTestInfoElement(testInformationNode, "comment", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.ConcatInfo(traceBidir.TraceAB.Comment, traceBidir.TraceBA.Comment));
			AddTestInfoElement(testInformationNode, "file-name", metadata.FileName);
			// timestamp gets two values from the same DateTime: the raw stamp form and a date
			// formatted according to the metadata.
			AddTestInfoElement(testInformationNode, "timestamp", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetTimeStamp(traceBidir.DateTime), global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetTestDate(traceBidir.DateTime, metadata));	
        }

        /// <summary>
        /// operator merges OperatorA of both traces and operator-b merges OperatorB of both, each
        /// through ConcatInfo.
        /// </summary>
        private void BuildTestJobInfo(XmlNode testInformationNode, BidirectionalTrace traceBidir)
        {
			AddTestInfoElement(testInformationNode, "operator", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.ConcatInfo(traceBidir.TraceAB.OperatorA, traceBidir.TraceBA.OperatorA));
            AddTestInfoElement(testInformationNode, "operator-b", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.ConcatInfo(traceBidir.TraceAB.OperatorB, traceBidir.TraceBA.OperatorB));
        }

        /// <summary>
        /// Each identifier receives the information and custom ID lists of both directions;
        /// location and location-b make the same call and differ only in the final flag.
        /// </summary>
        private void BuidTestCableFiberInfo(XmlNode testInformationNode, BidirectionalTrace traceBidir)
        {
			AddTestInfoElement(testInformationNode, "cable-id", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetCableId(traceBidir.TraceAB.CableInformation, traceBidir.TraceAB.CustomIDList, traceBidir.TraceBA.CableInformation, traceBidir.TraceBA.CustomIDList));
			AddTestInfoElement(testInformationNode, "fiber-id", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetFiberId(traceBidir.TraceAB.FiberInformation, traceBidir.TraceAB.CustomIDList, traceBidir.TraceBA.FiberInformation, traceBidir.TraceBA.CustomIDList));
			AddTestInfoElement(testInformationNode, "location", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetLocation(traceBidir.TraceAB.FiberInformation, traceBidir.TraceAB.CustomIDList, traceBidir.TraceBA.FiberInformation, traceBidir.TraceBA.CustomIDList, true));
			AddTestInfoElement(testInformationNode, "location-b", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetLocation(traceBidir.TraceAB.FiberInformation, traceBidir.TraceAB.CustomIDList, traceBidir.TraceBA.FiberInformation, traceBidir.TraceBA.CustomIDList, false));
        }

        /// <summary>
        /// unit-serial-number repeats the call behind module-serial-number (GetSerialNumberA on the
        /// A-to-B trace), and unit-serial-number-b repeats module-serial-number-b, so each pair
        /// carries the same value; every "-b" field here reads the B-to-A trace.
        /// </summary>
        private void BuildTestInfoEquipment(XmlNode testInformationNode, BidirectionalTrace traceBidir)
        {
            AddTestInfoElement(testInformationNode, "unit-id", TestInfoData.GetModelA(traceBidir.TraceAB));
            AddTestInfoElement(testInformationNode, "unit-id-b", TestInfoData.GetModelA(traceBidir.TraceBA));
            AddTestInfoElement(testInformationNode, "module-serial-number-b", TestInfoData.GetSerialNumberA(traceBidir.TraceBA));
            AddTestInfoElement(testInformationNode, "unit-serial-number", TestInfoData.GetSerialNumberA(traceBidir.TraceAB));
            AddTestInfoElement(testInformationNode, "unit-serial-number-b", TestInfoData.GetSerialNumberA(traceBidir.TraceBA));

        }

        /// <summary>
        /// Each direction's calibration date comes from that trace's UnitA and, like timestamp, is
        /// written as a raw stamp plus a metadata-formatted date; test-duration comes from the
        /// combined trace rather than from either direction.
        /// </summary>
        private void BuildTestInfoDateTimeFields(XmlNode testInformationNode, BidirectionalTrace traceBidir, Metadata metadata)
        {
            AddTestInfoElement(testInformationNode, "calibration-date", TestInfoData.GetCalibrationDateTimeSpamp(traceBidir.TraceAB.UnitA), TestInfoData.GetCalibrationDate(traceBidir.TraceAB.UnitA, metadata));
            AddTestInfoElement(testInformationNode, "calibration-date-b", TestInfoData.GetCalibrationDateTimeSpamp(traceBidir.TraceBA.UnitA), TestInfoData.GetCalibrationDate(traceBidir.TraceBA.UnitA, metadata));
			AddTestInfoElement(testInformationNode, "test-duration", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.FormatTimeSpan(traceBidir.Duration));
        }

        /// <summary>
        /// Writes each acquisition parameter as a pair: the A-to-B value under the plain name and
        /// the B-to-A value under that name plus Constants.B, so "pulse" is followed by "pulse-b".
        /// Only direction is written once, with the fixed value "Bidir".
        /// </summary>
        internal void BuildParameters(XmlNode testInfoNode, BidirectionalTrace traceBidir, Metadata metadata)
        {
            Unit distanceUnit;

            // Explicit casts: if either direction is not a SinglePulseTrace, an
            // InvalidCastException propagates out of BuildSummary and the constructor.
            SinglePulseTrace traceAB = (SinglePulseTrace)traceBidir.TraceAB;
            SinglePulseTrace traceBA = (SinglePulseTrace)traceBidir.TraceBA;

            XmlNode testParametersNode = GetTestParametersNode(testInfoNode);

            AddParameterElement(testParametersNode, Services.GetFormattedWavelength(traceAB.Wavelength), "wavelength", Unit.nm.ToString());
            // Constants.XML_OPM_WAVELENGTH + Constants.B gives "wavelength-b", matching the
            // literal "wavelength" used for the A-to-B entry.
            AddParameterElement(testParametersNode, Services.GetFormattedWavelength(traceBA.Wavelength), Constants.XML_OPM_WAVELENGTH + Constants.B, Unit.nm.ToString());

            AddParameterElement(testParametersNode, ParametersData.GetFiberType(traceAB.FirstPhysicalFiberCharacteristics), "fiberType", Unit.m.ToString());
            AddParameterElement(testParametersNode, ParametersData.GetFiberType(traceBA.FirstPhysicalFiberCharacteristics), "fiberType" + Constants.B, Unit.m.ToString());

			// Range units follow the metadata's distance unit through Services.GetDistanceUnit,
			// the same conversion the base constructor used to set the formatter.
			AddParameterElement(testParametersNode, ParametersData.GetDistanceRange(traceAB.Range), "distanceRange", Services.GetDistanceUnit(metadata.DistanceUnit).ToString());
			AddParameterElement(testParametersNode, ParametersData.GetDistanceRange(traceBA.Range), "distanceRange" + Constants.B, Services.GetDistanceUnit(metadata.DistanceUnit).ToString());

            // GetPulse picks the unit through its out parameter; distanceUnit is read right after
            // each call, so the B-to-A call overwriting it does not change the unit of the A-to-B
            // element.
            AddParameterElement(testParametersNode, ParametersData.GetPulse(traceAB.Pulse, out distanceUnit), "pulse", distanceUnit.ToString());
            AddParameterElement(testParametersNode, ParametersData.GetPulse(traceBA.Pulse, out distanceUnit), "pulse" + Constants.B, distanceUnit.ToString());

            AddParameterElement(testParametersNode, ParametersData.GetAcquisitionTime(traceAB), "acquisitionTime", Unit.s.ToString());
            AddParameterElement(testParametersNode, ParametersData.GetAcquisitionTime(traceBA), "acquisitionTime" + Constants.B, Unit.s.ToString());

            AddParameterElement(testParametersNode, ParametersData.GetIor(traceAB.FirstPhysicalFiberCharacteristics), "iOR");
            AddParameterElement(testParametersNode, ParametersData.GetIor(traceBA.FirstPhysicalFiberCharacteristics), "iOR" + Constants.B);

            AddParameterElement(testParametersNode, ParametersData.GetBackscatter(traceAB.FirstPhysicalFiberCharacteristics), "backScatter", Unit.dB.ToString());
            AddParameterElement(testParametersNode, ParametersData.GetBackscatter(traceBA.FirstPhysicalFiberCharacteristics), "backScatter" + Constants.B, Unit.dB.ToString());

            AddParameterElement(testParametersNode, ParametersData.GetHelixFactor(traceAB.FirstPhysicalFiberCharacteristics), "helixFactor", "%");
            AddParameterElement(testParametersNode, ParametersData.GetHelixFactor(traceBA.FirstPhysicalFiberCharacteristics), "helixFactor" + Constants.B, "%");

            // Formatted with the invariant culture so the text does not depend on the machine's
            // current culture.
            AddParameterElement(testParametersNode, traceAB.HighResolution.ToString(CultureInfo.InvariantCulture), "highResolutionMode");
            AddParameterElement(testParametersNode, traceBA.HighResolution.ToString(CultureInfo.InvariantCulture), "highResolutionMode" + Constants.B);

			AddParameterElement(testParametersNode, ParametersData.GetSpliceLossThreshold(traceAB.EventDetectionThresholds), "spliceLossThreshold", Unit.dB.ToString());
			AddParameterElement(testParametersNode, ParametersData.GetSpliceLossThreshold(traceBA.EventDetectionThresholds), "spliceLossThreshold" + Constants.B, Unit.dB.ToString());

			AddParameterElement(testParametersNode, ParametersData.GetReflectanceThreshold(traceAB.EventDetectionThresholds), "reflectanceThreshold", Unit.dB.ToString());
            AddParameterElement(testParametersNode, ParametersData.GetReflectanceThreshold(traceBA.EventDetectionThresholds), "reflectanceThreshold" + Constants.B, Unit.dB.ToString());

            AddParameterElement(testParametersNode, ParametersData.GetEndFiberThreshold(traceAB), "endOfFiberThreshold", Unit.dB.ToString());
            AddParameterElement(testParametersNode, ParametersData.GetEndFiberThreshold(traceBA), "endOfFiberThreshold" + Constants.B, Unit.dB.ToString());

            AddParameterElement(testParametersNode, "Bidir", "direction"); 			
        }

        /// <summary>
        /// Results are built in three parts under one test-result node: fixed span values,
        /// per-event rows, then file references.
        /// </summary>
        private void BuildResults(XmlNode testInfoNode, BidirectionalTrace traceBidir, MeasureImage measureImage)
        {
			XmlNode testResultNode = GetTestResultNode(testInfoNode);

			BuildFixedResults(testResultNode, traceBidir);
			BuildVariableResults(testResultNode, traceBidir);
			BuildVariableResultsBlob(testResultNode, measureImage);
        }

		private void BuildFixedResults(XmlNode testResultNode, BidirectionalTrace traceBidir)
		{
			string statusValue;

			XmlNode fixedResultsNode = GetFixedResultsNode(testResultNode);
			double avgLossBidir;
			// The bidirectional span length is computed once from the event table and passed to
			// each span calculation below, so span length, span loss, average loss and the
			// splice-loss figures all rest on the same length.
			double distanceRangeBidir = ResultsData.ComputeBidirSpanLength(traceBidir.EventTable);

			AddResultElement(fixedResultsNode, ResultsData.GetBidirSpanLength(distanceRangeBidir), "spanLength", Services.GetDistanceUnit(metadata.DistanceUnit).ToString());
            // GetBidirSpanLoss also returns the average loss through avgLossBidir, which the next
            // line reads, so this call must stay first; the compiler rejects reading the out
            // variable before it is assigned.
            AddResultElement(fixedResultsNode, ResultsData.GetBidirSpanLoss(traceBidir.EventTable, distanceRangeBidir, out avgLossBidir), "spanLoss", Unit.dB.ToString());
			// The unit text joins dB with the distance unit, e.g. "dB/km" when the metadata's unit
			// resolves to Unit.km.
			AddResultElement(fixedResultsNode, ResultsData.GetBidirAverageLoss(distanceRangeBidir, avgLossBidir), "averageLoss", Unit.dB + "/" + Services.GetDistanceUnit(metadata.DistanceUnit).ToString());
			AddResultElement(fixedResultsNode, ResultsData.GetBidirAverageSpliceLoss(traceBidir.EventTable, distanceRangeBidir), "averageSpliceLoss", Unit.dB.ToString());
			AddResultElement(fixedResultsNode, ResultsData.GetBidirMaxSpliceLoss(traceBidir.EventTable, distanceRangeBidir), "maximumSpliceLoss", Unit.dB.ToString());

			// ORL is written per direction from each trace's own SpansOrl, with a status that
			// GetSpanOrl returns through statusValue; the variable is reused and read immediately
			// after each call.
			double traceBidirAB = traceBidir.TraceAB.SpansOrl;
			AddResultElement(fixedResultsNode, ResultsData.GetSpanOrl(traceBidirAB, out statusValue), "aToBSpanOrl", Unit.dB.ToString(), statusValue);

			double traceBidirBA = traceBidir.TraceBA.SpansOrl;
			AddResultElement(fixedResultsNode, ResultsData.GetSpanOrl(traceBidirBA, out statusValue), "bToASpanOrl", Unit.dB.ToString(), statusValue);
		}

		private void BuildVariableResults(XmlNode testResultNode, BidirectionalTrace traceBidir)
		{
			XmlNode variableResultsNode = GetVariableResultsNode(testResultNode);

			BuildEventResults(variableResultsNode, traceBidir);
		}

		/// <summary>
		/// Walks the event table in order and writes one event-details group per entry: physical
		/// events get type flags, number, location, three losses, reflectance and cumulative loss;
		/// fiber sections get length, three losses, attenuation and cumulative loss.
		/// </summary>
		private void BuildEventResults(XmlNode testVariableResultsNode, BidirectionalTrace traceBidir)
		{
			string statusValue;

			// Despite its name, this counter advances at the end of every pass, whatever the entry
			// type, so it equals the entry's index in EventTable; the third entry passes 2 to
			// GetBidirCumulativeLoss.
			int iCumuleLossPhysicalEvent = 0;
			foreach (var evt in traceBidir.EventTable)
			{
				// The group is requested before the type test, so an entry that is neither a
				// physical event nor a fiber section still reaches GetVariableResultGroupNode but
				// gets no result elements.
				var variableResultGroupNode = GetVariableResultGroupNode(testVariableResultsNode, Constants.XML_EVENT_DETAILS);
				BidirectionalPhysicalEvent physicalEvent = evt as BidirectionalPhysicalEvent;
				if (physicalEvent != null)
				{
					AddResultElement(variableResultGroupNode, ResultsData.GetEventTypePhysical(physicalEvent), "eventType");
					AddResultElement(variableResultGroupNode, ResultsData.GetEventTypeModified(physicalEvent), "eventChanged");
					AddResultElement(variableResultGroupNode, ResultsData.GetEventTypeAdded(physicalEvent), "eventAdded");

					AddResultElement(variableResultGroupNode, ResultsData.GetBidirEventNumber(traceBidir, physicalEvent), "eventNumber");
					AddResultElement(variableResultGroupNode, ResultsData.GetEventLocation(evt), "location", Services.GetDistanceUnit(metadata.DistanceUnit).ToString());
					AddResultElement(variableResultGroupNode, ResultsData.GetEventLoss(physicalEvent, out statusValue), "loss", Unit.dB.ToString(), statusValue);
					// The per-direction events are cast with as, so an EventAB or EventBA of
					// another type reaches GetEventLoss as null.
					AddResultElement(variableResultGroupNode, ResultsData.GetEventLoss(physicalEvent.EventAB as PhysicalEvent, out statusValue), "aToBLoss", Unit.dB.ToString(), statusValue);
					AddResultElement(variableResultGroupNode, ResultsData.GetEventLoss(physicalEvent.EventBA as PhysicalEvent, out statusValue), "bToALoss", Unit.dB.ToString(), statusValue);
					AddResultElement(variableResultGroupNode, ResultsData.GetEventReflectance(physicalEvent, out statusValue), "reflection", Unit.dB.ToString(), statusValue);
					AddResultElement(variableResultGroupNode, ResultsData.GetBidirCumulativeLoss(traceBidir, iCumuleLossPhysicalEvent), "cumulativeLoss", Unit.dB.ToString());
					AddResultElement(variableResultGroupNode, evt.Comment, "comment");
					
				}
				else
				{
					BidirectionalFiberSection fiberSection = evt as BidirectionalFiberSection;
					if (fiberSection != null)
					{
						// Section rows use a literal type name rather than Constants.EVT_SECTION,
						// although the text is the same.
						AddResultElement(variableResultGroupNode, "Section", "eventType");
						AddResultElement(variableResultGroupNode, ResultsData.GetEventLength(evt), "length", Services.GetDistanceUnit(metadata.DistanceUnit).ToString());
						AddResultElement(variableResultGroupNode, ResultsData.GetEventLoss(fiberSection), "loss", Unit.dB.ToString());
						AddResultElement(variableResultGroupNode, ResultsData.GetEventLoss(fiberSection.EventAB as FiberSection), "aToBLoss", Unit.dB.ToString());
						AddResultElement(variableResultGroupNode, ResultsData.GetEventLoss(fiberSection.EventBA as FiberSection), "bToALoss", Unit.dB.ToString());
						// Attenuation is always labelled dB/km, unlike length, which follows the
						// metadata's distance unit.
						AddResultElement(variableResultGroupNode, ResultsData.GetEventAttenuation(fiberSection), "attenuation", Unit.dB + "/" + Unit.km);
						AddResultElement(variableResultGroupNode, ResultsData.GetBidirCumulativeLoss(traceBidir, iCumuleLossPhysicalEvent), "cumulativeLoss", Unit.dB.ToString());
						AddResultElement(variableResultGroupNode, evt.Comment, "comment");
					}
				}
				iCumuleLossPhysicalEvent++;

			}

		}

		/// <summary>
		/// The measurement file is referenced under Constants.BDR_TYPE with the metadata file name;
		/// the image reference with type "204" is added only when BuildSummary found a non-null
		/// image for this trace's wavelength.
		/// </summary>
		private void BuildVariableResultsBlob(XmlNode testResultNode, MeasureImage measureImage)
		{
			var variableResultsBlobNode = GetVariableResultsBlobNode(testResultNode);
			AddResultBlobNode(variableResultsBlobNode, Constants.BDR_TYPE, metadata.FileName);
			if(measureImage != null) AddResultBlobNode(variableResultsBlobNode, "204", measureImage.FileName);

		}
		#endregion

    }

}
