using System.Collections.Generic;
using Ralsanex.Olm;

namespace Ralsanex.Catalog.Olm.LinkViewData
{
    /// <summary>
    /// OLM implementation for IDL's IElement interface.
    /// </summary>
    public class OlmLinkElement : IElement
    {
        /// <summary>
        /// Null for elements built with the single-argument constructor.
        /// </summary>
        private readonly LinkElement originalLinkElement;
        private readonly MeasurementPair measurementPair;
        private List<ISubElement> subElements;
        private ElementOrder order;
        private int splitterRatio;
        private DataEntity position;
        private DataEntity previousFiberSectionLength;

        /// <summary>
        /// Gets the measurement pair.
        /// </summary>
        public MeasurementPair MeasurementPair { get { return this.measurementPair; } }
        /// <summary>
        /// Gets the original OLM link element.
        /// </summary>
        public LinkElement OriginalLinkElement { get { return this.originalLinkElement; } }

        // Merged connector index to create link element icon
        /// <summary>
        /// Sub element index in merged connector
        /// </summary>
        /// <remarks>It should be valid for IsSubElement property. If IsSubElement value is false then value of this default is -1</remarks>
        private int mergedGroupIndex = -1;
        /// <summary>
        /// Sub element index in merged connector
        /// </summary>
        /// <remarks>It should be valid for IsSubElement property. If IsSubElement value is false then value of this default is -1</remarks>
        private int subElementIndexInGroup = -1;
        /// <summary>
        /// Parent element status(e.g OLM merged connector status)
        /// </summary>
        /// <remarks>It should be valid for IsSubElement property. If IsSubElement value is false then default value is <see cref="Status.Unknown"/></remarks>
        private Status groupStatus = Status.Unknown;
        /// <summary>
        /// Parent element sub elements count(e.g OLM merged connector sub elements count)
        /// </summary>
        /// <remarks>It should be valid for IsSubElement property. If IsSubElement value is false then default value is -1</remarks>
        private int groupElementSubLinkElementsCount = -1;

        /// <summary>
        /// Gets or sets the link element type location
        /// </summary>
        public ElementLocation ElementLocation { get; set; }

