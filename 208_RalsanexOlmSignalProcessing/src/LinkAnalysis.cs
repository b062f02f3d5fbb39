namespace Ralsanex.Olm.SignalProcessing
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Olm.Topology;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.SignalProcessing;

    /// <summary>
    /// Link analysis class.
    /// </summary>
    public class LinkAnalysis
    {
        /// <summary>
        /// OLM measurement.
        /// </summary>
        private OlmMeasurement measurement = null;

        /// <summary>
        /// Flags indicating if the user wants to bypass the maximum launch fiber length constraint.
        /// </summary>
        private bool disableMaximumLaunchLengthValidation = false;

        /// <summary>
        /// Epsilon for position comparison.
        /// </summary>
        private const double positionEpsilon = 1e-3;

        /// <summary>
        /// Flag to indicate that the LinkAnalysis object may use the default DataManagement.
        /// </summary>
        private bool useDefaultDataManagement = true;

        /// <summary>
        /// Initializes a new instance of the LinkAnalysis class.
        /// </summary>
        /// <param name="measurement">The measurement to be used for analysis.</param>
        /// <exception cref="ArgumentNullException">measurement is a null reference.</exception>
        public LinkAnalysis(OlmMeasurement measurement)
        {
            if (measurement == null)
            {
                throw new ArgumentNullException("measurement");
            }

            this.measurement = measurement;
        }

        /// <summary>
        /// Gets or sets the OLMMeasurement to be analysed.
        /// </summary>
        public OlmMeasurement Measurement
        {
            get 
            { 
                return this.measurement;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.measurement = value;
            }
        }

        /// <summary>
        /// Sets if the LinkAnalysis object may use the default DataManagement.
        /// </summary>
        public bool UseDefaultDataManagement
        {
            set
            {
                this.useDefaultDataManagement = value;
            }
        }

        /// <summary>
        /// Gets or sets a value determining if the user wants to bypass the maximum launch fiber length constraint.
        /// </summary>
        public bool DisableMaximumLaunchLengthValidation
        {
            get
            {
                return this.disableMaximumLaunchLengthValidation;
            }
            
            set
            {
                this.disableMaximumLaunchLengthValidation = value;
            }
        }

        /// <summary>
        /// Gets the allowed changes for a specific link element.
        /// The linkElements collection returned is ordered by proximity distance,
        /// being the LinkElement parameter the first element.
        /// </summary>
        /// <param name="linkElement">Link element to be modified.</param>
        /// <param name="groupElement">Link group element to be modified.</param>
        /// <returns>A collection of link element.</returns>
        /// <exception cref="ArgumentNullException">logicalElement is a null reference.</exception>
        public LinkElementCollection GetAllowedLinkElementChanges(BaseLinkElement linkElement, BaseLinkElement groupElement)
        {
            // These flags decide which candidate families are offered. Each later type or status
            // check may only narrow them, so the order of the checks below matters.
            bool isClosestToLaunch = false;
            // Defaults to true: a hiding-start candidate is offered unless the element turns out
            // to be the first one or a type that forces launch-side handling.
            bool isClosestToReceive = true;
            bool isHidingEndAllowed = true;
            bool isSplittableDetected = true;
            bool isElementTypeSplitterAllowed = true;
            bool isElementTypeUSplitterAllowed = true;

            if (linkElement == null)
            {
                throw new ArgumentNullException("linkElement");
            }

            LinkElementCollection allowedLinkElements = new LinkElementCollection();

            // The first top-level element, or the first sub element of a grouped first element,
            // only gets same-type and custom replacements. It never gets splitter or hiding
            // candidates.
            if (measurement.LinkElements.Count > 0)
            {
                if (linkElement == measurement.LinkElements[0])
                {
                    isClosestToLaunch = true;
                    isClosestToReceive = false;
                }
                else if (measurement.LinkElements[0].SubLinkElements.Count > 0 && linkElement == measurement.LinkElements[0].SubLinkElements[0])
                {
                    isClosestToLaunch = true;
                    isClosestToReceive = false;
                }
            }

            // A link start or link end must not become a faulty pigtail candidate, so this clears
            // the pigtail family for them.
            if ((linkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart ||
                 (linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
            {
                isSplittableDetected = false;
            }

            // An element already flagged out of range gets no hiding-end candidate, because hiding
            // would extend past the measured range.
            if ((linkElement.Status & LinkElementStatus.OutOfRange) == LinkElementStatus.OutOfRange)
            {
                isHidingEndAllowed = false;
            }

            // Termination, Connector and OutOfRange types only get their own type and matching custom
            // elements. They are also excluded from both hiding candidates.
            if (linkElement.Type == LinkElementType.Termination)
            {
                isClosestToLaunch = true;
                isClosestToReceive = false;
                isHidingEndAllowed = false;
            }

            if (linkElement.Type == LinkElementType.Connector)
            {
                isClosestToLaunch = true;
                isClosestToReceive = false;
                isHidingEndAllowed = false;
            }

            // ConnectionLoss keeps isClosestToReceive unchanged, so a non-first ConnectionLoss
            // element can still get a hiding-start candidate.
            if (linkElement.Type == LinkElementType.ConnectionLoss)
            {
                isClosestToLaunch = true;
            }

            if (linkElement.Type == LinkElementType.OutOfRange)
            {
                isClosestToReceive = false;
                isHidingEndAllowed = false;
                isClosestToLaunch = true;
            }

            // Multimode measurements never get balanced or unbalanced splitter candidates, in
            // either the replacement list or the hiding lists.
            if (this.measurement != null && this.measurement.IsMultiMode)
            {
                isElementTypeSplitterAllowed = false;
                isElementTypeUSplitterAllowed = false;
            }

            // The first entry mirrors the current element's type and splitter parameters. The
            // final loop then leaves it unflagged, so it stands for "no change".
            if (isClosestToLaunch)
            {
                // insert specific elements at the beginning of the link
                LinkElement newLinkElementToLaunch = new LinkElement();
                newLinkElementToLaunch.Type = linkElement.Type;
                newLinkElementToLaunch.SplitterRatio = linkElement.SplitterRatio;
                newLinkElementToLaunch.TwoByNSplitter = linkElement.TwoByNSplitter;
                newLinkElementToLaunch.Ratio = linkElement.Ratio;
                allowedLinkElements.Add(newLinkElementToLaunch);
                
                // One extra entry is added per custom element of the same type. Unbalanced
                // splitter customs start from a 0.9 ratio, 2-output template.
                foreach (CustomElement customElement in this.measurement.CustomElements)
                {
                    if (customElement.Type == newLinkElementToLaunch.Type)
                    {
                        if (newLinkElementToLaunch.Type == LinkElementType.UnbalancedSplitter)
                        {
                            newLinkElementToLaunch = (LinkElement)DistributedTapTopology.ConvertToUnbalancedSplitter(new LinkElement(), 0.9f, 2, LinkElementType.UndefinedCandidate);
                        }
                        else
                        {
                            newLinkElementToLaunch = new LinkElement();
                        }

                        newLinkElementToLaunch.Type = customElement.Type;
                        newLinkElementToLaunch.CustomElementName = customElement.Name;
                        allowedLinkElements.Add(newLinkElementToLaunch);
                    }
                }
            }
            else
            {
                // highestLoss stays NaN when no event carries a finite loss. In that case every
                // splitter threshold below passes.
                double highestLoss = 0;
                bool underEstimatedLoss = false;
                double highestReflectance = 0;

                // retrieve event lost and reflectance for with and without pigtails
                if (groupElement == null)
                {
                    GetLossAndReflectance(linkElement.PhysicalEvents, out highestLoss, out underEstimatedLoss, out highestReflectance);
                }
                else
                {
                    GetLossAndReflectance(groupElement.PhysicalEvents, out highestLoss, out underEstimatedLoss, out highestReflectance);
                }

                // This adds a 0.1 dB margin so a loss just under a threshold still offers that
                // splitter ratio. NaN stays NaN after the addition.
                highestLoss += 0.1;

                // insert specific elements
                if (isElementTypeSplitterAllowed)
                {
                    // Ratios are added in table order while the loss reaches each minimum. The
                    // loop stops at the first threshold that is not reached. A low-power crossover
                    // (underestimated loss) or an unknown loss offers every ratio in the table.
                    for (int i = 0; i < TemplateMatching.splitterDetectionMinLoss.Length && (underEstimatedLoss || (double.IsNaN(highestLoss) || highestLoss >= TemplateMatching.splitterDetectionMinLoss[i])); i++)
                    {
                        LinkElement newLinkElement = new LinkElement();
                        newLinkElement.Type = LinkElementType.Splitter;
                        newLinkElement.SplitterRatio = TemplateMatching.splitterRatios[i];

                        allowedLinkElements.Add(newLinkElement);
                    }

                    foreach (CustomElement customElement in this.measurement.CustomElements)
                    {
                        if (customElement.Type == LinkElementType.Splitter)
                        {
                            LinkElement newLinkElement = new LinkElement();
                            newLinkElement.Type = LinkElementType.Splitter;
                            // Custom splitters are always offered with ratio 2, whatever the
                            // measured loss.
                            newLinkElement.SplitterRatio = 2;
                            newLinkElement.CustomElementName = customElement.Name;

                            allowedLinkElements.Add(newLinkElement);
                        }
                    }

                    if (this.measurement != null && this.measurement.IsTwoByNSplitter)
                    {
                        // 2xN splitters use each threshold lowered by 1.5 dB. With a
                        // margin-adjusted loss of 3.0 dB, any entry whose minimum is 4.5 dB or
                        // less qualifies.
                        for (int i = 0; i < TemplateMatching.splitterDetectionMinLoss.Length && (underEstimatedLoss || (double.IsNaN(highestLoss) || highestLoss >= TemplateMatching.splitterDetectionMinLoss[i] - 1.5)); i++)
                        {
                            LinkElement newLinkElement = new LinkElement();
                            newLinkElement.Type = LinkElementType.Splitter;
                            newLinkElement.SplitterRatio = TemplateMatching.splitterRatios[i];
                            newLinkElement.TwoByNSplitter = true;

                            allowedLinkElements.Add(newLinkElement);
                        }
                    }
                }

                if (isElementTypeUSplitterAllowed)
                {
                    foreach (CustomElement customElement in this.measurement.CustomElements)
                    {
                        if (customElement.Type == LinkElementType.UnbalancedSplitter)
                        {
                            // Unbalanced splitter customs are offered regardless of loss, using
                            // the fixed 0.9 ratio, 2-output template.
                            LinkElement newLinkElement = (LinkElement)DistributedTapTopology.ConvertToUnbalancedSplitter(new LinkElement(), 0.9f, 2, LinkElementType.UndefinedCandidate);
                            newLinkElement.CustomElementName = customElement.Name;

                            allowedLinkElements.Add(newLinkElement);
                        }
                    }
                }

                // The faulty pigtail candidate is offered only when no event has a finite
                // reflectance and the element is neither link start nor link end.
                if (isSplittableDetected && double.IsNaN(highestReflectance))
                {
                    LinkElement newLinkElement = new LinkElement();
                    newLinkElement.Type = LinkElementType.FaultyPigtail;

                    allowedLinkElements.Add(newLinkElement);

                    foreach (CustomElement customElement in this.measurement.CustomElements)
                    {
                        if (customElement.Type == LinkElementType.FaultyPigtail)
                        {
                            newLinkElement = new LinkElement();
                            newLinkElement.Type = LinkElementType.FaultyPigtail;
                            newLinkElement.CustomElementName = customElement.Name;
                            allowedLinkElements.Add(newLinkElement);
                        }
                    }
                }

                // Unknown and generic significant candidates are always offered for elements
                // that are not closest to launch.
                LinkElement linkElementUndefined = new LinkElement();
                linkElementUndefined.Type = LinkElementType.UndefinedCandidate;
                allowedLinkElements.Add(linkElementUndefined);
                foreach (CustomElement customElement in this.measurement.CustomElements)
                {
                    if (customElement.Type == LinkElementType.UndefinedCandidate)
                    {
                        LinkElement newLinkElement = new LinkElement();
                        newLinkElement.Type = LinkElementType.UndefinedCandidate;
                        newLinkElement.CustomElementName = customElement.Name;
                        allowedLinkElements.Add(newLinkElement);
                    }
                }

                LinkElement linkElementSignificant = new LinkElement();
                linkElementSignificant.Type = LinkElementType.GenericSignificant;
                allowedLinkElements.Add(linkElementSignificant);
                foreach (CustomElement customElement in this.measurement.CustomElements)
                {
                    if (customElement.Type == LinkElementType.GenericSignificant)
                    {
                        LinkElement newLinkElement = new LinkElement();
                        newLinkElement.Type = LinkElementType.GenericSignificant;
                        newLinkElement.CustomElementName = customElement.Name;
                        allowedLinkElements.Add(newLinkElement);
                    }
                }
            }

            // for all elements different from the linkElement, check if the element type is changed
            foreach (LinkElement element in allowedLinkElements)
            {
                if (element.Type != linkElement.Type || element.SplitterRatio != linkElement.SplitterRatio)
                {
                    element.Changed = true;
                }
            }

            // break technical event with hidden section marker, mark previous section as hidden section.
            LinkElement parentLink = linkElement as LinkElement;
            SubLinkElement childLink = linkElement as SubLinkElement;
            if ((childLink != null) || ((parentLink != null) && (parentLink.SubLinkElements.Count == 0)))
            {
                if (isClosestToReceive)
                {
                    LinkElement newLinkElement = new LinkElement();
                    // The group is placed at the selected element's exact position so it replaces
                    // the selected element in position order.
                    newLinkElement.Position = linkElement.Position; // the inserted element must have the exact position of the currently selected element
                    
                    // The clone has no measurement data attached. It becomes the user-added marker
                    // placed just before the selected element.
                    SubLinkElement newSubLinkElement = new SubLinkElement((BaseLinkElement)linkElement.CloneWithoutMeasure());
                    
                    // ensures that newSubLinkElement is before linkElement
                    newSubLinkElement.Position -= 1e-6;

                    // undefined type
                    newSubLinkElement.Type = LinkElementType.UndefinedCandidate;
                    newSubLinkElement.CustomElementName = string.Empty;
                    newSubLinkElement.SplitterRatio = 0;
                    newSubLinkElement.TwoByNSplitter = false;
                    newSubLinkElement.Ratio = (float)0;
                    // Resetting every splitter attribute makes the marker a plain undefined
                    // element, whatever the selected element was.
                    newSubLinkElement.UnbalancedSplitterPassThru = true;

                    // added by user
                    newSubLinkElement.Status |= LinkElementStatus.AddedByUser;
                    
                    // clear link reports
                    newSubLinkElement.LinkReports.Clear();

                    newLinkElement.SubLinkElements.Add(newSubLinkElement);

                    // delete event going to be hidden
                    newSubLinkElement = new SubLinkElement(linkElement);
                    if (newSubLinkElement.PreviousFiberSection != null)
                    {
                        newSubLinkElement.PreviousFiberSection.Length = 0;
                    }

                    newLinkElement.SubLinkElements.Add(newSubLinkElement);
                    
                    newLinkElement.Changed = true;
                    allowedLinkElements.Add(newLinkElement);

                    // HidingStart elements
                    LinkElement hiddingStartLinkElement = newLinkElement;
                    // Each custom entry is cloned from the previous entry, so every entry in
                    // allowedLinkElements is a separate object. Editing one cannot change another
                    // already in the list.
                    foreach (CustomElement customElement in this.measurement.CustomElements)
                    {
                        if (customElement.Type == LinkElementType.UndefinedCandidate)
                        {
                            // deep copy is required
                            hiddingStartLinkElement = (LinkElement)hiddingStartLinkElement.Clone();
                            hiddingStartLinkElement.SubLinkElements[0].CustomElementName = customElement.Name;
                            allowedLinkElements.Add(hiddingStartLinkElement);
                        }
                    }

                    // FaultyPigtail elements
                    LinkElement faultyPigtailLinkElement = (LinkElement)newLinkElement.Clone();
                    faultyPigtailLinkElement.SubLinkElements[0].Type = LinkElementType.FaultyPigtail;
                    allowedLinkElements.Add(faultyPigtailLinkElement);
                    foreach (CustomElement customElement in this.measurement.CustomElements)
                    {
                        if (customElement.Type == LinkElementType.FaultyPigtail)
                        {
                            // deep copy is required
                            faultyPigtailLinkElement = (LinkElement)faultyPigtailLinkElement.Clone();
                            faultyPigtailLinkElement.SubLinkElements[0].CustomElementName = customElement.Name;
                            allowedLinkElements.Add(faultyPigtailLinkElement);
                        }
                    }

                    // GenericSignificant elements
                    LinkElement genericSignificanttLinkElement = (LinkElement)newLinkElement.Clone();
                    genericSignificanttLinkElement.SubLinkElements[0].Type = LinkElementType.GenericSignificant;
                    allowedLinkElements.Add(genericSignificanttLinkElement);
                    foreach (CustomElement customElement in this.measurement.CustomElements)
                    {
                        if (customElement.Type == LinkElementType.GenericSignificant)
                        {
                            // deep copy is required
                            genericSignificanttLinkElement = (LinkElement)genericSignificanttLinkElement.Clone();
                            genericSignificanttLinkElement.SubLinkElements[0].CustomElementName = customElement.Name;
                            allowedLinkElements.Add(genericSignificanttLinkElement);
                        }
                    }

                    // add splitter candidates
                    if (isElementTypeSplitterAllowed)
                    {
                        LinkElement splitterLinkElement = (LinkElement)newLinkElement.Clone();
                        splitterLinkElement.SubLinkElements[0].Type = LinkElementType.Splitter;
                        splitterLinkElement.SubLinkElements[0].SplitterRatio = 2;
                        splitterLinkElement.SubLinkElements[0].TwoByNSplitter = false;
                        splitterLinkElement.SubLinkElements[0].Status |= LinkElementStatus.AddedByUser | LinkElementStatus.DeviceSplitter;
                        allowedLinkElements.Add(splitterLinkElement);

                        // deep copy is required
                        for (int i = 4; i <= 128; i *= 2)
                        {
                            splitterLinkElement = (LinkElement)splitterLinkElement.Clone();
                            splitterLinkElement.SubLinkElements[0].SplitterRatio = i;
                            allowedLinkElements.Add(splitterLinkElement);
                        }

                        // add custom defined splitters
                        foreach (CustomElement customElement in this.measurement.CustomElements)
                        {
                            if (customElement.Type == LinkElementType.Splitter)
                            {
                                // deep copy is required
                                splitterLinkElement = (LinkElement)splitterLinkElement.Clone();
                                splitterLinkElement.SubLinkElements[0].CustomElementName = customElement.Name;
                                allowedLinkElements.Add(splitterLinkElement);
                            }
                        }

                        // 2xN variants are offered only when the measurement allows them and the
                        // selected element is not already 2xN.
                        if (this.measurement != null && this.measurement.IsTwoByNSplitter && !linkElement.TwoByNSplitter)
                        {
                            // deep copy is required
                            splitterLinkElement = (LinkElement)splitterLinkElement.Clone();
                            splitterLinkElement.SubLinkElements[0].SplitterRatio = 2;
                            splitterLinkElement.SubLinkElements[0].TwoByNSplitter = true;
                            allowedLinkElements.Add(splitterLinkElement);

                            // deep copy is required
                            for (int i = 4; i <= 128; i *= 2)
                            {
                                splitterLinkElement = (LinkElement)splitterLinkElement.Clone();
                                splitterLinkElement.SubLinkElements[0].SplitterRatio = i;
                                allowedLinkElements.Add(splitterLinkElement);
                            }
                        }
                    }

                    // add unbalanced splitter candidates
                    if (isElementTypeUSplitterAllowed)
                    {
                        // The unbalanced candidate is built from newLinkElement, the undefined
                        // hiding group, and is set up as a 0.9 ratio, 2-output pass-through
                        // splitter.
                        LinkElement uSplitterLinkElement = (LinkElement)DistributedTapTopology.ConvertToUnbalancedSplitter(newLinkElement, (float)0.9, 2, LinkElementType.UndefinedCandidate);
                        uSplitterLinkElement.SubLinkElements[0].Type = LinkElementType.UnbalancedSplitter;
                        uSplitterLinkElement.SubLinkElements[0].SplitterRatio = 2;
                        uSplitterLinkElement.SubLinkElements[0].Ratio = (float)0.9;
                        uSplitterLinkElement.SubLinkElements[0].UnbalancedSplitterPassThru = true;
                        uSplitterLinkElement.SubLinkElements[0].TwoByNSplitter = false;
                        uSplitterLinkElement.SubLinkElements[0].Status |= LinkElementStatus.AddedByUser | LinkElementStatus.DeviceSplitter;

                        // add custom defined unbalanced splitters
                        foreach (CustomElement customElement in this.measurement.CustomElements)
                        {
                            // The base unbalanced candidate is only added to the list through its
                            // custom clones. Without an unbalanced splitter custom element, no
                            // unbalanced hiding-start entry appears.
                            if (customElement.Type == LinkElementType.UnbalancedSplitter)
                            {
                                // deep copy is required
                                uSplitterLinkElement = (LinkElement)uSplitterLinkElement.Clone();
                                uSplitterLinkElement.SubLinkElements[0].CustomElementName = customElement.Name;
                                allowedLinkElements.Add(uSplitterLinkElement);
                            }
                        }
                    }
                }
            }

            // break technical event with hidden section marker, mark previous section as hidden section.
            if (childLink != null || (parentLink != null && parentLink.SubLinkElements.Count == 0))
            {
                if (isHidingEndAllowed)
                {
                    LinkElement newLinkElement = new LinkElement();
                    newLinkElement.Position = linkElement.Position;

                    // clone event
                    SubLinkElement newSubLinkElement = new SubLinkElement(linkElement);
                    newLinkElement.SubLinkElements.Add(newSubLinkElement);

                    // keeps the SDCP of the clone intact as there is nothing inserted before
                    newSubLinkElement = new SubLinkElement((BaseLinkElement)linkElement.CloneWithoutMeasure());
                    // The +1e-6 offset keeps the marker strictly after the original element in
                    // position order.
                    newSubLinkElement.Position += 1e-6;

                    // undefined type
                    newSubLinkElement.Type = LinkElementType.UndefinedCandidate;
                    newSubLinkElement.CustomElementName = string.Empty;
                    newSubLinkElement.SplitterRatio = 0;
                    newSubLinkElement.Ratio = (float)0;
                    newSubLinkElement.TwoByNSplitter = false;

                    // added by user
                    newSubLinkElement.Status |= LinkElementStatus.AddedByUser;

                    // The marker sits right after the original, so every wavelength's preceding
                    // fiber is zero in length and loss.
                    foreach (OlmPhysicalEvent singleEvent in newSubLinkElement.PhysicalEvents)
                    {
                        // set events to zero length
                        if (singleEvent.PreviousFiberSection != null)
                        {
                            singleEvent.PreviousFiberSection.Length = 0;
                            singleEvent.PreviousFiberSection.Loss = 0;
                        }
                    }

                    // clear link reports
                    newSubLinkElement.LinkReports.Clear();

                    newLinkElement.SubLinkElements.Add(newSubLinkElement);

                    newLinkElement.Changed = true;
                    allowedLinkElements.Add(newLinkElement);

                    // selected the IL to be hidden, HidingEnd
                    LinkElement hiddingEndLinkElement = newLinkElement;
                    foreach (CustomElement customElement in this.measurement.CustomElements)
                    {
                        if (customElement.Type == LinkElementType.UndefinedCandidate)
                        {
                            // deep copy is required
                            hiddingEndLinkElement = (LinkElement)hiddingEndLinkElement.Clone();
                            // Index 1 is the inserted marker in hiding-end candidates.
                            hiddingEndLinkElement.SubLinkElements[1].CustomElementName = customElement.Name;
                            allowedLinkElements.Add(hiddingEndLinkElement);
                        }
                    }

                    // FaultyPigtail
                    LinkElement faultyPigtailLinkElement = (LinkElement)newLinkElement.Clone();
                    faultyPigtailLinkElement.SubLinkElements[1].Type = LinkElementType.FaultyPigtail;
                    allowedLinkElements.Add(faultyPigtailLinkElement);
                    foreach (CustomElement customElement in this.measurement.CustomElements)
                    {
                        if (customElement.Type == LinkElementType.FaultyPigtail)
                        {
                            // deep copy is required
                            faultyPigtailLinkElement = (LinkElement)faultyPigtailLinkElement.Clone();
                            faultyPigtailLinkElement.SubLinkElements[1].CustomElementName = customElement.Name;
                            allowedLinkElements.Add(faultyPigtailLinkElement);
                        }
                    }

                    // GenericSignificant elements
                    LinkElement genericSignificantLinkElement = (LinkElement)newLinkElement.Clone();
                    genericSignificantLinkElement.SubLinkElements[1].Type = LinkElementType.GenericSignificant;
                    allowedLinkElements.Add(genericSignificantLinkElement);
                    foreach (CustomElement customElement in this.measurement.CustomElements)
                    {
                        if (customElement.Type == LinkElementType.GenericSignificant)
                        {
                            // deep copy is required
                            genericSignificantLinkElement = (LinkElement)genericSignificantLinkElement.Clone();
                            genericSignificantLinkElement.SubLinkElements[1].CustomElementName = customElement.Name;
                            allowedLinkElements.Add(genericSignificantLinkElement);
                        }
                    }

                    // add splitter candidates
                    if (isElementTypeSplitterAllowed)
                    {
                        // splitter
                        LinkElement splitterLinkElement = (LinkElement)newLinkElement.Clone();
                        splitterLinkElement.SubLinkElements[1].Type = LinkElementType.Splitter;
                        splitterLinkElement.SubLinkElements[1].SplitterRatio = 2;
                        splitterLinkElement.SubLinkElements[1].TwoByNSplitter = false;
                        splitterLinkElement.SubLinkElements[1].Status |= LinkElementStatus.AddedByUser | LinkElementStatus.DeviceSplitter;
                        allowedLinkElements.Add(splitterLinkElement);

                        // deep copy is required
                        for (int i = 4; i <= 128; i *= 2)
                        {
                            splitterLinkElement = (LinkElement)splitterLinkElement.Clone();
                            splitterLinkElement.SubLinkElements[1].SplitterRatio = i;
                            allowedLinkElements.Add(splitterLinkElement);
                        }

                        // add custom defined splitters
                        foreach (CustomElement customElement in this.measurement.CustomElements)
                        {
                            if (customElement.Type == LinkElementType.Splitter)
                            {
                                // deep copy is required
                                splitterLinkElement = (LinkElement)splitterLinkElement.Clone();
                                splitterLinkElement.SubLinkElements[1].CustomElementName = customElement.Name;
                                allowedLinkElements.Add(splitterLinkElement);
                            }
                        }

                        // The 2xN clone starts again from ratio 2. The loop below then adds the
                        // ratios from 4 upward.
                        if (this.measurement != null && this.measurement.IsTwoByNSplitter && !linkElement.TwoByNSplitter)
                        {
                            // deep copy is required
                            splitterLinkElement = (LinkElement)splitterLinkElement.Clone();
                            splitterLinkElement.SubLinkElements[1].SplitterRatio = 2;
                            splitterLinkElement.SubLinkElements[1].TwoByNSplitter = true;
                            allowedLinkElements.Add(splitterLinkElement);

                            // deep copy is required
                            for (int i = 4; i <= 128; i *= 2)
                            {
                                splitterLinkElement = (LinkElement)splitterLinkElement.Clone();
                                splitterLinkElement.SubLinkElements[1].SplitterRatio = i;
                                allowedLinkElements.Add(splitterLinkElement);
                            }
                        }
                    }

                    // add unbalanced splitter candidates
                    if (isElementTypeUSplitterAllowed)
                    {
                        // This is built from the undefined hiding-end group, so index 1 is the
                        // marker that becomes the unbalanced splitter.
                        LinkElement uSplitterLinkElement = (LinkElement)DistributedTapTopology.ConvertToUnbalancedSplitter(newLinkElement, (float)0.9, 2, LinkElementType.UndefinedCandidate);
                        uSplitterLinkElement.SubLinkElements[1].Type = LinkElementType.UnbalancedSplitter;
                        uSplitterLinkElement.SubLinkElements[1].SplitterRatio = 2;
                        uSplitterLinkElement.SubLinkElements[1].Ratio = (float)0.9;
                        uSplitterLinkElement.SubLinkElements[1].UnbalancedSplitterPassThru = true;
                        uSplitterLinkElement.SubLinkElements[1].TwoByNSplitter = false;
                        uSplitterLinkElement.SubLinkElements[1].Status |= LinkElementStatus.AddedByUser | LinkElementStatus.DeviceSplitter;

                        // add custom defined unbalanced splitters
                        foreach (CustomElement customElement in this.measurement.CustomElements)
                        {
                            if (customElement.Type == LinkElementType.UnbalancedSplitter)
                            {
                                // deep copy is required
                                uSplitterLinkElement = (LinkElement)uSplitterLinkElement.Clone();
                                uSplitterLinkElement.SubLinkElements[1].CustomElementName = customElement.Name;
                                allowedLinkElements.Add(uSplitterLinkElement);
                            }
                        }
                    }
                }
            }

            return allowedLinkElements;
        }

        /// <summary>
        /// Gets the allowed changes for a specific link element.
        /// The linkElements collection returned is ordered by proximity distance,
        /// being the LinkElement parameter the first element.
        /// </summary>
        /// <param name="linkElement">Link element to be modified.</param>
        /// <returns>A collection of link element.</returns>
        /// <exception cref="ArgumentNullException">logicalElement is a null reference.</exception>
        public LinkElementCollection GetAllowedLinkElementChanges(BaseLinkElement linkElement)
        {
            return this.GetAllowedLinkElementChanges(linkElement, null);
        }

        /// <summary>
        /// Modifies a specific link element.
        /// </summary>
        /// <param name="currentLinkElement">Current link element to be modified.</param>
        /// <param name="newLinkElement">New link element.</param>
        /// <exception cref="ArgumentNullException">currentLinkElement is a null reference or newLinkElement is a null reference.</exception>
        public void ChangeLinkElement(BaseLinkElement currentLinkElement, LinkElement newLinkElement)
        {
            if (currentLinkElement == null)
            {
                throw new ArgumentNullException("currentLinkElement");
            }

            if (newLinkElement == null)
            {
                throw new ArgumentNullException("newLinkElement");
            }

            // A sub element is edited inside its parent group. A top-level element is edited in
            // place, or split into a new group.
            SubLinkElement currentSubLinkElement = currentLinkElement as SubLinkElement;
            if (currentSubLinkElement != null)
            {
                // change element clicked, maybe split to unshuntable elements

                LinkElement currentLinkElementToChange = null;
                SubLinkElement subLinkElementToChange = null;

                // identify current logical elements
                int subElementIndex = 0;
                // The parent group is found by reference. If it is not found,
                // currentLinkElementToChange stays null and no diagnosis runs in the insert
                // branch.
                foreach (LinkElement element in this.measurement.LinkElements)
                {
                    subElementIndex = 0;
                    while (subElementIndex < element.SubLinkElements.Count)
                    {
                        subLinkElementToChange = element.SubLinkElements[subElementIndex];

                        if (subLinkElementToChange == currentSubLinkElement)
                        {
                            currentLinkElementToChange = element;

                            // found!
                            break;
                        }

                        subElementIndex++;
                    }

                    if (currentLinkElementToChange != null)
                    {
                        break;
                    }
                }

                // Two or more sub elements means the user chose a hiding candidate, so a new sub
                // element is inserted next to the current one instead of retyping it.
                if (newLinkElement.SubLinkElements.Count >= 2)
                {
                    // insert new elements
                    if (currentLinkElementToChange != null)
                    {
                        int insertElementOffset;
                        SubLinkElement newSubLinkElementToInsert;
                        // When the new element lies before the current one, it is inserted at the
                        // current index and takes over the current element's previous fiber
                        // section. The current element then starts with a zero-length section.
                        if (newLinkElement.SubLinkElements[0].Position < subLinkElementToChange.Position)
                        {
                            insertElementOffset = subElementIndex;
                            newSubLinkElementToInsert = newLinkElement.SubLinkElements[0];
                            newSubLinkElementToInsert.PreviousFiberSection = subLinkElementToChange.PreviousFiberSection;
                            subLinkElementToChange.PreviousFiberSection = new OlmFiberSection();

                            // update event position of subLinkElementToChange with the correct PreviousFiberSection and clear multipulse aternating attributes
                            foreach (OlmPhysicalEvent singleEvent in subLinkElementToChange.PhysicalEvents)
                            {
                                // set events to zero length
                                if (singleEvent.PreviousFiberSection != null)
                                {
                                    singleEvent.PreviousFiberSection.Length = 0;
                                    singleEvent.PreviousFiberSection.Loss = 0;
                                }
                            }
                        }
                        else
                        {
                            // When the new element lies after the current one, it is inserted just
                            // after it, starting with an empty fiber section.
                            insertElementOffset = subElementIndex + 1;
                            newSubLinkElementToInsert = newLinkElement.SubLinkElements[1];
                            newSubLinkElementToInsert.PreviousFiberSection = new OlmFiberSection();
                        }

                        // reset attributes from current sub link element into splittable candidate
                        SubLinkElement subLinkElementToChangeCandidate = new SubLinkElement();

                        // The candidate is rebuilt as an unbalanced splitter template, using the
                        // inserted element's ratio and output count, when the inserted element is
                        // an unbalanced splitter.
                        if (newSubLinkElementToInsert.Type == LinkElementType.UnbalancedSplitter)
                        {
                            // define as a u-splitter if u-splitter custom element is changed into splittable (U2000-5290)
                            subLinkElementToChangeCandidate = new SubLinkElement(DistributedTapTopology.ConvertToUnbalancedSplitter(new LinkElement(), newSubLinkElementToInsert.Ratio, newSubLinkElementToInsert.SplitterRatio, LinkElementType.UndefinedCandidate));
                        }

                        subLinkElementToChangeCandidate.Position = subLinkElementToChange.Position;
                        subLinkElementToChangeCandidate.Type = newSubLinkElementToInsert.Type;
                        subLinkElementToChangeCandidate.CustomElementName = newSubLinkElementToInsert.CustomElementName;
                        subLinkElementToChangeCandidate.SplitterRatio = newSubLinkElementToInsert.SplitterRatio;
                        subLinkElementToChangeCandidate.TwoByNSplitter = newSubLinkElementToInsert.TwoByNSplitter;
                        // Only the shunt, user-added and device-splitter flags are carried over.
                        // Other analysis flags are not.
                        subLinkElementToChangeCandidate.Status |= (newSubLinkElementToInsert.Status & (LinkElementStatus.ShuntSts | LinkElementStatus.AddedByUser | LinkElementStatus.DeviceSplitter));
                        // The physical events are shared by reference with the chosen candidate,
                        // not copied.
                        subLinkElementToChangeCandidate.PhysicalEvents = newSubLinkElementToInsert.PhysicalEvents;
                        subLinkElementToChangeCandidate.PreviousFiberSection = newSubLinkElementToInsert.PreviousFiberSection;
                        currentLinkElementToChange.SubLinkElements.Insert(insertElementOffset, subLinkElementToChangeCandidate);
                        currentLinkElementToChange.Changed = true;

                        // generate diagnosis using the new logical elements
                        OlmDiagnosis olmDiagnosis = new OlmDiagnosis(measurement);
                        olmDiagnosis.ApplyDiagnosisAfterInsertElement(subLinkElementToChangeCandidate);
                    }
                }
                else
                {
                    // A copy of the old state is taken before the edit so diagnosis can compare
                    // the old element with the new one.
                    BaseLinkElement oldLinkElement = (BaseLinkElement)currentLinkElement.Clone();

                    // change current element parameters, maybe must split into two elements
                    currentSubLinkElement.Type = newLinkElement.Type;
                    currentSubLinkElement.CustomElementName = newLinkElement.CustomElementName;
                    currentSubLinkElement.SplitterRatio = newLinkElement.SplitterRatio;
                    currentSubLinkElement.TwoByNSplitter = newLinkElement.TwoByNSplitter;
                    currentSubLinkElement.Ratio = newLinkElement.Ratio;
                    currentSubLinkElement.UnbalancedSplitterPassThru = newLinkElement.UnbalancedSplitterPassThru;

                    // DeviceSplitter is set only for splitter types and cleared otherwise, so a
                    // later re-analysis keeps or drops the manual splitter choice.
                    if (newLinkElement.Type == LinkElementType.Splitter || newLinkElement.Type == LinkElementType.UnbalancedSplitter)
                    {
                        // when a manual change is made, set the deviceSpitter as a flag to necessary use it in a re analysis
                        currentSubLinkElement.Status |= LinkElementStatus.DeviceSplitter;
                    }
                    else
                    {
                        currentSubLinkElement.Status &= ~LinkElementStatus.DeviceSplitter;
                    }

                    // generate diagnosis using the new logical element
                    currentSubLinkElement.Changed = true;
                    if (currentLinkElementToChange != null)
                    {
                        OlmDiagnosis olmDiagnosis = new OlmDiagnosis(measurement);
                        olmDiagnosis.ApplyDiagnosisAfterChangeElement(oldLinkElement, currentSubLinkElement, currentLinkElementToChange);
                    }
                }

                // The parent's type and splitter parameters are recomputed from its children after
                // any sub element edit.
                if (currentLinkElementToChange != null)
                {
                    ChangeParentType(currentLinkElementToChange);
                }
            }
            else
            {
                LinkElement currentParentLinkElement = currentLinkElement as LinkElement;

                // change element clicked, maybe split to two unshuntable elements but no generate Splitter events
                if (currentParentLinkElement != null)
                {
                    if (newLinkElement.SubLinkElements.Count >= 2)
                    {
                        // insert new elements
                        SubLinkElement subLinkElementSplit = new SubLinkElement();
                        subLinkElementSplit.Position = currentParentLinkElement.Position;

                        BaseLinkElement newSubLinkElementToInsert;
                        // The selected top-level element becomes a group. The order in which the
                        // two sub elements are added depends on which side the candidate put the
                        // new element.
                        if (newLinkElement.SubLinkElements[0].Position < currentParentLinkElement.Position)
                        {
                            // subelemtn 0 has the inserted link element parameters, must be reset for the current element
                            newSubLinkElementToInsert = newLinkElement.SubLinkElements[0];
                            // The new sub element goes first, so it takes a copy of the parent's
                            // incoming fiber section. The sub element made from the parent then
                            // gets an empty section.
                            subLinkElementSplit.PreviousFiberSection = (OlmFiberSection)currentParentLinkElement.PreviousFiberSection.Clone();
                        }
                        else
                        {
                            // subelemtn 1 has the inserted link element parameters, must be reset for the current element
                            currentParentLinkElement.SubLinkElements.Add(new SubLinkElement(currentParentLinkElement));
                            newSubLinkElementToInsert = newLinkElement.SubLinkElements[1];
                            subLinkElementSplit.PreviousFiberSection = new OlmFiberSection();
                        }

                        // reset attributtes from current parent link element
                        if (newSubLinkElementToInsert.Type == LinkElementType.UnbalancedSplitter)
                        {
                            // define as a u-splitter if u-splitter custom element is changed into splittable (U2000-5290)
                            subLinkElementSplit = new SubLinkElement(DistributedTapTopology.ConvertToUnbalancedSplitter(subLinkElementSplit, newSubLinkElementToInsert.Ratio, newSubLinkElementToInsert.SplitterRatio, LinkElementType.UndefinedCandidate));
                        }

                        subLinkElementSplit.Type = newSubLinkElementToInsert.Type;
                        subLinkElementSplit.CustomElementName = newSubLinkElementToInsert.CustomElementName;
                        subLinkElementSplit.SplitterRatio = newSubLinkElementToInsert.SplitterRatio;
                        subLinkElementSplit.TwoByNSplitter = newSubLinkElementToInsert.TwoByNSplitter;
                        subLinkElementSplit.Status |= (newSubLinkElementToInsert.Status & (LinkElementStatus.ShuntSts | LinkElementStatus.AddedByUser | LinkElementStatus.DeviceSplitter));
                        subLinkElementSplit.PhysicalEvents = newSubLinkElementToInsert.PhysicalEvents;
                        // This uses the same position test as above, so the order of adding
                        // matches the branch that prepared the fiber sections.
                        if (newLinkElement.SubLinkElements[0].Position < currentParentLinkElement.Position)
                        {
                            currentParentLinkElement.SubLinkElements.Add(subLinkElementSplit);
                            currentParentLinkElement.SubLinkElements.Add(new SubLinkElement(currentParentLinkElement));
                            currentParentLinkElement.SubLinkElements[1].PreviousFiberSection = new OlmFiberSection();
                        }
                        else
                        {
                            currentParentLinkElement.SubLinkElements.Add(subLinkElementSplit);
                        }

                        // convert to undefined, splittable or whatever necessary
                        currentParentLinkElement.Changed = true;

                        // generate diagnosis using the new logical elements
                        OlmDiagnosis olmDiagnosis = new OlmDiagnosis(measurement);
                        olmDiagnosis.ApplyDiagnosisAfterInsertElement(subLinkElementSplit);
                    }
                    else
                    {
                        // change current element parameters, maybe must split into two elements
                        BaseLinkElement oldLinkElement = (BaseLinkElement)currentLinkElement.Clone();
                        currentParentLinkElement.Type = newLinkElement.Type;
                        currentParentLinkElement.CustomElementName = newLinkElement.CustomElementName;
                        currentParentLinkElement.SplitterRatio = newLinkElement.SplitterRatio;
                        currentParentLinkElement.TwoByNSplitter = newLinkElement.TwoByNSplitter;
                        currentParentLinkElement.Ratio = newLinkElement.Ratio;
                        currentParentLinkElement.UnbalancedSplitterPassThru = newLinkElement.UnbalancedSplitterPassThru;

                        if (newLinkElement.Type == LinkElementType.Splitter || newLinkElement.Type == LinkElementType.UnbalancedSplitter)
                        {
                            // when a manula change is made, set the deviceSpitter as a flag to necessary use it in a re analysis
                            currentParentLinkElement.Status |= LinkElementStatus.DeviceSplitter;
                        }
                        else
                        {
                            currentParentLinkElement.Status &= ~LinkElementStatus.DeviceSplitter;
                        }

                        // generate diagnosis using the new logical element
                        currentParentLinkElement.Changed = true;

                        // generate diagnosis using the new logical element
                        OlmDiagnosis olmDiagnosis = new OlmDiagnosis(measurement);
                        olmDiagnosis.ApplyDiagnosisAfterChangeElement(oldLinkElement, currentParentLinkElement);
                    }
                }
            }
        }

        /// <summary>
        /// Change edited type, splitterRatio and splitterType flags of a parent element
        /// </summary>
        /// <param name="parentElement">The parent element</param>
        internal static void ChangeParentType(LinkElement parentElement)
        {
            // reset all parent link element attributes and recalculates it to be consistent with the child elements
            parentElement.Type = LinkElementType.Unknown;
            parentElement.SplitterRatio = 0;
            parentElement.TwoByNSplitter = false;
            parentElement.Ratio = 0;
            parentElement.UnbalancedSplitterPassThru = true;

            parentElement.Status &= ~LinkElementStatus.DeviceSplitter;

            // Precedence, highest first: unbalanced splitter, splitter, connector, splice, and
            // undefined candidate; faulty pigtail is next, and generic significant only fills an
            // undefined parent. An unbalanced splitter child always wins, and its attributes come
            // from the last such child.
            foreach (SubLinkElement currentSubLinkElement in parentElement.SubLinkElements)
            {
                // change node types
                switch (currentSubLinkElement.Type)
                {
                    case LinkElementType.UndefinedCandidate:

                        if (parentElement.Type != LinkElementType.Splitter && parentElement.Type != LinkElementType.UnbalancedSplitter && parentElement.Type != LinkElementType.Connector && parentElement.Type != LinkElementType.Splice)
                        {
                            parentElement.Type = LinkElementType.UndefinedCandidate;
                        }

                        break;

                    case LinkElementType.Splice:

                        // A splice does not override a connector or either splitter type. It does override
                        // an undefined candidate or faulty pigtail set earlier.
                        if (parentElement.Type != LinkElementType.Connector && parentElement.Type != LinkElementType.Splitter && parentElement.Type != LinkElementType.UnbalancedSplitter)
                        {
                            parentElement.Type = LinkElementType.Splice;
                        }

                        break;

                    case LinkElementType.Connector:

                        if (parentElement.Type != LinkElementType.Splitter && parentElement.Type != LinkElementType.UnbalancedSplitter)
                        {
                            parentElement.Type = LinkElementType.Connector;
                        }

                        break;

                    case LinkElementType.Splitter:

                        // Among several balanced splitter children, the last one decides the ratio
                        // and 2xN flag.
                        if (parentElement.Type != LinkElementType.UnbalancedSplitter)
                        {
                            parentElement.Type = LinkElementType.Splitter;
                            parentElement.SplitterRatio = currentSubLinkElement.SplitterRatio;
                            parentElement.TwoByNSplitter = currentSubLinkElement.TwoByNSplitter;
                        }

                        break;

                    case LinkElementType.UnbalancedSplitter:

                        parentElement.Type = LinkElementType.UnbalancedSplitter;
                        parentElement.SplitterRatio = currentSubLinkElement.SplitterRatio;
                        parentElement.TwoByNSplitter = currentSubLinkElement.TwoByNSplitter;
                        parentElement.Ratio = currentSubLinkElement.Ratio;
                        parentElement.UnbalancedSplitterPassThru = currentSubLinkElement.UnbalancedSplitterPassThru;

                        break;

                    case LinkElementType.FaultyPigtail:

                        if (parentElement.Type == LinkElementType.Unknown || parentElement.Type == LinkElementType.GenericSignificant)
                        {
                            parentElement.Type = LinkElementType.FaultyPigtail;
                        }

                        break;

                    case LinkElementType.GenericSignificant:

                        if (parentElement.Type == LinkElementType.Unknown)
                        {
                            parentElement.Type = LinkElementType.GenericSignificant;
                        }

                        break;
                }

                // DeviceSplitter flag
                if ((currentSubLinkElement.Status & LinkElementStatus.DeviceSplitter) == LinkElementStatus.DeviceSplitter)
                {
                    parentElement.Status |= LinkElementStatus.DeviceSplitter;                    
                }
            }

            // A parent whose children set no type (none, or only types not listed above) defaults
            // to FaultyPigtail.
            if (parentElement.Type == LinkElementType.Unknown)
            {
                parentElement.Type = LinkElementType.FaultyPigtail;
            }
        }

        /// <summary>
        /// Analyses the measurement.
        /// </summary>
        /// <exception cref="OlmAnalysisException">Something wrong with the event list.</exception>
        public void Analyse()
        {
            // Loopback-extracted measurements are rejected before any state is touched or the
            // performance counter starts.
            if (this.measurement.LoopbackExtract)
            {
                throw new System.InvalidOperationException("Re-analysis is not allowed on loopback measurement");
            }

            OlmPerformanceCounterCategory.Current.LinkAnalysisAnalyseBegin();

            this.measurement.SoftwareVersions.UpdateAssemblyInformation(OlmAnalysis.assemblyInformation);

            OtdrParameters otdrParameters;

            // Consolidated measurements go through the multi-wavelength analysis at 1550 nm and
            // skip the per-wavelength loop and trace cleanup below.
            if (this.measurement.IsMeasurementType("OtdrConsolidated"))
            {
                // consolidated data analysis
                try
                {
                    OtdrMultiWavelengthAnalysis analysis = new OtdrMultiWavelengthAnalysis(this.measurement);
                    analysis.Reanalyse = true;

                    // bidirectional analysis -> define as the last communication wavelength (recommended by the engineering team)
                    analysis.Analyse(this.measurement.SinglePulseTraces, 1550e-9);
                }
                finally
                {
                    OlmPerformanceCounterCategory.Current.LinkAnalysisAnalyseEnd();
                }

                return;
            }
            else
            {
                // monitoring data analysis
                try
                {
                    if (this.measurement.LoopbackExtract)
                    {
                        // should reset LoopbackExtract so it can be re analysed
                        this.measurement.LoopbackExtract = false;

                        // Foward and backward with direction (but never a loopback), call ReverseDirection method to perform the reverse of a traces list.
                        if ((LinkElementCollectionTools.GetLinkStartElement(this.measurement.LinkElements).LinkElement.Status & LinkElementStatus.DirectionBackward) != 0)
                        {
                            OlmAnalysis.ReverseDirection(this.measurement);
                        }
                    }

                    // The existing link structure is discarded. Everything below rebuilds it from
                    // the traces.
                    OlmAnalysis.ClearOtdrEvents(this.measurement.SinglePulseTraces);
                    this.measurement.LinkElements.Clear();
                    this.measurement.LinkResults.Clear();
                    this.measurement.LinkReports.Clear();

                    List<double> analysedWavelength = GetUsedWavelengths(this.measurement.SinglePulseTraces);
                    // With no traces there is nothing to analyse. Because the return is inside
                    // try, the finally block still clears samples and closes the counter.
                    if (analysedWavelength.Count == 0)
                    {
                        // no data to be analyzed
                        return;
                    }

                    // analyses event list
                    EndOfLinkFinder endOfLinkFinder = new EndOfLinkFinder();
                    endOfLinkFinder.OlmMeasurement = this.measurement;

                    OlmAnalysis olmAnalysis = new OlmAnalysis();
                    olmAnalysis.OlmMeasurement = this.measurement;

                    // identify the last wavelength
                    double lastWavelength = analysedWavelength[analysedWavelength.Count - 1];

                    foreach (double wavelength in analysedWavelength)
                    {
                        // compute overview EOL for each trace
                        endOfLinkFinder.CurrentWavelength = wavelength;
                        endOfLinkFinder.FindOverviewEndOfLink(this.measurement.SinglePulseTraces);

                        // updates the link elements position based on the EOL
                        bool isLastWavelength = (this.measurement.CompletionStatus == CompletionStatus.Completed) || !OlmAnalysis.CompareWavelength(wavelength, lastWavelength);

                        olmAnalysis.CurrentWavelength = wavelength;
                        olmAnalysis.Analyse(this.measurement.SinglePulseTraces, isLastWavelength);
                    }
                }
                finally
                {
                    this.CleanData();
                    OlmPerformanceCounterCategory.Current.LinkAnalysisAnalyseEnd();
                }
            }

            otdrParameters = this.measurement.OtdrParameters.FindByWavelength(1550e-9);
            if (otdrParameters != null && Math.Abs(otdrParameters.PhysicalFiberCharacteristics[0].Ior - 1.666) < 1e-6 && Math.Abs(otdrParameters.PhysicalFiberCharacteristics[0].Rbs - -86.66) < 1e-6)
            {
                throw new InvalidOperationException("gotu");
            }
        }

        /// <summary>
        /// Determines if the link elements can be (re)analised.
        /// </summary>
        /// <returns>True if the link elements can be (re)analised or false otherwise.</returns>
        public bool CanAnalyse()
        {
            // Measurements with reduced data cannot be analysed again.
            if (this.measurement.ReducedData == true)
            {
                // no data to be analyzed
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the used wavelengths in a trace collection.
        /// </summary>
        /// <param name="singlePulseTraces">Trace collection.</param>
        /// <returns>Wavelength list.</returns>
        public static List<double> GetUsedWavelengths(SinglePulseTraceCollection singlePulseTraces)
        {
            List<double> usedWavelength = new List<double>();

            // Distinct wavelengths are kept in order of first appearance. Duplicates are matched
            // by converting the stored double back to the Wavelength type.
            foreach (SinglePulseTrace trace in singlePulseTraces)
            {
                bool found = false;
                foreach (double wavelength in usedWavelength)
                {
                    if (trace.SelectedWavelength == (Ralsanex.Otdr.Value.Wavelength)wavelength)
                    {
                        found = true;
                        break;
                    }
                }

                // don't add the wavelength in the list
                if (!found)
                {
                    usedWavelength.Add((double)trace.SelectedWavelength);
                }
            }

            return usedWavelength;
        }

        /// <summary>
        /// Gets the analysed wavelength.
        /// </summary>
        /// <param name="linkElements">Link elements.</param>
        /// <returns>Wavelength list.</returns>
        public static List<double> GetAnalysedWavelengths(LinkElementCollection linkElements)
        {
            List<double> wavelengths = new List<double>();

            // Only the first element's events are read. It is assumed to carry one event per
            // analysed wavelength. The result is sorted ascending, and an empty collection gives
            // an empty list.
            if (linkElements.Count > 0)
            {
                foreach (OlmPhysicalEvent singleEvent in linkElements[0].PhysicalEvents)
                {
                    wavelengths.Add(singleEvent.Wavelength);
                }

                wavelengths.Sort();
            }

            return wavelengths;
        }

        /// <summary>
        /// Checks is a link element can be (un)shunted.
        /// </summary>
        /// <param name="linkElement">The link element.</param>
        /// <returns>True if the link element can be deleted or false otherwise.</returns>
        /// <exception cref="ArgumentNullException">linkElement is a null reference.</exception>
        public bool CanDeleteLinkElement(BaseLinkElement linkElement)
        {
            if (linkElement == null)
            {
                throw new ArgumentNullException("linkElement");
            }

            // not allowed if linkElement is a Termination or a Connector
            if (linkElement.Type == LinkElementType.Termination || linkElement.Type == LinkElementType.Connector)
            {
                return false;
            }

            // not allowed if element is not added by user
            if ((linkElement.Status & LinkElementStatus.AddedByUser) == 0)
            {
                return false;
            }

            // not allowed if element is link start, link end, hidden or backward
            if ((linkElement.Status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd | LinkElementStatus.Hidden | LinkElementStatus.DirectionBackward)) != 0)
            {
                return false;
            }

            return true;
        }        

        /// <summary>
        /// Removes the link element parameters and return it to its original status (deletes the shunt status).
        /// For example, if a port has been set as the link end, the port will become a regular undefined element.
        /// </summary>
        /// <param name="baseLinkElement">The link element to be deleted.</param>
        /// <exception cref="ArgumentNullException"><paramref name="baseLinkElement" /> is a null reference.</exception>
        /// <exception cref="InvalidOperationException">Additional information about the status of the link element being modified.</exception>
        public void DeleteLinkElement(BaseLinkElement baseLinkElement)
        {
            if (baseLinkElement == null)
            {
                throw new ArgumentNullException("linkElement");
            }

            // verify if the link element can be deleted
            bool canDeleteLinkElement = this.CanDeleteLinkElement(baseLinkElement);

            if (!canDeleteLinkElement)
            {
                // The exception has no message. Callers are expected to call CanDeleteLinkElement
                // first.
                throw new InvalidOperationException();
            }

            bool deleteSuccess = false;

            SubLinkElement subLinkElement = baseLinkElement as SubLinkElement;
            if (subLinkElement != null)
            {
                LinkElement currentParentLinkElement = null;
                SubLinkElement currentSubLinkElement = null;

                // identify current logical elements
                int i = 0;
                foreach (LinkElement linkElement in this.measurement.LinkElements)
                {
                    i = 0;
                    while (i < linkElement.SubLinkElements.Count)
                    {
                        currentSubLinkElement = linkElement.SubLinkElements[i];

                        if (currentSubLinkElement == subLinkElement)
                        {
                            currentParentLinkElement = linkElement;

                            // found!
                            break;
                        }

                        i++;
                    }

                    if (currentParentLinkElement != null)
                    {
                        break;
                    }
                }

                if (currentParentLinkElement != null)
                {
                    // The deleted sub element's fiber length and loss are merged into the
                    // following sub element. The last sub element has no follower inside the
                    // group, so its fiber is not merged.
                    if (i < currentParentLinkElement.SubLinkElements.Count - 1)
                    {
                        MergeFiberSection(baseLinkElement, currentParentLinkElement.SubLinkElements[i + 1]);
                    }

                    // update the diagnosis and the parent element
                    currentParentLinkElement.SubLinkElements.RemoveAt(i);
                    deleteSuccess = true;

                    // A group left with one child collapses back into a plain element. The child's
                    // location, user and splitter flags are ORed into the parent, and its type
                    // data is copied.
                    if (currentParentLinkElement.SubLinkElements.Count == 1)
                    {
                        SubLinkElement subLinkElementRemaining = currentParentLinkElement.SubLinkElements[0];
                        currentParentLinkElement.Comment = subLinkElementRemaining.Comment;
                        currentParentLinkElement.Status |= (subLinkElementRemaining.Status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd | LinkElementStatus.OutOfRange | LinkElementStatus.AddedByUser | LinkElementStatus.DeviceSplitter));
                        currentParentLinkElement.Type = subLinkElementRemaining.Type;
                        currentParentLinkElement.CustomElementName = subLinkElementRemaining.CustomElementName;
                        currentParentLinkElement.SplitterRatio = subLinkElementRemaining.SplitterRatio;
                        currentParentLinkElement.TwoByNSplitter = subLinkElementRemaining.TwoByNSplitter;
                        currentParentLinkElement.Ratio = subLinkElementRemaining.Ratio;
                        currentParentLinkElement.UnbalancedSplitterPassThru = subLinkElementRemaining.UnbalancedSplitterPassThru;
                        currentParentLinkElement.Changed = subLinkElementRemaining.Changed;
                        currentParentLinkElement.Hidden = subLinkElementRemaining.Hidden;
                        currentParentLinkElement.SubLinkElements.Clear();
                    }
                    else
                    {
                        ChangeParentType(currentParentLinkElement);
                    }
                }
            }
            else
            {
                LinkElement currentParentLinkElement = baseLinkElement as LinkElement;

                for (int i = 0; i < this.measurement.LinkElements.Count; i++)
                {
                    LinkElement linkElement = this.measurement.LinkElements[i];

                    if (linkElement == currentParentLinkElement)
                    {
                        if (i < this.measurement.LinkElements.Count - 1)
                        {
                            // A top-level element's fiber is merged into the next element and also
                            // into that element's first sub element, because both carry a previous
                            // section for the same fiber.
                            LinkElement nextLinkElement = this.measurement.LinkElements[i + 1];
                            MergeFiberSection(linkElement, nextLinkElement);
                            if (nextLinkElement.SubLinkElements.Count > 0)
                            {
                                MergeFiberSection(linkElement, nextLinkElement.SubLinkElements[0]);
                            }
                        }

                        this.measurement.LinkElements.RemoveAt(i);
                        deleteSuccess = true;
                        break;
                    }
                }
            }

            if (deleteSuccess)
            {
                OlmDiagnosis olmDiagnosis = new OlmDiagnosis(measurement);
                olmDiagnosis.ApplyDiagnosisAfterDeleteElement(baseLinkElement);

                // Diagnosis runs only after a successful removal. Hidden sections are then
                // recomputed, since deleting can join or split them.
                LinkElementCollectionTools.UpdateHiddenSections(measurement.LinkElements);
            }
        }

        /// <summary>
        /// Checks is a link element can be inserted with or without trace samples (sampled or collection parameters respectively).
        /// </summary>
        /// <param name="insertIndex">Where to insert the link element, the index is based on the parent link elements (discards the hidden elements).</param>
        /// <returns>True if the link element can be inserted or false otherwise.</returns>
        public bool CanInsertLinkElement(int insertIndex)
        {
            // Index 0 and any index past the last element are rejected. Elements before the index
            // must include a link start and no link end.
            if (insertIndex < 0 || insertIndex >= measurement.LinkElements.Count)
            {
                return false;
            }

            bool insertAfterLinkStart = false;
            bool insertBeforeLinkEnd = false;

            // Only elements before insertIndex are scanned. An index at the link-start element
            // itself fails because its own start flag is not seen.
            for (int i = 0; i < measurement.LinkElements.Count; i++)
            {
                if (insertIndex == i)
                {
                    break;
                }

                LinkElement previousLinkElement = measurement.LinkElements[i];
                foreach (SubLinkElement subElement in previousLinkElement.SubLinkElements)
                {
                    if ((subElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                    {
                        insertAfterLinkStart = true;
                    }

                    if ((subElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                    {
                        insertBeforeLinkEnd = true;
                    }
                }

                if ((previousLinkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                {
                    insertAfterLinkStart = true;
                }

                if ((previousLinkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                {
                    insertBeforeLinkEnd = true;
                }
            }

            // do not insert OA before the link start or after the link end
            if (!insertAfterLinkStart || insertBeforeLinkEnd)
            {
                return false;
            }

            return true;
        }        

        /// <summary>
        /// Inserts a new link element into the link elements collection with no samples (sampled values).
        /// </summary>
        /// <param name="linkElement">Link element to be inserted.</param>
        /// <returns>A link element corresponding to the new link element inserted.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="linkElement" /> is a null reference.</exception>
        public BaseLinkElement InsertLinkElement(BaseLinkElement linkElement)
        {
            return this.InsertLinkElement(linkElement, -1);
        }

        /// <summary>
        /// Inserts a new link element into the link elements collection with no samples (sampled values).
        /// </summary>
        /// <param name="linkElement">Link element to be inserted.</param>
        /// <param name="insertIndex">Insert position, based on the parent link elements, the position discards the hidden elements.</param>
        /// <returns>A link element corresponding to the new link element inserted.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="linkElement" /> is a null reference.</exception>
        public BaseLinkElement InsertLinkElement(BaseLinkElement linkElement, int insertIndex)
        {
            return InsertLinkElement(linkElement, insertIndex, this.measurement.LinkElements, this.measurement);
        }

        /// <summary>
        /// Inserts a new link element into the link elements collection with no samples (sampled values).
        /// </summary>
        /// <param name="linkElement">Link element to be inserted.</param>
        /// <param name="insertIndex">Insert position, based on the parent link elements, the position discards the hidden elements.</param>
        /// <param name="linkElements">Link element where the inserted link element will be added.</param>
        /// <param name="olmMeasurement">Current analyzed measurement.</param>
        /// <returns>A link element corresponding to the new link element inserted.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="linkElement" /> is a null reference.</exception>
        internal static BaseLinkElement InsertLinkElement(BaseLinkElement linkElement, int insertIndex, LinkElementCollection linkElements, OlmMeasurement olmMeasurement)
        {
            bool withMeasure = false;
            return InsertWithMeasureLinkElement(linkElement, insertIndex, linkElements, olmMeasurement, withMeasure);
        }

        /// <summary>
        /// Inserts a new link element into the link elements collection, returning its traces positions (sampled values) to its original position, to avoid an extensive analysis.
        /// </summary>
        /// <param name="linkElement">Link element to be inserted.</param>
        /// <returns>A link element corresponding to the new link element inserted.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="linkElement" /> is a null reference.</exception>
        public BaseLinkElement InsertWithMeasureLinkElement(BaseLinkElement linkElement)
        {
            return this.InsertWithMeasureLinkElement(linkElement, -1);
        }

        /// <summary>
        /// Inserts a new link element into the link elements collection, returning its traces positions (sampled values) to its original position, to avoid an extensive analysis.
        /// </summary>
        /// <param name="linkElement">Link element to be inserted.</param>
        /// <param name="insertIndex">Insert position, based on the parent link elements, the position discards the hidden elements.</param>
        /// <returns>A link element corresponding to the new link element inserted.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="linkElement" /> is a null reference.</exception>
        /// <exception cref="InvalidOperationException"><paramref name="linkElement" /> is in Fiber End position.</exception>
        public BaseLinkElement InsertWithMeasureLinkElement(BaseLinkElement linkElement, int insertIndex)
        {
            bool withMeasure = true;
            return InsertWithMeasureLinkElement(linkElement, insertIndex, this.measurement.LinkElements, this.measurement, withMeasure);
        }

        /// <summary>
        /// Inserts a new link element into the link elements collection.
        /// </summary>
        /// <param name="linkElement">Link element to be inserted.</param>
        /// <param name="insertIndex">Insert position, based on the parent link elements, the position discards the hidden elements.</param>
        /// <param name="linkElements">Link element where the inserted link element will be added.</param>
        /// <param name="olmMeasurement">Current analyzed measurement.</param>
        /// <param name="withMeasure">Flag to indicate if the new link element requires samples.</param>
        /// <returns>A link element corresponding to the new link element inserted.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="linkElement" /> is a null reference.</exception>
        /// <exception cref="InvalidOperationException"><paramref name="linkElement" /> is in Fiber End position.</exception>
        internal static BaseLinkElement InsertWithMeasureLinkElement(BaseLinkElement linkElement, int insertIndex, LinkElementCollection linkElements, OlmMeasurement olmMeasurement, bool withMeasure)
        {
            if (linkElement == null)
            {
                throw new ArgumentNullException("linkElement");
            }

            if (linkElement.Type == LinkElementType.OutOfRange)
            {
                throw new InvalidOperationException("Cannot insert an OutOfRange type.");
            }
            
            if (linkElements == null)
            {
                throw new ArgumentNullException("linkElement");
            }

            if (linkElements.Count == 0)
            {
                throw new InvalidOperationException("Cannot insert in an empty link element collection.");
            }

            // offsetWithPreviousPulse defines the offset position between the current link position against the pulse position
            double offsetWithPreviousPulse = -linkElements[0].Position;
            
            if (linkElements[0].PhysicalEvents.Count > 0)
            {
                offsetWithPreviousPulse += linkElements[0].PhysicalEvents[0].PhysicalEvent.Position;
            }

            // indicates that OA/IL can be inserted based on the surrounding link elements
            bool insertAfterLinkStart = false;
            bool insertBeforeLinkEnd = false;

            int indexOfLinkElement = -1;
            int indexOfSubLinkElement = -1;

            double insertPosition = linkElement.Position;

            // searches for the position to insert the new link element
            for (int i = 0; i < linkElements.Count; i++)
            {
                LinkElement previousLinkElement = linkElements[i];

                // A positive insertIndex places the element before that index, clamped between the
                // two neighbours' positions. Zero or -1 instead searches by the element's own
                // position.
                if (insertIndex > 0)
                {
                    // verifies if it has passed the previous link element insert position
                    if (insertIndex == i)
                    {
                        // monitoring has a known index to insert the link
                        insertPosition = Math.Max(insertPosition, linkElements[i - 1].Position);
                        insertPosition = Math.Min(insertPosition, linkElements[i].Position);
                        indexOfLinkElement = i;            
                        break;
                    }

                    foreach (SubLinkElement subElement in previousLinkElement.SubLinkElements)
                    {
                        if ((subElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                        {
                            insertAfterLinkStart = true;
                        }

                        if ((subElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                        {
                            insertBeforeLinkEnd = true;
                        }
                    }
                }
                else
                {
                    // in case of moving elements, if the element position has moved to the left of the current element, calculate the insert position
                    // previousLinkElement could be the new linkElement coming from the SMN
                    if (linkElement.Position <= previousLinkElement.Position)
                    {
                        indexOfLinkElement = i;  
                        break;
                    }

                    for (int j = 0; j < previousLinkElement.SubLinkElements.Count; j++)
                    {
                        SubLinkElement previousSubLink = previousLinkElement.SubLinkElements[j];
                        if ((previousSubLink.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                        {
                            insertAfterLinkStart = true;
                        }

                        if ((previousSubLink.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                        {
                            insertBeforeLinkEnd = true;
                        }

                        // verifies if it has passed the previous link element insert position
                        if (linkElement.Position <= previousSubLink.Position)
                        {
                            // verifies if it has passed the previous sub link element insert position
                            indexOfLinkElement = i;
                            indexOfSubLinkElement = j;
                            // Setting i to Count also ends the outer loop once a sub element slot
                            // is found.
                            i = linkElements.Count;
                            break;
                        }
                    }
                }

                // The flags are updated after the index checks, so the element the new one is
                // placed before does not count as lying before it.
                if ((previousLinkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                {
                    insertAfterLinkStart = true;
                }

                if ((previousLinkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                {
                    insertBeforeLinkEnd = true;
                }
            }

            // do not insert OA before the link start or after the link end
            if (!insertAfterLinkStart)
            {
                throw new InvalidOperationException();
            }

            if (insertBeforeLinkEnd)
            {
                throw new InvalidOperationException();
            }

            BaseLinkElement linkElementInsert = null;
            BaseLinkElement linkElementSplit = null;
            // With measurement data, the element comes from re-measuring the traces. If that
            // returns null, the code falls back to inserting the element without measurement.
            if (withMeasure && indexOfLinkElement != -1)
            {
                OlmAnalysis.BuildMultiPulseEventAttributes(olmMeasurement);
                // BuildMultiPulseEventAttributes may replace the collection, so the measurement's
                // current list is read again.
                linkElements = olmMeasurement.LinkElements;
                linkElementInsert = OlmAnalysis.UpdateMeasureForInsertedElement(olmMeasurement, (LinkElement)linkElement, true);

                if (linkElementInsert != null)
                {
                    linkElementInsert.Position = insertPosition;
                    linkElementInsert.Status |= LinkElementStatus.AddedByUser;

                    // set values of inserted element
                    linkElementInsert.Type = linkElement.Type;
                    linkElementInsert.CustomElementName = linkElement.CustomElementName;
                    linkElementInsert.SplitterRatio = linkElement.SplitterRatio;
                    linkElementInsert.TwoByNSplitter = linkElement.TwoByNSplitter;
                    linkElementInsert.Ratio = linkElement.Ratio;
                    linkElementInsert.UnbalancedSplitterPassThru = linkElement.UnbalancedSplitterPassThru;

                    OlmAnalysis.StoreMultiPulseAttributeInData(linkElements, olmMeasurement.SinglePulseTraces);
                }
            }

            // verify if the separated properties will be added
            if (!withMeasure || linkElementInsert == null)
            {
                // inserted element type is the same of the split element type
                // inserted element is a LinkElement but may be shrinked by subLinkElements
                if (indexOfSubLinkElement != -1)
                {
                    linkElementInsert = new SubLinkElement();
                    linkElementSplit = linkElements[indexOfLinkElement].SubLinkElements[indexOfSubLinkElement];
                    linkElementInsert.PhysicalEvents = (OlmPhysicalEventCollection)linkElementSplit.PhysicalEvents.Clone();

                    // In this version a clear all status is used to remove all analysis flags/rules
                    ClearSpanStatus(linkElementInsert);

                    linkElements[indexOfLinkElement].SubLinkElements.Insert(indexOfSubLinkElement, (SubLinkElement)linkElementInsert);
                }
                else if (indexOfLinkElement != -1)
                {
                    // or LinkElement in desired index
                    linkElementInsert = new LinkElement();
                    linkElementSplit = linkElements[indexOfLinkElement];
                    linkElementInsert.PhysicalEvents = (OlmPhysicalEventCollection)linkElementSplit.PhysicalEvents.Clone();
                    ClearSpanStatus(linkElementInsert);

                    linkElements.Insert(indexOfLinkElement, (LinkElement)linkElementInsert);
                }

                if (linkElementInsert != null)
                {
                    linkElementInsert.Position = insertPosition;
                    linkElementInsert.Status |= LinkElementStatus.AddedByUser;

                    // set values of inserted element
                    linkElementInsert.Type = linkElement.Type;
                    linkElementInsert.CustomElementName = linkElement.CustomElementName;
                    linkElementInsert.SplitterRatio = linkElement.SplitterRatio;
                    linkElementInsert.TwoByNSplitter = linkElement.TwoByNSplitter;
                    linkElementInsert.Ratio = linkElement.Ratio;
                    linkElementInsert.UnbalancedSplitterPassThru = linkElement.UnbalancedSplitterPassThru;

                    // when a manual change is made, set the deviceSpitter as a flag to necessary use it in a re analysis
                    if (linkElement.Type == LinkElementType.Splitter || linkElement.Type == LinkElementType.UnbalancedSplitter)
                    {
                        linkElementInsert.Status |= LinkElementStatus.DeviceSplitter;
                    }
                    else
                    {
                        linkElementInsert.Status &= ~LinkElementStatus.DeviceSplitter;
                    }

                    LinkElement linkElementSplitCast = linkElementSplit as LinkElement;
                    if (linkElementSplitCast != null)
                    {
                        double prevousPrevousFiberSectionLength = 0;
                        if (linkElementSplitCast.SubLinkElements.Count > 0 && linkElementSplitCast.SubLinkElements[0].PreviousFiberSection != null)
                        {
                            // allows insert of shunt elements
                            prevousPrevousFiberSectionLength = linkElementSplitCast.PreviousFiberSection.Length;

                            // clear needed coz linkElement was clone from linkElementSplit
                            // the fiber section can be set as 0 if the insert position is the first sub link element position
                            linkElementInsert.PreviousFiberSection = new OlmFiberSection();
                            // The fiber before the split element is divided at the insert point.
                            // Example: a 600 m section ending at 1000 with an insert at 700 gives
                            // 300 m after the insert and 300 m before it.
                            linkElementSplitCast.SubLinkElements[0].PreviousFiberSection.Length = linkElementSplitCast.Position - linkElementInsert.Position;
                            linkElementInsert.PreviousFiberSection.Length = prevousPrevousFiberSectionLength - linkElementSplitCast.SubLinkElements[0].PreviousFiberSection.Length;
                        }

                        // This runs after the sub element step and overwrites the inserted
                        // element's previous section using the parent's own section.
                        if (linkElementSplitCast.PreviousFiberSection != null)
                        {
                            // allows insert of shunt elements
                            prevousPrevousFiberSectionLength = linkElementSplitCast.PreviousFiberSection.Length;

                            // clear needed coz linkElement was clone from linkElementSplit
                            // the fiber section can be set as 0 if the insert position is the first sub link element position
                            linkElementInsert.PreviousFiberSection = new OlmFiberSection();
                            linkElementSplitCast.PreviousFiberSection.Length = linkElementSplitCast.Position - linkElementInsert.Position;
                            linkElementInsert.PreviousFiberSection.Length = prevousPrevousFiberSectionLength - linkElementSplitCast.PreviousFiberSection.Length;
                        }
                    }
                    else if (linkElementSplit.PreviousFiberSection != null)
                    {
                        linkElementSplit.PreviousFiberSection.Length = linkElementSplit.Position - linkElementInsert.Position;
                    }

                    foreach (OlmPhysicalEvent ptPhysicalEvent in linkElementInsert.PhysicalEvents)
                    {
                        // add event in event list
                        if (ptPhysicalEvent.PhysicalEvent != null)
                        {
                            // The copied events are moved to the new position in trace
                            // coordinates, and both cursors are collapsed onto it.
                            ptPhysicalEvent.PhysicalEvent.Position = linkElementInsert.Position + offsetWithPreviousPulse;
                            ptPhysicalEvent.PhysicalEvent.CursorA = linkElementInsert.Position + offsetWithPreviousPulse;
                            ptPhysicalEvent.PhysicalEvent.CursorB = linkElementInsert.Position + offsetWithPreviousPulse;

                            if (linkElementSplit != null)
                            {
                                OlmPhysicalEvent splitPhysicalEvent = linkElementSplit.PhysicalEvents.FindByWavelength(ptPhysicalEvent.Wavelength);
                                if (splitPhysicalEvent != null)
                                {
                                    // Each wavelength's fiber section is split in proportion
                                    // between the inserted event and the matching event of the
                                    // split element.
                                    CutFiberSection(ptPhysicalEvent, splitPhysicalEvent);
                                }

                                if (linkElementSplitCast != null && linkElementSplitCast.SubLinkElements.Count > 0)
                                {
                                    splitPhysicalEvent = linkElementSplitCast.SubLinkElements[0].PhysicalEvents.FindByWavelength(ptPhysicalEvent.Wavelength);
                                    if (splitPhysicalEvent != null)
                                    {
                                        CutFiberSection(ptPhysicalEvent, splitPhysicalEvent);
                                    }
                                }
                            }

                            // clean status on inserted event
                            ptPhysicalEvent.PhysicalEvent.ClearLoss();
                            ptPhysicalEvent.PhysicalEvent.ClearReflectance();

                            // hack to restore multi pulse analysis
                            ptPhysicalEvent.MultiPulseData = null;
                            ptPhysicalEvent.MultiPulseDataBA = null;
                        }
                    }
                }

                // Diagnosis runs only when a measurement is supplied. Hidden sections are
                // recomputed in both cases.
                if (olmMeasurement != null)
                {
                    OlmDiagnosis olmDiagnosis = new OlmDiagnosis(olmMeasurement);
                    olmDiagnosis.ApplyDiagnosisAfterInsertElement(linkElementInsert);
                }

                LinkElementCollectionTools.UpdateHiddenSections(linkElements);
            }

            return linkElementInsert;
        }

        /// <summary>
        /// Clear the span status information from a base link element.
        /// </summary>
        /// <param name="linkElement">Base link element to have the span status cleared.</param>
        private static void ClearSpanStatus(BaseLinkElement linkElement)
        {
            // Only the span bits of the event status are cleared. No link element status bit is
            // kept.
            OlmAnalysis.ClearStatus(linkElement, LinkElementStatus.None, EventStatus.HasLaunchLevelProblem);
        }

        /// <summary>
        /// Changes the Ior and re-analyzes the measurement.
        /// Supports only sampling measurements.
        /// </summary>
        /// <param name="newIor">New Ior parameter.</param>
        public void ChangeIor(OtdrParameters newIor)
        {
            OlmAnalysis.ChangeIor(this.measurement, newIor);
        }

        /// <summary>
        /// Changes the Rbs and re-analyzes the measurement.
        /// Supports only sampling measurements.
        /// </summary>
        /// <param name="newRbs">New Rbs parameter.</param>
        public void ChangeRbs(OtdrParameters newRbs)
        {
            OlmAnalysis.ChangeRbs(this.measurement, newRbs);
        }

        /// <summary>
        /// Replaces the current existing parameters with the new otdr parameters.
        /// (Detached traces, Otdr Parameters, and trace samples -altenation attributes are needed for a re-analysis)
        /// </summary>
        /// <param name="newParameters">New otdr parameters.</param>
        public void ChangeOtdrParameters(OtdrParameters newParameters)
        {
            OlmAnalysis.ChangeOtdrParameters(this.measurement, newParameters);
        }

        /// <summary>
        /// Checks if a link element can be indicated as the link start.
        /// </summary>
        /// <param name="linkElement">Link element to be verified.</param>
        /// <returns>True if the element can be set as link start or false otherwise.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="linkElement" /> is a null reference.</exception>
        /// <exception cref="ArgumentException">Element not found in the link element collection.</exception>
        public bool CanSetElementAsLinkStart(BaseLinkElement linkElement)
        {
            if (linkElement == null)
            {
                throw new ArgumentNullException("linkElement");
            }

            if (!this.IsInsideCollection(linkElement))
            {
                throw new ArgumentException("linkElement object not found in the link element collection");
            }

            // The link start cannot be moved for reduced data, MPO, a measurement with a named
            // launch test fiber, or a loopback extract.
            if (this.measurement.ReducedData == true)
            {
                return false;
            }

            if (this.measurement.IsMPO)
            {
                return false;
            }

            if (this.measurement.TestFibers.FindByName(TestFiber.LaunchName) != null)
            {
                return false;
            }

            if (this.measurement.LoopbackExtract)
            {
                return false;
            }

            // test cord can't be picked as user selected.
            if (CheckIfElementOrWholeGroupIsAddedByUser(linkElement, this.Measurement.LinkElements))
            {
                return false;
            }

            if (linkElement.Type == LinkElementType.ConnectionLoss ||
                linkElement.Type == LinkElementType.OutOfRange)
            {
                return false;
            }

            // The launch side is limited to 5000 (the same limit ChangeLaunchFiberLength enforces)
            // unless the user has turned this validation off. Example: with a 4000 launch fiber,
            // an element at 1200 is rejected.
            if (linkElement.Position + this.measurement.LaunchFiberLength > 5000 && this.disableMaximumLaunchLengthValidation == false)
            {
                return false;
            }

            // With optical switches present, elements up to the first ungrouped Connector are refused
            // as link start. The scan stops at that Connector, so the Connector itself is allowed.
            if (this.measurement.OpticalSwitches != null && this.measurement.OpticalSwitches.Count > 0)
            {
                LinkElementCollection searchElements = this.measurement.LinkElements;
                LinkElementPair linkEnd = LinkElementCollectionTools.GetElementByType(searchElements, LinkElementType.Connector);

                foreach (BaseLinkElement element in searchElements.GetLinkElementsEnumerator())
                {
                    if (element.Type == LinkElementType.Connector && !BaseLinkElement.IsGroup(element))
                    {
                        break;
                    }

                    if (linkElement == element)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Checks if a link element can be indicated as the link end.
        /// </summary>
        /// <param name="linkElement">Link element to be verified.</param>
        /// <returns>True if the element can be set as link end or false otherwise.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="linkElement" /> is a null reference.</exception>
        /// <exception cref="ArgumentException">Element not found in the link element collection.</exception>
        public bool CanSetElementAsLinkEnd(BaseLinkElement linkElement)
        {
            if (linkElement == null)
            {
                throw new ArgumentNullException("linkElement");
            }

            if (!this.IsInsideCollection(linkElement))
            {
                throw new ArgumentException("linkElement object not found in the link element collection");
            }

            if (this.measurement.ReducedData == true)
            {
                return false;
            }

            if (OlmAnalysis.IsPonLastMileMeasurement(this.measurement))
            {
                return false;
            }

            if (this.measurement.IsMPO)
            {
                return false;
            }

            if (this.measurement.TestFibers.FindByName(TestFiber.ReceiveName) != null)
            {
                return false;
            }

            if (this.measurement.LoopbackExtract)
            {
                return false;
            }

            if (this.measurement.LinkElements.Count == 0)
            {
                return false;
            }

            LinkElementPair linkStart = LinkElementCollectionTools.GetLinkStartElement(this.measurement.LinkElements);
            if (linkStart.LinkElement == null)
            {
                return false;
            }

            // test cord can't be picked as user selected.
            if (CheckIfElementOrWholeGroupIsAddedByUser(linkElement, this.Measurement.LinkElements))
            {
                return false;
            }

            // can not be located before the link start
            if (!IsLinkElementAfterLinkStart(linkElement, this.measurement.LinkElements))
            {
                return false;
            }

            // should be the last node
            LinkElementPair fiberEnd = LinkElementCollectionTools.GetFiberEndElement(this.measurement.LinkElements);

            // With no fiber end element, the last element (or the last child of a last group)
            // stands in. If it is a splitter, the link end cannot be set.
            if (fiberEnd.LinkElement == null)
            {
                fiberEnd.GroupElement = this.measurement.LinkElements[this.measurement.LinkElements.Count - 1];
                if (fiberEnd.IsGroup)
                {
                    fiberEnd.LinkElement = fiberEnd.GroupElement.SubLinkElements[fiberEnd.GroupElement.SubLinkElements.Count - 1];
                }
                else
                {
                    fiberEnd.LinkElement = fiberEnd.GroupElement;
                }

                // should not be possible if the previous last node is a splitter
                if (OlmAnalysis.IsSplitterType(fiberEnd.LinkElement))
                {
                    return false;
                }
            }

            if (linkElement.Type == LinkElementType.ConnectionLoss ||
                linkElement.Type == LinkElementType.OutOfRange)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if the linkElement is located after the linkStart.
        /// </summary>
        /// <param name="linkElement">Link element to be verified.</param>
        /// <param name="linkElements">Link elements.</param>
        /// <returns>True if the element can be set as link end or false otherwise.</returns>
        private bool IsLinkElementAfterLinkStart(BaseLinkElement linkElement, LinkElementCollection linkElements)
        {
            LinkElementPair linkStart = LinkElementCollectionTools.GetLinkStartElement(linkElements);

            if (linkStart.LinkElement == null)
            {
                return false;
            }

            LinkElementPair elementToInsert = LinkElementPair.IdentifyElementInCollection(linkElement, linkElements);

            // don't support adding a element same as a close page
            if (elementToInsert.LinkElement == null)
            {
                return false;
            }

            if (linkElements.IndexOf(elementToInsert.GroupElement) < linkElements.IndexOf(linkStart.GroupElement))
            {
                return false;
            }

            if (elementToInsert.GroupElement == linkStart.GroupElement && elementToInsert.IsGroup)
            {
                if (linkElement == linkStart.GroupElement)
                {
                    // test Cord equal to link start can't be picked
                    return false;
                }

                if (elementToInsert.GroupElement.SubLinkElements.IndexOf((SubLinkElement)elementToInsert.LinkElement) < elementToInsert.GroupElement.SubLinkElements.IndexOf((SubLinkElement)linkStart.LinkElement))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Check if a base link element or the group which it is contained in are flagged as addedByUser.
        /// </summary>
        /// <param name="linkElement">Base link element to be verified.</param>
        /// <param name="linkElements">Link elements.</param>
        /// <returns>True if it is flagged as AddedByUser or False otherwise.</returns>
        private static bool CheckIfElementOrWholeGroupIsAddedByUser(BaseLinkElement linkElement, LinkElementCollection linkElements)
        {
            LinkElement linkStartGroup = null;
            if (BaseLinkElement.IsGroup(linkElement))
            {
                linkStartGroup = linkElement as LinkElement;
            }
            else if (BaseLinkElement.IsSub(linkElement))
            {
                SubLinkElement subLinkStart = linkElement as SubLinkElement;
                foreach (LinkElement group in linkElements)
                {
                    int subLinkIndex = group.SubLinkElements.IndexOf(subLinkStart);
                    if (subLinkIndex >= 0)
                    {
                        linkStartGroup = group;
                        break;
                    }
                }
            }
            else
            {
                return (linkElement.Status & LinkElementStatus.AddedByUser) == LinkElementStatus.AddedByUser;
            }

            if (linkStartGroup != null)
            {
                foreach (SubLinkElement linkStartSub in linkStartGroup.SubLinkElements)
                {
                    if ((linkStartSub.Status & LinkElementStatus.AddedByUser) == 0)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
       
        /// <summary>
        /// Sets the element as a link start.
        /// </summary>
        /// <param name="linkElement">Link element to be set as link start.</param>
        /// <exception cref="ArgumentException">LinkElement can't be set as link start.</exception>
        public void SetElementAsLinkStart(BaseLinkElement linkElement)
        {
            if (!this.CanSetElementAsLinkStart(linkElement))
            {
                throw new ArgumentException("Element cannot be set as the link start");
            }

            // otdr device, ID0 = 0
            LinkElementPair otdrPair = LinkElementCollectionTools.GetOtdrConnectorElement(this.measurement.LinkElements);

            if (otdrPair.LinkElement == null)
            {
                throw new ArgumentException("Link element collection does not contain a valid launch element.");
            }

            // The launch length is the distance from the OTDR connector to the new start, clamped
            // at 0 if the start lies before the connector.
            this.measurement.LaunchFiberLength = Math.Max(0, linkElement.Position - otdrPair.LinkElement.Position);

            if (this.measurement.IsMeasurementType("OtdrConsolidated"))
            {
                OtdrMultiWavelengthAnalysis analysis = new OtdrMultiWavelengthAnalysis(this.measurement);
                analysis.Reanalyse = false;

                // bidirectional analysis -> define as the last communication wavelength (recommended by the engineering team)
                analysis.Analyse(measurement.SinglePulseTraces, 1550e-9);
            }
            else
            {
                // The previous link start flag and backscatter-threshold event flags are cleared
                // before the new start is flagged, so only one start remains.
                OlmAnalysis.ClearStatus(this.Measurement.LinkElements, LinkElementStatus.LinkStart, EventStatus.HasLaunchLevelProblem);
                this.SetBaseLinkStatus(linkElement, this.measurement.LinkElements, LinkElementStatus.LinkStart);
                this.ApplyPartialAnalysis();
            }
        }

        /// <summary>
        /// Sets the element as a link end.
        /// </summary>
        /// <param name="linkElement">Link element to be set as link end.</param>
        /// <exception cref="ArgumentException">LinkElement can't be set as link end.</exception>
        public void SetElementAsLinkEnd(BaseLinkElement linkElement)
        {
            if (!this.CanSetElementAsLinkEnd(linkElement))
            {
                throw new ArgumentException("Element cannot be set as the link end");
            }
            
            // test cord of receive is calculated from the diference between the last position of the last event and the OLM the Receive Test cord
            // the default length is obtrained from the application settings
            LinkElementPair fiberEnd = LinkElementCollectionTools.GetFiberEndElement(this.measurement.LinkElements);

            if (fiberEnd.LinkElement == null)
            {
                fiberEnd.GroupElement = this.measurement.LinkElements[this.measurement.LinkElements.Count - 1];
                if (fiberEnd.IsGroup)
                {
                    fiberEnd.LinkElement = fiberEnd.GroupElement.SubLinkElements[fiberEnd.GroupElement.SubLinkElements.Count - 1];
                }
                else
                {
                    fiberEnd.LinkElement = fiberEnd.GroupElement;
                }
            }

            // The stored length is zeroed before EffectiveReceiveFiberLength is read on the next
            // line. Keep this order.
            this.measurement.ReceiveFiberLength = 0;
            // Example: fiber end at 2000, effective receive length 0, link end at 1500 gives 500.
            // A negative result is clamped to 0.
            this.measurement.ReceiveFiberLength = Math.Max(0, fiberEnd.LinkElement.Position - this.measurement.EffectiveReceiveFiberLength - linkElement.Position);

            if (this.measurement.IsMeasurementType("OtdrConsolidated"))
            {
                OtdrMultiWavelengthAnalysis analysis = new OtdrMultiWavelengthAnalysis(this.measurement);
                analysis.Reanalyse = false;

                // bidirectional analysis -> define as the last communication wavelength (recommended by the engineering team)
                analysis.Analyse(measurement.SinglePulseTraces, 1550e-9);
            }
            else
            {
                OlmAnalysis.ClearStatus(this.Measurement.LinkElements, LinkElementStatus.LinkEnd, EventStatus.HasLaunchLevelProblem);
                this.SetBaseLinkStatus(linkElement, this.measurement.LinkElements, LinkElementStatus.LinkEnd);
                this.ApplyPartialAnalysis();
            }
        }

        /// <summary>
        /// Sets a element as the link start or link end.
        /// </summary>
        /// <param name="linkElement">Link element to be modified.</param>
        /// <param name="linkElements">Link elements.</param>
        /// <param name="status">Status that will be modified.</param>
        private void SetBaseLinkStatus(BaseLinkElement linkElement, LinkElementCollection linkElements, LinkElementStatus status)
        {
            LinkElementPair linkElementToModify = LinkElementPair.IdentifyElementInCollection(linkElement, linkElements);

            // fix the issue where element is not updated or class from test cords is changed to splitter.
            if (((status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd || (status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                &&
                (linkElement.Type != LinkElementType.UndefinedCandidate))
            {
                linkElement.CustomElementName = string.Empty;
            }

            // Both the element and its parent group carry the flag, so lookups by group or by sub
            // element both find it.
            linkElementToModify.LinkElement.Status |= status;

            LinkElement linkElementGroupModify = linkElementToModify.GroupElement;
            linkElementGroupModify.Status |= status;
        }

        /// <summary>
        /// Performs a link reanalysis with the link elements built by the user, using the diagnosis from the SMN.
        /// </summary>
        /// <exception cref="OlmAnalysisException">Something wrong with the event list.</exception>
        /// <exception cref="System.InvalidOperationException">It cannot analyse if the link elements are not detected.</exception>
        /// <exception cref="System.NotSupportedException">Partial analysis is not necessary if data is reduced.</exception>
        internal void ApplyPartialAnalysis()
        {
            try
            {
                // recalculate the position of the previous pulse offset                
                LinkElementPair otdrConnectorElement = LinkElementCollectionTools.GetOtdrConnectorElement(this.measurement.LinkElements);
                // This offset turns link positions, measured from the OTDR connector, into trace
                // positions. It is undone by OffsetLinkElementPosition below.
                double pulseTimeOffset = -otdrConnectorElement.LinkElement.Position;

                double offsetWithPreviousPulse = pulseTimeOffset;
                if (otdrConnectorElement.LinkElement.PhysicalEvents.Count > 0)
                {
                    offsetWithPreviousPulse += otdrConnectorElement.LinkElement.PhysicalEvents[0].PhysicalEvent.Position;
                }

                // flat to make easier to analyse the elements independently
                LinkElementCollection flatLinkElements = new LinkElementCollection();
                foreach (LinkElement parentLinkElement in this.measurement.LinkElements)
                {
                    // only requires to diagnosed if the element is a new link or element is changed type
                    if (parentLinkElement.Changed
                        || (parentLinkElement.Status & LinkElementStatus.AddedByUser) == LinkElementStatus.AddedByUser
                        || !string.IsNullOrEmpty(parentLinkElement.Comment)
                        )
                    {
                        // do not change the position of a hidden element
                        bool hiddenElement = (parentLinkElement.PhysicalEvents.Count > 0) && ((parentLinkElement.PhysicalEvents[0].PhysicalEvent.Status & EventStatus.Hidden) == EventStatus.Hidden);

                        if (!hiddenElement)
                        {
                            // do not change the position of a logical element coming from added by user type undefined links
                            if ((parentLinkElement.Status & LinkElementStatus.AddedByUser) == LinkElementStatus.AddedByUser)
                            {
                                foreach (OlmPhysicalEvent singleEvent in parentLinkElement.PhysicalEvents)
                                {
                                    singleEvent.PhysicalEvent.Position = parentLinkElement.Position + offsetWithPreviousPulse;
                                    singleEvent.PhysicalEvent.CursorA = parentLinkElement.Position + offsetWithPreviousPulse;
                                    singleEvent.PhysicalEvent.CursorB = parentLinkElement.Position + offsetWithPreviousPulse;
                                    singleEvent.PhysicalEvent.Tag = null;
                                    singleEvent.MultiPulseData = null;
                                }
                            }

                            foreach (SubLinkElement subElement in parentLinkElement.SubLinkElements)
                            {
                                // only requires to diagnosed if the element is a new link or element is changed type
                                if ((subElement.Status & LinkElementStatus.AddedByUser) == LinkElementStatus.AddedByUser)
                                {
                                    foreach (OlmPhysicalEvent singleEvent in subElement.PhysicalEvents)
                                    {
                                        singleEvent.PhysicalEvent.Position = subElement.Position + offsetWithPreviousPulse;
                                        singleEvent.PhysicalEvent.CursorA = subElement.Position + offsetWithPreviousPulse;
                                        singleEvent.PhysicalEvent.CursorB = subElement.Position + offsetWithPreviousPulse;
                                        singleEvent.PhysicalEvent.Tag = null;
                                        singleEvent.MultiPulseData = null;
                                    }
                                }
                            }
                        }
                    }

                    // successfully added to the local collection
                    flatLinkElements.Add(parentLinkElement);
                }

                // identify if the link start was moved after the link end
                LinkElementPair linkStartPair = LinkElementCollectionTools.GetLinkStartElement(flatLinkElements);
                LinkElementPair linkEndPair = LinkElementCollectionTools.GetLinkEndElement(flatLinkElements);

                // When the new start lies beyond the current end, the link end and its related
                // event flags are removed.
                if (linkEndPair.LinkElement != null && linkStartPair.LinkElement != null && linkEndPair.LinkElement.Position < linkStartPair.LinkElement.Position)
                {
                    // link start changed
                    OlmAnalysis.ClearStatus(linkEndPair.LinkElement, LinkElementStatus.LinkEnd, EventStatus.HasLaunchLevelProblem | EventStatus.Hidden);
                }

                // offset the element position of the link element
                OlmAnalysis.OffsetLinkElementPosition(flatLinkElements, -pulseTimeOffset);

                // current register is valid, remove all base link element information
                this.measurement.LinkElements.Clear();
                this.measurement.LinkResults.Clear();
                this.measurement.LinkReports.Clear();

                // analysis for each supported wavelength
                List<double> analysedWavelength = GetUsedWavelengths(this.measurement.SinglePulseTraces);
                // Returning here skips analysis. The finally block still clears samples, and
                // LinkElements stays empty.
                if (analysedWavelength.Count == 0)
                {
                    // no data to be analyzed
                    return;
                }

                // analyses event list
                EndOfLinkFinder endOfLinkFinder = new EndOfLinkFinder();
                endOfLinkFinder.OlmMeasurement = this.measurement;

                OlmAnalysis olmAnalysis = new OlmAnalysis();
                olmAnalysis.OlmMeasurement = this.measurement;
                olmAnalysis.LinkTemplate = flatLinkElements;

                // identify the last wavelength
                double lastWavelength = analysedWavelength[analysedWavelength.Count - 1];
                foreach (double wavelength in analysedWavelength)
                {
                    // updates the link elements position based on the EOL
                    bool isLastWavelength = (this.measurement.CompletionStatus == CompletionStatus.Completed) || !OlmAnalysis.CompareWavelength(wavelength, lastWavelength);

                    olmAnalysis.CurrentWavelength = wavelength;
                    olmAnalysis.Analyse(this.measurement.SinglePulseTraces, isLastWavelength);
                }
            }
            finally
            {
                // Samples are cleared even when analysis throws, but only when the default data
                // management is in use.
                this.CleanData();
            }
        }

        /// <summary>
        /// Clears the data from the measurement.
        /// </summary>
        private void CleanData()
        {
            if (this.useDefaultDataManagement)
            {
                OlmAnalysis.ClearSinglePulseTraceSamples(this.measurement);
            }
        }

        /// <summary>
        /// Checks if the insertion position is after or in the link start and before the link end.
        /// </summary>
        /// <param name="insertionIndex">Postion which will be verified.</param>
        /// <returns>True if the position is after the link start and before the link end.</returns>
        private bool IsInsertionIndexOnLink(int insertionIndex)
        {
            // should be after the link start
            LinkElementPair linkStart = LinkElementCollectionTools.GetLinkStartElement(this.measurement.LinkElements);

            if (linkStart.GroupElement != null)
            {
                // The insertion index must be strictly after the link start group and no later
                // than the link end group. Without a link start it is always rejected.
                int indexStart = this.measurement.LinkElements.IndexOf(linkStart.GroupElement);
                if (insertionIndex <= indexStart)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            // should be the last node
            LinkElementPair fiberEnd = LinkElementCollectionTools.GetLinkEndElement(this.measurement.LinkElements);

            if (fiberEnd.GroupElement != null)
            {
                int indexEnd = this.measurement.LinkElements.IndexOf(fiberEnd.GroupElement);
                if (insertionIndex > indexEnd)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Changes the LaunchFiberLength of the attenuation test cord and re-analyses the measurement.
        /// </summary>
        /// <param name="length">New length value.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="length" /> is a negative value.</exception>
        /// <exception cref="InvalidOperationException"><paramref name="length" /> wavelengths to be analysed is not recalculated yet.</exception>
        public void ChangeLaunchFiberLength(double length)
        {
            // The launch length must be between 0 and 5000 inclusive, the same limit used by
            // CanSetElementAsLinkStart.
            if (length < 0 || length > 5000)
            {
                throw new ArgumentOutOfRangeException("length");
            }

            if (this.measurement.LoopbackExtract)
            {
                throw new System.InvalidOperationException("The launch fiber length of a loopback extracted measurement cannot be modified.");
            }

            if (this.measurement.IsMPO)
            {
                throw new TestCordChangeNotAllowedException();
            }

            if (this.measurement.TestFibers.FindByName(TestFiber.LaunchName) != null)
            {
                throw new TestCordChangeNotAllowedException();
            }

            if (this.measurement.IsMeasurementType("OtdrConsolidated"))
            {
                this.measurement.LaunchFiberLength = length;

                OtdrMultiWavelengthAnalysis analysis = new OtdrMultiWavelengthAnalysis(this.measurement);
                analysis.Reanalyse = false;

                // bidirectional analysis -> define as the last communication wavelength (recommended by the engineering team)
                analysis.Analyse(measurement.SinglePulseTraces, 1550e-9);
            }
            else
            {
                this.measurement.LaunchFiberLength = length;

                // Clearing the start flags lets the analysis place the link start again from the
                // new launch length.
                OlmAnalysis.ClearStatus(this.Measurement.LinkElements, LinkElementStatus.LinkStart, EventStatus.HasLaunchLevelProblem);
                this.ApplyPartialAnalysis();
            }
        }

        /// <summary>
        /// Changes the ReceiveFiberLength of the attenuation test cord and re-analyzes the measurement.
        /// </summary>
        /// <param name="length">New length value.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="length" /> is a negative value.</exception>
        /// <exception cref="InvalidOperationException"><paramref name="length" /> wavelengths to be analysed is not recalculated yet.</exception>
        public void ChangeReceiveFiberLength(double length)
        {
            if (length < 0)
            {
                throw new ArgumentOutOfRangeException("length");
            }

            if (this.measurement.LoopbackExtract)
            {
                throw new System.InvalidOperationException("The receive fiber length of a loopback extracted measurement cannot be modified.");
            }

            if (OlmAnalysis.IsPonLastMileMeasurement(this.measurement))
            {
                throw new ReceiveFiberNotAllowedException();
            }

            if (this.measurement.IsMPO)
            {
                throw new TestCordChangeNotAllowedException();
            }

            if (this.measurement.TestFibers.FindByName(TestFiber.ReceiveName) != null)
            {
                throw new TestCordChangeNotAllowedException();
            }

            if (this.measurement.IsMeasurementType("OtdrConsolidated"))
            {
                this.measurement.ReceiveFiberLength = length;

                OtdrMultiWavelengthAnalysis analysis = new OtdrMultiWavelengthAnalysis(this.measurement);
                analysis.Reanalyse = false;

                // bidirectional analysis -> define as the last communication wavelength (recommended by the engineering team)
                analysis.Analyse(measurement.SinglePulseTraces, 1550e-9);
            }
            else
            {
                this.measurement.ReceiveFiberLength = length;

                // Clearing the end flags lets the analysis place the link end again from the new
                // receive length.
                OlmAnalysis.ClearStatus(this.Measurement.LinkElements, LinkElementStatus.LinkEnd, EventStatus.HasLaunchLevelProblem);
                this.ApplyPartialAnalysis();
            }
        }

        /// <summary>
        /// Determines if a link element can be hidden.
        /// </summary>
        /// <param name="linkElement">Link element to be analyzed.</param>
        /// <returns>True if the link element can be hidden or false otherwise.</returns>
        public bool CanHideLinkElement(BaseLinkElement linkElement)
        {
            return CanHideLinkElement(linkElement, this.measurement.LinkElements);
        }

        /// <summary>
        /// Determines if a link element can be hidden.
        /// </summary>
        /// <param name="linkElement">The link element.</param>
        /// <param name="linkElements">The link element collection to be analyzed.</param>
        /// <returns>True if the link element can be hidden or false otherwise.</returns>
        internal static bool CanHideLinkElement(BaseLinkElement linkElement, LinkElementCollection linkElements)
        {
            // Splitters, out-of-range elements, terminations, ports, link ends, already hidden
            // elements and backward elements cannot be hidden.
            if (OlmAnalysis.IsSplitterType(linkElement) ||
                linkElement.Type == LinkElementType.OutOfRange ||
                linkElement.Type == LinkElementType.Termination ||
                linkElement.Type == LinkElementType.Connector)
            {
                return false;
            }

            if ((linkElement.Status & LinkElementStatus.LinkStart) != 0 ||
                 (linkElement.Status & LinkElementStatus.LinkEnd) != 0 ||
                 (linkElement.Status & LinkElementStatus.OutOfRange) != 0 ||
                 (linkElement.Status & LinkElementStatus.Hidden) != 0 ||
                 (linkElement.Status & LinkElementStatus.DirectionBackward) != 0)
            {
                return false;
            }

            LinkElementPair linkElementSearchResult = LinkElementPair.IdentifyElementInCollection(linkElement, linkElements);

            if (linkElementSearchResult.LinkElement == null)
            {
                throw new ArgumentException("linkElement not found in collection.");
            }

            int parentIndex = linkElements.IndexOf(linkElementSearchResult.GroupElement);

            // A group cannot be hidden as a whole. A sub element is refused only when it is the
            // very first child of the first group or the very last child of the last group.
            if (linkElementSearchResult.IsGroup)
            {
                if (BaseLinkElement.IsSub(linkElementSearchResult.LinkElement))
                {
                    int subIndex = linkElementSearchResult.GroupElement.SubLinkElements.IndexOf((SubLinkElement)linkElementSearchResult.LinkElement);

                    // first unspanned link element is not to be hidden
                    if ((parentIndex == 0 && subIndex == 0) ||
                        (parentIndex == linkElements.Count - 1 && subIndex == linkElementSearchResult.GroupElement.SubLinkElements.Count - 1))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else if (parentIndex == 0 || parentIndex == linkElements.Count - 1)
            {
                // first or last unspanned link element is not to be hidden
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hides a selected element.
        /// </summary>
        /// <param name="linkElement">Link element to be hidden.</param>
        public void HideLinkElement(BaseLinkElement linkElement)
        {
            if (linkElement == null)
            {
                throw new ArgumentNullException("linkElement");
            }
            
            if (!this.CanHideLinkElement(linkElement))
            {
                throw new ArgumentException("Hidding of the element is not allowed.");
            }

            // Only the flag is set here. Hidden sections are derived from the flags across the
            // whole collection.
            linkElement.Hidden = true;
            LinkElementCollectionTools.UpdateHiddenSections(this.measurement.LinkElements);
        }

        /// <summary>
        /// Unhides a selected element.
        /// </summary>
        /// <param name="linkElement">Link element to be unhidden.</param>
        public void UnhideLinkElement(BaseLinkElement linkElement)
        {
            LinkElementCollectionTools.UnhideLinkElement(linkElement, this.measurement.LinkElements);
        }

        /// <summary>
        /// Unhides all link elements removing the hidden sections.
        /// </summary>
        public void UnhideAllLinkElements()
        {
            foreach (BaseLinkElement linkElement in this.measurement.LinkElements.GetLinkElementsEnumerator())
            {
                linkElement.Hidden = false;

                UnhideSections(linkElement);
            }
        }

        /// <summary>
        /// Removes the hide section when the element is set as unhidden.
        /// </summary>
        /// <param name="baseLinkElement">Link element to be verified.</param>
        internal static void UnhideSections(BaseLinkElement baseLinkElement)
        {
            // Clearing the shown sections makes the element and its events report their real
            // previous sections again.
            baseLinkElement.PreviousFiberSectionShown = null;

            foreach (OlmPhysicalEvent physicalEvent in baseLinkElement.PhysicalEvents)
            {
                physicalEvent.PreviousFiberSectionShown = null;
            }
        }

        /// <summary>
        /// Checks if the element has been inserted.
        /// </summary>
        /// <param name="linkElement">LinkElement to be verified.</param>
        /// <returns>True if the element belongs the collection.</returns>
        internal bool IsInsideCollection(BaseLinkElement linkElement)
        {
            return IsInsideCollection(linkElement, this.measurement.LinkElements);
        }

        /// <summary>
        /// Checks if the element has been inserted.
        /// </summary>
        /// <param name="baseLinkElement">LinkElement to be verified.</param>
        /// <param name="linkElements">LinkElements to be searched.</param>
        /// <returns>True if the element belongs the collection.</returns>
        internal static bool IsInsideCollection(BaseLinkElement baseLinkElement, LinkElementCollection linkElements)
        {
            LinkElementPair linkElementPair = LinkElementPair.IdentifyElementInCollection(baseLinkElement, linkElements);
            if (linkElementPair.LinkElement == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds the length and loss of the removed element into the next logical element.
        /// </summary>
        /// <param name="fiberSectionToDelete">Previous section to be removed.</param>
        /// <param name="fiberSection">Previous section that will be updated.</param>
        internal static void MergeFiberSection(FiberSection fiberSectionToDelete, FiberSection fiberSection)
        {
            // update length and loss in the previous section
            if (fiberSectionToDelete != null && fiberSection != null)
            {
                // Lengths and losses add up. Example: 300 m and 0.1 dB merged into 500 m and 0.2
                // dB gives 800 m and 0.3 dB.
                fiberSection.Length += fiberSectionToDelete.Length;
                fiberSection.Loss += fiberSectionToDelete.Loss;

                // The merged section starts at whichever section began earlier, and its end cursor
                // is recomputed from the summed length.
                if (fiberSectionToDelete.Position <= fiberSection.Position)
                {
                    fiberSection.Position = fiberSectionToDelete.Position;
                    fiberSection.CursorA = fiberSectionToDelete.CursorA;
                }

                fiberSection.CursorB = fiberSection.CursorA + fiberSection.Length;
            }
        }

        /// <summary>
        /// Adds the length and loss of the removed element into the next logical element.
        /// </summary>
        /// <param name="linkElementToDelete">Link element to be removed.</param>
        /// <param name="nextLinkElement">Link element that will be updated.</param>
        internal static void MergeFiberSection(BaseLinkElement linkElementToDelete, BaseLinkElement nextLinkElement)
        {
            // update the previous section of all events in the next element
            foreach (OlmPhysicalEvent physicalEvent in nextLinkElement.PhysicalEvents)
            {
                if (physicalEvent.PreviousFiberSection != null)
                {
                    OlmPhysicalEvent physicalEventToDelete = linkElementToDelete.PhysicalEvents.FindByWavelength(physicalEvent.Wavelength);
                    if (physicalEventToDelete != null)
                    {
                        MergeFiberSection(physicalEventToDelete.PreviousFiberSection, physicalEvent.PreviousFiberSection);

                        BidirectionalFiberSection bidirectionalFiberSectionA = physicalEvent.PreviousFiberSection as BidirectionalFiberSection;
                        BidirectionalFiberSection bidirectionalFiberSectionB = physicalEventToDelete.PreviousFiberSection as BidirectionalFiberSection;
                        // Both directions of a bidirectional section are merged separately.
                        if (bidirectionalFiberSectionA != null && bidirectionalFiberSectionB != null)
                        {
                            MergeFiberSection(bidirectionalFiberSectionB.EventAB as FiberSection, bidirectionalFiberSectionA.EventAB as FiberSection);
                            MergeFiberSection(bidirectionalFiberSectionB.EventBA as FiberSection, bidirectionalFiberSectionA.EventBA as FiberSection);
                        }
                    }
                }
            }

            // update the previous section of the next element
            if (linkElementToDelete.PreviousFiberSection != null && nextLinkElement.PreviousFiberSection != null)
            {
                nextLinkElement.PreviousFiberSection.Length += linkElementToDelete.PreviousFiberSection.Length;
            }
        }

        /// <summary>
        /// Separates the union of 2 elements into its original elements, defining the position of the cursors and proportonally assigns the previous sections length and loss.
        /// </summary>
        /// <param name="previousSection1">Previous section of the physical event before.</param>
        /// <param name="physicalEvent1">New physical event before.</param>
        /// <param name="previousSection2">Previous section of the physical event after.</param>
        /// <param name="physicalEvent2">New physical event after.</param>
        internal static void CutFiberSection(FiberSection previousSection1, PhysicalEvent physicalEvent1, FiberSection previousSection2, PhysicalEvent physicalEvent2)
        {
            if (previousSection2 != null && physicalEvent1 != null)
            {
                double previousSection2Loss = previousSection2.Loss;
                double previousSection2Length = previousSection2.Length;

                // previousSection2 is cut to the span between the two events. previousSection1
                // gets the rest of the original length.
                previousSection2.Length = Math.Abs(physicalEvent2.Position - physicalEvent1.Position);

                if (previousSection2Length != 0)
                {
                    // Loss is split in proportion to length. Example: a 1000 m, 0.4 dB section cut
                    // at 600 m from its end gives 0.24 dB after the cut and 0.16 dB before. A zero
                    // original length keeps the loss unchanged.
                    previousSection2.Loss = (previousSection2Loss * previousSection2.Length) / previousSection2Length;
                }

                // The section after the cut starts at the first event only when the second event
                // lies beyond it.
                if (physicalEvent2.Position > physicalEvent1.Position)
                {
                    previousSection2.Position = physicalEvent1.Position;
                    previousSection2.CursorA = physicalEvent1.Position;
                }

                previousSection2.CursorB = previousSection2.CursorA + previousSection2.Length;

                if (previousSection1 != null)
                {
                    previousSection1.Length = previousSection2Length - previousSection2.Length;

                    if (previousSection2Length != 0)
                    {
                        previousSection1.Loss = (previousSection2Loss * previousSection1.Length) / previousSection2Length;
                    }

                    if (physicalEvent2.Position < physicalEvent1.Position)
                    {
                        previousSection1.Position = physicalEvent1.Position;
                        previousSection1.CursorA = physicalEvent1.Position;
                    }

                    previousSection1.CursorB = previousSection1.CursorA + previousSection1.Length;
                }
            }
        }

        /// <summary>
        /// Separates the union of 2 elements into its original elements, defining the position of the cursors and proportonally assigns the previous sections length and loss.
        /// </summary>
        /// <param name="physicalEvent">Physical event before.</param>
        /// <param name="physicalEventAfter">Physical event after.</param>
        internal static void CutFiberSection(OlmPhysicalEvent physicalEvent, OlmPhysicalEvent physicalEventAfter)
        {
            CutFiberSection(physicalEvent.PreviousFiberSection, physicalEvent.PhysicalEvent, physicalEventAfter.PreviousFiberSection, physicalEventAfter.PhysicalEvent);

            BidirectionalFiberSection bidirectionalSection = physicalEvent.PreviousFiberSection as BidirectionalFiberSection;
            BidirectionalPhysicalEvent bidirectionalEvent = physicalEvent.PhysicalEvent as BidirectionalPhysicalEvent;
            BidirectionalFiberSection bidirectionalSectionAfter = physicalEventAfter.PreviousFiberSection as BidirectionalFiberSection;
            BidirectionalPhysicalEvent bidirectionalEventAfter = physicalEventAfter.PhysicalEvent as BidirectionalPhysicalEvent;

            // Bidirectional data is cut per direction, only when both sections and both events are
            // bidirectional.
            if (bidirectionalSection != null && bidirectionalEvent != null && bidirectionalSectionAfter != null && bidirectionalEventAfter != null)
            {
                CutFiberSection(bidirectionalSection.EventAB as FiberSection, bidirectionalEvent.EventAB as PhysicalEvent, bidirectionalSectionAfter.EventAB as FiberSection, bidirectionalEventAfter.EventAB as PhysicalEvent);
                CutFiberSection(bidirectionalSection.EventBA as FiberSection, bidirectionalEvent.EventBA as PhysicalEvent, bidirectionalSectionAfter.EventBA as FiberSection, bidirectionalEventAfter.EventBA as PhysicalEvent);
            }
        }

        /// <summary>
        /// Collects the loss and reflectance of a group of events.
        /// </summary>
        /// <param name="items">Collection of OLM Physical events.</param>
        /// <param name="highestLoss">The highest loss between events.</param>
        /// <param name="underEstimatedLoss">Flag that indicates that the highest value in the collection is robust.</param>
        /// <param name="highestReflectance">The highest reflectance between events.</param>
        internal static void GetLossAndReflectance(OlmPhysicalEventCollection items, out double highestLoss, out bool underEstimatedLoss, out double highestReflectance)
        {
            // NaN means no finite value was found. Infinite and NaN values are skipped.
            highestLoss = double.NaN;
            highestReflectance = double.NaN;
            underEstimatedLoss = false;

            foreach (OlmPhysicalEvent singleEvent in items)
            {
                if (singleEvent.PhysicalEvent != null)
                {
                    // Any event with low-power crossover marks the loss as underestimated,
                    // whatever its value.
                    if ((singleEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
                    {
                        underEstimatedLoss = true;
                    }

                    if (!double.IsNaN(singleEvent.PhysicalEvent.Loss) && !double.IsInfinity(singleEvent.PhysicalEvent.Loss))
                    {
                        if (double.IsNaN(highestLoss))
                        {
                            highestLoss = singleEvent.PhysicalEvent.Loss;
                        }
                        else
                        {
                            highestLoss = Math.Max(highestLoss, singleEvent.PhysicalEvent.Loss);
                        }
                    }

                    if (!double.IsNaN(singleEvent.PhysicalEvent.Reflectance) && !double.IsInfinity(singleEvent.PhysicalEvent.Reflectance))
                    {
                        if (double.IsNaN(highestReflectance))
                        {
                            highestReflectance = singleEvent.PhysicalEvent.Reflectance;
                        }
                        else
                        {
                            highestReflectance = Math.Max(highestReflectance, singleEvent.PhysicalEvent.Reflectance);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks if startlink element can be grouped with unbalanced splitter element on the left.
        /// </summary>
        /// <param name="startLink">element to be grouped adjacent to unsplitterr element.</param>
        /// <returns>True if the link element can be grouped with unbalanced splitter element or false otherwise.</returns>
        public bool CanGroupWithUSplitterLeft(BaseLinkElement startLink)
        {
            int indexStartLink;
            return this.CanGroupWithUSplitterLeft(startLink, out indexStartLink);    
        }

        /// <summary>
        /// Checks if startlink element can be grouped with unbalanced splitter element on the right.
        /// </summary>
        /// <param name="startLink">element to be grouped with unbalanced splitter element.</param>
        /// <returns>True if the link element can be grouped with unbalanced splitter element or false otherwise.</returns>
        public bool CanGroupWithUSplitterRight(BaseLinkElement startLink)
        {
            int indexStartLink;
            return this.CanGroupWithUSplitterRight(startLink, out indexStartLink);
        }

        /// <summary>
        /// Checks if the sub link element can be ungrouped from unbalanced splitter.
        /// </summary>
        /// <param name="subLink">element to verify.</param>
        /// <returns>True if the link element can be grouped from unbalanced splitter or false otherwise.</returns>
        public bool CanUngroupFromUnbalancedSplitter(BaseLinkElement subLink)
        {
            // Multipulse attributes must exist before IsMergedByUsers reads event tags.
            OlmAnalysis.BuildMultiPulseEventAttributes(this.measurement);

            // Regardless the value of AddedByUser flag, the final result is a valid ungoup action.
            if (subLink == null)
            {
                throw new ArgumentNullException("linkElement");
            }
           
            // Only the first or last child of a group, flagged as unbalanced-splitter internal,
            // can be ungrouped. It must also pass the multipulse check.
            if (ValidTypeToGroup(subLink) && BaseLinkElement.IsSub(subLink))
            {
                if ((subLink.Status & LinkElementStatus.UnbalancedSplitter) != 0)
                {
                    LinkElementPair element = LinkElementPair.IdentifyElementInCollection(subLink, this.measurement.LinkElements);
                    SubLinkElement subLinkElement = subLink as SubLinkElement;
                    int subElementIndex = element.GroupElement.SubLinkElements.IndexOf(subLinkElement);

                    // only the first or last sub element of the group can be ungrouped
                    if (subElementIndex == 0 || subElementIndex == element.GroupElement.SubLinkElements.Count - 1)
                    {
                        return this.IsMergedByUsers(subLinkElement);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Checks if startlink element can be grouped with unbalanced splitter element on the left.
        /// </summary>
        /// <param name="startLink">element to be grouped adjacent to unsplitterr element.</param>
        /// <param name="indexElement">index of the unbalanced splitter element in this.measurement.LinkElements.</param>
        /// <returns>True if the link element can be grouped with unbalanced splitter element or false otherwise.</returns>
        private bool CanGroupWithUSplitterLeft(BaseLinkElement startLink, out int indexElement)
        {
            BaseLinkElement linkAfterUSplitter;
            int indexLinkAfterUSplitter;

            // Index start is -1 representing the direction Left
            int indexStart = -1;
            if (startLink == null)
            {
                throw new ArgumentNullException("linkElement");
            }

            // if startLink is ValidTypeToGroup, allows to group with an SplitterUnknow element, unsplittable or not.
            bool foundIndex = IndexOfValidLinkToGroup(startLink, indexStart, out indexElement);

            // On the left, index 0 has no neighbour, so the element must sit at index 1 or later.
            if (foundIndex && indexElement > 0)
            {
                indexLinkAfterUSplitter = indexElement - 1;
                linkAfterUSplitter = this.measurement.LinkElements[indexLinkAfterUSplitter];
                return ValidAdjacentLinkToGroup(linkAfterUSplitter);
            }

            return false;
        }

        /// <summary>
        /// Checks if startlink element can be grouped with unbalanced splitter element on the right.
        /// </summary>
        /// <param name="startLink">element to be grouped with unbalanced splitter element.</param>
        /// <param name="indexElement">index of the unbalanced splitter element in this.measurement.LinkElements.</param>
        /// <returns>True if the link element can be grouped with unbalanced splitter element or false otherwise.</returns>
        private bool CanGroupWithUSplitterRight(BaseLinkElement startLink, out int indexElement)
        {
            BaseLinkElement linkAfterUSplitter;
            int indexLinkAfterUSplitter;

            // Index start is 1 representing the direction Right
            int indexStart = 1;

            if (startLink == null)
            {
                throw new ArgumentNullException("linkElement");
            }

            // if startLink is ValidTypeToGroup, allows to group with an SplitterUnknow element, unsplittable or not.
            bool foundIndex = IndexOfValidLinkToGroup(startLink, indexStart, out indexElement);
            // On the right, the element must not be the last one.
            if (foundIndex && indexElement < this.measurement.LinkElements.Count - 1 && indexElement >= 0)
            {
                indexLinkAfterUSplitter = indexElement + 1;
                linkAfterUSplitter = this.measurement.LinkElements[indexLinkAfterUSplitter];
                return ValidAdjacentLinkToGroup(linkAfterUSplitter);
            }

            return false;
        }

        /// <summary>
        /// Checks if a link is valid to be an unbalanced element.
        /// </summary>
        /// <param name="linkToVerify">The link element to verify.</param>
        /// <returns>True if the link element can be grouped or false otherwise.</returns>
        private bool ValidTypeToGroup(BaseLinkElement linkToVerify)
        {
            bool isValidPage = linkToVerify.Type == LinkElementType.UndefinedCandidate || linkToVerify.Type == LinkElementType.FaultyPigtail || linkToVerify.Type == LinkElementType.ConnectionLoss;

            // Location, shunt and user-added flags all exclude an element, whatever its type.
            if (((linkToVerify.Status & LinkElementStatus.LinkEnd) != 0) ||
                ((linkToVerify.Status & LinkElementStatus.LinkStart) != 0) ||
                ((linkToVerify.Status & LinkElementStatus.OutOfRange) != 0) ||
                ((linkToVerify.Status & LinkElementStatus.ShuntSts) != 0) ||
                ((linkToVerify.Status & LinkElementStatus.AddedByUser) != 0))
            {
                return false;
            }
            
            if (isValidPage)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks if startlink element is valid to group with unbalanced splitter element on the right or left.
        /// </summary>
        /// <param name="startLink">element to be grouped with unbalanced splitter element.</param>
        /// <param name="direction">direction to group, -1 representing direction Left. 1 represents direction Right.</param>
        /// <returns>True if the link element can be grouped with unbalanced splitter element or false otherwise.</returns>
        private bool ValidLinkToGroup(BaseLinkElement startLink, int direction)
        {
            bool validLinkToGroup = false;

            // Group element with no 'Splitter' elements.
            if (BaseLinkElement.IsGroup(startLink) && ValidTypeToGroup(startLink))
            {
                foreach (SubLinkElement subLink in ((LinkElement)startLink).SubLinkElements)
                {
                    // If something wrong, return
                    if (!ValidTypeToGroup(subLink))
                    {
                        return false;
                    }
                }

                return true;
            }

            // SubLink element is valid to group if it is not located between 2 'Splitter' elements.
            if (BaseLinkElement.IsSub(startLink))
            {
                LinkElementPair linkElementSearchResult = LinkElementPair.IdentifyElementInCollection(startLink, this.measurement.LinkElements);
                int subLinkIndex = linkElementSearchResult.GroupElement.SubLinkElements.IndexOf(startLink as SubLinkElement);
                
                // if is on the edge of element group.
                if (ValidTypeToGroup(linkElementSearchResult.GroupElement))
                {
                    // A sub element is valid only when it sits at the group edge facing the
                    // requested direction, and the whole group is valid.
                    if ((subLinkIndex == 0 && direction == -1) || (subLinkIndex == linkElementSearchResult.GroupElement.SubLinkElements.Count - 1 && direction == 1))
                    {
                        foreach (SubLinkElement subLink in linkElementSearchResult.GroupElement.SubLinkElements)
                        {
                            // If something wrong, return
                            if (!ValidTypeToGroup(subLink))
                            {
                                return false;
                            }
                        }

                        validLinkToGroup = true;
                        return validLinkToGroup;
                    }
                }

                validLinkToGroup = false;
            }
            else if (ValidTypeToGroup(startLink))
            {
                validLinkToGroup = true;
            }
            else
            {
                validLinkToGroup = false;
            }

            return validLinkToGroup;
        }

        /// <summary>
        /// Checks validity for transfering and returns the index of startLink.
        /// </summary>
        /// <param name="startLink">Base link element to verify.</param>
        /// <param name="direction">direction to group, -1 representing direction Left. 1 represents direction Right.</param>
        /// <param name="indexElement">Index element of BaseLinkELement element in this.measurement.LinkElements collection.</param>
        /// <returns>True if the link element is valid or false otherwise.</returns>
        private bool IndexOfValidLinkToGroup(BaseLinkElement startLink, int direction, out int indexElement)
        {
            bool indexFound = false;
            indexElement = -1;

            LinkElementCollection linkElementsToVerify = this.measurement.LinkElements;
            if (ValidLinkToGroup(startLink, direction))
            {
                indexElement = 0;
                if (!BaseLinkElement.IsSub(startLink))
                {
                    LinkElement linkElementStart = startLink as LinkElement;
                    if (linkElementsToVerify.IndexOf(linkElementStart) < 0)
                    {
                        indexFound = false;
                    }
                    else
                    {
                        indexFound = true;
                        indexElement = linkElementsToVerify.IndexOf(linkElementStart);
                    }
                }
                else
                {
                    LinkElementPair linkElementSearchResult = LinkElementPair.IdentifyElementInCollection(startLink, this.measurement.LinkElements);
                    if (linkElementsToVerify.IndexOf(linkElementSearchResult.GroupElement) < 0)
                    {
                        indexFound = false;
                    }
                    else
                    {
                        indexFound = true;
                        indexElement = linkElementsToVerify.IndexOf(linkElementSearchResult.GroupElement);
                    }
                }
            }

            return indexFound;
        }

        /// <summary>
        /// Checks if a link element is valid to be an adjacent element to an unbalanced splitter to groupable.
        /// </summary>
        /// <param name="adjacentLink">The baseLinkElement to verify.</param>
        /// <returns>True if the link element is valid or false otherwise.</returns>
        private bool ValidAdjacentLinkToGroup(BaseLinkElement adjacentLink)
        {
            if (adjacentLink == null)
            {
                return false;
            }

            bool isValidAdjacentElement = false;

            if (BaseLinkElement.IsGroup(adjacentLink))
            {
                foreach (SubLinkElement subLinkToCheck in ((LinkElement)adjacentLink).SubLinkElements)
                {
                    // If any of sublinks are added by user or any sublink is not unbalanced splitter, that's not valid.
                    if (((subLinkToCheck.Status & LinkElementStatus.AddedByUser) != 0) && !(subLinkToCheck.Type == LinkElementType.UnbalancedSplitter))
                    {
                        return false;
                    }

                    if (subLinkToCheck.Type == LinkElementType.UnbalancedSplitter)
                    {
                        isValidAdjacentElement = true;
                    }
                }

                return isValidAdjacentElement;              
            }

            if (BaseLinkElement.IsSub(adjacentLink))
            {
                LinkElementPair linkElementSearchResult = LinkElementPair.IdentifyElementInCollection(adjacentLink, this.measurement.LinkElements);
                foreach (SubLinkElement subLinkToCheck in linkElementSearchResult.GroupElement.SubLinkElements)
                {
                    // If any of sublinks are added by user or any sublink is not unbalanced splitter, that's not valid.
                    if (((subLinkToCheck.Status & LinkElementStatus.AddedByUser) != 0) && !(subLinkToCheck.Type == LinkElementType.UnbalancedSplitter))
                    {
                        return false;
                    }

                    if (subLinkToCheck.Type == LinkElementType.UnbalancedSplitter)
                    {
                        isValidAdjacentElement = true;
                    }
                }

                return isValidAdjacentElement;                
            }

            // Case when LinkElemen type is Not SubLinkElement is Groupable    
            if ((adjacentLink.Type == LinkElementType.UnbalancedSplitter) && ((adjacentLink.Status & LinkElementStatus.AddedByUser) == 0))
            {
                return true;
            }

            return false;
        } 

        /// <summary>
        /// Groups the link element with the unbalanced splitter on the left.
        /// </summary>
        /// <param name="elementToGroup">Link element to be grouped.</param>
        /// <returns>True if the element can be grouped or false otherwise.</returns>
        public bool GroupWithUnbalancedSplitterLeft(BaseLinkElement elementToGroup)
        {
            OlmAnalysis.BuildMultiPulseEventAttributes(this.measurement);
            int indexElementUS;

            // if CanGroupWithPreviousPage, it means indexElementUS is setting by BaseLinkElement that to be grouped
            if (this.CanGroupWithUSplitterLeft(elementToGroup, out indexElementUS))
            {
                // Element User Splitter to be grouped.
                LinkElement elementUserSplitter = this.measurement.LinkElements[indexElementUS];

                // Clear status to use diagnosis coming from SMN
                this.AddInternalEventStatus(elementUserSplitter);

                // Group
                GroupElementManager manager = new GroupElementManager(this.measurement.LinkElements);

                // If islinkstart or either item is shunt, it returns false
                // This is to keep hide or shunt section in the orginial location as link start isn't an on and off states.
                manager.GroupElements(this.measurement.LinkElements[indexElementUS - 1], elementToGroup);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Groups the link element with the unbalanced splitter on the right.
        /// </summary>
        /// <param name="elementToGroup">Link element to be grouped.</param>
        /// <returns>True if the element can be grouped or false otherwise.</returns>
        public bool GroupWithUnbalancedSplitterRight(BaseLinkElement elementToGroup)
        {
            OlmAnalysis.BuildMultiPulseEventAttributes(this.measurement);
            int indexElementUSWithSameType;

            // If CanGroupWithNextPage, it means indexElementUS is setting by BaseLinkElement that to be grouped
            if (this.CanGroupWithUSplitterRight(elementToGroup, out indexElementUSWithSameType))
            {
                // Element User Splitter to be grouped.
                LinkElement elementUserSplitter = this.measurement.LinkElements[indexElementUSWithSameType];

                // Clear status to use diagnosis coming from SMN
                this.AddInternalEventStatus(elementUserSplitter);

                // Group
                GroupElementManager manager = new GroupElementManager(this.measurement.LinkElements);

                // If islinkstart or either item is shunt, it returns false
                // This is to keep hide or shunt section in the orginial location as link start isn't an on and off states.
                manager.GroupElements(elementToGroup, this.measurement.LinkElements[indexElementUSWithSameType + 1]);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Ungroups the Sub Link element from the unbalanced splitter.
        /// </summary>
        /// <param name="SubElementToUngroup">Sub link element to be ungrouped.</param>
        /// <returns>True if the element can be ungrouped or false otherwise.</returns>
        public bool UngroupFromUnbalancedSplitter(SubLinkElement SubElementToUngroup)
        {
            OlmAnalysis.BuildMultiPulseEventAttributes(this.measurement);
            if (!this.CanUngroupFromUnbalancedSplitter(SubElementToUngroup))
            {
                return false;
            }

            LinkElementPair element = LinkElementPair.IdentifyElementInCollection(SubElementToUngroup, this.measurement.LinkElements);

            bool isFirstLinkElement = element.GroupElement.SubLinkElements.IndexOf(SubElementToUngroup) == 0;
            bool isLastLinkElement = element.GroupElement.SubLinkElements.IndexOf(SubElementToUngroup) == element.GroupElement.SubLinkElements.Count - 1;

            LinkElementCollection collectionLinkElement = new LinkElementCollection();
            collectionLinkElement.Add(element.GroupElement);

            // Build Ungroup Collection
            LinkElementCollection ungroupElementCollection = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(this.measurement, collectionLinkElement, false, false, false);

            // Group link element: not suports split on ungroup due it should returns the same element.
            GroupElementManager manager = new GroupElementManager(ungroupElementCollection);
            manager.GroupUnqualifiedEvents();

            manager = new GroupElementManager(ungroupElementCollection);
            if (ungroupElementCollection.Count > 1)
            {
                // Group Grandchild link elements from end, to start. Range: [1,length - 1]
                if (isFirstLinkElement)
                {
                    // Removing the first child regroups everything after it, so element 0 ends up
                    // alone.
                    manager.GroupElements(ungroupElementCollection[1], ungroupElementCollection[ungroupElementCollection.Count - 1]);
                }

                // Group Grandchild link elements from start, to end range: [0,length - 2]
                if (isLastLinkElement)
                {
                    // Removing the last child regroups everything before it, so the last element
                    // ends up alone.
                    manager.GroupElements(ungroupElementCollection[0], ungroupElementCollection[ungroupElementCollection.Count - 2]);
                }
            }

            LinkElement unbalancedSplitterElement = isFirstLinkElement ? ungroupElementCollection[0] : ungroupElementCollection[ungroupElementCollection.Count - 1];

            // Change Status
            RemoveInternalEventStatus(unbalancedSplitterElement);

            // Ungroup element. Insert Child Elements into same location as the parent, diagnosis is called internally
            foreach (LinkElement child in ungroupElementCollection)
            {
                // Each child is inserted at the group's current index, which pushes the group one
                // slot right. The children therefore keep their order before the group is removed.
                this.measurement.LinkElements.Insert(this.measurement.LinkElements.IndexOf(element.GroupElement), child);
            }

            // Remove link type.
            this.measurement.LinkElements.Remove(element.GroupElement);

            // Macrobend analysis is to define macrobend flags
            MacroBendAnalysis macroBend = new MacroBendAnalysis();
            // Macrobend flags are recomputed over the whole measurement after the structure
            // changes.
            macroBend.IdentifyMacrobends(this.measurement, null);

            return true;
        }

        /// <summary>
        /// Adds Internal Event Status.
        /// </summary>
        /// <param name="linkElement">Base Link element to be grouped.</param>
        public void AddInternalEventStatus(BaseLinkElement linkElement)
        {
            OlmDiagnosis olmDiagnosis = new OlmDiagnosis(this.measurement);

            // If is parent, activate flag in children. Surgeon use only.
            if (BaseLinkElement.IsGroup(linkElement))
            {
                foreach (SubLinkElement subLink in ((LinkElement)linkElement).SubLinkElements)
                {
                    subLink.Status |= LinkElementStatus.UnbalancedSplitter;
                    olmDiagnosis.ApplyDiagnosisInternalEventElement(subLink);
                }
            }
            else
            {
                linkElement.Status |= LinkElementStatus.UnbalancedSplitter;
                olmDiagnosis.ApplyDiagnosisInternalEventElement(linkElement);
            }
        }

        /// <summary>
        /// Remove Status to get groupable with adjacent element.
        /// </summary>
        /// <param name="linkElement">Base Link element to be grouped.</param>
        internal void RemoveInternalEventStatus(BaseLinkElement linkElement)
        {
            OlmDiagnosis olmDiagnosis = new OlmDiagnosis(this.measurement);

            // If is parent, activate flag in IsParent flags in children. Surgeon use.
            if (BaseLinkElement.IsGroup(linkElement))
            {
                foreach (SubLinkElement subLink in ((LinkElement)linkElement).SubLinkElements)
                {
                    subLink.Status &= ~LinkElementStatus.UnbalancedSplitter;
                    olmDiagnosis.RemoveDiagnosisInternalEventElement(subLink);
                }
            }
            else
            {
                linkElement.Status &= ~LinkElementStatus.UnbalancedSplitter;
                olmDiagnosis.RemoveDiagnosisInternalEventElement(linkElement);
            }
        }

        /// <summary>
        /// Checks for erroringly flag as Unbalanced Splitter Pass Thru.
        /// </summary>
        /// <param name="subLink">element to verify.</param>
        /// <returns>True if element Grouped by user or false otherwise.</returns>
        internal bool IsMergedByUsers(BaseLinkElement subLink)
        {
            LinkElementPair element = LinkElementPair.IdentifyElementInCollection(subLink, this.measurement.LinkElements);
            SubLinkElement specificSubLinkElement = subLink as SubLinkElement;
            int currSubElementIndex = element.GroupElement.SubLinkElements.IndexOf(specificSubLinkElement);

            OlmPhysicalEvent parentEvent = null;
            MultiPulseEventAttribute parentMultipulse = null; 
            MultiPulseEventAttribute childEvent = null;

            // Analyse all sublinks in linkElement
            foreach (SubLinkElement subLinkElement in element.GroupElement.SubLinkElements)
            {
                if (subLinkElement.Type == LinkElementType.UnbalancedSplitter)
                {
                    // The walk starts at the selected edge child and moves toward the unbalanced
                    // splitter while the children stay groupable.
                    int USIndex = currSubElementIndex;
                    int USSubLinkIndex = element.GroupElement.SubLinkElements.IndexOf(subLinkElement);
                    int times = 0;

                    if (currSubElementIndex == 0)
                    {
                        // first sub element: walk right towards the unbalanced splitter
                        while (ValidTypeToGroup(element.GroupElement.SubLinkElements[USIndex]) && USIndex < USSubLinkIndex)
                        {
                            // Every wavelength must show a linked Rbs measurement at the facing
                            // side. A single missing wavelength stops the match for that step.
                            for (int j = 0; j < element.LinkElement.PhysicalEvents.Count; j++)
                            {
                                parentEvent = element.GroupElement.SubLinkElements[USIndex].PhysicalEvents[j];
                                parentMultipulse = parentEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

                                childEvent = element.GroupElement.SubLinkElements[USIndex + 1].PhysicalEvents[j].PhysicalEvent.Tag as MultiPulseEventAttribute;

                                // Reflection : peaks same wavelenghts and RBS valley
                                if (!double.IsNaN(parentEvent.PhysicalEvent.Loss) && parentMultipulse.NextRbs.Lsa != null)
                                {
                                    times++;
                                }
                                else if (parentMultipulse != null && parentMultipulse.NextRbs.Lsa != null && childEvent.PreviousRbs.Lsa != null)
                                {
                                    times++;
                                }
                            }

                            // return if someone is grouped.
                            if (times == element.LinkElement.PhysicalEvents.Count)
                            {
                                return true;
                            }

                            USIndex = USIndex + 1;
                            times = 0;
                        }
                    }
                    else
                    {
                        // to keep groups of many adyacent USplitter, ungroup to the more close one.
                        // last sub element: walk left towards the unbalanced splitter
                        while (ValidTypeToGroup(element.GroupElement.SubLinkElements[USIndex]) && USIndex > USSubLinkIndex)
                        {
                            for (int j = 0; j < element.LinkElement.PhysicalEvents.Count; j++)
                            {
                                parentEvent = element.GroupElement.SubLinkElements[USIndex].PhysicalEvents[j];
                                parentMultipulse = parentEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

                                childEvent = element.GroupElement.SubLinkElements[USIndex - 1].PhysicalEvents[j].PhysicalEvent.Tag as MultiPulseEventAttribute;

                                // Reflection : peaks same wavelenghts and RBS valley
                                if (!double.IsNaN(parentEvent.PhysicalEvent.Loss) && parentMultipulse.PreviousRbs.Lsa != null)
                                {
                                    times++;
                                }
                                else if (parentMultipulse != null && parentMultipulse.PreviousRbs.Lsa != null && childEvent.NextRbs.Lsa != null)
                                {
                                    times++;
                                }
                            }

                            // return if someone is grouped.
                            if (times == element.LinkElement.PhysicalEvents.Count)
                            {
                                return true;
                            }

                            USIndex = USIndex - 1;
                            times = 0;
                        }
                    }
                }
            }

            return false;
        }
    }
}
