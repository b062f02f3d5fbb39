/*
 * Derives the output reference and the measurement to acquire for a monitored line from a
 * reference and a local reference measurement. It also records line properties such as InitLine,
 * P2MP, MonitorHrd and DetectHrd on the shared OlmLineAnalysis. SetOutputReference picks or merges
 * the source measurement, then filters its traces and adjusts HRD statuses and coupler ports;
 * later steps read outputReference, so it must run first. FindDeletedOrRemovedHrd fills the
 * deleted and removed lists, which CheckForHrdToDetect folds into the wavelength list and HRD
 * variety. SetOutputMeasure clones the finished output reference into Measure.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Olm.Monitoring.Data.OlmRules;
using Ralsanex.Otdr.SignalProcessing.Analysis;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Test;
using Ralsanex.Otdr.SignalProcessing.Data;
using Ralsanex.Kernos.Environment;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;


namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    public class PrepareLineMeasurement
    {
        /// <summary>
        /// Shared line state: the checks here set properties on it and read them back through
        /// IsLineState, so the order of calls changes the results.
        /// </summary>
        private OlmLineAnalysis olmLineAnalysis;
        private OlmMeasurement reference;
        private OlmMeasurement localReference;
        private OlmMeasurement measure;
        /// <summary>
        /// Null until SetOutputReference runs; the line checks, the HRD comparison and
        /// SetOutputMeasure all read it.
        /// </summary>
        private OlmMeasurement outputReference;
        /// <summary>
        /// Filled by FindDeletedOrRemovedHrd with shifted clones of local reference elements and
        /// never cleared, so each further call appends again.
        /// </summary>
        private LinkElementCollection removedHrd;
        private LinkElementCollection deletedHrd;
        private HrdCollection hrdToDetectVariety;
        /// <summary>
        /// Reflective wavelengths of HRDs to monitor or detect; AddWavelengthToList keeps it free
        /// of near-duplicates, and nothing here clears it.
        /// </summary>
        private List<double> hrdWavelengths = new List<double>();

        /// <summary>
        /// Either measurement may be null; outputReference and measure stay null until
        /// SetOutputReference and SetOutputMeasure run.
        /// </summary>
        public PrepareLineMeasurement(OlmLineAnalysis olmLineAnalysis, OlmMeasurement reference, OlmMeasurement localReference)
        {
            this.olmLineAnalysis = olmLineAnalysis;
            this.reference = reference;
            this.localReference = localReference;
            this.deletedHrd = new LinkElementCollection();
            this.removedHrd = new LinkElementCollection();
            this.hrdToDetectVariety = new HrdCollection();
        }

        public OlmMeasurement OutputReference
        {
            get
            {
                return this.outputReference;
            }
        }

        public OlmMeasurement Measure
        {
            get
            {
                return this.measure;
            }
        }

        /// <summary>
        /// Returns the live list, so callers see later additions, and any change they make also
        /// affects the duplicate check in AddWavelengthToList.
        /// </summary>
        public List<double> HrdWavelengths
        {
            get
            {
                return hrdWavelengths;
            }
        }

        public LinkElementCollection RemovedHrd
        {
            get
            {
                return removedHrd;
            }
        }

        public LinkElementCollection DeletedHrd
        {
            get
            {
                return deletedHrd;
            }
        }

        public HrdCollection HrdToDetectVariety
        {
            get
            {
                return hrdToDetectVariety;
            }
        }

        /// <summary>
        /// Checks if the line is an INIT_LINE
        /// </summary>        
        public void CheckForInitLine()
        {
            // Requires outputReference to be set, since its link elements are scanned.
            LinkElementCollection linkElements = this.outputReference.LinkElements;
            bool hrdIsFarFromLineOrigin = false;
            // Check if this is an INIT_LINE
            foreach (LinkElement le in linkElements)
            {
                // Only the first splitter is examined: it marks the line P2MP and the loop stops
                // either way. A splitter with no physical events makes the line an InitLine
                // outright, even if an earlier element set the far flag.
                if (le.Type == LinkElementType.Splitter)
                {
                    this.olmLineAnalysis.SetLineState(OlmLineAnalysis.LineProperties.P2MP);
                    if (le.PhysicalEvents.Count == 0)
                    {
                        this.olmLineAnalysis.SetLineState(OlmLineAnalysis.LineProperties.InitLine);
                        break;
                    }
                    else
                    {
                        hrdIsFarFromLineOrigin = true;
                        break;
                    }
                }
                else if (le.Position > 25.0 && le.PhysicalEvents.Count > 0)
                {
                    // A non-splitter element beyond position 25.0 with at least one physical event
                    // counts as far, and the loop keeps looking for a splitter.
                    hrdIsFarFromLineOrigin = true;
                }
            }
            // Example: elements at 5 and 12 with events and no splitter leave the flag false, so
            // the line becomes an InitLine; one element at 30 with an event and no splitter keeps
            // it from being one.
            if (!hrdIsFarFromLineOrigin)
            {
                this.olmLineAnalysis.SetLineState(OlmLineAnalysis.LineProperties.InitLine);
            }
            // On an InitLine with a local reference, all of the output reference's single-pulse
            // traces are replaced by the local reference's opened-switch detection traces.
            if (localReference != null && olmLineAnalysis.IsLineState(OlmLineAnalysis.LineProperties.InitLine))
            {
                this.outputReference.SinglePulseTraces.Clear();
                this.CopyLocalRefSwitchDetectionTraces();
            }
        }
        /// <summary>
        /// Checks if the line contains any HRD's to monitor or detect
        /// </summary>
        public void CheckForHrdToDetect()
        {
            LinkElementCollection linkElements = this.outputReference.LinkElements;
            HrdCollection hrdTypesMonitor = LinkElementCollectionTools.GetInstalledHrdTypeVariety(this.outputReference.LinkElements, true);

            // Each installed HRD type to monitor sets MonitorHrd and contributes its reflective
            // wavelength.
            if (hrdTypesMonitor.Count > 0)
            {
                this.olmLineAnalysis.SetLineState(OlmLineAnalysis.LineProperties.MonitorHrd);
                foreach (Hrd hrd in hrdTypesMonitor)
                {
                    AddWavelengthToList(hrd.ReflectiveWavelength);
                }
            }
            // HRDs to detect come from the output reference; the deleted and removed lists only
            // count if FindDeletedOrRemovedHrd ran before this method.
            LinkElementCollection hrdToDetect = LinkElementCollectionTools.GetHrdToDetect(this.outputReference.LinkElements);
            this.hrdToDetectVariety = LinkElementCollectionTools.GetInstalledHrdTypeVariety(hrdToDetect, false);

            // Any one of the three sources is enough to set DetectHrd; HRDs from the deleted and
            // removed lists also join the variety collection.
            if (hrdToDetect.Count > 0 || this.deletedHrd.Count > 0 || this.removedHrd.Count > 0)
            {
                this.olmLineAnalysis.SetLineState(OlmLineAnalysis.LineProperties.DetectHrd);
                foreach (LinkElement le in hrdToDetect)
                {
                    AddWavelengthToList(le.Hrd.ReflectiveWavelength);
                }
                foreach (LinkElement le in this.deletedHrd)
                {
                    AddWavelengthToList(le.Hrd.ReflectiveWavelength);
                    this.hrdToDetectVariety.Add(le.Hrd);
                }
                foreach (LinkElement le in this.removedHrd)
                {
                    AddWavelengthToList(le.Hrd.ReflectiveWavelength);
                    this.hrdToDetectVariety.Add(le.Hrd);
                }
            }
            // Recomputes the variety over the merged collection, so entries appended from the
            // deleted and removed lists go through the same GetHrdTypeVariety pass as the rest.
            this.hrdToDetectVariety = this.hrdToDetectVariety.GetHrdTypeVariety(false);
        }

        // Old Code is merged into CheckForInitLine and CheckForHrdToDetect Functions
        [Obsolete("Use CheckForInitLine and CheckForHrdToDetect instead")]
        public void DecodeLine()
        {
            // Repeats CheckForInitLine followed by CheckForHrdToDetect, except that an InitLine
            // here does not replace the output reference's traces with the local reference's
            // switch detection traces.
            LinkElementCollection linkElements = this.outputReference.LinkElements;
            bool hrdIsFarFromLineOrigin = false;

            // Check if this is an INIT_LINE
            foreach (LinkElement le in linkElements)
            {
                if (le.Type == LinkElementType.Splitter)
                {
                    this.olmLineAnalysis.SetLineState(OlmLineAnalysis.LineProperties.P2MP);
                    if (le.PhysicalEvents.Count == 0)
                    {
                        this.olmLineAnalysis.SetLineState(OlmLineAnalysis.LineProperties.InitLine);
                        break;
                    }
                    else
                    {
                        hrdIsFarFromLineOrigin = true;
                        break;
                    }
                }
                else if (le.Position > 25.0 && le.PhysicalEvents.Count > 0)
                {
                    hrdIsFarFromLineOrigin = true;
                }
            }
            if (!hrdIsFarFromLineOrigin)
            {
                this.olmLineAnalysis.SetLineState(OlmLineAnalysis.LineProperties.InitLine);
            }

            // Check if the line contains any HRD's to monitor or detect
            HrdCollection hrdTypesMonitor = LinkElementCollectionTools.GetInstalledHrdTypeVariety(this.outputReference.LinkElements, true);

            if (hrdTypesMonitor.Count > 0)
            {
                this.olmLineAnalysis.SetLineState(OlmLineAnalysis.LineProperties.MonitorHrd);
                foreach (Hrd hrd in hrdTypesMonitor)
                {
                    AddWavelengthToList(hrd.ReflectiveWavelength);
                }
            }
            LinkElementCollection hrdToDetect = LinkElementCollectionTools.GetHrdToDetect(this.outputReference.LinkElements);
            this.hrdToDetectVariety = LinkElementCollectionTools.GetInstalledHrdTypeVariety(hrdToDetect, false);

            if (hrdToDetect.Count > 0 || this.deletedHrd.Count > 0 || this.removedHrd.Count > 0)
            {
                this.olmLineAnalysis.SetLineState(OlmLineAnalysis.LineProperties.DetectHrd);
                foreach (LinkElement le in hrdToDetect)
                {
                    AddWavelengthToList(le.Hrd.ReflectiveWavelength);
                }
                foreach (LinkElement le in this.deletedHrd)
                {
                    AddWavelengthToList(le.Hrd.ReflectiveWavelength);
                    this.hrdToDetectVariety.Add(le.Hrd);
                }
                foreach (LinkElement le in this.removedHrd)
                {
                    AddWavelengthToList(le.Hrd.ReflectiveWavelength);
                    this.hrdToDetectVariety.Add(le.Hrd);
                }
            }
            this.hrdToDetectVariety = this.hrdToDetectVariety.GetHrdTypeVariety(false);
        }
        
        public void SetOutputReference()
        {
            if (this.reference != null && this.localReference != null && !this.olmLineAnalysis.IsLineState(OlmLineAnalysis.LineProperties.InitLine))
            {
                LinkElement rootCoupler = this.FindFirstSplitter(reference.LinkElements);
                LinkElement localRootCoupler = this.FindFirstSplitter(localReference.LinkElements);
            }
            // With no source at all, the result is an empty measurement with a line created on it.
            if (this.reference == null && this.localReference == null)
            {
                this.outputReference = new OlmMeasurement();
                this.outputReference.EnsureLineIsCreated();
            }
            else if (this.reference != null)
            {
                // With a reference present, work starts from its clone; EnsureLineIsCreated runs
                // before Line is written.
                this.outputReference = (OlmMeasurement)this.reference.Clone();
                this.outputReference.EnsureLineIsCreated();
                this.outputReference.Line.RbsTracesStatus = RbsTraceStatus.NotApplicable;
                if (localReference != null)
                {
                    // The InitLine decision is made on the reference's clone. A non-InitLine then
                    // takes the local reference whole. An InitLine keeps the reference's link
                    // elements but takes every single-pulse and reporting trace and the RBS trace
                    // status from the local reference, so the switch traces CheckForInitLine just
                    // added are cleared again.
                    CheckForInitLine();                    
                    if (!this.olmLineAnalysis.IsLineState(OlmLineAnalysis.LineProperties.InitLine))
                    {
                        this.outputReference = (OlmMeasurement)this.localReference.Clone();
                    }
                    else
                    {
                        this.outputReference.SinglePulseTraces.Clear();
                        foreach (SinglePulseTrace spt in this.localReference.SinglePulseTraces)
                        {
                            this.outputReference.SinglePulseTraces.Add(spt);
                        }
                        this.outputReference.ReportingTraces.Clear();
                        foreach (SinglePulseTrace spt in this.localReference.ReportingTraces)
                        {
                            this.outputReference.ReportingTraces.Add(spt);
                        }
                        this.outputReference.Line.RbsTracesStatus = this.localReference.Line.RbsTracesStatus;
                    }
                }
            }
            else if (this.localReference != null)
            {
                // With only a local reference, it is cloned as is.
                this.outputReference = (OlmMeasurement)this.localReference.Clone();
            }
            else
            {
                throw new NullReferenceException("Both reference and localReference are null. This scenario is not supported.");
            }

            // Keeps only early-analysis, final-analysis, HRD-detection and link-overview traces,
            // plus any trace carrying an OpenedSwitchDetectionStage attribute. After each Remove,
            // i steps back so the trace that moves into slot i is not skipped: with [A kept, B
            // dropped, C kept], B is removed at i=1, C shifts to index 1, and i-- then ++i checks
            // index 1 again.
            for (int i = 0; i < this.outputReference.SinglePulseTraces.Count; ++i)
            {
                SinglePulseTrace currentSpt = this.outputReference.SinglePulseTraces[i];

                string openedSwitchTraceOfLocalReference = OlmMeasurement.GetAttributeValue(currentSpt.TemplateComment, OlmMeasurement.OpenedSwitchDetectionStage);

                if (!OlmMeasurement.IsTraceEarlyAnalysis(currentSpt) &&
                     !OlmMeasurement.IsTraceFinalAnalysis(currentSpt) &&
                     !OlmMeasurement.IsTraceHrdDetection(currentSpt) &&
                     !OlmMeasurement.IsTraceLinkOverview(currentSpt) &&
                     openedSwitchTraceOfLocalReference == null)
                {
                    this.outputReference.SinglePulseTraces.Remove(currentSpt);
                    i--;
                }
            }
            OlmAnalysis.BuildMultiPulseEventAttributes(this.outputReference);
            OlmLineAnalysis.ClearDiagnostics(this.outputReference);
            // The TAM flag is taken from the output reference as finally chosen and filtered.
            this.olmLineAnalysis.TamIsPresent = CheckIfTamPresent(this.outputReference);
            this.outputReference.CompletionStatus = CompletionStatus.Aborted;

            // If reference has been acquired with a Src but HRD was not present at that time,
            // the traces are no longer present, and the data at the HRD should be marked as
            // correctly decoded...
            FixNewHrdToActiveInOutputReference();
            // Adding missing ATTRIBUTE_COUPLER_LE_PORT_READING on ports to make output report consistent
            AddMissingCouplerPortsInOutputReference();
        }

        public void SetOutputMeasure()
        {
            // SetOutputReference must have run first; otherwise this throws
            // NullReferenceException.
            if (this.outputReference == null)
            {
                throw new NullReferenceException("The object outputReference cannot be null");
            }
            // During an RBS reference refresh, the measure keeps the output reference's remaining
            // traces, such as link overview and switch detection, but loses analysis and reporting
            // traces, EEPROM calibration data, steps, results and reports. Otherwise CloneAndClean
            // decides what survives.
            if (this.olmLineAnalysis.IsLineState(OlmLineAnalysis.LineProperties.RbsReferenceRefresh))
            {
                this.measure = (OlmMeasurement)this.outputReference.Clone();
                ClearTracesToBeRefreshed(measure);
                // Remove EEPROM Data
                if (this.measure.CalibrationEepromData != null)
                {
                    this.measure.CalibrationEepromData = null;
                }
                this.measure.MeasurementSteps.Clear();
                this.measure.LinkResults.Clear();
                this.measure.LinkReports.Clear();
            }
            else
            {
                this.measure = outputReference.CloneAndClean();
            }
            // Both branches end with a line present on the measure.
            this.measure.EnsureLineIsCreated();
        }

        /// <summary>
        /// Method to return the first splitter element in a list of link elements
        /// </summary>
        /// <param name="linkElements">The link elements to return the first splitter from</param>
        /// <returns>The first splitter element</returns>
        private LinkElement FindFirstSplitter(LinkElementCollection linkElements)
        {
            // Returns null for a null collection or one without a splitter; only the elements the
            // collection itself enumerates are checked.
            LinkElement firstSplitter = null;
            if (linkElements != null)
            {
                foreach (LinkElement le in linkElements)
                {
                    if (le.Type == LinkElementType.Splitter)
                    {
                        firstSplitter = le;
                        break;
                    }
                }
            }
            return firstSplitter;
        }

        private void AddWavelengthToList(double wavelength)
        {
            bool alreadyPresent = false;
            foreach (double wl in hrdWavelengths)
            {
                // Wavelengths within 1e-10 of a listed one count as present: adding 1550.0 twice
                // leaves one entry, while 1550.0 and 1550.1 are both kept.
                if (Math.Abs(wavelength - wl) < 0.0000000001)
                {
                    alreadyPresent = true;
                }
            }
            if (!alreadyPresent)
            {
                hrdWavelengths.Add(wavelength);
            }
        }


        /// <summary>
        /// Method to convert hrd type active pads marked as New to Active in output reference
        /// </summary>
        private void FixNewHrdToActiveInOutputReference()
        {
            if (this.outputReference == null)
            {
                throw new NullReferenceException("The object outputReference cannot be null");
            }
            // Every HRD found in the output reference with status New that is present on the line
            // becomes Active; all others keep their status.
            HrdCollection installedHrds = LinkElementCollectionTools.GetAllHrd(this.outputReference.LinkElements);
            foreach (Hrd hrd in installedHrds)
            {
                if (hrd.Status == HrdStatus.New && hrd.IsPresentOnLine)
                {
                    hrd.Status = HrdStatus.Active;
                }
            }
        }

        /// <summary>
        /// Method to add missing optical ports on couplers in output reference
        /// </summary>
        private void AddMissingCouplerPortsInOutputReference()
        {
            if (this.outputReference == null)
            {
                throw new NullReferenceException("The object outputReference cannot be null");
            }
            // Each non-empty branch of every multi-link element is made to start with a connector
            // placed at the coupler's position; empty branches are left as they are.
            foreach (BaseLinkElement ble in LinkElementCollectionTools.GetLinkElementEnumerator(this.outputReference.LinkElements))
            {
                MultiLinkElement mle = ble as MultiLinkElement;
                if (mle != null)
                {
                    foreach (LinkElementCollection links in mle.Links)
                    {
                        if (links.Count > 0)
                        {
                            if (links[0].Type != LinkElementType.Connector)
                            {
                                LinkElement portLe = new LinkElement();
                                portLe.Type = LinkElementType.Connector;
                                portLe.Position = mle.Position;
                                // Inserted at index 0, so links[0] is a connector for the check
                                // that follows.
                                links.Insert(0, portLe);
                            }
                            if ((links[0].Status & LinkElementStatus.None) != LinkElementStatus.None)
                            {
                                links[0].Position = mle.Position;
                            }
                        }
                    }
                }
            }
        }

        private void CopyLocalRefSwitchDetectionTraces()
        {
            // Appends each local reference single-pulse trace that has a non-null
            // OpenedSwitchDetectionStage attribute, without clearing first; it reads
            // OutputReference, so that must already be set.
            if (this.localReference != null)
            {
                foreach (SinglePulseTrace sptTrace in this.localReference.SinglePulseTraces)
                {
                    string openedSwitchTraceOfLocalReference = OlmMeasurement.GetAttributeValue(sptTrace.TemplateComment, OlmMeasurement.OpenedSwitchDetectionStage);
                    if (openedSwitchTraceOfLocalReference != null)
                    {
                        this.OutputReference.SinglePulseTraces.Add(sptTrace);
                    }
                }
            }
        }

        public void FindDeletedOrRemovedHrd()
        {
            // Without a local reference there is nothing to compare, and an InitLine skips the
            // comparison entirely.
            if (this.localReference == null || this.olmLineAnalysis.IsLineState(OlmLineAnalysis.LineProperties.InitLine))
            {
                return;
            }
            
            foreach (LinkElement currentElement in LinkElementCollectionTools.GetLinkElementEnumerator(this.localReference.LinkElements))
            {
                // Only elements whose HRD position is a number are compared.
                if (currentElement.Hrd != null && !Double.IsNaN(currentElement.Hrd.Position))
                {
                    // The clone's element and HRD positions are shifted by LinkStartPosition into
                    // the output reference's coordinates: an HRD at 1.2 with a link start of 10.0
                    // is matched at 11.2.
                    LinkElement globalLe = (LinkElement)currentElement.Clone();
                    globalLe.Position += this.olmLineAnalysis.LinkStartPosition;
                    globalLe.Hrd.Position += this.olmLineAnalysis.LinkStartPosition;

                    LinkElement leInCurrentReference = HrdDetection.FindMatchingHrd(globalLe, this.outputReference.LinkElements);
                    // A match whose HRD is Removed while the local one is not goes to removedHrd.
                    // A match without an HRD, or no match at all, goes to deletedHrd. A match with
                    // an HRD in any other state adds nothing.
                    if (leInCurrentReference != null)
                    {                        
                        if (leInCurrentReference.Hrd != null)
                        {
                            if (leInCurrentReference.Hrd.Status == HrdStatus.Removed && globalLe.Hrd.Status != HrdStatus.Removed)
                            {
                                this.removedHrd.Add(globalLe);
                            }
                        }
                        else
                        {
                            this.deletedHrd.Add(globalLe);
                        }
                    }
                    else if (globalLe.Hrd != null)
                        {
                            this.deletedHrd.Add(globalLe);
                        }
                    }
                }
            }
        // If local and original reference have TAM, then it is present in new reference
        private static bool CheckIfTamPresent(OlmMeasurement olmMeasurement)
        {
            // Returns true for live fiber testing, or when a top-level link element or one of its
            // direct sub link elements is a connector; returns false for null or when none is
            // found.
            if (olmMeasurement != null)
            {
                if (olmMeasurement.LiveFiberTesting)
                {
                    return true;
                }
                foreach (LinkElement le in olmMeasurement.LinkElements)
                {
                    if (le.Type == LinkElementType.Connector)
                    {
                        return true;
                    }
                    if (le.SubLinkElements.Count > 0)
                    {
                        foreach (SubLinkElement ssle in le.SubLinkElements)
                        {
                            if (ssle.Type == LinkElementType.Connector)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        private void ClearTracesToBeRefreshed(OlmMeasurement olmMeasurement)
        {
            // A null measurement is ignored.
            if (olmMeasurement == null)
            {
                return;
            }

            // Removes final-analysis, early-analysis and HRD-detection traces, stepping i back
            // after each removal so the next trace is not skipped; link overview and other traces
            // stay, while all reporting traces are cleared.
            for (int i = 0; i < olmMeasurement.SinglePulseTraces.Count; ++i)
            {
                SinglePulseTrace spt = olmMeasurement.SinglePulseTraces[i];

                if (OlmMeasurement.IsTraceFinalAnalysis(spt) ||
                    OlmMeasurement.IsTraceEarlyAnalysis(spt) ||
                    OlmMeasurement.IsTraceHrdDetection(spt))
                {
                    olmMeasurement.SinglePulseTraces.Remove(spt);
                    i--;
                }                
            }
            olmMeasurement.ReportingTraces.Clear();
        }        
    }
}
