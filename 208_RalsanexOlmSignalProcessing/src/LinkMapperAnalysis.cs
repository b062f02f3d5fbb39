/*
 * Runs a link-mapper analysis by handing the traces to a FaultFinderAnalysis that must share this
 * object's OlmMeasurement. Analyse needs both objects to be set, turns on pass-event visibility on
 * the fault finder, then forwards the call. ReplayAnalysis creates the fault finder on first use
 * and clears the measurement's link elements. It then runs the fault finder on its own filtered
 * trace set, and after that runs Analyse on the full set. The overload without a wavelength
 * repeats this for each used wavelength.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Otdr;
using Ralsanex.Olm;
using Ralsanex.Kernos;

namespace Ralsanex.Olm.SignalProcessing
{
    public class LinkMapperAnalysis
    {

        private FaultFinderAnalysis faultFinderAnalysis;

        public FaultFinderAnalysis FaultFinderAnalysis
        {
            get { return faultFinderAnalysis; }
            set { faultFinderAnalysis = value; }
        }
        
        private OlmMeasurement olmMeasurement;

        public OlmMeasurement OlmMeasurement
        {
            get { return olmMeasurement; }
            set { olmMeasurement = value; }
        }

        public void Analyse(SinglePulseTraceCollection singlePulseTraces, double wavelength)
        {
            if (faultFinderAnalysis == null)
                throw new NullReferenceException("FaultFinderAnalysis object is not initialized.");

            if (OlmMeasurement == null)
                throw new ArgumentNullException("OlmMeasurement");

            // The flag is set on the shared fault finder and stays set after this call.
            faultFinderAnalysis.doNotHidePassEvents = true;
            faultFinderAnalysis.Analyse(singlePulseTraces, wavelength);
        }

        public void ReplayAnalysis(SinglePulseTraceCollection singlePulseTraces)
        {
            List<double> uw = LinkAnalysis.GetUsedWavelengths(singlePulseTraces);
            foreach (double w in uw)
                this.ReplayAnalysis(singlePulseTraces, w);
        }


        public void ReplayAnalysis(SinglePulseTraceCollection singlePulseTraces, double wavelength)
        {
            if (OlmMeasurement == null)
                throw new ArgumentNullException("OlmMeasurement");

            SinglePulseTraceCollection newSinglePulseTraces = FaultFinderAnalysis.GetFaultFinderSinglePulseTraces(singlePulseTraces);

            // The first replay binds a new fault finder to the current measurement; later replays
            // throw if the measurement object was swapped, so one fault finder never mixes two
            // measurements.
            if (faultFinderAnalysis == null)
            {
                faultFinderAnalysis = new FaultFinderAnalysis();
                faultFinderAnalysis.OlmMeasurement = OlmMeasurement;
            }
            else
                if (faultFinderAnalysis.OlmMeasurement != OlmMeasurement)
                    throw new ArgumentException("OlmMeasurement changed from previous analysis call.");

            // The list is emptied before the fault finder reruns, so the replay starts with no
            // link elements.
            OlmMeasurement.LinkElements.Clear();
            faultFinderAnalysis.Analyse(newSinglePulseTraces, wavelength , true);

            // This second pass uses the unfiltered traces, which are not the set passed to the
            // fault finder just above.
            this.Analyse(singlePulseTraces, wavelength);
        }

        public static SinglePulseTraceCollection GetLinkMapperSinglePulseTraces(SinglePulseTraceCollection singlePulseTraces, double wavelength)
        {
            // The result starts from the fault-finder traces for this wavelength, then gets
            // matching link-mapper traces appended.
            SinglePulseTraceCollection newSinglePulseTraces = FaultFinderAnalysis.GetFaultFinderSinglePulseTraces(singlePulseTraces, wavelength);
            foreach (SinglePulseTrace t in singlePulseTraces)
            {
                // A NaN wavelength accepts every trace; otherwise the trace must match within
                // 1e-9, so 1550 and 1550 + 1e-10 match.
                if (double.IsNaN(wavelength) || Math.Abs(t.Wavelength - wavelength) < 1e-9)
                {
                    if (OlmMeasurement.IsLinkMapperTrace(t))
                        newSinglePulseTraces.Add(t);
                }
            }
            return newSinglePulseTraces;
        }

    }
}
