/*
 * Holds one element's display data for the link view. The parameterless constructor creates the
 * sub-element list, order, position, diagnostics and loss data, and sets status and type to
 * Unknown. The second constructor also requires a measurement pair that has a primary measurement,
 * and records the source LinkElement. SubElements, Order, Position and PreviousFiberSectionLength
 * store a fresh default instance when assigned null. Index reads Z of Order, and SplitterRatio
 * pushes accepted values down to the current sub-elements.
 */
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    /// <inheritdoc/>
    public class OlmLinkElement : IElement, IBaseElement
    {
        /// <summary>
        /// Created by the constructor and guarded by the SubElements setter, so ContainSubElement
        /// and the SplitterRatio setter can use it without a null check.
        /// </summary>
        List<ISubElement> subElements;
        ElementOrder order;
        /// <summary>
        /// Starts at 0 and changes only through the SplitterRatio setter's range check.
        /// </summary>
        int splitterRatio;
        DataEntity position;
        /// <summary>
        /// Not set by either constructor, so it stays null until PreviousFiberSectionLength is
        /// assigned.
        /// </summary>
        DataEntity previousFiberSectionLength;
        public ElementLocation ElementLocation { get; set; }
        public SpanInfo SpanInfo { get; set; }
        public MeasurementPair MeasurementPair { get; }
        public LinkElement OriginalLinkElement { get; }
        /// <summary>
        /// Gets or sets if the element is custom
        /// </summary>
        public bool CustomVersion { get; set; }
        public bool ContainSubElement { get { return this.subElements.Count > 0; } }
        public string Tag { get; set; } = string.Empty;
        public bool Diagnosed { get; set; }
        /// <inheritdoc/>
        public List<ISubElement> SubElements { get { return subElements; } set { this.subElements = this.Validate(value); } }
        /// <inheritdoc/>
        public ElementOrder Order { get { return this.order; } set { this.order = this.Validate(value); } }
        /// <inheritdoc/>
        public int SplitterRatio
        {
            get { return this.splitterRatio; }
            set
            {
                // Only ratios from 2 through 128 are accepted. For example, 32 is stored and
                // copied to each sub-element; 1 or 200 is ignored and the previous value is kept.
                if (value > 1 && value < 129)
                {
                    splitterRatio = value;
                    // Only sub-elements in the list at this moment get the ratio; ones added later
                    // keep their own.
                    subElements.ForEach(subElement => subElement.SplitterRatio = value);
                }
            }
        }
        /// <inheritdoc/>
        public Status Status { get; set; }
        /// <inheritdoc/>
        public ElementType Type { get; set; }
        /// <inheritdoc/>
        public DataEntity Position { get { return this.position; } set { this.position = this.Validate(value); } }
        /// <inheritdoc/>
        public Size Size { get; set; }
        /// <inheritdoc/>
        public int MergedGroupIndex { get; set; } = -1;
        /// <inheritdoc/>
        public int SubElementIndexInGroup { get; set; } = -1;
        /// <inheritdoc/>
        public int Index { get { return this.order.Z; } }
        /// <inheritdoc/>
        public IElement Element { get { return this; } }
        /// <inheritdoc/>
        public Status GroupStatus { get; set; } = Status.Unknown;
        /// <inheritdoc/>
        public bool IsSubElement { get; set; }
        /// <summary>
        /// The primary measurement builders index its SubLinkElements with SubElementIndexInGroup
        /// when IsSubElement is true.
        /// </summary>
        public LinkElement GroupElement { get; set; }
        /// <inheritdoc/>
        public bool LastMergedElement { get; set; }
        /// <inheritdoc/>
        public DataEntity PreviousFiberSectionLength { get { return this.previousFiberSectionLength; } set { this.previousFiberSectionLength = this.Validate(value); } }
        /// <inheritdoc/>
        public List<string> Diagnostics { get; set; }
        public ElementData LossReflectanceData { get; set;  }
        /// <inheritdoc/>
        public bool TwoByNSplitter { get; set; }
        /// <inheritdoc/>
        public byte[] CustomElementData { get; set; }
        /// <inheritdoc/>
        public bool CustomElement { get; set; }
        /// <inheritdoc/>
        public CableElementData CableElementDetails { get; set; }
        /// <inheritdoc/>
        public FiberElementData FiberElementDetails { get; set; }
        /// <inheritdoc/>
        public SectionData SectionData { get; set; }
        /// <inheritdoc/>
        public float Ratio { get; set; }
        /// <inheritdoc/>
        public int GroupElementSubLinkElementsCount { get; set; } = -1;
        /// <inheritdoc/>
        public string CustomElementName { get; set; } = string.Empty;

        /// <inheritdoc/>
        public bool UnbalancedSplitterPassThru { get; set; }

        /// <inheritdoc/>
        public int ActualSubElementIndexInGroup { get; set; } = -1;

        /// <summary>
        /// Fills the members that the setters and ContainSubElement read, so a new element never
        /// holds a null sub-element list, order or position.
        /// </summary>
        public OlmLinkElement()
        {
            this.subElements = new List<ISubElement>();
            this.order = new ElementOrder();
            this.Status = Status.Unknown;
            this.Type = ElementType.Unknown;
            this.SpanInfo = SpanInfo.BeforeA;
            this.ElementLocation = ElementLocation.None;
            this.position = new DataEntity();
            this.Diagnostics = new List<string>();
            this.LossReflectanceData = new ElementData();
        }

        /// <summary>
        /// this() runs first, so the defaults are in place before the pair is checked; the check
        /// throws before either property is assigned.
        /// </summary>
        public OlmLinkElement(MeasurementPair targetMeasurement, LinkElement linkElement) : this()
        {
            Validate(targetMeasurement);
            this.OriginalLinkElement = linkElement;
            this.MeasurementPair = targetMeasurement;
        }

        /// <summary>
        /// A null reference is replaced with a newly constructed default instance; for value types
        /// the comparison is never true and the value passes through unchanged.
        /// </summary>
        private TX Validate<TX>(TX data) where TX : new()
        {
            return data == null ? new TX() : data;
        }

        private void Validate(MeasurementPair targetMeasurement)
        {
            if (targetMeasurement == null || targetMeasurement.PrimaryMeasurement == null)
            {
                // Thrown when the pair itself or its primary measurement is null.
                throw new ArgumentNullException("TargetMeasurements shouldn't be null");
            }
        }
    }
}
