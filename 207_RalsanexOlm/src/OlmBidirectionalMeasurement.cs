/*
 * Merges an A-to-B and a B-to-A OLM measurement into one bidirectional measurement that holds link
 * elements, thresholds, link reports, per-wavelength bidirectional results and custom elements.
 * The two-measurement constructor takes metadata, thresholds and custom elements from A-to-B, then
 * adds B-to-A custom elements and their named thresholds that A-to-B lacks.
 * FillCultureDependentData walks the whole element tree to attach display data and, when a
 * validator is used, the link reports and states it computes; RemoveAllCultureDependentData nulls
 * the same tree. The ISerializationInfo, data contract and deserialization callback paths all end
 * in OnDeserialized, which swaps null collections for empty ones. Clone variants, standards and
 * status queries, and ConvertToOtdrData build derived copies or OTDR traces from this stored data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.Properties;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Threshold.Standard;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Olm
{
#pragma warning disable 1591
    /// <summary>
    /// Three serialization paths are supported: XML, data contract, and ISerializationInfo with the
    /// protected constructor and GetObjectData. Each of them ends up calling OnDeserialized to
    /// restore the non-null collection invariant.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(ModuleInformation))]
    [System.Runtime.Serialization.KnownType(typeof(ModuleInformation))]
    [System.Runtime.Serialization.DataContract(Name="OlmBidirectionalMeasurement")]
    public class OlmBidirectionalMeasurement : Measure, System.Runtime.Serialization.IDeserializationCallback
    {
        /// <summary>
        /// Stays null until FillCultureDependentData runs, because no constructor sets it. It is
        /// marked optional so that streams without it still deserialize.
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        private CultureDependentData cultureDependent;

        /// <exclude/>
        public void FillCultureDependentData()
        {
            // Builds display data and runs validation with a new validator built from Thresholds,
            // with NaN passed in the wavelength position.
            FillCultureDependentData(false, null);
        }

        /// <exclude/>
        public void FillCultureDependentData(ThresholdsValidator validatorToUse)
        {
            // A caller-supplied validator replaces the default one, so every link report and state
            // computed below comes from its configuration.
            FillCultureDependentData(false, validatorToUse);
        }

        /// <exclude/>
        public void RemoveAllCultureDependentData()
        {
            // With removeAll set, every CultureDependent reference in the tree becomes null and no
            // validator is created, so no validation runs.
            FillCultureDependentData(true, null);
        }

        /// <summary>
        /// Does a single pass over the measurement, its stored link reports, its bidirectional
        /// results, each link element with its events, Hrd and sub elements, and each sub element's
        /// Hrd. On each object it either creates fresh CultureDependentData or clears it. When a
        /// validator exists, its computed link reports and states go into that data.
        /// </summary>
        private void FillCultureDependentData(bool removeAll, ThresholdsValidator validatorToUse)
        {
            cultureDependent = removeAll ? null : new CultureDependentData(this);
            ThresholdsValidator validator = removeAll ? null : (validatorToUse == null ? new ThresholdsValidator(Thresholds, double.NaN, this, true) : validatorToUse);

            foreach (LinkReport linkReport in linkReports)
            {
                linkReport.CultureDependent = removeAll ? null : new LinkReport.CultureDependentData(linkReport);
            }
            if (validator != null)
            {
                // Reports computed by the validator replace any earlier computed set. Each one
                // then gets its own display data, because the objects are newly created and have
                // none.
                cultureDependent.LinkReports = validator.GetLinkReports(this, true);
                foreach (LinkReport linkReport in cultureDependent.LinkReports)
                {
                    linkReport.CultureDependent = new LinkReport.CultureDependentData(linkReport);
                }
            }

            foreach (BidirectionalResult result in bidirectionalResults)
            {
                result.CultureDependent = removeAll ? null : new BidirectionalResult.CultureDependentData(result);
            }

            // Each enumerated element is handled here. Sub elements of a LinkElement are visited
            // explicitly in the inner loop further down.
            foreach (BaseLinkElement element in linkElements.GetLinkElementsEnumerator(true, false))
            {
                element.CultureDependent = removeAll ? null : new BaseLinkElement.CultureDependentData(element);
                foreach (LinkReport linkReport in element.LinkReports)
                {
                    linkReport.CultureDependent = removeAll ? null : new LinkReport.CultureDependentData(linkReport);
                }
                foreach (OlmPhysicalEvent physicalEvent in element.PhysicalEvents)
                {
                    physicalEvent.CultureDependent = removeAll ? null : new OlmPhysicalEvent.CultureDependentData(physicalEvent);
                    if (physicalEvent.Deviation != null)
                    {
                        physicalEvent.Deviation.CultureDependent = removeAll ? null : new OlmPhysicalDeviation.CultureDependentData(physicalEvent.Deviation);
                    }
                }

                // Only LinkElement instances carry an Hrd and sub elements, so other
                // BaseLinkElement kinds stop after their reports and events.
                LinkElement linkElement = element as LinkElement;
                if (linkElement != null)
                {
                    if (validator != null)
                    {
                        linkElement.CultureDependent.LinkReports = validator.GetLinkReports(linkElement, true);
                        foreach (LinkReport linkReport in linkElement.CultureDependent.LinkReports)
                        {
                            linkReport.CultureDependent = new LinkReport.CultureDependentData(linkReport);
                        }
                    }

                    if (linkElement.Hrd != null)
                    {
                        // The Hrd culture data is created before the validator writes
                        // MeasureState, LossBudgetState and LinkReports into it.
                        linkElement.Hrd.CultureDependent = removeAll ? null : new Hrd.CultureDependentData(linkElement.Hrd);
                        if (validator != null)
                        {
                            linkElement.Hrd.CultureDependent.MeasureState = validator.ValidateHrd(linkElement, null, linkElement.Hrd);
                            linkElement.Hrd.CultureDependent.LossBudgetState = validator.ValidateLossBudget(linkElement, null, linkElement.Hrd);
                            // The cast to SubLinkElement picks the four-argument overload with no
                            // sub element, so the report is computed for the whole link element's
                            // Hrd.
                            linkElement.Hrd.CultureDependent.LinkReports = validator.GetLinkReports(linkElement, (SubLinkElement)null, linkElement.Hrd, true);
                            foreach (LinkReport linkReport in linkElement.Hrd.CultureDependent.LinkReports)
                            {
                                linkReport.CultureDependent = new LinkReport.CultureDependentData(linkReport);
                            }
                        }
                        if (linkElement.Hrd.OpticalFault != null)
                        {
                            linkElement.Hrd.OpticalFault.CultureDependent = removeAll ? null : new OpticalFault.CultureDependentData(linkElement.Hrd.OpticalFault);
                        }
                    }

                    foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
                    {
                        // The explicit cast selects the BaseLinkElement.CultureDependentData
                        // constructor for the sub element.
                        subLinkElement.CultureDependent = removeAll ? null : new BaseLinkElement.CultureDependentData((BaseLinkElement)subLinkElement);
                        if (validator != null)
                        {
                            subLinkElement.CultureDependent.LinkReports = validator.GetLinkReports(linkElement, subLinkElement, true);
                            foreach (LinkReport linkReport in subLinkElement.CultureDependent.LinkReports)
                            {
                                linkReport.CultureDependent = new LinkReport.CultureDependentData(linkReport);
                            }
                        }
                        if (subLinkElement.Hrd != null)
                        {
                            subLinkElement.Hrd.CultureDependent = removeAll ? null : new Hrd.CultureDependentData(subLinkElement.Hrd);
                            if (validator != null)
                            {
                                // The sub element's Hrd is validated in the context of its parent
                                // linkElement, which is passed along with the sub element.
                                subLinkElement.Hrd.CultureDependent.MeasureState = validator.ValidateHrd(linkElement, subLinkElement, subLinkElement.Hrd);
                                subLinkElement.Hrd.CultureDependent.LossBudgetState = validator.ValidateLossBudget(linkElement, subLinkElement, subLinkElement.Hrd);
                                subLinkElement.Hrd.CultureDependent.LinkReports = validator.GetLinkReports(linkElement, subLinkElement, subLinkElement.Hrd, true);
                                foreach (LinkReport linkReport in subLinkElement.Hrd.CultureDependent.LinkReports)
                                {
                                    linkReport.CultureDependent = new LinkReport.CultureDependentData(linkReport);
                                }
                            }
                            if (subLinkElement.Hrd.OpticalFault != null)
                            {
                                subLinkElement.Hrd.OpticalFault.CultureDependent = removeAll ? null : new OpticalFault.CultureDependentData(subLinkElement.Hrd.OpticalFault);
                            }
                        }

                        foreach (LinkReport linkReport in subLinkElement.LinkReports)
                        {
                            linkReport.CultureDependent = removeAll ? null : new LinkReport.CultureDependentData(linkReport);
                        }
                        foreach (OlmPhysicalEvent physicalEvent in subLinkElement.PhysicalEvents)
                        {
                            physicalEvent.CultureDependent = removeAll ? null : new OlmPhysicalEvent.CultureDependentData(physicalEvent);
                        }
                    }
                }
            }

            // The overall state is computed last, after all nested data is filled. In remove mode
            // both references are null, so nothing runs.
            if (cultureDependent != null && validator != null)
            {
                cultureDependent.MeasureState = validator.Validate(this);
            }
        }

        /// <exclude/>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public CultureDependentData CultureDependent
        {
            get { return cultureDependent; }
            set { cultureDependent = value; }
        }

        /// <summary>
        /// Holds display-oriented values for the measurement: the overall state, the formatted link
        /// length with its state, and the validator-computed link reports. Clone gives each copy
        /// its own report collection.
        /// </summary>
        [Serializable]
        [System.Xml.Serialization.XmlType(TypeName = "OlmBidirectionalMeasurementCultureDependentData")]
        [System.Runtime.Serialization.DataContract(Name="OlmBidirectionalMeasurementCultureDependentData")]
        public class CultureDependentData : ICloneable
        {
            private MeasureState measureState;
            private string linkLength = string.Empty;
            private MeasureState linkLengthState;

            private LinkReportCollection linkReports;

            /// <exclude/>
            public CultureDependentData()
            {
                // The parameterless constructor used by serializers still ensures that linkReports
                // is not null.
                linkReports = new LinkReportCollection();
            }

            /// <exclude/>
            public CultureDependentData(OlmBidirectionalMeasurement obj)
            {
                // The length is formatted through Distance once, when the data is created. A later
                // change to obj.LinkLength does not show here until the data is filled again.
                linkLength = new Distance(obj.LinkLength).ToString();
                linkReports = new LinkReportCollection();
            }

            /// <exclude/>
            public virtual object Clone()
            {
                // MemberwiseClone copies the states and the string. CloneReferenceMembers then
                // replaces the shared report collection with a copy, so the original and the clone
                // do not share it.
                CultureDependentData cdd = (CultureDependentData)MemberwiseClone();
                cdd.CloneReferenceMembers();
                return cdd;
            }

            /// <exclude/>
            protected virtual void CloneReferenceMembers()
            {
                if (linkReports != null)
                {
                    linkReports = (LinkReportCollection)linkReports.Clone();
                }
            }

            /// <exclude/>
            [System.Runtime.Serialization.DataMember(IsRequired = false)]
            public MeasureState MeasureState
            {
                get { return measureState; }
                set { measureState = value; }
            }

            /// <exclude/>
            [System.Runtime.Serialization.DataMember(IsRequired = false)]
            public string LinkLength
            {
                // Data contract deserialization skips field initializers, so the getter turns a
                // null back into an empty string. The setter does the same for null input.
                get { return (linkLength == null) ? (linkLength = string.Empty) : linkLength; }
                set { linkLength = (value == null) ? string.Empty : value; }
            }

            /// <exclude/>
            [System.Runtime.Serialization.DataMember(IsRequired = false)]
            public MeasureState LinkLengthState
            {
                get { return linkLengthState; }
                set { linkLengthState = value; }
            }

            /// <exclude/>
            [System.Xml.Serialization.XmlIgnore]
            public LinkReportCollection LinkReports
            {
                // The getter lazily creates a collection that may be missing after
                // deserialization. The setter rejects null with ArgumentNullException.
                get { return (linkReports == null) ? (linkReports = new LinkReportCollection()) : linkReports; }
                set
                {
                    if (value == null)
                    {
                        throw new ArgumentNullException();
                    }
                    linkReports = value;
                }
            }
        }
        /// <summary>
        /// NaN until the link length is set. The LinkLength property marks the value as kilometres.
        /// </summary>
        private double linkLength = double.NaN;
        private string measurementABFileName = string.Empty;
        private string measurementBAFileName = string.Empty;

        /// <summary>
        /// NonSerialized only affects field-based formatters. GetObjectData still writes this value
        /// explicitly, and the DataMember property exposes it to the data contract serializer.
        /// </summary>
        [NonSerialized]
        [System.Runtime.Serialization.OptionalField]
        private double cumulatedLossDistance = double.NaN;

        /// <exclude/>
        public OlmBidirectionalMeasurement()
        {
            // Every collection starts empty and not null. measurementAB and measurementBA stay
            // null until they are assigned.
            linkElements = new LinkElementCollection();
            thresholds = new Thresholds();
            linkReports = new LinkReportCollection();
            bidirectionalResults = new BidirectionalResultCollection();
            customElements = new CustomElementCollection();
        }

        /// <exclude/>
        public OlmBidirectionalMeasurement(OlmMeasurement measurementAB, OlmMeasurement measurementBA)
            : this()
        {
            // Both directions are required, and each null argument is reported by name.
            if (measurementAB == null)
            {
                throw new ArgumentNullException("measurementAB");
            }
            if (measurementBA == null)
            {
                throw new ArgumentNullException("measurementBA");
            }
            // The two measurements are stored by reference, not copied, so the caller and this
            // object share them.
            this.measurementAB = measurementAB;
            this.measurementBA = measurementBA;
            if (measurementAB.TestMetadata != null)
            {
                // Only the A-to-B metadata is kept. The B-to-A TestMetadata is ignored.
                TestMetadata = (TestMetadata)measurementAB.TestMetadata.Clone();
            }
            // The operator recorded at the A side of the B-to-A measurement becomes this
            // measurement's B-side operator.
            OperatorB = measurementBA.OperatorA;

            // Copy custom elements from measurements.
            customElements = (CustomElementCollection)(this.measurementAB.CustomElements.Clone());
            // Thresholds start as a copy of the A-to-B set. The B-to-A thresholds only add named
            // entries in the loop below.
            thresholds = (Thresholds)(this.measurementAB.Thresholds.Clone());

            if (this.measurementAB != null && this.measurementAB.FiberInformation != null)
            {
                FiberInformation = (FiberInformation)this.measurementAB.FiberInformation.Clone();
            }

            // A B-to-A custom element whose name and type are not found among the A-to-B elements
            // is cloned in. For it, each A-to-B OTDR threshold copies the matching named
            // thresholds from the B-to-A threshold at the same wavelength, if it lacks them. For
            // example, a connector "X" found only in B-to-A, with a B-to-A NamedConnectorLoss for
            // X at a wavelength where A-to-B has no entry, gets a cloned entry there. Elements
            // that already exist in A-to-B take no thresholds from B-to-A.
            foreach (CustomElement element in this.measurementBA.CustomElements)
            {
                CustomElement thisElement = customElements.Find(element.Name, element.Type);
                if (thisElement == null)
                {
                    customElements.Add((CustomElement)element.Clone());

                    // Only wavelengths present in this object's thresholds, which come from
                    // A-to-B, are visited. Thresholds at wavelengths found only in B-to-A are not
                    // merged.
                    foreach (BasicThreshold threshold in thresholds.Otdr)
                    {
                        BasicThreshold otherThreshold = this.measurementBA.Thresholds.Otdr.FindByWavelength(threshold.Wavelength);
                        if (otherThreshold != null)
                        {
                            switch (element.Type)
                            {
                                // A splice only carries a named loss threshold, while a connector
                                // brings both loss and reflectance below. Other element types are
                                // added with no thresholds merged.
                                case LinkElementType.Splice:
                                    Ralsanex.Kernos.Threshold.ThresholdValue otherSplice = otherThreshold.NamedSpliceLoss.FindThreshold(element.Name);
                                    if (otherSplice != null && threshold.NamedSpliceLoss.FindThreshold(element.Name) == null)
                                    {
                                        // The value is cloned, so the merged threshold does not
                                        // share its object with the B-to-A measurement.
                                        NamedThreshold thr = new NamedThreshold() { Name = element.Name, Value = (Ralsanex.Kernos.Threshold.ThresholdValue)otherSplice.Clone() };
                                        threshold.NamedSpliceLoss.Add(thr);
                                    }
                                    break;

                                case LinkElementType.Connector:
                                    Ralsanex.Kernos.Threshold.ThresholdValue otherConn = otherThreshold.NamedConnectorLoss.FindThreshold(element.Name);
                                    if (otherConn != null && threshold.NamedConnectorLoss.FindThreshold(element.Name) == null)
                                    {
                                        NamedThreshold thr = new NamedThreshold() { Name = element.Name, Value = (Ralsanex.Kernos.Threshold.ThresholdValue)otherConn.Clone() };
                                        threshold.NamedConnectorLoss.Add(thr);
                                    }
                                    Ralsanex.Kernos.Threshold.ThresholdValue otherRefl = otherThreshold.NamedReflectance.FindThreshold(element.Name);
                                    if (otherRefl != null && threshold.NamedReflectance.FindThreshold(element.Name) == null)
                                    {
                                        NamedThreshold thr = new NamedThreshold() { Name = element.Name, Value = (Ralsanex.Kernos.Threshold.ThresholdValue)otherRefl.Clone() };
                                        threshold.NamedReflectance.Add(thr);
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <exclude/>
        [CLSCompliant(false)]
        protected OlmBidirectionalMeasurement(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Reads stop at the first missing entry. Field initializers have already run, so later
            // numeric fields keep NaN, file names keep empty strings, and collections stay null
            // until OnDeserialized. For example, a stream with no "linkLength" leaves every field
            // at its initial value.
            try
            {
                linkLength = info.GetDouble("linkLength");
                linkElements = (LinkElementCollection)info.GetValue("linkElements", typeof(LinkElementCollection));
                measurementAB = (OlmMeasurement)info.GetValue("measurementAB", typeof(OlmMeasurement));
                measurementBA = (OlmMeasurement)info.GetValue("measurementBA", typeof(OlmMeasurement));
                thresholds = (Thresholds)info.GetValue("thresholds", typeof(Thresholds));
                linkReports = (LinkReportCollection)info.GetValue("linkReports", typeof(LinkReportCollection));
                bidirectionalResults = (BidirectionalResultCollection)info.GetValue("bidirectionalResults", typeof(BidirectionalResultCollection));
                customElements = (CustomElementCollection)info.GetValue("customElements", typeof(CustomElementCollection));
                measurementABFileName = info.GetString("measurementABFileName");
                measurementBAFileName = info.GetString("measurementBAFileName");
                cumulatedLossDistance = info.GetDouble("cumulatedLossDistance");
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }
            // Called explicitly so that null collections are replaced before the threshold check
            // below reads thresholds.Otdr.
            OnDeserialized(context);

            // Without OTDR thresholds and monitoring thresholds, the thresholds are disabled.
            if (thresholds != null && !thresholds.Otdr.AreThresholdsPresent && thresholds.Monitoring == null)
            {
                thresholds.Enabled = false;
            }
        }

        /// <exclude/>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Keys written here must match the names read in the deserialization constructor. A
            // renamed key makes that constructor stop early and drop the fields that follow it.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Base data is written first, matching the base(info, context) call in the
            // constructor.
            base.GetObjectData(info, context);

            info.AddValue("linkLength", linkLength);
            info.AddValue("linkElements", linkElements);
            info.AddValue("measurementAB", measurementAB);
            info.AddValue("measurementBA", measurementBA);
            info.AddValue("thresholds", thresholds);
            info.AddValue("linkReports", linkReports);
            info.AddValue("bidirectionalResults", bidirectionalResults);
            info.AddValue("customElements", customElements);
            info.AddValue("measurementABFileName", measurementABFileName);
            info.AddValue("measurementBAFileName", measurementBAFileName);
            info.AddValue("cumulatedLossDistance", cumulatedLossDistance);
        }

        /// <exclude/>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.Serialization.OnDeserializing]
        internal void OnDeserializing(System.Runtime.Serialization.StreamingContext context)
        {
            // Data contract deserialization skips field initializers. Resetting linkLength here
            // means a stream without LinkLength yields NaN rather than 0.
            linkLength = double.NaN;
        }

        /// <exclude/>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            // IDeserializationCallback entry point. It reuses the same null repair with an empty
            // streaming context.
            OnDeserialized(new System.Runtime.Serialization.StreamingContext());
        }

        /// <exclude/>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.Serialization.OnDeserialized]
        internal void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            // Restores the rule that every collection and both file names are not null.
            // measurementAB, measurementBA and cultureDependent may still be null. It only
            // replaces nulls, so calling it more than once has no further effect.
            if (linkElements == null)
            {
                linkElements = new LinkElementCollection();
            }
            if (thresholds == null)
            {
                thresholds = new Thresholds();
            }
            if (linkReports == null)
            {
                linkReports = new LinkReportCollection();
            }
            if (bidirectionalResults == null)
            {
                bidirectionalResults = new BidirectionalResultCollection();
            }
            if (customElements == null)
            {
                customElements = new CustomElementCollection();
            }
            if (measurementABFileName == null)
            {
                measurementABFileName = string.Empty;
            }
            if (measurementBAFileName == null)
            {
                measurementBAFileName = string.Empty;
            }
        }

        /// <summary>
        /// With clean set, the culture data is dropped. Otherwise it is deep-cloned, so the copy's
        /// display data and reports are independent.
        /// </summary>
        private void CloneCultureDependent(bool clean)
        {
            if (cultureDependent != null)
            {
                cultureDependent = clean ? null : (CultureDependentData)cultureDependent.Clone();
            }
        }

        /// <exclude/>
        protected override void CloneReferenceMembers()
        {
            // A normal clone keeps all content, including link elements, reports and results.
            CloneReferenceMembers(false);
        }

        /// <summary>
        /// Base members are cloned first. With clean set, link elements, link reports and
        /// bidirectional results become empty collections and culture data is dropped, while
        /// thresholds, custom elements and both sub measurements are still deep-cloned.
        /// </summary>
        private void CloneReferenceMembers(bool clean)
        {
            base.CloneReferenceMembers();
            this.CloneCultureDependent(clean);

            if (linkElements != null)
            {
                linkElements = clean ? new LinkElementCollection() : (LinkElementCollection)linkElements.Clone();
            }
            if (measurementAB != null)
            {
                measurementAB = (OlmMeasurement)measurementAB.Clone();
            }
            if (measurementBA != null)
            {
                measurementBA = (OlmMeasurement)measurementBA.Clone();
            }
            if (thresholds != null)
            {
                thresholds = (Thresholds)thresholds.Clone();
            }
            if (linkReports != null)
            {
                linkReports = clean ? new LinkReportCollection() : (LinkReportCollection)linkReports.Clone();
            }
            if (bidirectionalResults != null)
            {
                bidirectionalResults = clean ? new BidirectionalResultCollection() : (BidirectionalResultCollection)bidirectionalResults.Clone();
            }
            if (customElements != null)
            {
                customElements = (CustomElementCollection)customElements.Clone();
            }
        }

        /// <exclude/>
        public OlmBidirectionalMeasurement CloneAndClean()
        {
            OlmBidirectionalMeasurement clone = (OlmBidirectionalMeasurement)MemberwiseClone();
            clone.CloneReferenceMembers(true);
            clone.LinkLength = Double.NaN;
            clone.State = MeasureState.Pass;
            clone.DateTime = DateTime.UtcNow;
            clone.Duration = TimeSpan.Zero;
            clone.SoftwareVersions.Clear();
            clone.UnitA = null;
            clone.UnitB = null;
            clone.measurementAB = clone.measurementAB.CloneAndClean();
            clone.measurementBA = clone.measurementBA.CloneAndClean();
            return clone;
        }

        /// <exclude/>
        public OlmBidirectionalMeasurement CloneOnlyResults()
        {
            // The sub measurements are detached before CloneReferenceMembers so they are not
            // deep-cloned in full. Each one is then replaced by its own CloneOnlyResults copy.
            OlmBidirectionalMeasurement clone = (OlmBidirectionalMeasurement)MemberwiseClone();
            OlmMeasurement clonMeasurementAB = clone.MeasurementAB;
            OlmMeasurement clonMeasurementBA = clone.MeasurementBA;
            clone.MeasurementAB = null;
            clone.MeasurementBA = null;
            clone.CloneReferenceMembers();
            if (clonMeasurementAB != null)
            {
                clone.MeasurementAB = clonMeasurementAB.CloneOnlyResults();
            }
            if (clonMeasurementBA != null)
            {
                clone.MeasurementBA = clonMeasurementBA.CloneOnlyResults();
            }

            // Multi-pulse data is stripped from every physical event in the cloned link elements,
            // which leaves the original measurement's events unchanged.
            foreach (BaseLinkElement element in clone.LinkElements.GetLinkElementsEnumerator(true))
            {
                foreach (OlmPhysicalEvent physicalEvent in element.PhysicalEvents)
                {
                    physicalEvent.MultiPulseData = null;
                }
            }

            return clone;
        }

        /// <exclude/>
        [Unit(Ralsanex.Kernos.Unit.km)]
        [System.Runtime.Serialization.DataMember(IsRequired=false)]
        public double LinkLength
        {
            // In kilometres. A value of NaN means the length is not known, which is also what
            // CloneAndClean and deserialization produce.
            get { return linkLength; }
            set { linkLength = value; }
        }

        /// <exclude/>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public LinkElementCollection LinkElements
        {
            // The setter rejects null, so LinkElements is never null once the object is built or
            // deserialized.
            get { return linkElements; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                linkElements = value;
            }
        }
        private LinkElementCollection linkElements;

        /// <exclude/>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public OlmMeasurement MeasurementAB
        {
            // May be null after the parameterless constructor. CloneOnlyResults sets it to null
            // for a short time on purpose.
            get { return measurementAB; }
            set { measurementAB = value; }
        }
        private OlmMeasurement measurementAB;

        /// <exclude/>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public OlmMeasurement MeasurementBA
        {
            get { return measurementBA; }
            set { measurementBA = value; }
        }
        private OlmMeasurement measurementBA;

        /// <exclude/>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public Thresholds Thresholds
        {
            // The setter rejects null. Code such as GetApplicableStandardsNames reads
            // Thresholds.Otdr with no null check.
            get { return thresholds; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                thresholds = value;
            }
        }
        private Thresholds thresholds;

        /// <exclude/>
        [System.Xml.Serialization.XmlIgnore]
        public LinkReportCollection LinkReports
        {
            // This property is ignored by XML, which reads and writes the collection through
            // XmlLinkReports instead.
            get { return linkReports; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                linkReports = value;
            }
        }

        /// <exclude/>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.Serialization.DataMember(Name = "LinkReports")]
        [System.Xml.Serialization.XmlArray("LinkReports")]
        [System.Xml.Serialization.XmlArrayItem("LinkReport")]
        public LinkReportCollection XmlLinkReports
        {
            // Each read builds a new collection from linkReports. On write, a null or empty value
            // is ignored, so the existing collection stays. A non-empty list goes through
            // CreateTypedCollection and the null-checking LinkReports setter.
            get { return new LinkReportCollection(linkReports, true); }
            set { if (value != null && value.Count > 0) this.LinkReports = LinkReportCollection.CreateTypedCollection(value); }
        }
        /// <summary>
        /// Null here, but every constructor and OnDeserialized assign a collection.
        /// </summary>
        private LinkReportCollection linkReports = null;

        /// <exclude/>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public BidirectionalResultCollection BidirectionalResults
        {
            // The setter rejects null. Each result supplies a wavelength, loss and ORL for
            // ConvertToOtdrData and WavelengthsResults.
            get { return bidirectionalResults; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                bidirectionalResults = value;
            }
        }
        private BidirectionalResultCollection bidirectionalResults;

        /// <exclude/>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public CustomElementCollection CustomElements
        {
            get { return customElements; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                customElements = value;
            }
        }
        private CustomElementCollection customElements;

        /// <exclude/>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string MeasurementABFileName
        {
            get { return measurementABFileName; }
            // Both null and empty input are stored as an empty string, so the getter never returns
            // null.
            set { measurementABFileName = string.IsNullOrEmpty(value) ? string.Empty : value; }
        }

        /// <exclude/>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string MeasurementBAFileName
        {
            get { return measurementBAFileName; }
            set { measurementBAFileName = string.IsNullOrEmpty(value) ? string.Empty : value; }
        }

        /// <exclude/>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public double CumulatedLossDistance
        {
            get { return cumulatedLossDistance; }
            set { cumulatedLossDistance = value; }
        }

        /// <summary>
        /// This prefix marks the product version entry inside SoftwareVersions.
        /// </summary>
        private const string PRODUCT_VERSION_NAME = "OlmInstallKit:";

        /// <exclude/>
        public AssemblyInformation GetProductVersion()
        {
            // Returns a clone of the first entry whose name starts with the prefix, with the
            // prefix removed, or null if there is none. For example, "OlmInstallKit:Suite" comes
            // back as "Suite", and the stored entry keeps its prefix.
            foreach (AssemblyInformation info in SoftwareVersions)
            {
                if (info.AssemblyName.StartsWith(PRODUCT_VERSION_NAME))
                {
                    // Create artificially to be consistent with others.
                    AssemblyInformation productInfo = (AssemblyInformation)info.Clone();
                    productInfo.AssemblyName = info.AssemblyName.Remove(0, PRODUCT_VERSION_NAME.Length);
                    return productInfo;
                }
            }
            return null;
        }

        /// <exclude/>
        public void SetProductVersion(AssemblyInformation assemblyInfo)
        {
            // Every entry with the prefix is updated, not just the first one. When none exists,
            // the passed object itself gets the prefix and is added, so the caller's instance is
            // changed and kept by reference. For example, passing "Suite" stores
            // "OlmInstallKit:Suite".
            bool found = false;
            foreach (AssemblyInformation info in SoftwareVersions)
            {
                if (info.AssemblyName.StartsWith(PRODUCT_VERSION_NAME))
                {
                    info.FileVersion = assemblyInfo.FileVersion;
                    info.AssemblyName = PRODUCT_VERSION_NAME + assemblyInfo.AssemblyName;
                    found = true;
                }
            }
            if (!found)
            {
                assemblyInfo.AssemblyName = PRODUCT_VERSION_NAME + assemblyInfo.AssemblyName;
                SoftwareVersions.Add(assemblyInfo);
            }
        }

        /// <exclude/>
        public void PerformDataSync()
        {
            // Delegates to the OlmMeasurement helper, passing this object's custom elements,
            // thresholds and link elements.
            OlmMeasurement.PerformDataSync(customElements, thresholds, linkElements);
        }

        /// <exclude/>
        public static LocationsDirection GetBidirectionalDirection(OlmPhysicalEvent olmEvent)
        {
            // The result is Unspecified when the event is not bidirectional or its combined loss
            // is NaN. If only the A-to-B loss is NaN, the loss came from B-to-A, so the result is
            // BToA, and the reverse gives AToB. When both losses are present, the result is
            // Unspecified.
            BidirectionalPhysicalEvent pEvent = olmEvent.PhysicalEvent as BidirectionalPhysicalEvent;
            if (pEvent == null || double.IsNaN(pEvent.Loss))
            {
                return LocationsDirection.Unspecified;
            }
            else
            {
                if (double.IsNaN(pEvent.EventAB.Loss))
                {
                    return LocationsDirection.BToA;
                }
                if (double.IsNaN(pEvent.EventBA.Loss))
                {
                    return LocationsDirection.AToB;
                }
                return LocationsDirection.Unspecified;
            }
        }

        /// <exclude/>
        public List<string> GetApplicableStandardsNames()
        {
            List<string> ret = new List<string>();
            List<Wavelength> wavelengths = new List<Wavelength>();
            if (measurementAB != null)
            {
                foreach (double result in measurementAB.WavelengthsResults)
                {
                    wavelengths.Add(result);
                }
            }
            Wavelength[] wavelengthsArray = wavelengths.ToArray();
            Ralsanex.Otdr.FiberTypes fiberType = Ralsanex.Otdr.FiberTypes.Unspecified;

            // A fiber type is resolved only if an any-wavelength OTDR threshold or a named
            // standard exists. An Unspecified or Ano type is replaced by B1P3 or B2P3, chosen by
            // whether the first wavelength is single-mode.
            if (this.Thresholds.Otdr.FindByWavelength(Wavelength.Any.Value) != null || this.Thresholds.Names.Length != 0)
            {
                fiberType = this.MeasurementAB.FiberTypes;
                if (fiberType == Ralsanex.Otdr.FiberTypes.Unspecified || fiberType == Ralsanex.Otdr.FiberTypes.Ano)
                {
                    if (wavelengthsArray.Length > 0 && !double.IsNaN(wavelengthsArray[0]))
                    {
                        fiberType = Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(wavelengthsArray[0]) ? Ralsanex.Otdr.FiberTypes.B1P3 : Ralsanex.Otdr.FiberTypes.B2P3;
                    }
                }
            }

            // The loop variable is unused. The body runs once per wavelength only to require at
            // least one wavelength, and Contains keeps the names unique.
            foreach (double _ in wavelengthsArray)
            {
                // "CUSTOM" comes first whenever thresholds are enabled, ahead of the standard
                // names.
                if (this.Thresholds != null && this.Thresholds.Enabled && !ret.Contains("CUSTOM"))
                {
                    ret.Add("CUSTOM");
                }
                foreach (string name in this.Thresholds.Names)
                {
                    bool applicable = false;
                    // Names not found in the repository are skipped. Applicability is tested
                    // against all wavelengths at once with the resolved fiber type.
                    Standard standard = StandardsRepository.Instance.FindStandardByKey(name);
                    if (standard != null)
                    {
                        applicable = standard.Values.IsAnyApplicable(fiberType, wavelengthsArray, true);
                    }

                    if (applicable && !ret.Contains(name))
                    {
                        ret.Add(name);
                    }
                }
            }

            return ret;
        }

        /// <exclude/>
        public Dictionary<string, MeasureState> GetDetailedStatus()
        {
            // For each A-to-B wavelength, a full clone is validated: first the custom thresholds
            // with standard names cleared, then each applicable standard with the OTDR thresholds
            // removed. Results merge across wavelengths: a Fail is final, and a later Pass or Fail
            // replaces any other earlier state. For example, Pass at the first wavelength and Fail
            // at the second gives Fail.
            Dictionary<string, MeasureState> ret = new Dictionary<string, MeasureState>();
            List<Wavelength> wavelengths = new List<Wavelength>();
            if (measurementAB != null)
            {
                foreach (double result in measurementAB.WavelengthsResults)
                {
                    wavelengths.Add(result);
                }
            }
            Wavelength[] wavelengthsArray = wavelengths.ToArray();
            foreach (Wavelength wav in wavelengthsArray)
            {
                OlmBidirectionalMeasurement clone = (OlmBidirectionalMeasurement)this.Clone();

                // Backup the multi-thresholds as  we don't want them to be involved in the name thresholds check.
                string[] tempNames = (string[])clone.Thresholds.Names.Clone();

                // Validate the threshold setup first.
                if (this.Thresholds != null && this.Thresholds.Enabled)
                {
                    // Clearing the names on the clone keeps the standards out of the custom check.
                    // This object's thresholds are not touched.
                    clone.Thresholds.Names = new string[0];
                    ThresholdsValidator validator = new ThresholdsValidator(clone.Thresholds, wav, clone, true);
                    if (!ret.ContainsKey("CUSTOM"))
                    {
                        ret.Add("CUSTOM", validator.GetValidator(string.Empty, wav).Validate());
                    }
                    else if (ret["CUSTOM"] != MeasureState.Fail)
                    {
                        MeasureState newState = validator.GetValidator(string.Empty, wav).Validate();
                        if (newState == MeasureState.Fail || newState == MeasureState.Pass)
                        {
                            ret["CUSTOM"] = newState;
                        }
                    }
                }
                // The names are restored and the OTDR thresholds emptied on the clone, so each
                // standard is validated without the custom OTDR thresholds.
                clone.Thresholds.Names = tempNames;
                clone.Thresholds.Otdr = new BasicThresholdCollection();
                foreach (string name in this.Thresholds.Names)
                {
                    ThresholdsValidator validator = new ThresholdsValidator(clone.Thresholds, wav, clone, true);

                    // An Unspecified A-to-B fiber type is derived from the current wavelength. Any
                    // other type, Ano included, is used as it is.
                    Ralsanex.Otdr.FiberTypes fiberType = this.MeasurementAB.FiberTypes == Ralsanex.Otdr.FiberTypes.Unspecified
                        ? Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(wav) ? Ralsanex.Otdr.FiberTypes.B1P3 : Ralsanex.Otdr.FiberTypes.B2P3 : this.MeasurementAB.FiberTypes;

                    bool applicable = false;
                    Standard standard = StandardsRepository.Instance.FindStandardByKey(name);
                    if (standard != null)
                    {
                        // Applicability is tested against the whole wavelength array, not just
                        // wav, so a standard gets a state at every wavelength once any wavelength
                        // applies.
                        applicable = standard.Values.IsAnyApplicable(fiberType, wavelengthsArray, true);
                    }
                    if (applicable)
                    {
                        if (!ret.ContainsKey(name))
                        {
                            ret.Add(name, validator.GetValidator(name, wav).Validate());
                        }
                        else if (ret[name] != MeasureState.Fail)
                        {
                            MeasureState newState = validator.GetValidator(name, wav).Validate();
                            if (newState == MeasureState.Fail || newState == MeasureState.Pass)
                            {
                                ret[name] = newState;
                            }
                        }
                    }
                }
            }
            // The merged dictionary is returned in the order produced by
            // OlmData.SortDetailedStatus.
            return OlmData.SortDetailedStatus(ret);
        }

        /// <exclude/>
        public OtdrData ConvertToOtdrData()
        {
            // A trace index of -1 converts every reporting trace, and the source is chosen by the
            // default direction.
            return ConvertToOtdrData(-1);
        }

        /// <exclude/>
        public OtdrData ConvertToOtdrData(LocationsDirection direction)
        {
            return ConvertToOtdrData(-1, direction);
        }

        /// <exclude/>
        public OtdrData ConvertToOtdrData(int traceIndex)
        {
            // With Unspecified direction, the A-to-B measurement is the source.
            return ConvertToOtdrData(traceIndex, LocationsDirection.Unspecified);
        }

        /// <exclude/>
        public OtdrData ConvertToOtdrData(int traceIndex, LocationsDirection direction)
        {
            // BToA takes the B-to-A measurement. AToB and Unspecified both take A-to-B. A missing
            // measurement or one with no reporting traces throws ArgumentException.
            OlmMeasurement measurement;
            if (direction == LocationsDirection.BToA)
            {
                if (measurementBA == null)
                {
                    throw new ArgumentException("No B->A measurement.");
                }
                if (measurementBA.ReportingTraces.Count == 0)
                {
                    throw new ArgumentException("There is no reporting traces to convert iOLM to OTDR.");
                }
                measurement = measurementBA;
            }
            else
            {
                if (measurementAB == null)
                {
                    throw new ArgumentException("No A->B measurement.");
                }
                if (measurementAB.ReportingTraces.Count == 0)
                {
                    throw new ArgumentException("There is no reporting traces to convert iOLM to OTDR.");
                }
                measurement = measurementAB;
            }

            OtdrData otdr = new OtdrData();

            SinglePulseTraceCollection tracesToCopy;
            // A non-negative index copies one trace and a negative index copies all of them. Both
            // paths clone, so later edits do not reach the measurement's own traces.
            if (traceIndex >= 0)
            {
                tracesToCopy = new SinglePulseTraceCollection();
                tracesToCopy.Add((SinglePulseTrace)measurement.ReportingTraces[traceIndex].Clone());
            }
            else
            {
                tracesToCopy = (SinglePulseTraceCollection)measurement.ReportingTraces.Clone();
            }
            foreach (SinglePulseTrace trace in tracesToCopy)
            {
                trace.Permissions = TracePermission.None;
                if (CableInformation != null)
                {
                    trace.CableInformation = (CableInformation)CableInformation.Clone();
                }
                // The custom ID lists are cloned with no null check, so they must be set on this
                // measurement.
                trace.CustomIDConfigurationList = (CustomIDConfigurationCollection)CustomIDConfigurationList.Clone();
                trace.CustomIDList = (CustomIDCollection)CustomIDList.Clone();

                if (FiberInformation != null)
                {
                    trace.FiberInformation = (FiberInformation)FiberInformation.Clone();
                    // The fiber information on the copy takes the requested direction, which may
                    // be Unspecified.
                    trace.FiberInformation.LocationsDirection = direction;
                }

                // The resource prefix goes in front of the trace's own comment. An empty comment
                // is filled from the job comment with the prefix, or from the prefix alone. For
                // example, an empty trace comment and a job comment "Span 4" give the prefix
                // followed by " Span 4".
                if (!string.IsNullOrEmpty(trace.Comment))
                {
                    trace.Comment = string.Format("{0} {1}", Resources.OtdrAnalysisComment, trace.Comment);
                }
                if (JobInformation == null)
                {
                    trace.JobInformation = new JobInformation();
                    if (string.IsNullOrEmpty(trace.Comment))
                    {
                        trace.Comment = Resources.OtdrAnalysisComment;
                    }
                }
                else
                {
                    trace.JobInformation = (JobInformation)JobInformation.Clone();
                    if (string.IsNullOrEmpty(trace.Comment))
                    {
                        trace.Comment = string.IsNullOrEmpty(trace.JobInformation.Comment) ? Resources.OtdrAnalysisComment : string.Format("{0} {1}", Resources.OtdrAnalysisComment, trace.JobInformation.Comment);
                    }
                }
                if (LocationInformation != null)
                {
                    trace.LocationInformation = (LocationInformation)LocationInformation.Clone();
                }
                // Custom ID values with these names are matched without regard to case and only
                // fill fields that are empty or missing, creating the cable or fiber object when
                // needed. Values already copied from this measurement take priority. Empty IDs are
                // skipped.
                foreach (CustomID cid in trace.CustomIDList)
                {
                    if (!string.IsNullOrEmpty(cid.Value))
                    {
                        if (cid.Name.Equals("Cable ID", StringComparison.OrdinalIgnoreCase))
                        {
                            if (trace.CableInformation == null)
                            {
                                trace.CableInformation = new CableInformation() { Id = cid.Value };
                            }
                            else if (string.IsNullOrEmpty(trace.CableInformation.Id))
                            {
                                trace.CableInformation.Id = cid.Value;
                            }
                        }
                        else if (cid.Name.Equals("Fiber ID", StringComparison.OrdinalIgnoreCase))
                        {
                            if (trace.FiberInformation == null)
                            {
                                trace.FiberInformation = new FiberInformation() { Id = cid.Value };
                            }
                            else if (string.IsNullOrEmpty(trace.FiberInformation.Id))
                            {
                                trace.FiberInformation.Id = cid.Value;
                            }
                        }
                        else if (cid.Name.Equals("Location", StringComparison.OrdinalIgnoreCase) || cid.Name.Equals("Location A", StringComparison.OrdinalIgnoreCase))
                        {
                            if (trace.FiberInformation == null)
                            {
                                trace.FiberInformation = new FiberInformation() { LocationA = cid.Value };
                            }
                            else if (string.IsNullOrEmpty(trace.FiberInformation.LocationA))
                            {
                                trace.FiberInformation.LocationA = cid.Value;
                            }
                        }
                        else if (cid.Name.Equals("Location B", StringComparison.OrdinalIgnoreCase))
                        {
                            if (trace.FiberInformation == null)
                            {
                                trace.FiberInformation = new FiberInformation() { LocationB = cid.Value };
                            }
                            else if (string.IsNullOrEmpty(trace.FiberInformation.LocationB))
                            {
                                trace.FiberInformation.LocationB = cid.Value;
                            }
                        }
                    }
                }

                trace.OperatorA = OperatorA;
                trace.OperatorB = OperatorB;
                if (PathInformation != null)
                {
                    trace.PathInformation = (PathInformation)PathInformation.Clone();
                }
                // Each software version is cloned and merged into the trace's list through
                // UpdateAssemblyInformation.
                foreach (AssemblyInformation info in SoftwareVersions)
                {
                    trace.SoftwareVersions.UpdateAssemblyInformation((AssemblyInformation)info.Clone());
                }
                if (measurement.UnitA != null)
                {
                    trace.UnitA = (UnitInformation)measurement.UnitA.Clone();
                    // " (iOLM)" is appended only when the model name lacks "iOLM", so converting
                    // again does not add a second tag. UnitB is copied without a tag.
                    if (trace.UnitA.ModelName.IndexOf("iOLM") == -1)
                    {
                        trace.UnitA.ModelName = trace.UnitA.ModelName + " (iOLM)";
                    }
                }
                if (measurement.UnitB != null)
                {
                    trace.UnitB = (UnitInformation)measurement.UnitB.Clone();
                }

                // Fiber characteristics come from the OTDR parameters rebuilt for this trace's
                // wavelength.
                OtdrParameters otdrParams = measurement.OtdrParameters.CreateForWavelength(trace.Wavelength);
                trace.PhysicalFiberCharacteristics = otdrParams.PhysicalFiberCharacteristics;
                trace.ChannelName = measurement.ChannelName;

                // OLM Standards
                Ralsanex.Otdr.FiberTypes fiberType = (TestConfigurationConverter.AreExtraFiberTypesPresent(this) ||
                    ThresholdsValidator.IsThresholdsContainStandards(this.Thresholds)) ? measurement.FiberTypes : Ralsanex.Otdr.FiberTypes.Unspecified;
                // Ano is resolved to B1P3 or B2P3 by whether the trace wavelength is single-mode,
                // unless that wavelength is NaN.
                if (fiberType == Ralsanex.Otdr.FiberTypes.Ano && !double.IsNaN(trace.Wavelength))
                {
                    fiberType = Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(trace.Wavelength) ? Ralsanex.Otdr.FiberTypes.B1P3 : Ralsanex.Otdr.FiberTypes.B2P3;
                }

                // Stays true only if every threshold found, the wavelength-specific one and the
                // any-wavelength one, has the fiber-attenuation-in-dynamic-loss-budget flag
                // loaded.
                bool updateIncludeFiberAttn = true;
                BasicThreshold thresh = this.Thresholds.Otdr.FindByWavelength(trace.Wavelength, fiberType);
                if (thresh != null && !thresh.IsIncludeFiberAttenuationInDynamicLossBudgetLoaded)
                {
                    updateIncludeFiberAttn = false;
                }
                BasicThreshold dependent = this.Thresholds.Otdr.FindByWavelength(Wavelength.Any, fiberType);
                if (dependent != null)
                {
                    if (!dependent.IsIncludeFiberAttenuationInDynamicLossBudgetLoaded)
                    {
                        updateIncludeFiberAttn = false;
                    }
                    if (thresh != null)
                    {
                        thresh = (BasicThreshold)((OtdrThreshold)thresh).Clone();
                        thresh.Combine(dependent, true);
                    }
                    else
                    {
                        thresh = dependent;
                    }
                }
                if (thresh != null)
                {
                    // With thresholds disabled, the trace gets an empty BasicThreshold. The
                    // wavelength, fiber type and default values below are still applied.
                    if (this.Thresholds.Enabled)
                    {
                        trace.Thresholds = (BasicThreshold)((OtdrThreshold)thresh).Clone();
                    }
                    else
                    {
                        trace.Thresholds = new BasicThreshold();
                    }
                    trace.Thresholds.Wavelength = trace.Wavelength;
                    trace.Thresholds.FiberTypes = measurement.FiberTypes;

                    // A missing attenuation threshold or one with a NaN fail value is replaced by
                    // a non-applicable default. An existing one is only marked non-applicable when
                    // the flag check above failed.
                    if (trace.Thresholds.FiberSectionAttenuation == null || double.IsNaN(trace.Thresholds.FiberSectionAttenuation.Fail))
                    {
                        trace.Thresholds.FiberSectionAttenuation = new Ralsanex.Kernos.Threshold.ThresholdValue();
                        trace.Thresholds.FiberSectionAttenuation.Applicable = false;
                        trace.Thresholds.FiberSectionAttenuation.Fail = 0.0004;
                    }
                    else if (updateIncludeFiberAttn == false)
                    {
                        trace.Thresholds.FiberSectionAttenuation.Applicable = false;
                    }

                    // Unlike attenuation, a null span loss threshold stays null. Only one with a
                    // NaN fail value gets a non-applicable default chosen by single-mode.
                    if (trace.Thresholds.MaximumSpanLoss != null && double.IsNaN(trace.Thresholds.MaximumSpanLoss.Fail))
                    {
                        trace.Thresholds.MaximumSpanLoss = new Ralsanex.Kernos.Threshold.ThresholdValue();
                        trace.Thresholds.MaximumSpanLoss.Applicable = false;
                        trace.Thresholds.MaximumSpanLoss.Fail = Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(((OtdrThreshold)trace.Thresholds).Wavelength) ? 20 : 12;
                    }

                    Ralsanex.Kernos.Threshold.ThresholdValue min;
                    Ralsanex.Kernos.Threshold.ThresholdValue max;
                    // Span length limits come from this measurement's thresholds, not from the
                    // combined trace threshold, and they are set even when thresholds are
                    // disabled.
                    this.Thresholds.GetUsedLinkLengthThresholds(null, this, out min, out max);
                    trace.Thresholds.MinimumSpanLength = min;
                    trace.Thresholds.MaximumSpanLength = max;
                }

                // A NaN launch fiber length is written as 0.
                if (!double.IsNaN(measurement.LaunchFiberLength))
                {
                    trace.LaunchFiberLength = measurement.LaunchFiberLength;
                }
                else
                {
                    trace.LaunchFiberLength = 0;
                }

                // OTDR events are rebuilt from this object's link elements for the chosen
                // direction. The span length is then set from LinkLength.
                measurement.UpdateOtdrEventsInternal(trace, true, linkElements, true, direction);
                trace.SpansLength = LinkLength;

                foreach (BidirectionalResult result in bidirectionalResults)
                {
                    // A result matches on the nominal or the exact wavelength. If several results
                    // match, the last one wins.
                    if (Wavelength.Equals((Wavelength)result.Wavelength, (Wavelength)trace.Wavelength) || Wavelength.Equals((Wavelength)result.Wavelength, (Wavelength)trace.ExactWavelength))
                    {
                        trace.SpansLoss = result.Loss;
                        trace.SpansOrl = result.Orl;
                    }
                }

                otdr.SinglePulseTraces.Add(trace);
            }

            return otdr;
        }

        /// <exclude/>
        public double[] WavelengthsResults
        {
            get
            {
                // Follows the order of BidirectionalResults. These can differ from the A-to-B
                // wavelengths used by the status methods.
                List<double> results = new List<double>();
                foreach (BidirectionalResult result in BidirectionalResults)
                {
                    results.Add(result.Wavelength);
                }
                return results.ToArray();
            }
        }
    }
#pragma warning restore 1591
}
