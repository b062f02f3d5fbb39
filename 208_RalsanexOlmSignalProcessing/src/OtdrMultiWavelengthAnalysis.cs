namespace Ralsanex.Olm.SignalProcessing
{
	using System;
    using System.Collections.Generic;
    using System.Linq;

    using Ralsanex.Kernos.Xml;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.Value;
	using Ralsanex.Otdr.SignalProcessing;


	/// <summary>
    /// Class managing the multiwavelength otdr analysis.
    /// </summary>
	public class OtdrMultiWavelengthAnalysis
	{
        #region Private fields
        private TestCordLengthLimitsCollection testCordLengthLimitsList;
        private OlmMeasurement olmMeasurement;
        private readonly MultiWavelengthAnalysis multiWavelengthAnalysis;
        private MultiPulseAnalysisCollection multiPulseAnalysisCollection;
        private LinkElementCollection linkElements;
        private bool reanalyse;
        private EndOfLinkCollection endOfLinks;
        private bool useDefaultThreshold = true;
        private bool forecEndOfFiber = true;
        private double endOfFiberThreshold = double.NaN;
        private bool keepMPAttribute = true;
        private bool keepOriginalSinglePulsesData = true;
        #endregion Private fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the OtdrMultiWavelengthAnalysis class.
        /// </summary>
        /// <param name="measurement">The Olm measurement to be used within multi-wavelength analysis.</param>
        public OtdrMultiWavelengthAnalysis(OlmMeasurement measurement)
        {
            this.olmMeasurement = measurement;
            if (this.multiWavelengthAnalysis == null)
            {
                this.multiWavelengthAnalysis = null;
            }
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Gets or sets the list of Lccl limits to be used for the analysis.
        /// </summary>
        public TestCordLengthLimitsCollection TestCordLengthLimitsList
        {
            get
            {
                return this.testCordLengthLimitsList;
            }

            set
            {
                this.testCordLengthLimitsList = value;
            }
        }

        /// <summary>
        /// Gets or sets boolean value to re/analyse the data. Used in the case of singlewavelength/multipulse otdr measurement.
        /// </summary>
        public bool Reanalyse
        {
            get { return this.reanalyse; }
            set { this.reanalyse = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to keep or reset multipulse attributes.
        /// </summary>
        public bool KeepMPAttribute
        {
            get
            {
                return this.keepMPAttribute;
            }

            set
            {
                this.keepMPAttribute = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to keep the single pulse analysis set in OlmMeasurement.
        /// </summary>
        public bool KeepOriginalSinglePulsesData
        {
            get
            {
                return this.keepOriginalSinglePulsesData;
            }

            set
            {
                this.keepOriginalSinglePulsesData = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use default threshold in the multi-wavelength analysis.
        /// </summary>
        public bool UseDefaultThreshold
        {
            get
            {
                return this.useDefaultThreshold;
            }

            set
            {
                this.useDefaultThreshold = value;
            }
        }

        /// <summary>
        /// Gets or sets A value indicating whether to force the end of fiber.
        /// </summary>
        public bool ForecEndOfFiber
        {
            get
            {
                return this.forecEndOfFiber;
            }

            set
            {
                this.forecEndOfFiber = value;
            }
        }

        /// <summary>
        /// Gets or sets the end of fiber threshold to be used in the multi-wavelength analysis.
        /// </summary>
        public double EndOfFiberThreshold
        {
            get
            {
                return this.endOfFiberThreshold;
            }

            set
            {
                this.endOfFiberThreshold = value;
            }
        }

        /// <summary>
        /// Gets the OTDR measurement data that are identified on the link.
        /// </summary>
        public OlmMeasurement OlmMeasurement
        {
            get 
            {
                return this.olmMeasurement;
            }
        }
        #endregion Public properties

        /// <summary>
        /// Initializes a new instance of the OtdrMultiWavelengthAnalysis class.
        /// </summary>
        public OtdrMultiWavelengthAnalysis()
        {
        }

        /// <summary>
        /// Gets a collection of identified link element by the multiwavelength otdr analysis.
        /// </summary>
        /// <example>
        /// The following codes sample shows how to access the LinkElements after an otdr multiwavelength analysis;
        /// <code>
        ///     [Test]  
        ///     public void ValidateLinkElement()
        ///     {
        ///         LinkElementCollection linkElements =OtdrMultiWavelengthAnalysisSampleClass.OtdrMultiWavelengthAnalysis.LinkElements;
        ///         Assert.AreEqual(3, OtdrMultiWavelengthAnalysisSampleClass.OtdrMultiWavelengthAnalysis.LinkElements.Count);
        ///         Assert.IsTrue((linkElements[0].Status&elementLinkStatus.LinkStart) == elementLinkStatus.LinkStart);
        ///     }
        /// </code>
        /// </example>
        public LinkElementCollection LinkElements
        {
            get
            {
                // When no analysis has run, a new empty collection is returned on every call and
                // nothing added to it is kept.
                if (this.linkElements != null)
                {
                    return this.linkElements;
                }
                else
                {
                    return new LinkElementCollection();
                }
            }
        }

        /// <summary>
        /// Gets the total loss in dB associated with the specified <paramref name="wavelength"/>.
        /// </summary>
        /// <param name="wavelength">The wavelength in meters.</param>
        /// <returns>A value in dB.</returns>
        public double LinkLoss(double wavelength)
        {
            // NaN means no link result exists for this wavelength.
            LinkResult linkResult = this.OlmMeasurement.LinkResults.FindByWavelength(wavelength);
            if (linkResult != null)
            {
                return linkResult.Loss;
            }

            return double.NaN;
        }

        /// <summary> 
        /// Gets or sets a value indicating whether to keep echoes data, start/end of link or not.
        /// </summary>
        public bool KeepEchoes { get; set; }

        /// <summary>
        /// Gets the total ORL in dB associated with the specified <paramref name="wavelength"/>.
        /// </summary>
        /// <param name="wavelength">A value in meters.</param>
        /// <returns>A value in dB.</returns>
        public double LinkOrl(double wavelength)
        {
            // NaN means no link result exists for this wavelength.
            LinkResult linkResult = this.OlmMeasurement.LinkResults.FindByWavelength(wavelength);
            if (linkResult != null)
            {
                return linkResult.Orl;
            }
            
            return double.NaN;
        }

        /// <summary>
        /// Retrieves the fiber characteristics from the specified single pulse trace collection.
        /// </summary>
        /// <param name="singlePulseTraces">The single pulse trace collection.</param>
        /// <param name="wavelength">The wavelength in meters.</param>
        /// <returns>A collection of physical fiber characteristics is returned.</returns>
        private PhysicalFiberCharacteristics RetrieveFiberCharacteristics(SinglePulseTraceCollection singlePulseTraces, double wavelength)
        {
            return OlmAnalysis.GetSinglePulseTracePhysicalFiberCharacteristics(singlePulseTraces, wavelength);
        }

        /// <summary>
        /// Resets the Olm Measurement that may have been allocated.
        /// </summary>
        /// <param name="singlePulseTraces">Single pulse traces to be set.</param>
        private void ResetOlmMeasurement(SinglePulseTraceCollection singlePulseTraces)
        {
            if (this.olmMeasurement == null)
            {
                // A new measurement is created only when none was given, and it is typed as
                // consolidated.
                this.olmMeasurement = new OlmMeasurement();
                this.olmMeasurement.MeasurementType = "OtdrConsolidated";
            }

            // The unit is taken from the first trace only when the measurement has none, so an
            // existing unit is kept.
            if (this.olmMeasurement.UnitA == null && singlePulseTraces.Count > 0)
            {
                this.olmMeasurement.UnitA = singlePulseTraces[0].UnitA;
            }

            // this padding is needed for ConsolidationMultiWavelengthTest.LosNCalWithOld15V_RunAnalysis
            if (this.multiPulseAnalysisCollection == null)
            {
                this.multiPulseAnalysisCollection = new MultiPulseAnalysisCollection();
            }

			this.olmMeasurement.SoftwareVersions.UpdateAssemblyInformation(OlmAnalysis.assemblyInformation);

            this.olmMeasurement.SinglePulseTraces = singlePulseTraces;
            // A measurement that was passed in without a type gets the consolidated type too.
            if (string.IsNullOrEmpty(this.olmMeasurement.MeasurementType))
            {
                this.olmMeasurement.MeasurementType = "OtdrConsolidated";
            }

            // Earlier results are cleared so that none remain from a previous run.
            this.olmMeasurement.LinkResults.Clear();
            this.olmMeasurement.LinkReports.Clear();
            this.olmMeasurement.LinkElements.Clear();
        }

        /// <summary>
        /// Performs a multi-wavelength analysis on a single-wavelength/multipulse otdr measurement. The data are stored in the OlmMeasurement.
        /// </summary>
        /// <param name="singlePulseTracesOriginal">The single pulse trace from which multi-wavelength analysis has to be done.</param>
        /// <param name="iorRefWavelength">Reference wavelength</param>
        public void Analyse(SinglePulseTraceCollection singlePulseTracesOriginal, double iorRefWavelength)
        {
			// Add the result to the OlmMeasurement because some data are not part of the multipulse event analysis.
			// for example LinkLength, LinkReport
            SinglePulseTraceCollection singlePulseTraces = (SinglePulseTraceCollection)singlePulseTracesOriginal.Clone();
			// The reset runs before the empty check, so even an empty collection clears earlier
			// link results, reports and elements and leaves the empty clone attached to the
			// measurement.
			ResetOlmMeasurement(singlePulseTraces); 

            // Sanity check
            if (singlePulseTraces.Count == 0)
            {
                return;
            }

            this.endOfLinks = new EndOfLinkCollection();     

            OlmAnalysis olmAnalysis = new OlmAnalysis();
            olmAnalysis.OlmMeasurement = this.olmMeasurement;
            olmAnalysis.PatchOlmAnalysisData(singlePulseTraces, this.multiPulseAnalysisCollection, this.multiWavelengthAnalysis, this.endOfLinks); 

			this.linkElements = BuildLinkElements(singlePulseTraces, olmAnalysis);
			
			//the following calls could be integrated directly in BuildLinkElements. It has been kept here to keep the same order executing
			//than for the the OLM (so the results are still identical.
			this.olmMeasurement.LinkElements = this.linkElements;
			OlmAnalysis.ClearStatus(this.olmMeasurement.LinkElements, LinkElementStatus.None, EventStatus.HasLaunchLevelProblem);
			olmAnalysis.SetLinkSpanPositions(this.olmMeasurement.LinkElements, true);
            olmAnalysis.AdjustLinkElementPositions();
            this.GroupLinkElements(this.olmMeasurement.LinkElements);

            this.UpdateCursorIndex(this.linkElements, singlePulseTraces);
            OlmAnalysis.ApplyUserIOR(singlePulseTraces, this.olmMeasurement);
            this.UpdateGroupType();

            olmAnalysis.ApplyTemplateElementIdentification(this.olmMeasurement);
            if (this.olmMeasurement.MacrobendTesting)
            {
                MacroBendAnalysis macroBendAnalysis = new MacroBendAnalysis();
                macroBendAnalysis.IdentifyMacrobends(this.olmMeasurement, this.endOfLinks);
            }

			olmAnalysis.EstimateSubElementLoss(olmMeasurement);
			OlmAnalysis.TagNotOnLinkElements(olmMeasurement, olmMeasurement.LinkElements);
            this.TagLinkStartNotOnLink(olmMeasurement.LinkElements);
            olmAnalysis.UpdateLinkMeasurements(singlePulseTraces, false);
            this.UpdateTestCordLengthLimits();
            if (keepMPAttribute)
            {
                olmAnalysis.StoreMultiPulseAttributeInData();
            }

            bool keepoldpoliceOfNonMWEvent = false;
			OlmAnalysis.CleanFinalResults(this.olmMeasurement.LinkElements, keepoldpoliceOfNonMWEvent); 

			// Check global link validity and update the olmMeasurement accordingly
			this.CheckLink(singlePulseTraces); 
			LinkElementCollectionTools.SuppressOtdrConnectorFail(this.olmMeasurement.LinkElements);

			// Update Hidden sections
			LinkElementCollectionTools.UpdateHiddenSections(this.olmMeasurement.LinkElements);
			// All analysis ran on the clone, so the caller's traces stay unchanged. This puts the
			// caller's own collection back on the measurement, replacing the clone set at the
			// reset.
			this.OlmMeasurement.SinglePulseTraces = singlePulseTracesOriginal;
        }

        /// <summary>
        /// Builds the link element based on identified events in a single wavelength otdr trace.
        /// </summary>
        /// <param name="singlePulseTraces">Single wavelength otdr traces.</param>
        /// <param name="olmAnalysis">OlmAnalysis object</param>
        /// <returns>Returns a LinkElementCollection.</returns>
        internal LinkElementCollection BuildLinkElements(SinglePulseTraceCollection singlePulseTraces, OlmAnalysis olmAnalysis)
        {
            LinkElementCollection linkElements = new LinkElementCollection();
			if (singlePulseTraces.Count == 0)
            { 
                // With no traces an empty collection comes back and the end of link collection is
                // never indexed.
                return linkElements; 
            }

            // The launch and receive lengths must be numbers, zero included. NaN stops the build
            // before any trace is touched.
            if (double.IsNaN(this.olmMeasurement.LaunchFiberLength) || double.IsNaN(this.olmMeasurement.ReceiveFiberLength))
            {
                throw new ArgumentException("Launch and receive length can not be NaN");
            }

            for (int i = 0; i < singlePulseTraces.Count; i++)
            {

                this.SetSinglePulseTraceData(singlePulseTraces[i]);

                MultiPulseAnalysis multiPulseAnalysis = new MultiPulseAnalysis
                {
                    OlmMeasurement = this.OlmMeasurement,
                    DoNotMergeEvents = false, //setting the flag back to false because of 1624. The validation disabled by setting DoSkipEventValidation to true 
                    DoSkipEventValidation = true
                };
                double wavelength = singlePulseTraces[i].Wavelength;
                multiPulseAnalysis.PhysicalFiberCharacteristics = (PhysicalFiberCharacteristics)singlePulseTraces[i].FirstPhysicalFiberCharacteristics.Clone();
                multiPulseAnalysis.CurrentWavelength = wavelength;
				
				// Filter traces with wavelength which are used for the mw analysis and use the first one
				SinglePulseTraceCollection fsptForEndOfLink = OlmAnalysis.FilterFinalAnalysisSinglePulseTraces(singlePulseTraces, multiPulseAnalysis.CurrentWavelength);
				List<bool> eventIsMWEventList = null;
                multiPulseAnalysis.CreateOlmPhysicalEventCollection(fsptForEndOfLink, ref eventIsMWEventList);
                // The analysis is stored under the wavelength of the first filtered trace, so
                // traces that share a wavelength replace each other's entry.
                this.multiPulseAnalysisCollection.Set(multiPulseAnalysis, fsptForEndOfLink[0].Wavelength);
                multiPulseAnalysis.RemoveTagEvent(multiPulseAnalysis.MultiPulseEventTable);

                EndOfLinkFinder endOfLinkFinder = new EndOfLinkFinder();
                endOfLinkFinder.OlmMeasurement = this.olmMeasurement;
                endOfLinkFinder.CurrentWavelength = wavelength;
                endOfLinkFinder.EndOfLinks = this.endOfLinks;
                SinglePulseTraceCollection singlepulsetracescollectioncopy = (SinglePulseTraceCollection)fsptForEndOfLink.Clone();  

				// Each copy keeps only its last acquisition, cloned without samples, and is
				// flagged for early analysis. The echo search and the end of fiber adjustment run
				// on these copies, so the filtered traces keep all their acquisitions.
				foreach (SinglePulseTrace spt in singlepulsetracescollectioncopy)
                {
                    int lastAdIndex = spt.AcquisitionDatas.Count-1;
                    AcquisitionData lastAD = spt.AcquisitionDatas[lastAdIndex].CloneWithoutSamples();
                    spt.AcquisitionDatas.Clear();
                    spt.AcquisitionDatas.Add(lastAD);
                    OlmMeasurement.SetTraceEarlyAnalysis(spt, true);
                }

                MultiPulseEchoFinder me_finder = new MultiPulseEchoFinder();                
                me_finder.OlmMeasurement = this.OlmMeasurement;
                bool returnedEchoesAnyMultiPulse = me_finder.IdentifyEchoWithReturn(singlepulsetracescollectioncopy, multiPulseAnalysis);              

				// Events are flagged only when no echo was returned. The list is read by event
				// index, so it must have at least as many entries as the event table.
				if (!returnedEchoesAnyMultiPulse && eventIsMWEventList!=null && eventIsMWEventList.Count>0)
				{
					for (int iEvent = 0; iEvent < multiPulseAnalysis.MultiPulseEventTable.Count; iEvent++)
					{
						bool isMWevent = eventIsMWEventList[iEvent];
						if (isMWevent)
						{
							// The flag is OR-ed in, so any status bits the event already has are
							// kept.
							multiPulseAnalysis.MultiPulseEventTable[iEvent].PhysicalEvent.Status |= EventStatus.PEAK_POWER_TOO_LOW;
						}
					}
				}

                // The early analysis flag stays set on the first filtered trace only while the end
                // of fiber is adjusted and forced. It is cleared again at the end of the loop
                // body.
                OlmMeasurement.SetTraceEarlyAnalysis(fsptForEndOfLink[0], true);
                endOfLinkFinder.AdjustEndOfFiber(singlepulsetracescollectioncopy, multiPulseAnalysis, true);    
				if (!this.KeepEchoes)
				{
					// Echoes are removed only after AdjustEndOfFiber has seen them, so they can
					// still shape the end of fiber.
					multiPulseAnalysis.RemoveEchoes();
				}                                 
                multiPulseAnalysis.PatchLaunchEventCurveLevel(multiPulseAnalysis.MultiPulseEventTable, fsptForEndOfLink[0]);          

                if (this.ForecEndOfFiber)
                {
                    // When the default threshold is off, the threshold set through the property or
                    // by MwConsolidationReanalysis is used as it stands, so it must not be NaN
                    // here.
                    if (this.useDefaultThreshold)
                    {
						// 50175: ORL Analysis in Consolidation data - fix a bug when the loss threshold are flatten to zero
						// In this case use the end of fiber threshold instead.
						if (!double.IsNaN(fsptForEndOfLink[0].EventDetectionThresholds.MinimumCumulativeLoss) && fsptForEndOfLink[0].EventDetectionThresholds.MinimumCumulativeLoss != 0.0)
						{
							// Example: a minimum cumulative loss of 2 dB gives an end of fiber
							// threshold of 5 dB. A NaN or zero minimum falls back to the trace's
							// own end of fiber threshold.
							this.endOfFiberThreshold = fsptForEndOfLink[0].EventDetectionThresholds.MinimumCumulativeLoss + 3;
						}
						else
						{
							this.endOfFiberThreshold = fsptForEndOfLink[0].EventDetectionThresholds.EndOfFiber;
						}
                    }
                    endOfLinkFinder.ForceEndOFLinkWithLossThresholdAfterMW(this.endOfFiberThreshold, multiPulseAnalysis);
                }

                // The end of link entries are read by trace index, so the collection must hold at
                // least one entry per trace processed so far, in the same order.
                if (!this.endOfLinks[i].IsTriggeredByThreshold)
                {
                    endOfLinkFinder.ReevaluateOutOfRange(multiPulseAnalysis.MultiPulseEventTable);
                }
                multiPulseAnalysis.UpdateEndOfFiberEvent(this.endOfLinks);
                OlmMeasurement.SetTraceEarlyAnalysis(fsptForEndOfLink[0], false);
                
            }

            // update the oppicalevent data.
            for (int multip = 0; multip < this.multiPulseAnalysisCollection.Count; multip++)
            {
                MultiPulseAnalysis myMultiPulseAnalysis=this.multiPulseAnalysisCollection[multip];
                myMultiPulseAnalysis.UpdateEndOfFiberEvent(this.endOfLinks);
            }
           
            EndOfLinkCollection multiWavelengthEndOfLinks = olmAnalysis.ApplyMultiwavelengthAnalysis(this.olmMeasurement, linkElements);
            this.GroupLinkElements(linkElements);
            olmAnalysis.IdentifyEndOfFiberElement(linkElements, multiWavelengthEndOfLinks);
        
		    // Only the first end of link entry decides whether out of range positions are set for
		    // the whole element list.
		    if (!this.endOfLinks[0].IsTriggeredByThreshold)
            {
                olmAnalysis.SetOutOfRangePosition(linkElements, multiWavelengthEndOfLinks);
            }

            return linkElements;
        }

        /// <summary>
        /// Updates cursor index in the LinkElementCollection using the localwavelength trace associated
        /// with the physicalevents
        /// </summary>
        /// <param name="linkElements">The link element collection to update.</param>
        /// <param name="traces">The single pulse trace collection of the olm measurement</param>
        internal void UpdateCursorIndex(LinkElementCollection linkElements, SinglePulseTraceCollection traces)
        {
            foreach (LinkElement le in linkElements)
            {
                foreach (OlmPhysicalEvent oe in le.PhysicalEvents)
                {                    
                    SinglePulseTraceCollection fsptForEndOfLink = OlmAnalysis.FilterFinalAnalysisSinglePulseTraces(traces, oe.Wavelength);
                    // Only the upper end is clamped. Example: with 1000 samples, a cursor that
                    // maps to index 1200 becomes 999. The first filtered trace for the event's
                    // wavelength is used, so at least one must exist.
                    oe.PhysicalEvent.CursorAIndex = Math.Min(fsptForEndOfLink[0].ConvertPositionToSampleIndex(oe.PhysicalEvent.CursorA), fsptForEndOfLink[0].Samples.Length - 1);
                    oe.PhysicalEvent.SubCursorAIndex = Math.Min(fsptForEndOfLink[0].ConvertPositionToSampleIndex(oe.PhysicalEvent.SubCursorA), fsptForEndOfLink[0].Samples.Length - 1);
                    oe.PhysicalEvent.CursorBIndex = Math.Min(fsptForEndOfLink[0].ConvertPositionToSampleIndex(oe.PhysicalEvent.CursorB), fsptForEndOfLink[0].Samples.Length - 1);
                    oe.PhysicalEvent.SubCursorBIndex = Math.Min(fsptForEndOfLink[0].ConvertPositionToSampleIndex(oe.PhysicalEvent.SubCursorB), fsptForEndOfLink[0].Samples.Length - 1);
                }
                if (le.SubLinkElements.Count > 0)
                {
                    // Sub element events get the same clamping against their own wavelength's
                    // trace.
                    foreach (SubLinkElement sle in le.SubLinkElements)
                    {
                        foreach (OlmPhysicalEvent oe in sle.PhysicalEvents)
                        {                            
                            SinglePulseTraceCollection fsptForEndOfLink = OlmAnalysis.FilterFinalAnalysisSinglePulseTraces(traces, oe.Wavelength);
                            oe.PhysicalEvent.CursorAIndex = Math.Min(fsptForEndOfLink[0].ConvertPositionToSampleIndex(oe.PhysicalEvent.CursorA), fsptForEndOfLink[0].Samples.Length - 1);
                            oe.PhysicalEvent.SubCursorAIndex = Math.Min(fsptForEndOfLink[0].ConvertPositionToSampleIndex(oe.PhysicalEvent.SubCursorA), fsptForEndOfLink[0].Samples.Length - 1);
                            oe.PhysicalEvent.CursorBIndex = Math.Min(fsptForEndOfLink[0].ConvertPositionToSampleIndex(oe.PhysicalEvent.CursorB), fsptForEndOfLink[0].Samples.Length - 1);
                            oe.PhysicalEvent.SubCursorBIndex = Math.Min(fsptForEndOfLink[0].ConvertPositionToSampleIndex(oe.PhysicalEvent.SubCursorB), fsptForEndOfLink[0].Samples.Length - 1);
                        }
                    }
                }
            }
        }

        internal void PatchElementCurveLevel(LinkElement linkElement)
		{
			for (int iOE = 0; iOE < linkElement.PhysicalEvents.Count; iOE++ )
			{
				OlmPhysicalEvent oe = linkElement.PhysicalEvents[iOE];
				MultiPulseEventAttribute mpea = oe.PhysicalEvent.Tag as MultiPulseEventAttribute;
				// The multipulse estimated level wins. The injection level of the detection trace
				// is used only for a saturated event that has no curve level and no estimate. An
				// existing curve level is never overwritten.
				if (mpea!=null && double.IsNaN(oe.PhysicalEvent.CurveLevel) && !double.IsNaN(mpea.EstimatedCurveLevel))
				{
					oe.PhysicalEvent.CurveLevel = mpea.EstimatedCurveLevel;
				}
				else if ((oe.PhysicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated && double.IsNaN(oe.PhysicalEvent.CurveLevel) && mpea != null && mpea.DetectionTrace != null)
				{
					oe.PhysicalEvent.CurveLevel = mpea.DetectionTrace.InjectionLevel;
				}
			}
			
			for (int iSLE = 0; iSLE < linkElement.SubLinkElements.Count; iSLE++ )
			{
				SubLinkElement sle = linkElement.SubLinkElements[iSLE];
				for (int iOE = 0; iOE < sle.PhysicalEvents.Count; iOE++ )
				{
					OlmPhysicalEvent oe = sle.PhysicalEvents[iOE];
					MultiPulseEventAttribute mpea = oe.PhysicalEvent.Tag as MultiPulseEventAttribute;
					if (mpea != null && double.IsNaN(oe.PhysicalEvent.CurveLevel) && !double.IsNaN(mpea.EstimatedCurveLevel))
					{
						oe.PhysicalEvent.CurveLevel = mpea.EstimatedCurveLevel;
					}
					else if ((oe.PhysicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated && double.IsNaN(oe.PhysicalEvent.CurveLevel) && mpea != null && mpea.DetectionTrace != null)
					{
						oe.PhysicalEvent.CurveLevel = mpea.DetectionTrace.InjectionLevel;
					}
				}
			}
		}

        /// <summary>
        /// Sets single pulse trace data used in otdr multi-wavelength analysis mainly.
        /// </summary>
        /// <param name="singlePulseTrace">A single pulse trace.</param>
        internal void SetSinglePulseTraceData(SinglePulseTrace singlePulseTrace)
        {
            // The range start and end are always taken from the first acquisition, whatever the
            // others hold.
            singlePulseTrace.FresnelSaturationLevel = singlePulseTrace.SaturationLevel;
            singlePulseTrace.RangeStart = singlePulseTrace.AcquisitionDatas[0].RangeStart;
            singlePulseTrace.RangeEnd = singlePulseTrace.AcquisitionDatas[0].RangeEnd;

            // Remove summed data as some MW analyses requires single acquisition measurements.
            for (int index=0; index < singlePulseTrace.AcquisitionDatas.Count; ++index)
            {
                // Summed arrays are cleared only when summed samples exist. The other summed
                // arrays are left alone when summed samples are already null.
                if (singlePulseTrace.AcquisitionDatas[index].SummedSamples != null)
                {
                    singlePulseTrace.AcquisitionDatas[index].SummedOffsetSamples = null;
                    singlePulseTrace.AcquisitionDatas[index].SummedSamples = null;
                    singlePulseTrace.AcquisitionDatas[index].SummedAdditionalSamples = null;
                    singlePulseTrace.AcquisitionDatas[index].RawSummedSamples = null;
                    singlePulseTrace.AcquisitionDatas[index].SummedInternalSamples = null;
                }
            }

            // Events are recomputed when the trace has none or when Reanalyse is set. Otherwise
            // the events already on the trace are kept and only sanity checked.
            if (singlePulseTrace.PhysicalEvents == null || singlePulseTrace.PhysicalEvents.Count == 0 || this.reanalyse)
            {
                singlePulseTrace.EventTable.Clear();
                EventAnalysis eventAnalysis = new EventAnalysis(singlePulseTrace);
                eventAnalysis.Analyse();
            }

            // Sanity check of the physical events.
            PhysicalEventsSanityCheck(singlePulseTrace);
            // The trace is flagged for final analysis only after its events have been checked and
            // shifted.
            OlmMeasurement.SetTraceFinalAnalysis(singlePulseTrace, true); 
        }

        /// <summary>
        /// Reanalyses multiWavelength consolidation in Otdr data Trace chain - with possibility to alter OTDR settings
        /// </summary>
        /// <param name="singlePulseTracesOriginal">Single pulse traces.</param>
        /// <param name="keepOriginalSPData">keep original analysis setting?</param>
        public void MwConsolidationReanalysis(SinglePulseTraceCollection singlePulseTracesOriginal, bool keepOriginalSPData)
        {
            // The analysis runs on a clone, so the caller's traces keep their own events.
            SinglePulseTraceCollection singlePulseTraces = (SinglePulseTraceCollection)singlePulseTracesOriginal.Clone();
            this.Analyse(singlePulseTraces, 1.55e-6);
            // The flag is set after the analysis and decides only whether the original traces are
            // put back below.
            this.KeepOriginalSinglePulsesData = keepOriginalSPData;

            if (this.keepOriginalSinglePulsesData)
            {
                this.OlmMeasurement.SinglePulseTraces = singlePulseTracesOriginal;
            }
        }

        /// <summary>
        /// Reanalyses multiWavelength consolidation in Otdr data Trace chain - with possibility to alter OTDR settings
        /// </summary>
        /// <param name="singlePulseTracesOriginal">Single pulse traces.</param>
        /// <param name="reflectiveEofFiber">Reflective end of fiber in this case reflectarray</param>
        /// <param name="endOfFiber">End of fiber trigger</param>
        /// <param name="spliceLoss">Splice loss trigger</param>
        /// <param name="reflectance">Reflectance trigger</param>
        public void MwConsolidationReanalysis(SinglePulseTraceCollection singlePulseTracesOriginal, bool reflectiveEofFiber, double endOfFiber, double spliceLoss, double reflectance)
        {
            SinglePulseTraceCollection singlePulseTraces = (SinglePulseTraceCollection)singlePulseTracesOriginal.Clone();

			foreach (SinglePulseTrace spt in singlePulseTraces)
            {
                // Events are cleared and found again with the given thresholds on every cloned
                // trace.
                spt.EventTable.Clear();

                spt.EventDetectionThresholds.EndOfFiber = endOfFiber;
                spt.EventDetectionThresholds.SpliceLoss = spliceLoss;
                spt.ReflectiveEndOfFiber = reflectiveEofFiber;
                spt.EventDetectionThresholds.Reflectance = reflectance;

                EventAnalysis eventAnalysis = new EventAnalysis(spt);
                // Kept so that Analyse uses this threshold when it forces the end of fiber without
                // the default threshold.
                this.endOfFiberThreshold = endOfFiber; // Used in the Analyse method
                eventAnalysis.Analyse();
            }

            this.Analyse(singlePulseTraces, 1.55e-6);
            if (this.keepOriginalSinglePulsesData)
            {
                this.OlmMeasurement.SinglePulseTraces = singlePulseTracesOriginal;
            }
        }


        /// <summary>
        /// Reanalyses multiWavelength consolidation in Otdr data Trace chain - with possibility to alter OTDR settings
        /// </summary>
        /// <param name="singlePulseTracesOriginal">Single pulse traces.</param>
        /// <param name="keepOriginalSPAnalysis">keep original analysis setting?</param>
        /// <param name="endOfFiber">End of fiber trigger</param>
        public void MwConsolReanalysisWithEOFThresh(SinglePulseTraceCollection singlePulseTracesOriginal, bool keepOriginalSPAnalysis, double endOfFiber)
        {
            this.KeepOriginalSinglePulsesData = keepOriginalSPAnalysis;
            // Nothing runs on an empty collection. The first trace's reflective end, splice and
            // reflectance thresholds are applied to all traces.
            if (singlePulseTracesOriginal.Count > 0)
            {
                var reflectiveEofFiber = singlePulseTracesOriginal[0].ReflectiveEndOfFiber;
                var spliceLoss = singlePulseTracesOriginal[0].EventDetectionThresholds.SpliceLoss;
                var reflectance = singlePulseTracesOriginal[0].EventDetectionThresholds.Reflectance;
                MwConsolidationReanalysis(singlePulseTracesOriginal, reflectiveEofFiber, endOfFiber, spliceLoss, reflectance);
            }
        }

        /// <summary>
        /// Performs physical events sanity check in the specified single wavelength trace. This method useful 
        /// to prepare the the single pulse trace data that are not collected by OLM.
        /// </summary>
        /// <param name="singlePulseTrace">The single pulse trace of which physical events to be sanity checked.</param>
        internal void PhysicalEventsSanityCheck(SinglePulseTrace singlePulseTrace)
        {
            // Sanity Check
            //
            // if span position < 0 then
            //      add offset() to all position( Physical event, sub event, cursor, peak)
            //      position += Abs(spanPosition)
            // else
            //      do nothing
			PhysicalEvent launch = new PhysicalEvent();
            // The offset comes from the most recent saturated event found in the loop. Events
            // before the first saturated one are never shifted, and a later saturated event
            // replaces the offset.
            double offset = 0.0;
            foreach (PhysicalEvent physicalEvent in singlePulseTrace.PhysicalEvents)
            {
                if ((physicalEvent.Status&EventStatus.Saturated) == EventStatus.Saturated)
                {
                    launch = physicalEvent;
                    offset = launch.Position;
                }

                if (offset < 0.0)
                {
                    // Example: a saturated launch at -12 m shifts itself and every later event and
                    // sub event by 12 m, so the launch ends up at 0 m. A zero or positive offset
                    // leaves positions as they are.
                    physicalEvent.Position += Math.Abs(offset);
                }

                // These status bits are cleared on every event, whether it was shifted or not, so
                // the later analysis sets them again from scratch.
                physicalEvent.Status &= ~EventStatus.LaunchLevel;
                physicalEvent.Status &= ~EventStatus.CursorB;
                physicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
                physicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
                
                for (int i = 0; i < physicalEvent.SubEvents.Count; i++)
                {
                    SubEvent subevent = physicalEvent.SubEvents[i];
                    subevent.Status &= ~EventStatus.LaunchLevel;
                    subevent.Status &= ~EventStatus.CursorB;
                    if (offset < 0.0)
                    {
                        subevent.Position += Math.Abs(offset);
                    }
                }
            }
            
            // Derived positions are recalculated only when something was shifted.
            if (offset < 0.0)
            {
                singlePulseTrace.RecalculatePositions();
            }
        }

        /// <summary>
        /// Tags the link element from actual link start since the link start is not on a link
        /// </summary>
        /// <param name="linkElements">Link elements in the olm measurement</param>
        internal void TagLinkStartNotOnLink(LinkElementCollection linkElements)        
        {
            BaseLinkElement lastElement = null;
            LinkElement last = null;
            foreach (BaseLinkElement le in linkElements.GetLinkElementsEnumerator())
            {                
                // The last element flagged as link start is tracked, and the last such element
                // that is not a sub element separately, because both are marked.
                if ((le.Status&LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                {
                    lastElement = le;
                    if (!BaseLinkElement.IsSub(le))
                    {
                        last = le as LinkElement;
                    }
                }

                MultiPulseEventAttribute mpea = null;
                if (lastElement != null)
                {
                    mpea = lastElement.PhysicalEvents[0].PhysicalEvent.Tag as MultiPulseEventAttribute;
                }

                // Elements are marked only for a consolidation measurement with a zero launch
                // fiber length, where the start element's first event has a previous backscatter
                // but no Lsa on it.
                if (lastElement!=null && mpea.PreviousRbs != null && OlmAnalysis.IsConsolidationMeasurement(this.olmMeasurement) &&
                    mpea.PreviousRbs.Lsa == null && this.olmMeasurement.LaunchFiberLength == 0.0)
                {
                    lastElement.Status |= LinkElementStatus.NotOnLink;
                    if (last != null)
                    {
                        last.Status |= LinkElementStatus.NotOnLink;
                    }

                    LinkElement lastLinkElement = lastElement as LinkElement;
                    if (lastLinkElement != null)
                    {
                        this.PatchElementCurveLevel(lastLinkElement);
                    }

                    if (last != null)
                    {
                        this.PatchElementCurveLevel(last);
                    }
                    bool injectionIsSufficent = true;
                    foreach (SinglePulseTrace spt in this.olmMeasurement.SinglePulseTraces)
                    {
                        // Injection counts as insufficient when it is more than 4 dB below the
                        // expected level or the expected level is above saturation. Example:
                        // expected -10 and measured -15 gives a 5 dB gap, which is insufficient.
                        if (spt.ExpectedInjection - spt.InjectionLevel > 4 || spt.ExpectedInjection > spt.SaturationLevel)
                        {
                            injectionIsSufficent = false;
                            break;
                        }
                    }
                    // The reflectance of the first element is computed only when none is set yet
                    // and every trace had sufficient injection.
                    if (double.IsNaN(linkElements[0].HighestReflectance) && injectionIsSufficent)
                    {
                        LinkElementCharacterization.UpdateLinkElementReflectance(linkElements[0]);
                    }
                    // Only the first match is handled and the loop stops there.
                    break;
                }
            }
        }

        /// <summary>
        /// Checks the link and stores the result in the olm measurement.
        /// </summary>
        /// <param name="singlePulseTraces">The single pulse trace collection of the olm measurement</param>
        private void CheckLink(SinglePulseTraceCollection singlePulseTraces)
        {
            OlmDiagnosis linkDiagnosis = new OlmDiagnosis(this.olmMeasurement);
            Module7000DInformation module = OlmAnalysis.GetModuleInfo(singlePulseTraces);
            linkDiagnosis.CheckLink(this.olmMeasurement.LinkElements, module);
        }

        /// <summary>
        /// Updates Loss value per test cord based on the max link element loss.
        /// </summary>
        private void UpdateTestCordLengthLimits()
        {
            // Case: TestCordLengthLimitsCollection
            if (this.testCordLengthLimitsList == null)
            {
                // Without a limits list the measurement's test cord limits are never touched.
                return;
            }

            // The maximum loss over all link results picks the limits entry.
            double value = double.NaN;
            foreach (LinkResult linkResult in this.OlmMeasurement.LinkResults)
            {
                value = DspTools.Max(value, linkResult.Loss);
            }

            if (!double.IsNaN(value))
            {
                this.olmMeasurement.TestCordLengthLimits = this.testCordLengthLimitsList.GetLimits(value);
            }
            else
            {
                // With no usable loss, the first limits entry is used. An empty limits list leaves
                // the measurement's limits unchanged.
                if (this.testCordLengthLimitsList.Count > 0)
                {
                    this.olmMeasurement.TestCordLengthLimits = this.testCordLengthLimitsList[0];
                }
            }
        }

        /// <summary>
        /// Groups the unqualified events and clears the loss of grouped physical events in the sub link elements.
        /// </summary>
        private void GroupLinkElements(LinkElementCollection linkElements)
        {
            GroupElementManager groupElementManager = new GroupElementManager(linkElements);

            //this call has to be made before event grouping to avoid misinterpretation of connector and reflective event close to EOF as group
            groupElementManager.GroupUnqualifiedEvents(); 

            foreach (LinkElement linkElement in linkElements)
            {
                foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
                {
                    foreach (OlmPhysicalEvent physicalEvent in subLinkElement.PhysicalEvents)
                    {
                        // Only events that carry sub events have their loss cleared, because the
                        // group accounts for their loss.
                        if (physicalEvent.PhysicalEvent.SubEvents.Count > 0)
                        {
                            physicalEvent.PhysicalEvent.ClearLoss();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the group type based on the collected physical events.
        /// </summary>
        protected void UpdateGroupType()
        {
            foreach (LinkElement linkElement in olmMeasurement.LinkElements)
            {
                // Only group elements have their type refreshed from the events they hold.
                if (BaseLinkElement.IsGroup(linkElement))
                {
                    GroupElementManager.UpdateGroupType(linkElement);
                }
            }
        }

        /// <summary>
        /// Hides the link element at the specified index and updates the hidden sections in the link elements.
        /// </summary>
        /// <param name="linkElements">Link elements whose link element to be hidden.</param>
        /// <param name="index">The index of the link element to hide.</param>
        public static void HideLinkElement(LinkElementCollection linkElements, int index)
        {
			LinkElement linkElement = linkElements[index];
            linkElement.Hidden = true;
            // Hidden sections are recomputed over the whole collection after the element is
            // hidden.
            LinkElementCollectionTools.UpdateHiddenSections(linkElements);            
		}

        /// <summary>
        /// Unhides the link element at the specified index and updates the hidden sections in the link elements. 
        /// </summary>
        /// <param name="linkElements">Link elements whose link element to be unhidden.</param>
        /// <param name="index">The index of the link element to unhide.</param>
        public static void UnhideLinkElement(LinkElementCollection linkElements, int index)
        {
            LinkElement linkElement = linkElements[index];            
            LinkElementCollectionTools.UnhideLinkElement(linkElement, linkElements);            
        }

        /// <summary>
        /// Updates the multipulse data for the olm physical event. The multipulse data is mainly used in GUI.
        /// </summary>
        /// <param name="singlePulseTraces">Single pulse traces with which the multipulse data to be retrieved.</param>
        private void UpdateMultiPulseData(SinglePulseTraceCollection singlePulseTraces)
        {
            foreach (LinkElement linkElement in this.OlmMeasurement.LinkElements)
            {
                foreach (OlmPhysicalEvent oe in linkElement.PhysicalEvents)
                {
                    MultiPulseEventAttribute attribute = oe.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    SinglePulseTrace originalTrace = singlePulseTraces.FindByWavelength(oe.Wavelength);
                    SinglePulseTraceCollection traces = new SinglePulseTraceCollection(new SinglePulseTrace[] { originalTrace });
                    oe.MultiPulseData = new OlmPhysicalEvent.MultiPulse
                    {
                        Traces = traces,
                        PeakTraceIndex = 0,
                        DetectionTraceIndex = 0,
                        PeakTrace = originalTrace,
                        DetectionTrace = originalTrace, 
                        LossAtA = attribute.LossAtA,
                        LossAtB = attribute.LossAtB
                    };
                }            
            }
        }

        /// <summary>
        /// Compute the link measurements: link length, link loss, link orl
        /// </summary>
        /// <param name="singlePulseTraces">Single pulse traces with which the link measurement to be retrieved.</param>
        /// <param name="endOfLinks">End of link collection.</param>
        /// <param name="skipRbsCorrection">
        /// Gets or sets a value indicating whether to skip the rbs correction.
        /// </param>
        private void ComputeLinkMeasurements(SinglePulseTraceCollection singlePulseTraces, EndOfLinkCollection endOfLinks, bool skipRbsCorrection)
        {
            this.ComputeLinkLength(endOfLinks);
            this.ComputeLinkORL(singlePulseTraces, this.multiWavelengthAnalysis.EndOfLinks);
            this.ComputeLinkLoss(this.multiWavelengthAnalysis);
            if (!skipRbsCorrection)
            {
                OlmAnalysis.ApplyUserRbs(singlePulseTraces, this.OlmMeasurement);
            }
        }

        /// <summary>
        /// Computes the link length based on the end of link collection information.
        /// </summary>
        /// <param name="endOfLinks">The end of link collection.</param>
        private void ComputeLinkLength(EndOfLinkCollection endOfLinks)
        {
            LinkElementPair linkStart = LinkElementCollectionTools.GetLinkStartElement(this.OlmMeasurement.LinkElements);
            LinkElementPair linkEnd = LinkElementCollectionTools.GetLinkEndElement(this.OlmMeasurement.LinkElements);
            // The link length is set only when both a start and an end element exist; otherwise
            // the earlier value stays.
            if (linkEnd.LinkElement != null && linkStart.LinkElement != null)
            {
                this.OlmMeasurement.LinkLength = linkEnd.LinkElement.Position - linkStart.LinkElement.Position;
            }
                          
            // Compute OverviewLength
            double pulseWidth;
            ValueAccuracy accuracy;
            double position = endOfLinks.GetEndOfLinkPosition(out pulseWidth, out accuracy);
            // Example: an end of link at 5200 m with a 500 m launch fiber and a 300 m effective
            // receive fiber gives an overview length of 4400 m.
            this.OlmMeasurement.OverviewLength = position - (this.OlmMeasurement.LaunchFiberLength + this.OlmMeasurement.EffectiveReceiveFiberLength);
            this.OlmMeasurement.LinkLengthAccuracy = accuracy;

            // When the end position is only a lower bound and a link length exists, the end of
            // signal position replaces the value computed above.
            if (accuracy == ValueAccuracy.GreaterThan && this.OlmMeasurement.LinkLength >= 0)
            {
                this.OlmMeasurement.OverviewLength = endOfLinks.GetEndOfSignalPosition();
            }
        }

        /// <summary>
        /// Computes the link orl based on the identified link elements and measured fiber characteristics.
        /// </summary>
        /// <param name="singlePulseTraces">The single pulse trace collection.</param>
        /// <param name="endOfLinks">The end of link collection.</param>
        private void ComputeLinkORL(SinglePulseTraceCollection singlePulseTraces, EndOfLinkCollection endOfLinks)
        {
           if (this.LinkElements.Count == 0)
            {
                return;
            } 
            
            LinkElementPair linkEnd = LinkElementCollectionTools.GetLinkEndElement(this.OlmMeasurement.LinkElements);
            BaseLinkElement block = linkEnd.LinkElement;
            // ORL is computed only for the wavelengths of the first element's events.
            foreach (OlmPhysicalEvent oe in this.LinkElements[0].PhysicalEvents)
            {
                double wavelength = oe.Wavelength;
                LinkResult linkResult = OlmAnalysis.GetLinkResult(this.OlmMeasurement, wavelength);
                // Without a link end every wavelength on the first element gets an ORL of 0 dB,
                // marked approximate with a rating of -1.
                if (block == null)
                {
                    linkResult.Orl = 0.0;
                    linkResult.OrlAccuracy = ValueAccuracy.Uncertain;
                    linkResult.OrlAdvisorRating = -1;                    
                }
                else
                {
                    PhysicalFiberCharacteristics fiberCharacteristics = this.RetrieveFiberCharacteristics(singlePulseTraces, wavelength);
                    linkResult.Orl = OlmAnalysis.ComputeORL(this.LinkElements, wavelength, fiberCharacteristics);
                }
            }
        }

        /// <summary>
        /// Computes the link loss base on the end of link collection stored in the multiwavelength analysis.
        /// </summary>
        /// <param name="multiWavelengthAnalysis">The olm multiwavelength analysis object</param>
        private void ComputeLinkLoss(MultiWavelengthAnalysis multiWavelengthAnalysis)
        {
           OlmAnalysis.ComputeLinkLoss(this.OlmMeasurement, multiWavelengthAnalysis.EndOfLinks, false);
        }

        /// <summary>
        /// Creates an end of link element and adds it to the end of link collection.
        /// </summary>
        /// <param name="endOfLinks">End of link collection.</param>
        /// <param name="multiPulseAnalysis">The multi pulse analysis object.</param>
        /// <param name="singlePulseTrace">The single pulse trace.</param>
        private void AddEndOfLinkCollection(EndOfLinkCollection endOfLinks, MultiPulseAnalysis multiPulseAnalysis, SinglePulseTrace singlePulseTrace)
        {
			OlmPhysicalEventCollection events = multiPulseAnalysis.MultiPulseEventTable;
            foreach (OlmPhysicalEvent oe in events)
            {
                // One end of link entry is added for every event flagged as end of fiber, so a
                // table with several such events adds several entries.
                if ((oe.PhysicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber)
                {
                    EndOfLink endOfLink = new EndOfLink();
                    endOfLink.Wavelength = singlePulseTrace.Wavelength;
                    endOfLink.Position = oe.PhysicalEvent.Position;
                    endOfLink.PositionTolerance = oe.PositionTolerance;
                    endOfLink.RmsNoiseLevel = multiPulseAnalysis.LowestRmsNoise;
                    endOfLink.EndOfRbsTrace = singlePulseTrace;
                    endOfLinks.Add(endOfLink);
                }
            }
        }
    }
}
