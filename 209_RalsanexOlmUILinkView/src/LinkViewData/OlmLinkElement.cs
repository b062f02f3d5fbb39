/*
 * Represents one link-view element built from an OLM measurement. It carries the required
 * measurement pair, an optional source LinkElement, display placement (Order, Position,
 * SplitterRatio) and status, plus grouping data for link elements merged into one. The internal
 * constructor fills in defaults. The public constructors add a validated measurement pair that has
 * no setter afterwards. The SubElements, Order and Position setters replace null with a new
 * default object. ElementList stamps Order.Z and Order.Y, and Index reads Z back.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    /// <summary>
    /// OlmLinkElement represents OLM measurement result in respected LinkElement.
    /// </summary>
    public class OlmLinkElement:IElement
    {        
        internal OlmLinkElement()
        {
            subElements = new List<ISubElement>();
            order = new ElementOrder();            
            status = Status.Unknown;
            type = ElementType.Unknown;
            comment = String.Empty;
            // A new element starts as BeforeA with no location and an empty position entity.
            spanInfo = SpanInfo.BeforeA;
            elementLocation = ElementLocation.None;
            position = new DataEntity();
        }

        public OlmLinkElement(MeasurementPair targetMeasurement)
               :this()
        {
            // Both the pair and its primary measurement are checked, and either being null throws
            // ArgumentNullException.
            Validate(targetMeasurement);
            this.measurementPair = targetMeasurement;
        }

        public OlmLinkElement(MeasurementPair targetMeasurement, LinkElement linkElement)
              : this()
        {
            Validate(targetMeasurement);
            // linkElement may be null and has no setter, so it is fixed at construction.
            this.originalLinkElement = linkElement;
            this.measurementPair = targetMeasurement;
        }

        #region Domain Specific Properties

        public ElementLocation ElementLocation 
        { 
            get { return elementLocation; }
            set { elementLocation = value; }
        }

        public SpanInfo SpanInfo
        {
            get { return spanInfo; }
            set { spanInfo = value; }
        }

        public MeasurementPair MeasurementPair 
        { 
            get { return measurementPair; }
        }

        public LinkElement OriginalLinkElement
        {
            get { return originalLinkElement; }
        }

        public bool CustomVersion
        {
            get { return customVersion; }
            set { customVersion = value; }
        }

        public bool ContainSubElement
        {
            get { return subElements.Count > 0; }
        }

        #endregion // Domain Specific Properties
        
        #region Individual properties of elements

        public bool Diagnosed
        {
            get { return diagnosed; }
            set { diagnosed = value; }
        }

        public List<ISubElement> SubElements
        {
            get { return subElements; }
            // Null is replaced by a new empty list, so ContainSubElement and SplitterRatio can use
            // the list without a null check.
            set { subElements = Validate(value); }
        }
        
        public ElementOrder Order
        {
            get { return order; }
            // A null order is replaced by a new ElementOrder whose Y and Z are -1, so Index reads
            // -1 until the element is appended to an ElementList.
            set { order = Validate(value); }
        }

        public int SplitterRatio
        {
            get { return splitterRatio; }

            set
            {
                // The accepted range is 2 to 128 inclusive. Any other value, including 0 and 1, is
                // ignored without error and the old value is kept. An accepted value is copied to
                // every current sub-element, but sub-elements assigned later keep their own ratio.
                if (value > 1 && value < 129)
                {
                    splitterRatio = value;

                    subElements.ForEach(subElement =>
                    {
                        subElement.SplitterRatio = value;
                    });
                }
            }
        }

        public Status Status
        {
            get { return status; }
            set { status = value; }
        }

        public ElementType Type
        {
            get { return type; }
            set { type = value; }
        }

        public DataEntity Position
        {
            get { return position; }
            set { position = Validate(value); }
        }

        public int Index
        {
            // Mirrors Order.Z, which is the element's place within its ElementList when it was
            // added or inserted.
            get { return order.Z; }
        }

        #endregion //individual properties

        public IElement Element
        {
            get { return this; }
        }

        /// <summary>Merged element Index, means within a elementlist how many element is merged. </summary>
        public int MergedGroupIndex
        {
            get { return mergedGroupIndex; }
            set { mergedGroupIndex = value; }
        }

        /// <summary>Index of subelement within a merged element</summary>
        public int SubElementIndexInGroup
        {
            get { return subElementIndexInGroup; }
            set { subElementIndexInGroup = value; }
        }

        public bool IsSubElement
        {
            get { return isSubElement; }
            set { isSubElement = value; }
        }

        public LinkElement GroupElement
        {
        	get { return groupElement; }
            set { groupElement = value; }
        }

        public Status GroupStatus
        {
            get { return groupStatus; }
            set { groupStatus = value; }
        }

        public int GroupElementSubLinkElementsCount
        {
            get { return groupElementSubLinkElementsCount; }
            set { groupElementSubLinkElementsCount = value; }
        }

        public bool LastMergedElement
        {
            get { return lastMergedElement; }
            set { lastMergedElement = value; }
        }

        private X Validate<X>(X data) where X : new()
        {
            // For the reference types passed here, default(X) is null, so a null argument is
            // replaced by new X().
            if (data == null)
            {
                if (default(X) != null)
                    return default(X);
                else
                    return new X();
            }
            return data;
        }

        private void Validate(MeasurementPair targetMeasurement)
        {
            if (targetMeasurement == null || targetMeasurement.PrimaryMeasurement == null)
                throw new ArgumentNullException("TargetMeasurements shouldn't be null");            
        }

        #region privates

        private MeasurementPair measurementPair; 
        private List<ISubElement> subElements;                
        private bool diagnosed;
        private ElementOrder order;
        private int splitterRatio;
        private Status status;        
        private ElementType type;
        private DataEntity position;
        private string comment;
        private bool customVersion;
        private SpanInfo spanInfo;
        private LinkElement originalLinkElement;
        private ElementLocation elementLocation;
        /// <summary>
        /// The group counters start at -1 and stay there until grouping code assigns them.
        /// </summary>
        private int mergedGroupIndex = -1;
        private int subElementIndexInGroup = -1;
        private bool isSubElement = false;
        private LinkElement groupElement;
        /// <summary>
        /// GroupStatus starts Unknown. LinkInformation reads it alongside Status on the first
        /// element of each element list.
        /// </summary>
        private Status groupStatus = Status.Unknown;
        private int groupElementSubLinkElementsCount = -1;
        private bool lastMergedElement;
        #endregion // privates
    }
}
