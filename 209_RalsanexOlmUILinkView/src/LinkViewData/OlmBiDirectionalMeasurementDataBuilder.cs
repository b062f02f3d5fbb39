namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ralsanex.FastReporter.LinkViewData.LinearViewData;
    using Ralsanex.FastReporter.LinkViewData.LinkViewData;
    using Ralsanex.FastReporter.LinkViewData.Interfaces;
    using Ralsanex.Kernos;
    using Ralsanex.Otdr;
    using Ralsanex.Olm;

    /// <summary>
    /// Handles the OlmBidirectionalmeasurement data
    /// and builds all elements present in a link ie 
    /// measured in OLM
    /// </summary>
    public class OlmBiDirectionalMeasurementDataBuilder : MeasurementBuilderBase
    {
        #region Members

        private readonly LinkViewDataModel linkViewSpecificAdoptee;
        private readonly List<MeasurementPair> measurementPairs;
        /// <summary>
        /// The same unit label is used for both loss and ORL values.
        /// </summary>
        private const string LOSS_UNIT = "dB";

        #endregion Members

        #region Properties        

        /// <summary>
        /// Gets a reference to the built Specific
        /// LinKViewDataModel.
        /// </summary>
        public override LinkViewDataModel LinkViewSpecific
        {
            get
            {
                return this.linkViewSpecificAdoptee;
            }
        }

        /// <summary>
        /// Holds a collection of measurement
        /// pairs that were processed.
        /// </summary>
        public override List<MeasurementPair> MeasurementPairs
        {
            get
            {
                return this.measurementPairs;
            }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Initializes a new istance of MasurementDataBuilder
        /// </summary>
        private OlmBiDirectionalMeasurementDataBuilder()
        {
            this.linkViewSpecificAdoptee = new LinkViewDataModel(new LinkInformation());
            this.measurementPairs = new List<MeasurementPair>();
            // Global status is computed from thresholds rather than derived from the elements.
            this.linkViewSpecificAdoptee.LinkInformation.GlobalStatusCalculationWay = GlobalStatusCalculationWay.Threshold;
        }

        /// <summary>
        /// Initializes a new istance of MasurementDataBuilder by passing single measurement ie pair
        /// </summary>
        /// <param name="targetMeasurement"></param>
        public OlmBiDirectionalMeasurementDataBuilder(MeasurementPair targetMeasurement)
            : this()
        {
            this.ValidateTargetMeasurement(targetMeasurement);
            this.measurementPairs.Add(targetMeasurement);
        }

        /// <summary>
        /// Initializes a new istance of MasurementDataBuilder by passing List of mesurements ie pairs
        /// </summary>
        /// <param name="targetMeasurements"></param>
        public OlmBiDirectionalMeasurementDataBuilder(List<MeasurementPair> targetMeasurements)
            : this()
        {
            this.ValidateTargetMeasurement(targetMeasurements);
            this.measurementPairs.AddRange(targetMeasurements);
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Called from base to initialize
        /// </summary>
        protected override void Initialize()
        {            
        }

        /// <summary>
        /// Called from base to buidl the RflView data
        /// </summary>
        protected override void BuildElements()
        {
            // Take only the first measurement
            // since this is only a single
            // measurement since this view is 
            // supported only for single link 
            // rev
            if (this.measurementPairs.Count == 1)
            {
                this.measurementPairs.ForEach(
                    measurementPair =>
                        {
                            this.BuildOlmElements(measurementPair);
                        });
            }
        }

        /// <summary>
        /// Called from base to build the link information
        /// </summary>
        protected override void BuildLinkInformation()
        {
            // Take only the first measurement
            // since this is only a single
            // measurement since this view is 
            // supported only for single link 
            // rev
            if (this.measurementPairs.Count == 1)
            {
                this.measurementPairs.ForEach(
                    measurementPair =>
                    {
                        this.BuildLinkInformation(measurementPair);
                    });
            }          
        }

        /// <summary>
        /// Called from base to reset the link
        /// elements merged groups index
        /// </summary>
        protected override void ResetMergeGroupIndex()
        {
            Dictionary<int, List<ElementNode>> sameGroupIndexNodesHolder = this.FindSameGroupIndexNodes();
            this.UpdateCableGroupStatus(sameGroupIndexNodesHolder);           
        }

        /// <summary>
        /// Called from base to do the link
        /// elemnets numbering
        /// </summary>
        protected override void DoElementNumbering()
        {
        }

        /// <summary>
        /// Refresh a link element
        /// </summary>
        /// <param name="targetElement">The targeted element</param>
        public override void RefreshLinkElement(IElement targetElement)
        {
            // The element must be an OlmLinkElement whose primary measurement is an
            // OlmBidirectionalMeasurement; otherwise the casts throw InvalidCastException.
            this.GetOlmLinkElementStatus((OlmBidirectionalMeasurement)targetElement.MeasurementPair.PrimaryMeasurement, 
                                        targetElement.OriginalLinkElement, 
                                        (OlmLinkElement)targetElement);
            // Type is recomputed with location Other, so a refresh of the first element cannot set
            // ElementLocation to First.
            this.UpdateLinkElementType(targetElement);
            this.GetOlmLinkElementData(targetElement.OriginalLinkElement, 
                                        (OlmLinkElement)targetElement);

            // Global status and group details always come from the first pair. That is consistent
            // because building only runs when exactly one pair is held.
            OlmBidirectionalMeasurement bdrMeasurement = this.measurementPairs[0].PrimaryMeasurement as OlmBidirectionalMeasurement;

            // The element's own status, type and data are refreshed even when the first pair is
            // not an OLM measurement. Only the global and group parts depend on that check.
            if (bdrMeasurement != null)
            {
                this.UpdateGlobalStatus(bdrMeasurement);
                this.UpdateDiagnostics(bdrMeasurement, targetElement);   
                this.UpdateCableElementGroupDetails();
            }            
        }

        /// <summary>
        /// Refresh the measurements present in the measurement
        /// pairs
        /// </summary>
        public override void RefreshMeasurements()
        {
            // An empty pair list leaves every result untouched.
            if (this.measurementPairs != null && this.measurementPairs.Count > 0)
            {
                OlmBidirectionalMeasurement bdrMeasurement = this.measurementPairs[0].PrimaryMeasurement as OlmBidirectionalMeasurement;

                if (bdrMeasurement != null)
                {
                    this.GetLinkLengthStatus(bdrMeasurement);
                    this.RefreshLinkLosses(bdrMeasurement);
                    this.UpdateGlobalStatus(bdrMeasurement);
                    this.RefreshLinkElements();
                    this.UpdateCableElementGroupDetails();
                }
            }
        }
        
        /// <summary>
        /// Updates the cable details
        /// </summary>
        private void UpdateCableDetails()
        {
            // This assumes the linked list has a head. An empty list would throw on the first
            // iteration.
            var currentIterator = this.linkViewSpecificAdoptee.ElementsLinkedList.Head;
            do
            {
                foreach (var currentElement in currentIterator.Value)
                {
                    var cableDetails = new CableElementData(currentIterator);
                    currentElement.CableElementDetails = cableDetails;
                }

                currentIterator = currentIterator.Next;
            }
            while (currentIterator != null);
        }

        /// <summary>
        /// Update link element type
        /// </summary>
        /// <param name="targetElement">The targeted element</param>
        private void UpdateLinkElementType(IElement targetElement)
        {
            this.GetLinkElementType(targetElement.OriginalLinkElement, 
                                        (OlmLinkElement)targetElement, 
                                        ElementLocation.None);
        }
       
        /// <summary>
        /// Update the global status
        /// </summary>
        /// <param name="bdrMeasurement">The measurement model of the Olm data</param>
        private void UpdateGlobalStatus(OlmBidirectionalMeasurement bdrMeasurement)
        {
            Status globalStatus = Status.Inner;           
            var thresholdValidator = new ThresholdsValidator(bdrMeasurement.Thresholds, double.NaN, bdrMeasurement, true);
            // Validate is run twice on the same measurement and only the second result is kept;
            // the first call's return value is discarded.
            thresholdValidator.BidirectionalMeasurement = bdrMeasurement;
            thresholdValidator.Validate(bdrMeasurement);
            globalStatus = this.GetLinkViewStatus(thresholdValidator.Validate(bdrMeasurement));
            this.linkViewSpecificAdoptee.LinkInformation.GlobalStatusFromMeasurement = globalStatus;
        }

        /// <summary>
        /// Update link element diagnosed and diagnostics
        /// </summary>
        /// <param name="bdrMeasurement"></param>
        /// <param name="targetElement"></param>
        private void UpdateDiagnostics(OlmBidirectionalMeasurement bdrMeasurement, IElement targetElement)
        {
            ThresholdsValidator thresholdValidator = new ThresholdsValidator(bdrMeasurement.Thresholds, double.NaN, bdrMeasurement, true);
            thresholdValidator.BidirectionalMeasurement = bdrMeasurement;

            LinkReportCollection linkReports;

            if (targetElement.IsSubElement)
            {
                // Sub-elements are reported through their group, indexing SubLinkElements by
                // ActualSubElementIndexInGroup, the position in the list including hidden entries.
                linkReports = thresholdValidator.GetLinkReports(targetElement.GroupElement,
                                                                targetElement.GroupElement.SubLinkElements[targetElement.ActualSubElementIndexInGroup]
                                                                as SubLinkElement);
            }
            else
            {
                linkReports = thresholdValidator.GetLinkReports(targetElement.OriginalLinkElement);
            }

            if ((linkReports != null) && (linkReports.Count > 0))
            {                
                targetElement.Diagnosed = true;
            }
            else
            {
                targetElement.Diagnosed = false;
            }

            // Diagnostics are always replaced, with an empty list when there are no reports, so
            // stale entries from an earlier refresh are cleared.
            List<string> diagnostics = new List<string>();

            if (linkReports != null)
            {
                foreach (var linkReport in linkReports)
                {
                    // Reports with an empty description still mark the element as diagnosed, but
                    // they add no text.
                    if (linkReport.Description != string.Empty)
                    {
                        diagnostics.Add(linkReport.Description);
                    }
                }
            }

            targetElement.Diagnostics = diagnostics;
        }

        /// <summary>
        /// Refresh link elements
        /// </summary>
        private void RefreshLinkElements()
        {
            if (this.linkViewSpecificAdoptee != null && this.linkViewSpecificAdoptee.ElementsLinkedList.Head != null)
            {                
                // The do/while loop dereferences Head before any null check, so it runs only
                // when the element list has a head.
                var currentIterator = this.linkViewSpecificAdoptee.ElementsLinkedList.Head;

                do
                {
                    foreach (IElement currentElement in currentIterator.Value)
                    {
                        this.GetOlmLinkElementStatus((OlmBidirectionalMeasurement)currentElement.MeasurementPair.PrimaryMeasurement,
                                                     currentElement.OriginalLinkElement,
                                                     (OlmLinkElement)currentElement);
                        this.GetOlmLinkElementData(currentElement.OriginalLinkElement, 
                                                   (OlmLinkElement)currentElement);
                        this.UpdateDiagnostics((OlmBidirectionalMeasurement)currentElement.MeasurementPair.PrimaryMeasurement, 
                                                currentElement);
                    }

                    currentIterator = currentIterator.Next;
                }
                while (currentIterator != null);               
            }
        }

        /// <summary>
        ///  Refreshes the link loss status and link Orl status
        /// </summary>
        /// <param name="bdrMeasurement">The measurement model of the Olm data</param>
        private void RefreshLinkLosses(OlmBidirectionalMeasurement bdrMeasurement)
        {            
            // Refresh the Total Otdr condition
            foreach (LinkResult linkResult in this.linkViewSpecificAdoptee.LinkInformation.TotalOlm)
            {
                // The stored display value and wavelength are revalidated against the current
                // thresholds. UnderEstimatedLoss is still read from the original result.
                linkResult.Loss.Status = this.GetLinkLossStatus(bdrMeasurement,
                                                                linkResult.Loss.Value,
                                                                linkResult.OriginalWaveLength,
                                                                linkResult.OriginalLinkResult);
                linkResult.Orl.Status = this.GetLinkOrlStatus(bdrMeasurement, 
                                                                linkResult.Orl.Value,
                                                                linkResult.OriginalWaveLength);    
            }
        }

        /// <summary>
        /// Validates the target measurement. Throws <see cref="ArgumentNullException"/>
        /// if the value is null.
        /// Throws <see cref="ArgumentException"/> if the value primary measurement is not
        /// of type MeasurementResult.
        /// </summary>
        /// <param name="measurePairs">The target measurement pair</param>
        private void ValidateTargetMeasurement(List<MeasurementPair> measurePairs)
        {
            if (measurePairs == null)
            {   
                // The text is passed as the parameter name, not as the message, because the
                // single-string ArgumentNullException constructor takes paramName.
                throw new ArgumentNullException("TargetMeasurements shouldn't be null");
            }

            // Each pair is checked before any pair is added, so a null entry rejects the whole
            // list.
            measurePairs.ForEach(
                measurePair =>
                {
                    this.ValidateTargetMeasurement(measurePair);
                });
        }

        /// <summary>
        /// Validates the target measurement pair.
        /// Throws <see cref="ArgumentNullException"/>
        /// if the value is null.
        /// Throws <see cref="ArgumentException"/> if the value primary measurement is not
        /// of type MeasurementResult.
        /// </summary>
        /// <param name="measurePair">The target measurement pair</param>
        private void ValidateTargetMeasurement(MeasurementPair measurePair)
        {
            // Validate it to make sure the primary
            // measurement is an Olm measurement
            if (measurePair == null)
            {
                throw new ArgumentNullException("MeasurePair shouldn't be null");
            }

            // Validate it to make sure the primary
            // measurement is an Olm measurement
            if (measurePair.PrimaryMeasurement == null)
            {
                throw new ArgumentNullException("Primary measurement should be of type OLM");
            }
        }

        /// <summary>
        /// Build the OlmBidirectionalMeasurement information required for LinkViewData Control
        /// </summary>
        /// <param name="measurementPair"></param>
        private void BuildLinkInformation(MeasurementPair measurementPair)
        {
            OlmBidirectionalMeasurement bdrMeasurement = measurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement;

            if (bdrMeasurement != null)
            {
                // The file state is set before the values are built, so it shows a result set even
                // if a later step throws.
                this.linkViewSpecificAdoptee.LinkInformation.FileState = TargetFileState.HaveResultset;

                this.BuildLinkLength(bdrMeasurement);
                Status globalStatus = Status.Inner;

                // Get the global status from OtdrMeasurement's threshold calculation 
                // functionality
                // This can be overriden by the html view if required

                //Next, Try find the link element causing this link status
                this.BuildLossValues(bdrMeasurement);
                var thresholdValidator = new ThresholdsValidator(bdrMeasurement.Thresholds, double.NaN, bdrMeasurement, true);
                thresholdValidator.BidirectionalMeasurement = bdrMeasurement;
                thresholdValidator.Validate(bdrMeasurement);

                globalStatus = this.GetLinkViewStatus(thresholdValidator.Validate(bdrMeasurement));               
                this.linkViewSpecificAdoptee.LinkInformation.GlobalStatusFromMeasurement = globalStatus;  
            }
            else
            {
                throw new ArgumentException("Primary measurement should be of type OLM");
            }
        }

        /// <summary>
        /// Builds the link lengths
        /// </summary>
        /// <param name="bdrMeasurement">The measurement model of the Mbr data</param>
        private void BuildLinkLength(OlmBidirectionalMeasurement bdrMeasurement)
        {
            this.linkViewSpecificAdoptee.LinkInformation.Length = new DataEntity(bdrMeasurement.LinkLength);
            this.GetLinkLengthStatus(bdrMeasurement);
        }

        /// <summary>
        /// Gets the link lengths status
        /// </summary>
        /// <param name="bdrMeasurement">The measurement model of the Mbr data</param>
        private void GetLinkLengthStatus(OlmBidirectionalMeasurement bdrMeasurement)
        {
            // A NaN length keeps the status the DataEntity was created with, because no threshold
            // check runs.
            if (!double.IsNaN(bdrMeasurement.LinkLength))
            {
                var thresholdValidator = new ThresholdsValidator(bdrMeasurement.Thresholds, double.NaN, bdrMeasurement, true);
                thresholdValidator.BidirectionalMeasurement = bdrMeasurement;

                // Popluate the link length status
                this.linkViewSpecificAdoptee.LinkInformation.Length.Status = this.GetLinkViewStatus(thresholdValidator.ValidateLinkLength(bdrMeasurement.LinkLength));
            }            
        }

         /// <summary>
        /// Returns the LinkViewData.Status. This function is used to
        /// associate the Measurenment States defined in Kernos with 
        /// the status used in the link view.
        /// </summary>
        /// <param name="measureState">The measurement state of any measurement value</param>
        /// <returns>The LinkViewData.Status</returns>
        private Status GetLinkViewStatus(MeasureState measureState)
        {
            // Only high error and high warning are mapped. Every other state, including None
            // and any low-threshold state, shows as Inner.
            Status measureStatus = Status.Inner;

            if (measureState == MeasureState.Fail)
            {
                measureStatus = Status.Fail;
            }
            else if (measureState == MeasureState.Warning)
            {
                measureStatus = Status.Warning;
            }

            return measureStatus;

        }

        /// <summary>
        /// Builds the Otdr and span loss values
        /// </summary>
        /// <param name="bdrMeasurement">The measurement model of the Otdr data</param>
        private void BuildLossValues(OlmBidirectionalMeasurement bdrMeasurement)
        {
           
            // Loop through each measurement results for each
            // wavelength and prepare the loss and Orl value
            foreach (Ralsanex.Olm.LinkResult olmLinkResult in bdrMeasurement.MeasurementAB.LinkResults)
            {
                DataEntity lossData = new DataEntity(olmLinkResult.Loss, LOSS_UNIT, this.GetLinkLossStatus(bdrMeasurement, olmLinkResult));
                DataEntity orlData = new DataEntity(olmLinkResult.Orl, LOSS_UNIT, this.GetLinkOrlStatus(bdrMeasurement, olmLinkResult));
                LinkResult linkResult = new LinkResult(olmLinkResult.Wavelength, lossData, orlData, olmLinkResult);  
                this.linkViewSpecificAdoptee.LinkInformation.TotalOlm.Add(linkResult);
            }

            // Sort them by wavelength
            this.linkViewSpecificAdoptee.LinkInformation.TotalOlm.Sort(new LinkResultComparer());
        }

        /// <summary>
        /// Gets the link loss status
        /// </summary>
        /// <param name="bdrMeasurement">The measurement model</param>
        /// <param name="olmLinkResult">The olm link result</param>
        /// <returns></returns>
        private Status GetLinkLossStatus(OlmBidirectionalMeasurement bdrMeasurement, Ralsanex.Olm.LinkResult olmLinkResult)
        {
            // Loss and ORL are validated per wavelength, so this validator is created with the
            // result's wavelength rather than NaN.
            ThresholdsValidator thresholdValidator = new ThresholdsValidator(bdrMeasurement.Thresholds, olmLinkResult.Wavelength, bdrMeasurement, true);         
            return this.GetLinkViewStatus(thresholdValidator.ValidateLinkLoss(olmLinkResult.Loss, olmLinkResult.UnderEstimatedLoss));
        }

        /// <summary>
        /// Gets the link loss status
        /// </summary>
        /// <param name="bdrMeasurement">The measurement model</param>
        /// <param name="loss">The loss</param>
        /// <param name="waveLength">The wavelength</param>
        /// <param name="olmLinkResult">The olm link result</param>
        /// <returns></returns>
        private Status GetLinkLossStatus(OlmBidirectionalMeasurement bdrMeasurement, double loss, double waveLength, Ralsanex.Olm.LinkResult olmLinkResult)
        {
            ThresholdsValidator thresholdValidator = new ThresholdsValidator(bdrMeasurement.Thresholds, waveLength, bdrMeasurement, true);
            return this.GetLinkViewStatus(thresholdValidator.ValidateLinkLoss(loss, olmLinkResult.UnderEstimatedLoss));
        }

        /// <summary>
        /// Gets the link loss status
        /// </summary>
        /// <param name="bdrMeasurement">The measurement model</param>
        /// <param name="olmLinkResult">The olm link result</param>
        /// <returns></returns>
        private Status GetLinkOrlStatus(OlmBidirectionalMeasurement bdrMeasurement, Ralsanex.Olm.LinkResult olmLinkResult)
        {
            ThresholdsValidator thresholdValidator = new ThresholdsValidator(bdrMeasurement.Thresholds, olmLinkResult.Wavelength, bdrMeasurement, true);
            return this.GetLinkViewStatus(thresholdValidator.ValidateLinkOrl(olmLinkResult.Orl));
        }

        /// <summary>
        /// Gets the link loss status
        /// </summary>
        /// <param name="bdrMeasurement">The measurement model</param>
        /// <param name="orl">The orl</param>
        /// <param name="waveLength">The wave length</param>
        /// <returns></returns>
        private Status GetLinkOrlStatus(OlmBidirectionalMeasurement bdrMeasurement, double orl, double waveLength)
        {
            ThresholdsValidator thresholdValidator = new ThresholdsValidator(bdrMeasurement.Thresholds, waveLength, bdrMeasurement, true);
            return this.GetLinkViewStatus(thresholdValidator.ValidateLinkOrl(orl));
        }

        /// <summary>
        /// Build the Olm linkelements required for LinkViewData information
        /// </summary>
        /// <param name="measurementPair"></param>
        private void BuildOlmElements(MeasurementPair measurementPair)
        {
            OlmBidirectionalMeasurement olmMeasurement = measurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement;
            
            if (olmMeasurement != null)
            {
                List<LinkElement> olmlinkElements = new List<LinkElement>(olmMeasurement.LinkElements);

                int mergeGroupIndex = 0;
                int readOnlyLinkElementIndex = 0;

                // Process every link element
                foreach (LinkElement linkElement in olmlinkElements)
                {
                    if (linkElement != null)
                    {
                        #region Get the merged elements also

                        if (linkElement.SubLinkElements.Count > 0)
                        {
                            int subElementIndexInGroup = 0;
                            int groupElementSubLinkElementsCount = 0;
                            
                            // Count the total number of sub link elements which
                            // also contain visible section as well
                            // bacause this will be used while showing the spaans
                            foreach (var sublinkElementToCount in linkElement.SubLinkElements)
                            {
                                if (!sublinkElementToCount.Hidden)
                                {
                                    groupElementSubLinkElementsCount++;
                                }
                            }

                            // A single validator and a single group status are shared by all
                            // sub-elements of this group. The group status comes from validating
                            // the parent link element as a whole.
                            var thresholdValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement, true);
                            thresholdValidator.BidirectionalMeasurement = olmMeasurement;

                            var groupStatus = this.GetLinkViewStatus(thresholdValidator.ValidateLinkElement(linkElement as LinkElement));                            

                            // All the sub sections will be treated as link elements
                            foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
                            {
                                if ((subLinkElement != null) && (!subLinkElement.Hidden))
                                {
                                    LinkElement derivedElementFromSubElement = this.GetLinkElementFromSubElement(subLinkElement); 
                                   
                                    FiberElementData fiberSectionData = new FiberElementData();
                                    OlmLinkElement olmLinkElement = new OlmLinkElement(measurementPair, derivedElementFromSubElement);

                                    olmLinkElement.GroupElementSubLinkElementsCount = groupElementSubLinkElementsCount;
                                    olmLinkElement.MergedGroupIndex = mergeGroupIndex;
                                    olmLinkElement.SubElementIndexInGroup = subElementIndexInGroup;
                                    olmLinkElement.IsSubElement = true;

                                    olmLinkElement.GroupElement = linkElement;
                                    fiberSectionData.Index = readOnlyLinkElementIndex;
                                    olmLinkElement.FiberElementDetails = fiberSectionData;

                                    // Store the actual index in the subelements
                                    // let it be an index for reference
                                    // NOTE: FOR OLM make sure this is the same
                                    // becaz the reference index casuses a lot of
                                    // issues
                                    // Ideally this shouldn't happen because the reference index
                                    // shohuld be incrementd all the time no mattaer whether it is
                                    // hidden or not
                                    olmLinkElement.ActualSubElementIndexInGroup = linkElement.SubLinkElements.IndexOf(subLinkElement);
                                    
                                    // Sub-elements of the last link element in the measurement are
                                    // marked as the last merged element. This holds even when that
                                    // element has several visible sub-elements.
                                    if (olmlinkElements.IndexOf(linkElement as LinkElement) == (olmlinkElements.Count - 1))
                                    {
                                        olmLinkElement.LastMergedElement = true;   
                                    }

                                    olmLinkElement.Position = new DataEntity(derivedElementFromSubElement.Position);

                                    // Check if the element is the first element i.e location
                                    // being first
                                    // NOTE: For OLM as subelements group as a parent connector
                                    // are treated differents, for OTDR they are calculated seaprately
                                    // as seperate elements
                                    // OLM total number of elements per group is calculated completely 
                                    // unlike OTDR this can in turn lead to problems
                                    // Here it is assumed that hidden fiber sections are not shown
                                    if (olmlinkElements.IndexOf(linkElement as LinkElement) == 0 &&
                                        mergeGroupIndex == 0 &&
                                        subElementIndexInGroup == 0 &&
                                        olmLinkElement.ActualSubElementIndexInGroup == 0)
                                    {
                                        // First one is always the ELP
                                        this.GetLinkElementType(derivedElementFromSubElement, olmLinkElement, ElementLocation.FirstConnector);
                                    }
                                    else
                                    {
                                        // All other location defaults to Other
                                        this.GetLinkElementType(derivedElementFromSubElement, olmLinkElement, ElementLocation.None);
                                    }

                                    this.GetOlmLinkElementDiagnosed(derivedElementFromSubElement, olmLinkElement, olmMeasurement);
                                    this.GetOlmLinkElementSpanInfo(derivedElementFromSubElement, olmLinkElement);

                                    // Measure-file elements and return ELPs are always shown as
                                    // error-crossed, with no threshold check.
                                    if ((derivedElementFromSubElement.Status & (LinkElementStatus.NotOnLink | LinkElementStatus.SignatureStart)) == (LinkElementStatus.NotOnLink | LinkElementStatus.SignatureStart) ||
                                        derivedElementFromSubElement.Type == LinkElementType.ReturnElp)
                                    {
                                        olmLinkElement.Status = Status.Fail;
                                    }
                                    else
                                    {
                                        olmLinkElement.Status = this.GetLinkViewStatus(thresholdValidator.ValidateSubLinkElement(linkElement, subLinkElement));
                                    }

                                    olmLinkElement.GroupStatus = groupStatus;

                                    // Get the section data(fiber)
                                    if (subElementIndexInGroup == 0 &&
                                         subLinkElement.PreviousFiberSectionVisible != null)
                                    {
                                        this.UpdateSectionData(olmLinkElement, subLinkElement, subLinkElement.PreviousFiberSectionVisible);
                                    }

                                    // Get the olm specific data
                                    this.GetOlmLinkElementData(derivedElementFromSubElement, olmLinkElement);
                                    // Get diagnostics
                                    this.GetOlmLinklementDiagnostics(olmMeasurement, olmLinkElement);

                                    // Link element base which represents all retrieved information
                                    ElementList elementBase = new ElementList(olmLinkElement);

                                    // Elements are appended in measurement order, and a visible
                                    // sub-element becomes its own entry. The linked list therefore
                                    // reads group by group, with hidden elements left out.
                                    this.linkViewSpecificAdoptee.SetLinkedElement(elementBase);

                                    subElementIndexInGroup++;
                                    readOnlyLinkElementIndex++;
                                }
                            }

                            // The merge group index advances once per element that has
                            // sub-elements, even when all of them are hidden and no entry was
                            // added.
                            mergeGroupIndex++;
                        }
                        else  // No subsections, only main link element
                        {
                            if (!linkElement.Hidden)
                            {
                                OlmLinkElement olmLinkElement = new OlmLinkElement(measurementPair, linkElement as LinkElement);
                                olmLinkElement.Position = new DataEntity(linkElement.Position);

                                // Check if the element is the first element i.e location
                                // being first
                                // NOTE: For OLM as subelements group as a parent connector
                                // are treated differents, for OTDR they are calculated seaprately
                                // as seperate elements
                                // OLM total number of elements per group is calculated completely 
                                // unlike OTDR this can in turn lead to problems
                                if (olmlinkElements.IndexOf(linkElement as LinkElement) == 0)
                                {
                                    // First one is always the ELP
                                    this.GetLinkElementType(linkElement as LinkElement, olmLinkElement, ElementLocation.FirstConnector);
                                }
                                else
                                {
                                    // All other location defaults to Other
                                    this.GetLinkElementType(linkElement as LinkElement, olmLinkElement, ElementLocation.None);
                                }

                                FiberElementData fiberSectionData = new FiberElementData();

                                fiberSectionData.Index = readOnlyLinkElementIndex;                                
                                olmLinkElement.FiberElementDetails = fiberSectionData;

                                this.GetOlmLinkElementSpanInfo(linkElement, olmLinkElement);
                                this.GetOlmLinkElementStatus(olmMeasurement, linkElement, olmLinkElement);
                                this.GetOlmLinkElementDiagnosed(linkElement, olmLinkElement, olmMeasurement);

                                // Get the section data(fiber)
                                if (linkElement.PreviousFiberSectionVisible != null)
                                {
                                    this.UpdateSectionData(olmLinkElement, linkElement, linkElement.PreviousFiberSectionVisible);
                                }

                                // Get the olm specific data
                                this.GetOlmLinkElementData(linkElement, olmLinkElement);
                                // Get diagnostics
                                this.GetOlmLinklementDiagnostics(olmMeasurement, olmLinkElement);

                                // Link element base which represents all retrieved information
                                ElementList elementBase = new ElementList(olmLinkElement);
                                this.linkViewSpecificAdoptee.SetLinkedElement(elementBase);

                                // Increment the element index
                                readOnlyLinkElementIndex++;
                            }
                        }
                        #endregion

                    }
                }

                // The elements' combined status is taken only after all entries exist, because it
                // reads the finished linked list.
                this.linkViewSpecificAdoptee.LinkInformation.LinkElementsStatus = this.GetLinkElementsStatus();
            }
            else
            {
                throw new ArgumentException("Primary measurement should be of type OLM");
            }
        }

        /// <summary>
        /// get the OLM data of the link elemenet
        /// </summary>
        /// <param name="newLinkElement">The new LinkElement</param>
        /// <param name="olmLinkElement">The link element</param>
        private void GetOlmLinkElementData(LinkElement newLinkElement, OlmLinkElement olmLinkElement)
        {
            ElementData olmElementData = new ElementData();
            var wavelengthLossReflectanceData = this.GetLossReflectanceDataOfElement(newLinkElement);
            olmElementData.WavelengthLossReflectanceData = wavelengthLossReflectanceData;            
            
            // Some data may be required from the group
            // element ie from the original link element
            if (olmLinkElement.IsSubElement)
            {
                var baseLinkElement = olmLinkElement.GroupElement as LinkElement;
                var wavelengthLossReflectanceDataOfGroup = this.GetGroupLossReflectanceDataOfElement(baseLinkElement);
                olmElementData.GroupData = wavelengthLossReflectanceDataOfGroup;
            }

            olmLinkElement.LossReflectanceData = olmElementData;
        }

        /// <summary>
        /// Gets the group loss ref data
        /// </summary>
        /// <param name="newLinkElement"></param>
        /// <returns></returns>
        private Dictionary<string, ElementLossReflectance> GetGroupLossReflectanceDataOfElement(LinkElement newLinkElement)
        {
            return this.GetLossReflectanceDataOfElement(newLinkElement);        
        }

        /// <summary>
        /// Gets the loss ref data
        /// </summary>
        /// <param name="newLinkElement"></param>
        /// <returns></returns>
        private Dictionary<string, ElementLossReflectance> GetLossReflectanceDataOfElement(LinkElement newLinkElement)
        {
            var elementLossReflectance = new Dictionary<string, ElementLossReflectance>();

            // The key is the formatted wavelength, and only the first event per key is kept. Two
            // wavelengths that format to the same text therefore collapse into one entry.
            foreach (OlmPhysicalEvent olmPhysicalEvent in newLinkElement.PhysicalEvents)
            {
                double eventWaveLength = olmPhysicalEvent.Wavelength;
                string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(eventWaveLength);

                if (!elementLossReflectance.ContainsKey(wavelength))
                {
                    ElementLossReflectance elementLossReflectanceModel = new ElementLossReflectance();
                    // The event status is passed to the formatter along with the value, so the
                    // formatted text and the raw value can differ.
                    elementLossReflectanceModel.Loss = OtdrFormatter.CurrentFormatter.FormatLoss(olmPhysicalEvent.PhysicalEvent.Loss, olmPhysicalEvent.PhysicalEvent.Status);
                    elementLossReflectanceModel.LossValueWithoutFormatting = olmPhysicalEvent.PhysicalEvent.Loss;
                    
                    elementLossReflectanceModel.Reflectance = OtdrFormatter.CurrentFormatter.FormatReflectance(olmPhysicalEvent.PhysicalEvent.Reflectance, 
                                                                                                                olmPhysicalEvent.PhysicalEvent.Status);
                    elementLossReflectanceModel.ReflectanceValueWithoutFormatting = olmPhysicalEvent.PhysicalEvent.Reflectance;
                    elementLossReflectance.Add(wavelength, elementLossReflectanceModel);
                }
            }

            return elementLossReflectance;
        }

        /// <summary>
        /// Gets the link diagnostics
        /// </summary>
        /// <param name="bdrMeasurement">the measurement model</param>
        /// <param name="olmLinkElement">the olm link element</param>
        private void GetOlmLinklementDiagnostics(OlmBidirectionalMeasurement bdrMeasurement, OlmLinkElement olmLinkElement)
        {
            LinkReportCollection linkReports = new LinkReportCollection();
            ThresholdsValidator thresholdValidator = new ThresholdsValidator(bdrMeasurement.Thresholds, double.NaN, bdrMeasurement, true);
            thresholdValidator.BidirectionalMeasurement = bdrMeasurement;

            if (olmLinkElement.IsSubElement)
            {
                // As in UpdateDiagnostics, sub-element reports are fetched through the group using
                // ActualSubElementIndexInGroup as the list index.
                linkReports = thresholdValidator.GetLinkReports(olmLinkElement.GroupElement,
                                                                olmLinkElement.GroupElement.SubLinkElements[olmLinkElement.ActualSubElementIndexInGroup] as SubLinkElement);
            }
            else
            {
                linkReports = thresholdValidator.GetLinkReports(olmLinkElement.OriginalLinkElement);
            }

            // Unlike UpdateDiagnostics, Diagnostics is left unchanged when there are no reports,
            // so this method only suits freshly built elements.
            if ((linkReports != null) && (linkReports.Count > 0))
            {
                List<string> diagnostics = new List<string>();

                foreach (var linkReport in linkReports)
                {
                    if (linkReport.Description != string.Empty)
                    {
                        diagnostics.Add(linkReport.Description);
                    }
                }

                olmLinkElement.Diagnostics = diagnostics;                
            }
        }

        /// <summary>
        /// Gets the link element group status ie certain losses
        /// are shown from total losses
        /// </summary>
        /// <param name="linkElement">The link element</param>
        /// <param name="olmLinkElementThresholdValidator">The link eleemnt threshold validator</param>
        /// <param name="groupStatus">The current group status</param>
        /// <returns></returns>
        private Status GetLinkElementGroupStatus(LinkElement linkElement, ThresholdsValidator olmLinkElementThresholdValidator, Status groupStatus)
        {
            OlmPhysicalEventCollection olmPhysicalEvents = linkElement.PhysicalEvents;

            // With no physical events, the status passed in is returned as it is.
            if (olmPhysicalEvents != null)
            {
                // Loss
                MeasureState linkLossStatus = MeasureState.None;
                MeasureState linkReflectanceStatus = MeasureState.None;
                Status localLinkLossStatus;

                foreach (OlmPhysicalEvent eachEvent in olmPhysicalEvents)
                {
                    // The loop stops at the first error. A warning is recorded only while no state
                    // has been set, so an error that comes after warnings still wins.
                    if (olmLinkElementThresholdValidator.ValidateLoss(linkElement as LinkElement, eachEvent.PhysicalEvent.Loss) == MeasureState.Fail)
                    {
                        linkLossStatus = MeasureState.Fail;
                        break;
                    }
                    else if (olmLinkElementThresholdValidator.ValidateLoss(linkElement as LinkElement, eachEvent.PhysicalEvent.Loss) == MeasureState.Warning &&
                            linkLossStatus == MeasureState.None)
                    {
                        linkLossStatus = MeasureState.Warning;
                    }
                }

                // Loss takes precedence: once any event's loss is error-crossed, the reflectance
                // is not checked and the group becomes an error.
                localLinkLossStatus = this.GetLinkViewStatus(linkLossStatus);

                if (localLinkLossStatus != Status.Fail)
                {
                    foreach (OlmPhysicalEvent eachEvent in olmPhysicalEvents)
                    {
                        // The reflectance counts as measured only when the event status has the
                        // ReflectanceMeasured flag.
                        if (olmLinkElementThresholdValidator.ValidateReflectance(linkElement as LinkElement,
                                                eachEvent.PhysicalEvent.Reflectance,
                                                (eachEvent.PhysicalEvent.Status & EventStatus.Reflective) == EventStatus.Reflective) == MeasureState.Fail)
                        {
                            linkReflectanceStatus = MeasureState.Fail;
                            break;
                        }
                        else if (olmLinkElementThresholdValidator.ValidateReflectance(linkElement as LinkElement,
                                                eachEvent.PhysicalEvent.Reflectance,
                                                (eachEvent.PhysicalEvent.Status & EventStatus.Reflective) == EventStatus.Reflective) == MeasureState.Warning &&
                            linkReflectanceStatus == MeasureState.None)
                        {
                            linkReflectanceStatus = MeasureState.Warning;
                        }
                    }

                    Status localReflectanceStatus = this.GetLinkViewStatus(linkReflectanceStatus);

                    // Check the validation error allows higher precedence
                    if (localReflectanceStatus == Status.Fail)
                    {
                        groupStatus = Status.Fail;
                    }
                    else if (localLinkLossStatus == Status.Warning || localReflectanceStatus == Status.Warning)
                    {
                        groupStatus = Status.Warning;
                    }
                }
                else
                {
                    groupStatus = Status.Fail;
                }
            }

            return groupStatus;
        }

        /// <summary>
        /// Gets the link element from the sub element
        /// contents
        /// </summary>
        /// <param name="subLinkElement">The sub link element</param>
        /// <returns>LinkElement</returns>
        private LinkElement GetLinkElementFromSubElement(SubLinkElement subLinkElement)
        {
            // Only the listed fields are copied, so the derived element has no sub-elements of its
            // own. Callers that need group context use GroupElement.
            LinkElement derivedLinkElement = new LinkElement();
            derivedLinkElement.Changed = subLinkElement.Changed;
            derivedLinkElement.Comment = subLinkElement.Comment;
            derivedLinkElement.LinkReports = subLinkElement.LinkReports;
            derivedLinkElement.PhysicalEvents = subLinkElement.PhysicalEvents;
            derivedLinkElement.Position = subLinkElement.Position;
            derivedLinkElement.SplitterRatio = subLinkElement.SplitterRatio;
            derivedLinkElement.Type = subLinkElement.Type;
            derivedLinkElement.Status = subLinkElement.Status;
            derivedLinkElement.PreviousFiberSection = subLinkElement.PreviousFiberSection;
            derivedLinkElement.TwoByNSplitter = subLinkElement.TwoByNSplitter;
            derivedLinkElement.CustomElementName = subLinkElement.CustomElementName;
            return derivedLinkElement;
        }

        /// <summary>
        /// Gets the link element type
        /// </summary>
        /// <param name="linkElement">The link element</param>
        /// <param name="olmLinkElement">The status</param>
        /// <param name="elementLocation">The current element location</param>
        private void GetLinkElementType(LinkElement linkElement, OlmLinkElement olmLinkElement, ElementLocation elementLocation)
        {
            // Check if the type attribute exists and if it 
            // is of type ELP
            if (linkElement.Type == LinkElementType.StartElp)
            {
                olmLinkElement.Type = ElementType.ELP;

                // Location is set only for ELP elements that are not first. Callers passing First
                // leave ElementLocation at whatever it already was.
                if (elementLocation != ElementLocation.FirstConnector)
                {
                    // A StartElp that carries the IsReturnElp flag is placed as Last.
                    if ((linkElement.Status & (LinkElementStatus.NotOnLink | LinkElementStatus.SignatureEnd)) == (LinkElementStatus.NotOnLink | LinkElementStatus.SignatureEnd))
                    {
                        olmLinkElement.ElementLocation = ElementLocation.LastConnector;
                    }
                    else
                    {
                        olmLinkElement.ElementLocation = elementLocation;
                    }
                }
            }
            else if (linkElement.Type == LinkElementType.Connector)
            {
                olmLinkElement.Type = ElementType.Connector;
            }
            else if (linkElement.Type == LinkElementType.Splitter)
            {
                olmLinkElement.Type = ElementType.Splitter;
                olmLinkElement.SplitterRatio = linkElement.SplitterRatio;

                if (linkElement.TwoByNSplitter)
                {
                    olmLinkElement.TwoByNSplitter = true;
                }
                else
                {
                    olmLinkElement.TwoByNSplitter = false;
                }
            }
            else if (linkElement.Type == LinkElementType.Splice)
            {
                olmLinkElement.Type = ElementType.Splice;
            }
            else if (linkElement.Type == LinkElementType.ReturnElp)
            {
                olmLinkElement.Type = ElementType.ReturnELP;
            }
            else if (linkElement.Type == LinkElementType.User)
            {
                olmLinkElement.Type = ElementType.Unknown;
            }
            else if (linkElement.Type == LinkElementType.IncisionPoint)
            {
                olmLinkElement.Type = ElementType.Incision;
            }
            else if (linkElement.Type == LinkElementType.ViaMemoryTap)
            {
                olmLinkElement.Type = ElementType.MemoryTap;
            }

            // Add CustomElement details
            if (!string.IsNullOrEmpty(linkElement.CustomElementName))
            {
                olmLinkElement.CustomElementName = linkElement.CustomElementName;
                olmLinkElement.CustomElement = true;
            }
            else
            {
                olmLinkElement.CustomElementName = string.Empty;
                olmLinkElement.CustomElement = false;
            }
        }

        /// <summary>
        /// Gets the merged elements
        /// </summary>
        /// <param name="bdrMeasurement">The prima</param>
        /// <param name="linkElement">The linkeleent</param>
        /// <param name="olmLinkElement">The olm link element</param>
        private void GetOlmLinkElementMergedElements(OlmBidirectionalMeasurement bdrMeasurement, LinkElement linkElement, OlmLinkElement olmLinkElement)
        {
            if (linkElement.SubLinkElements.Count > 0)
            {
                List<ISubElement> olmSubElements = new List<ISubElement>();

                // All the sub sections will be treated as link elements
                // Start with second
                // The first subsection is treated as the group element
                // so see having the loop as this for the OLM is 
                // unncessary
                // However, this is kept as such for OTDR's LinkView
                // becaz when it comes to OTDR's LinkView, the merged
                // elements are defined here 
                foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
                {
                    // The sub-element at index 0 is skipped because it stands for the group
                    // itself.
                    if ((subLinkElement != null) && (linkElement.SubLinkElements.IndexOf(subLinkElement) != 0))
                    {
                        OlmSubElement olmSubElement = new OlmSubElement(olmSubElements, new OlmLinkElement());
                        olmSubElements.Add(olmSubElement);

                        olmSubElement.Position = new DataEntity(subLinkElement.Position);
                        this.GetSubElementType(subLinkElement, olmSubElement);
                        this.GetSubElementStatus(olmLinkElement, olmSubElement);
                    }
                }

                olmLinkElement.SubElements = olmSubElements;
            }
        }

        /// <summary>
        /// Gets the sub link element type
        /// </summary>
        /// <param name="subLinkElement">The sub link element</param>
        /// <param name="olmSubElement">The status</param>
        private void GetSubElementType(SubLinkElement subLinkElement, ISubElement olmSubElement)
        {
            // Check if the type attribute exists and if it 
            // is of type ELP
            if (subLinkElement.Type == LinkElementType.StartElp)
            {
                olmSubElement.Type = ElementType.ELP;
            }
            else if (subLinkElement.Type == LinkElementType.Connector)
            {
                olmSubElement.Type = ElementType.Connector;
            }
            else if (subLinkElement.Type == LinkElementType.Splitter)
            {
                olmSubElement.Type = ElementType.Splitter;
            }
            else if (subLinkElement.Type == LinkElementType.Splice)
            {
                olmSubElement.Type = ElementType.Splice;
            }
            else if (subLinkElement.Type == LinkElementType.ReturnElp)
            {
                olmSubElement.Type = ElementType.ReturnELP;
            }
            else if (subLinkElement.Type == LinkElementType.User)
            {
                olmSubElement.Type = ElementType.Unknown;
            }
            else if (subLinkElement.Type == LinkElementType.IncisionPoint)
            {
                olmSubElement.Type = ElementType.Incision;
            }
            else if (subLinkElement.Type == LinkElementType.ReturnSignalRef)
            {
                olmSubElement.Type = ElementType.MemoryTap;
            }
        }

        /// <summary>
        /// Gets the sub link element type
        /// </summary>
        /// <param name="subLinkElement">The sub link element</param>
        private ElementType GetSubElementType(SubLinkElement subLinkElement)
        {
            // Types not listed in the switch stay Undefined.
            ElementType elementType = ElementType.None;

            switch (subLinkElement.Type)
            {
                case LinkElementType.StartElp:
                    elementType = ElementType.ELP;
                    break;
                case LinkElementType.Connector:
                    elementType = ElementType.Connector;
                    break;
                case LinkElementType.Splitter:
                    elementType = ElementType.Splitter;
                    break;
                case LinkElementType.Splice:
                    elementType = ElementType.Splice;
                    break;
                case LinkElementType.ReturnElp:
                    elementType = ElementType.ReturnELP;
                    break;
                case LinkElementType.User:
                    elementType = ElementType.Unknown;
                    break;
                case LinkElementType.IncisionPoint:
                    elementType = ElementType.Incision;
                    break;
                case LinkElementType.ViaMemoryTap:
                    elementType = ElementType.MemoryTap;
                    break;
            }

            return elementType;
        }

        /// <summary>
        /// Gets the sub link element status
        /// </summary>
        /// <param name="olmLinkElement"></param>
        /// <param name="olmSubElement"></param>
        private void GetSubElementStatus(OlmLinkElement olmLinkElement, ISubElement olmSubElement)
        {
        }

        /// <summary>
        /// Gets the link element diagnosed
        /// </summary>
        /// <param name="linkElement">The link element</param>
        /// <param name="olmLinkElement">The olm link element</param>
        /// <param name="bdrMeasurement">The measurement model</param>
        private void GetOlmLinkElementDiagnosed(LinkElement linkElement, OlmLinkElement olmLinkElement, OlmBidirectionalMeasurement bdrMeasurement)
        {
            ThresholdsValidator thresholdValidator = new ThresholdsValidator(bdrMeasurement.Thresholds, double.NaN, bdrMeasurement, true);
            thresholdValidator.BidirectionalMeasurement = bdrMeasurement;

            LinkReportCollection linkReports = null;

            if (olmLinkElement.IsSubElement)
            {
                // Sub-elements are reported through their group, not through the derived
                // LinkElement. The derived copy has no SubLinkElements, and the validator needs
                // the group to judge a section.
                linkReports = thresholdValidator.GetLinkReports(olmLinkElement.GroupElement,
                                                                olmLinkElement.GroupElement.SubLinkElements[olmLinkElement.ActualSubElementIndexInGroup] as SubLinkElement);
            }
            else
            {
                linkReports = thresholdValidator.GetLinkReports(linkElement);
            }

            if ((linkReports != null) && (linkReports.Count > 0))
            {
                olmLinkElement.Diagnosed = true;
            }
            else
            {
                olmLinkElement.Diagnosed = false;
            }
        }

        /// <summary>
        /// Get the link element span
        /// </summary>
        /// <param name="linkElement">The linkElement</param>
        /// <param name="olmLinkElement">The link element</param>
        private void GetOlmLinkElementSpanInfo(LinkElement linkElement, OlmLinkElement olmLinkElement)
        {
            // A formerly missing element that is also a return ELP or added gets both Monitor and
            // Constant, and later rules are skipped.
            if ((linkElement.Status & (LinkElementStatus.NotOnLink | LinkElementStatus.NewMonitoringEvent)) == (LinkElementStatus.NotOnLink | LinkElementStatus.NewMonitoringEvent))
            {
                if ((linkElement.Status & (LinkElementStatus.NotOnLink | LinkElementStatus.SignatureEnd)) == (LinkElementStatus.NotOnLink | LinkElementStatus.SignatureEnd) ||
                    (linkElement.Status & LinkElementStatus.AddedByUser) == LinkElementStatus.AddedByUser)
                {
                    olmLinkElement.SpanInfo = SpanInfo.Monitor;
                    olmLinkElement.SpanInfo |= SpanInfo.Constant;
                    return;
                }
            }

            if ((linkElement.Status & (LinkElementStatus.NotOnLink | LinkElementStatus.NewMonitoringEvent)) == (LinkElementStatus.NotOnLink | LinkElementStatus.NewMonitoringEvent))
            {
                olmLinkElement.SpanInfo = SpanInfo.Monitor;
            }
            else if ((linkElement.Status & LinkElementStatus.AddedByUser) == LinkElementStatus.AddedByUser)
            {
                olmLinkElement.SpanInfo = SpanInfo.Constant;
            }
            else if ((linkElement.Status & LinkElementStatus.AddedByUser) == LinkElementStatus.AddedByUser ||
                    (linkElement.Status & (LinkElementStatus.NotOnLink | LinkElementStatus.SignatureStart)) == (LinkElementStatus.NotOnLink | LinkElementStatus.SignatureStart))
            {
                // Manually added or measure-file elements show Absent when the position is above
                // 0, and Other when it is at 0 or below.
                if (olmLinkElement.Position.Value > 0)
                {
                    olmLinkElement.SpanInfo = SpanInfo.Absent;
                }
                else
                {
                    olmLinkElement.SpanInfo = SpanInfo.Other;
                }
            }
            else if ((linkElement.Status & (LinkElementStatus.NotOnLink | LinkElementStatus.SignatureEnd)) == (LinkElementStatus.NotOnLink | LinkElementStatus.SignatureEnd))
            {
                olmLinkElement.SpanInfo = SpanInfo.Absent;
            }
            else if ((linkElement.Status & LinkElementStatus.None) == LinkElementStatus.None)
            {
                if (olmLinkElement.Position.Value < 0)
                {
                    olmLinkElement.SpanInfo = SpanInfo.Other;
                }
                else
                {
                    olmLinkElement.SpanInfo = SpanInfo.None;
                }
            }
        }

        /// <summary>
        /// Gets the link element status
        /// </summary>
        /// <param name="bdrMeasurement">The measurement model</param>
        /// <param name="linkElement">The link element</param>
        /// <param name="olmLinkElement">The olm link element</param>
        private void GetOlmLinkElementStatus(OlmBidirectionalMeasurement bdrMeasurement, LinkElement linkElement, OlmLinkElement olmLinkElement)
        {
            ThresholdsValidator thresholdValidator = new ThresholdsValidator(bdrMeasurement.Thresholds, double.NaN, bdrMeasurement, true);
            thresholdValidator.BidirectionalMeasurement = bdrMeasurement;

            if (olmLinkElement.IsSubElement)
            {
                // Check if it is ExtendRef or ManualReturnSignalPeak
                if ((linkElement.Status & (LinkElementStatus.NotOnLink | LinkElementStatus.SignatureStart)) == (LinkElementStatus.NotOnLink | LinkElementStatus.SignatureStart) ||
                    linkElement.Type == LinkElementType.ReturnElp)
                {
                    olmLinkElement.Status = Status.Fail;
                }
                else
                {
                    // The sub-element is looked up again on the group by ActualSubElementIndexInGroup,
                    // its position in SubLinkElements including hidden sub-elements.
                    MeasureState measureState = thresholdValidator.ValidateSubLinkElement(olmLinkElement.GroupElement as LinkElement,
                                                                        olmLinkElement.GroupElement.SubLinkElements[olmLinkElement.ActualSubElementIndexInGroup] as SubLinkElement);
                    olmLinkElement.Status = this.GetLinkViewStatus(measureState);                    
                }

                olmLinkElement.GroupStatus = this.GetLinkViewStatus(thresholdValidator.ValidateLinkElement(olmLinkElement.GroupElement as LinkElement));
            }
            else
            {
                // Check if it is ExtendRef or ManualReturnSignalPeak
                if ((linkElement.Status & (LinkElementStatus.NotOnLink | LinkElementStatus.SignatureStart)) == (LinkElementStatus.NotOnLink | LinkElementStatus.SignatureStart) ||
                    linkElement.Type == LinkElementType.ReturnElp)
                {
                    olmLinkElement.Status = Status.Fail;
                }
                else
                {
                    olmLinkElement.Status = this.GetLinkViewStatus(thresholdValidator.ValidateLinkElement(linkElement));
                }
            }
        }

        /// <summary>
        /// Gets the global status of all elements
        /// </summary>
        /// <returns></returns>
        private Status GetLinkElementsStatus()
        {
            Status localStatus = Status.Inner;

            // If the element list is null, simple skip
            if (this.linkViewSpecificAdoptee.ElementsLinkedList != null)
            {
                foreach (ElementList elementList in this.linkViewSpecificAdoptee.ElementsLinkedList)
                {
                    // This logic is only for the gloabl status 
                    // calculation
                    // Check the error first
                    if (elementList.ElementListStatus == Status.Fail)
                    {
                        localStatus = Status.Fail;
                        break;
                    }
                    
                    if (elementList.ElementListStatus == Status.Warning && localStatus == Status.Inner)
                    {
                        localStatus = Status.Warning;
                    }
                }
            }

            return localStatus;
        }
        #endregion Methods
    }
}
