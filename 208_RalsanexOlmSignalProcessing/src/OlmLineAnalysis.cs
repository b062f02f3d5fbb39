using System;

using Ralsanex.Otdr;

using EventAnalysis = Ralsanex.Olm.SignalProcessing.EventAnalysis;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// The analysis of a line measurement (<see cref="OlmLineMeasurement"/>) as the OLM instrument
    /// builds it: HRD detection on the HRD traces and the position of an opened switch. The peak fit
    /// and the HRD detection are those of <see cref="Monitoring.OlmLineAnalysis"/> and
    /// <see cref="Monitoring.HrdDetection"/>, which work on an <see cref="OlmMeasurement"/>.
    /// </summary>
    public class OlmLineAnalysis
    {
        public OlmLineAnalysis(OlmLineMeasurement lineMeasure)
        {
            this.LineMeasure = lineMeasure;
        }

        /// <summary>The line measurement being built.</summary>
        public OlmLineMeasurement LineMeasure { get; set; }

        /// <summary>The last completed line measurement.</summary>
        public OlmLineMeasurement LineMeasureCurrent { get; set; }

        /// <summary>The internal reference element, one event per laser.</summary>
        public LinkElement ReferenceElement { get; set; }

        /// <summary>True when a known HRD that changed was not found again by <see cref="AnalyseHrd"/>.</summary>
        public bool FaultDetectedOnHrd { get; private set; }

        /// <summary>True when <see cref="AnalyseHrd"/> found an HRD that the line does not know.</summary>
        public bool NewHrdDetected { get; private set; }

        /// <summary>
        /// Fits the peaks of the HRD detection traces, detects the HRDs of the first installed type
        /// and compares them with the line's known HRDs, whose peak values are updated.
        /// </summary>
        public void AnalyseHrd(SinglePulseTraceCollection traces)
        {
            this.FaultDetectedOnHrd = false;
            this.NewHrdDetected = false;

            SinglePulseTraceCollection hrdTraces = new SinglePulseTraceCollection();
            foreach (SinglePulseTrace trace in traces)
            {
                if (OlmMeasurement.IsTraceHrdDetection(trace))
                {
                    hrdTraces.Add(trace);
                }
            }

            HrdCollection hrdTypes = LinkElementCollectionTools.GetInstalledHrdTypeVariety(this.LineMeasure.LinkElements);
            if (hrdTypes.Count == 0 || hrdTraces.Count == 0)
            {
                return;
            }
            Hrd hrdType = hrdTypes[0];

            // The monitoring analysis reads the line's splitters from its measurement.
            OlmMeasurement measure = new OlmMeasurement();
            measure.LinkElements = this.LineMeasure.LinkElements;
            Monitoring.OlmLineAnalysis peakFit = new Monitoring.OlmLineAnalysis(measure, measure);
            foreach (SinglePulseTrace trace in hrdTraces)
            {
                this.SetInternalReference(trace);
                if (trace.EventTable.Count <= 0)
                {
                    peakFit.ApplyPeakFitAnalysis(trace);
                }
            }

            double positionFirstOlp = double.NaN;
            LinkElementCollection firstSplitters = LinkElementCollectionTools.GetSplitters(this.LineMeasure.LinkElements, 1);
            if (firstSplitters.Count > 0)
            {
                positionFirstOlp = firstSplitters[0].Position;
            }

            Monitoring.HrdDetection hrdDetection = new Monitoring.HrdDetection();
            hrdDetection.DetectionTraces = hrdTraces;
            hrdDetection.ReferenceElement = hrdTraces[0].InternalReferenceEvent;
            hrdDetection.DetectHrds(hrdType, positionFirstOlp);
            hrdDetection.DetectPossibleHrdEcho(hrdType, positionFirstOlp);
            hrdDetection.RemovePossibleEcho();

            LinkElementCollection knownHrdElements = LinkElementCollectionTools.GetAllElementWithHrd(this.LineMeasure.LinkElements, hrdType, true);
            foreach (LinkElement detected in hrdDetection.DetectedHrdElements)
            {
                if (Monitoring.HrdDetection.FindMatchingHrd(detected, knownHrdElements) == null)
                {
                    this.NewHrdDetected = true;
                }
            }

            LinkElementCollection hrdInFault = new LinkElementCollection();
            hrdDetection.UpdateHrdPeakValues(knownHrdElements, hrdInFault);
            this.FaultDetectedOnHrd = hrdInFault.Count > 0;
        }

        /// <summary>
        /// Finds the opened switch at the end of the line on the switch detection traces: the last
        /// reflective event of the trace is the open port. The line's opened switch element is moved
        /// there and given the event at the trace's wavelength.
        /// </summary>
        public void DetectSwitchPosition(SinglePulseTraceCollection traces)
        {
            LinkElementCollection linkElements = this.LineMeasure.LinkElements;
            if (linkElements.Count == 0 || linkElements[linkElements.Count - 1].Type != LinkElementType.OpenedSwitch)
            {
                return;
            }
            LinkElement openedSwitch = linkElements[linkElements.Count - 1];

            foreach (SinglePulseTrace trace in traces)
            {
                if (!OlmMeasurement.IsTraceFinalAnalysis(trace))
                {
                    continue;
                }
                this.SetInternalReference(trace);
                EventAnalysis eventAnalysis = new EventAnalysis();
                eventAnalysis.Trace = trace;
                eventAnalysis.Analyse();

                PhysicalEvent switchEvent = null;
                foreach (PhysicalEvent physicalEvent in trace.PhysicalEvents)
                {
                    if (physicalEvent.Position > 0 && !double.IsNaN(physicalEvent.Reflectance)
                        && (switchEvent == null || physicalEvent.Position > switchEvent.Position))
                    {
                        switchEvent = physicalEvent;
                    }
                }
                if (switchEvent == null)
                {
                    continue;
                }

                openedSwitch.Position = switchEvent.Position;
                OlmPhysicalEvent olmEvent = new OlmPhysicalEvent();
                olmEvent.PhysicalEvent = switchEvent;
                olmEvent.Wavelength = trace.Wavelength;
                openedSwitch.PhysicalEvents.Add(olmEvent);
            }
        }

        /// <summary>
        /// Gives a trace with no internal reflection the reference element's event at its
        /// wavelength, which the peak fit and HRD losses are measured from.
        /// </summary>
        private void SetInternalReference(SinglePulseTrace trace)
        {
            if (trace.InternalReferenceEvent != null || this.ReferenceElement == null || this.ReferenceElement.PhysicalEvents.Count == 0)
            {
                return;
            }
            trace.InternalModuleReflectances.Add(this.ReferenceElement.PhysicalEvents.FindByWavelength(trace.Wavelength, false).PhysicalEvent);
        }
    }
}