        /// <summary>
        /// Gets or sets the span info.
        /// </summary>
        /// <value>The span info.</value>
        public SpanInfo SpanInfo
        { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="OlmLinkElement"/> has custom version.
        /// </summary>
        public bool CustomVersion
        { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="OlmLinkElement"/> is diagnosed.
        /// </summary>
        public bool Diagnosed
        { get; set; }

        /// <summary>
        /// Gets a value indicating whether this element contains any sub elements.
        /// </summary>
        public bool ContainSubElement
        {
            get { return subElements.Count > 0; }
        }

        /// <summary>
        /// Gets or sets the sub elements for the element. Is empty by default.
        /// </summary>
        public List<ISubElement> SubElements
        {
            get { return subElements; }
            // Setting null stores an empty list, so ContainSubElement and SplitterRatio never see
            // null.
            set { subElements = Validate(value); }
        }

        /// <summary>
        /// Gets or sets the order of the element.
        /// </summary>
        public ElementOrder Order
        {
            get { return order; }
            set { order = Validate(value); }
        }

        private string customElementName = string.Empty;

        /// <summary>
        /// Gets or sets the splitter ratio, if any.
        /// </summary>
        public int SplitterRatio
        {
            get { return splitterRatio; }
            set
            {
                // Only values from 2 to 128 are accepted. Values outside that range are ignored
                // and the old ratio stays, which is 0 until a valid value is set.
                if (value > 1 && value < 129)
                {
                    this.splitterRatio = value;
                    // Update subElements.
                    subElements.ForEach(subElement => subElement.SplitterRatio = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the pass/fail status.
        /// </summary>
        public Status Status
        { get; set; }

        /// <summary>
        /// Gets or sets the link element type.
        /// </summary>
        public ElementType Type
        { get; set; }

        /// <summary>
        /// Gets or sets the position for the element.
        /// </summary>
        public DataEntity Position
        {
            get { return position; }
            // Setting null stores a new default DataEntity instead.
            set { position = Validate(value); }
        }

        /// <summary>
        /// Gets the index of the element.
        /// </summary>
        public int Index
        {
            // The index always comes from the element's order, and Order is never null because its
            // setter replaces null.
            get { return this.order.Z; }
        }

        /// <summary>
        /// Gets the element itself.
        /// </summary>
        public IElement Element
        {
            get { return this; }
        }

        /// <summary>
        /// Sub element index in merged connector
        /// </summary>
        /// <remarks>It should be valid for IsSubElement property. If IsSubElement value is false then value of this default is -1</remarks>
        public int MergedGroupIndex
        {
            get { return mergedGroupIndex; }
            set { mergedGroupIndex = value; }
        }

        /// <summary>
        /// Sub element index in merged connector
        /// </summary>
        /// <remarks>It should be valid for IsSubElement property. If IsSubElement value is false then value of this default is -1</remarks>
        public int SubElementIndexInGroup
        {
            get { return subElementIndexInGroup; }
            set { subElementIndexInGroup = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is sub element].
        /// </summary>
        public bool IsSubElement
        { get; set; }

        /// <summary>
        /// Gets or sets the group element.
        /// </summary>
        public LinkElement GroupElement
        { get; set; }

        /// <summary>
        /// Parent element status(e.g OLM merged connector status)
        /// </summary>
        /// <remarks>It should be valid for IsSubElement property. If IsSubElement value is false then default value is <see cref="Status.Unknown"/></remarks>
        public Status GroupStatus
        {
            get { return groupStatus; }
            set { groupStatus = value; }
        }

        /// <summary>
        /// Parent element sub elements count(e.g OLM merged connector sub elements count)
        /// </summary>
        /// <remarks>It should be valid for IsSubElement property. If IsSubElement value is false then default value is -1</remarks>
        public int GroupElementSubLinkElementsCount
        {
            get { return groupElementSubLinkElementsCount; }
            set { groupElementSubLinkElementsCount = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [last merged element].
        /// </summary>
        public bool LastMergedElement
        { get; set; }

        /// <summary>
        /// Gets or sets the previous fiber section status.
        /// </summary>
        public DataEntity PreviousFiberSectionLength
        {
            get { return previousFiberSectionLength; }
            set { previousFiberSectionLength = Validate(value); }
        }

        public List<string> Diagnostics
        { get; set; }

        public ElementData LossReflectanceData
        { get; set; }

        public bool TwoByNSplitter
        { get; set; }

        public string CustomElementName
        {
            get { return customElementName; }
            set { customElementName = value; }
        }

        public bool CustomElement
        { get; set; }

        /// <summary>
        /// Every collection and data property starts non-null, so consumers can read them without
        /// null checks.
        /// </summary>
        internal OlmLinkElement()
        {
            // Empty collection on construction.
            subElements = new List<ISubElement>();
            // ElementOrder() itself must not throw exceptions
            order = new ElementOrder();
            Status = Status.Unknown;
            Type = ElementType.Unknown;
            SpanInfo = SpanInfo.BeforeA;
            ElementLocation = ElementLocation.None;
            position = new DataEntity();
            Diagnostics = new List<string>();
            LossReflectanceData = new ElementData();
        }

        public OlmLinkElement(MeasurementPair targetMeasurement)
            : this()
        {
            Validate(targetMeasurement);
            this.measurementPair = targetMeasurement;
        }

        public OlmLinkElement(MeasurementPair targetMeasurement, LinkElement linkElement)
            : this()
        {
            Validate(targetMeasurement);
            // linkElement is not validated and may be null. The diagnostics code then fails when
            // it reads its physical events.
            this.originalLinkElement = linkElement;
            this.measurementPair = targetMeasurement;
        }

        /// <summary>
        /// Replaces null with a new default instance. Non-null values are returned as they are, by
        /// reference.
        /// </summary>
        private static T Validate<T>(T data) where T : new()
        {
            if (data == null)
            {
                return new T();
            }
            return data;
        }

        private void Validate(MeasurementPair targetMeasurement)
        {
            if (targetMeasurement == null || targetMeasurement.PrimaryMeasurement == null)
            {
                // The text passed here becomes the exception's parameter name, not its message.
                throw new System.ArgumentNullException("TargetMeasurements shouldn't be null");
            }
        }
    }
}
