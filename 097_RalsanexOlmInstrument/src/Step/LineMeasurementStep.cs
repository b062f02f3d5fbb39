/*
 * Prepares the working line measurement and then picks the first acquisition step for the line.
 * The working measure is a clone of the reference line measure when one exists; otherwise it is
 * created or has its traces reset. The step flags which HRD work is needed. It builds an internal
 * reference element from each laser's internal event and hands it to the line analysis. Finally it
 * routes: an opened switch at the end comes first, then an RBS element without events, then HRD
 * work, then a stored reference, and otherwise fault traces.
 */
using System;

using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.Instrument.Eeprom;
using static Ralsanex.Otdr.PhysicalFiberCharacteristics;

using Ralsanex.Olm.SignalProcessing;

namespace Ralsanex.Olm.Instrument.Step
{
    internal class LineMeasurementStep : StepBase
    {
        internal LineMeasurementStep()
        {

        }


        internal override StepBase Execute()
        {
            
            // We allocate a current line measure on the reference measure
            if (acquisitionContextLine.LineMeasure != null)
                acquisitionContextLine.LineMeasureCurrent = (OlmLineMeasurement)(acquisitionContextLine.LineMeasure.Clone());
            else if (acquisitionContextLine.LineMeasureCurrent == null)
                acquisitionContextLine.LineMeasureCurrent = new OlmLineMeasurement();
            else
            {
                // With no line measure, an existing working measure is reused and only its traces
                // are cleared.
                acquisitionContextLine.LineMeasureCurrent.SinglePulseTraces = new SinglePulseTraceCollection();

            }
            OlmLineMeasurement currentLine = acquisitionContextLine.LineMeasureCurrent;
            HrdCollection hrdCollection = LinkElementCollectionTools.GetInstalledHrdTypeVariety(currentLine.LinkElements);
            // These flags are only set to true here; values already on the context stay as they
            // are.
            if (hrdCollection.Count > 0)
                acquisitionContextLine.HrdToMonitor = true;
            LinkElementCollection detectHrdCollection = LinkElementCollectionTools.GetHrdToDetect(currentLine.LinkElements);
            if (detectHrdCollection.Count > 0)
                acquisitionContextLine.HrdToDetect = true;

            // build the internal reference element from the internal event of each laser
            currentLine.HrdReferenceElement = new LinkElement();
            // There is a single reference element. Each laser with a Laser overwrites Position and
            // Type, so the last one sets them, while each laser adds its own wavelength event.
            LinkElement var    = currentLine.HrdReferenceElement;
            
            foreach (Pulsor pulsor in acquisitionContextLine.EepromCalibration.TxSection.PulsorList)
            {
                if (pulsor.Laser != null)
                {
                    PhysicalEvent ev            = Otdr.GetInternalReferenceEvent(pulsor.Laser.NominalWavelength);
                    var.Position                = ev.Position;
                    var.Type                    = LinkElementType.Internal;

                    OlmPhysicalEvent olmEvent   = new OlmPhysicalEvent();
                    olmEvent.PhysicalEvent       = ev;
                    olmEvent.Wavelength         = pulsor.Laser.NominalWavelength;

                    var.PhysicalEvents.Add(olmEvent);
                }
            }
            acquisitionContextLine.OlmLineAnalysis.ReferenceElement = var;
            
            // If the last element is an opened switch with no events yet, its detection runs
            // before anything else.
            if ((currentLine.LinkElements.Count > 0) &&
                (currentLine.LinkElements[currentLine.LinkElements.Count-1].Type == LinkElementType.OpenedSwitch) &&
                (currentLine.LinkElements[currentLine.LinkElements.Count-1].PhysicalEvents.Count == 0))
                return new LineOpenedSwitchDetectionStep(); 
            
            // The first RBS element marks the line as PON. If it has no events, fault traces are
            // acquired with argument false; otherwise the scan stops.
            foreach(LinkElement element in currentLine.LinkElements)
            {
                if (element.Type == LinkElementType.Rbs)
                {
                    acquisitionContextLine.LineIsPON = true;
                    if (element.PhysicalEvents.Count == 0)    
                        return new LineRbsFaultTracesStep(false);
                    else
                        break;

                }

            }

            // HRD work takes precedence over a stored reference. Without either, fault traces are
            // acquired with argument true.
            if ((acquisitionContextLine.HrdToDetect == true)||(acquisitionContextLine.HrdToMonitor == true))
                return new LineHrdAcquisitionStep();

            if (acquisitionContextLine.LineMeasureReference != null)
                return new LineCloneRbsTracesStep();

            return new LineRbsFaultTracesStep(true);
        }
    }
}
