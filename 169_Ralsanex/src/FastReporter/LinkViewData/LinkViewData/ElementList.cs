/*
 * Holds an ordered group of link elements that share one position in the link view, and keeps
 * summary facts about them up to date. Append and Insert stamp each element's Order with its
 * position (Z) and the list's Index (Y), then recompute the distinct type labels and the
 * per-status counts. Refresh redoes the span, type and status checks over the whole list and can
 * rebuild the anomaly list from a measurement. The Index setter pushes a new Y into every element
 * already held.
 */
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.Properties;
using Ralsanex.Otdr;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public class ElementList : IEnumerable<IBaseElement>
    {
        /// <summary>
        /// Backing store; an element's position in this list is the Z value written into its Order.
        /// </summary>
        private readonly List<IBaseElement> elements;
        private const char SPECIAL_SPLITTER = '?';
        public bool IsEmpty
        {
            get
            {
                return elements.Count == 0;
            }
        }
        /// <summary>
        /// Combines the element statuses. Any Fail seen gives Fail; otherwise NotSpecified outranks
        /// Warning, Warning outranks Unknown, and Pass results only when none of these appear. The
        /// scan stops at the first Fail or NotSpecified, so elements after it are not examined:
        /// Unknown, NotSpecified, Fail gives NotSpecified, while Pass, Unknown, Warning gives
        /// Warning.
        /// </summary>
        public Status ElementListStatus
        {
            get
            {
                Status result = Status.Pass;
                bool hasUnknown = false;
                bool hasNotSpecified = false;
                bool hasWarning = false;
                foreach (IBaseElement current in this.elements)
                {
                    if (current.Status == Status.Fail)
                    {
                        result = Status.Fail;
                        break;
                    }
                    if (current.Status == Status.Unknown)
                    {
                        hasUnknown = true;
                    }
                    else
                    {
                        if (current.Status == Status.NotSpecified)
                        {
                            hasNotSpecified = true;
                            break;
                        }
                        if (current.Status == Status.Warning)
                        {
                            hasWarning = true;
                        }
                    }
                }
                // The flags are applied from lowest to highest priority, so each later assignment
                // overrides an earlier one.
                if (result != Status.Fail)
                {
                    if (hasUnknown)
                    {
                        result = Status.Unknown;
                    }
                    if (hasWarning)
                    {
                        result = Status.Warning;
                    }
                    if (hasNotSpecified)
                    {
                        result = Status.NotSpecified;
                    }
                }
                return result;
            }
        }
        public int Count
        {
            get
            {
                return this.elements.Count;
            }
        }
        /// <summary>
        /// Stays -1 until the list is given a position; it is copied into Order.Y of each element
        /// that is appended or inserted.
        /// </summary>
        private int index = -1;
        public int Index
        {
            get
            {
                return this.index;
            }
            set
            {
                // Only a real change is propagated, and it rewrites Order.Y on every element
                // currently held.
                if (this.index != value)
                {
                    this.index = value;
                    this.elements.ForEach(delegate (IBaseElement element)
                    {
                        element.Order.Y = this.index;
                    });
                }
            }
        }
        /// <summary>
        /// Returns null for an index outside 0..Count-1 instead of throwing. The setter silently
        /// ignores such an index and, unlike Append, does not touch the new element's Order or the
        /// type and status summaries.
        /// </summary>
        public IBaseElement this[int zOrder]
        {
            get
            {
                IBaseElement result = null;
                if (zOrder >= 0 && zOrder < this.elements.Count)
                {
                    result = this.elements[zOrder];
                }
                return result;
            }
            set
            {
                if (zOrder >= 0 && zOrder < this.elements.Count)
                {
                    if (this.elements[zOrder] != value)
                    {
                        this.elements[zOrder] = value;
                    }
                }
            }
        }
        /// <summary>
        /// Append sets this to true when an appended element is a sub-element. Nothing in this
        /// class sets it back to false, and Insert does not update it.
        /// </summary>
        public bool HasSubElement
        {
            get;
            internal set;
        }
        public bool HasCableSubElement
        {
            get;
            set;
        }
        public bool HasCableSpanStart
        {
            get;
            set;
        }
        public bool HasCableSpanEnd
        {
            get;
            set;
        }
        public bool HasCableSpanStartSpanEnd
        {
            get;
            set;
        }
        public bool HasCableLoopStart
        {
            get;
            set;
        }
        public bool HasCableLoopEnd
        {
            get;
            set;
        }
        /// <summary>
        /// Span of the most recently appended or inserted element, which UpdateElementSpan compares
        /// with the next one; the first element overwrites this initial value.
        /// </summary>
        private SpanInfo previousElementSpanInfo = SpanInfo.BeforeA;
        /// <summary>
        /// Wraps the live label list without copying, so a view obtained earlier shows the labels
        /// as they stand after later appends or refreshes.
        /// </summary>
        public ReadOnlyCollection<string> DistinctElementTypes
        {
            get
            {
                return new ReadOnlyCollection<string>(this.distinctElementTypes);
            }
        }
        /// <summary>
        /// Starts true and is recomputed by UpdateElementsType; see that method for when mixed
        /// labels still count as one type.
        /// </summary>
        public bool IsElementsSameType
        {
            get;
            internal set;
        } = true;
        private readonly List<string> distinctElementTypes = new List<string>();
        /// <summary>
        /// These tallies are rebuilt by UpdateElementsStatus after each Append, Insert or Refresh;
        /// NotSpecified elements are counted in none of them.
        /// </summary>
        public int FailCount
        {
            get;
            private set;
        }
        public int UnKnownCount
        {
            get;
            private set;
        }
        public int PassCount
        {
            get;
            private set;
        }
        public int WarningCount
        {
            get;
            private set;
        }
        /// <summary>
        /// True when every element has the same Status as the first one.
        /// </summary>
        public bool IsElementsSameStatus
        {
            get;
            internal set;
        } = true;
        /// <summary>
        /// After Append or Insert this reflects only the last two elements added; Refresh
        /// recomputes it by comparing every element with the first.
        /// </summary>
        public bool IsElementsSameSpan
        {
            get;
            internal set;
        } = true;
        /// <summary>
        /// Wraps the current anomaly list. BuildAnomalies may replace that list with a new one, so
        /// a wrapper taken earlier keeps showing the old list.
        /// </summary>
        public ReadOnlyCollection<string> Anomalies
        {
            get
            {
                return new ReadOnlyCollection<string>(this.anomalies);
            }
        }
        /// <summary>
        /// -1 means no number has been assigned; this class never writes either value.
        /// </summary>
        public int ElementNumber
        {
            get;
            set;
        } = -1;
        public int HiddenElementNumber
        {
            get;
            set;
        } = -1;

        private List<string> anomalies = new List<string>();

        public ElementList()
        {
            this.elements = new List<IBaseElement>();
        }
        /// <summary>
        /// A null element yields an empty list.
        /// </summary>
        public ElementList(IBaseElement element) : this()
        {
            if (element != null)
            {
                this.Append(element);
            }
        }
        public void Clear()
        {
            this.elements.Clear();
        }
        /// <summary>
        /// The order of steps matters. The span check runs before the add so it can compare with
        /// the previous element. Z is set after the add so that Count-1 is the new element's
        /// position; appending to a list of 3 gives Z = 3. The type and status summaries are
        /// recomputed once the element is in the list, because UpdateElementsStatus reads
        /// elements[0]. Null is ignored.
        /// </summary>
        public void Append(IBaseElement element)
        {
            if (element != null)
            {
                this.UpdateElementSpan(element);
                this.UpdateHasSubElement(element);
                this.elements.Add(element);
                element.Order.Z = this.Count - 1;
                element.Order.Y = this.index;
                this.UpdateElementsType();
                this.UpdateElementsStatus();
            }
        }
        /// <summary>
        /// Only removes the element. The type labels, status counts and the Order.Z of later
        /// elements keep their old values until Refresh, which updates labels and status but not Z.
        /// </summary>
        public void Remove(IElement element)
        {
            if (element != null)
            {
                this.elements.Remove((IBaseElement)element);
            }
        }
        /// <summary>
        /// Out-of-range indexes are ignored. As with Remove, the summaries and Z values are not
        /// recomputed.
        /// </summary>
        public void RemoveAt(int zOrder)
        {
            if (zOrder >= 0 && zOrder < this.elements.Count)
            {
                this.elements.RemoveAt(zOrder);
            }
        }
        /// <summary>
        /// Inserts only in front of an existing position 0..Count-1, so it cannot add at the end
        /// (use Append) and does nothing on an empty list. Elements after zOrder keep their
        /// previous Order.Z, and HasSubElement is not updated.
        /// </summary>
        public void Insert(IBaseElement element, int zOrder)
        {
            if (zOrder >= 0 && zOrder < this.elements.Count && element != null)
            {
                UpdateElementSpan(element as IElement);
                this.elements.Insert(zOrder, element);
                element.Order.Z = zOrder;
                element.Order.Y = this.index;
                UpdateElementsType();
                UpdateElementsStatus();
            }
        }
        public bool Contains(IBaseElement element)
        {
            return element != null && this.elements.Contains(element);
        }
        public IBaseElement Find(Predicate<IBaseElement> match)
        {
            return this.elements.Find(match);
        }
        /// <summary>
        /// Iterates the live list, so changing the list during enumeration makes the List
        /// enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerator<IBaseElement> GetEnumerator()
        {
            foreach (IBaseElement current in this.elements)
            {
                yield return current;
            }
            yield break;
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        /// <summary>
        /// Recomputes the span, type and status summaries across the whole list. It reads
        /// elements[0], so calling it on an empty list throws ArgumentOutOfRangeException.
        /// </summary>
        public void Refresh()
        {
            SpanInfo spanInfo = this.elements[0].SpanInfo;
            this.IsElementsSameSpan = true;
            foreach (IBaseElement current in this.elements)
            {
                if (spanInfo != current.SpanInfo)
                {
                    this.IsElementsSameSpan = false;
                }
            }
            this.UpdateElementsType();
            this.UpdateElementsStatus();
        }
        public void Refresh(ITargtetMultiMeasurement multiMeasurement)
        {
            this.Refresh();
            this.BuildAnomalies(multiMeasurement);
        }
        private void Sort()
        {
        }
        /// <summary>
        /// Rebuilds the distinct label list and decides IsElementsSameType. Mixed labels still
        /// count as one type when at least one element has an ElementLocation and every element
        /// without one is labelled Connector or Reflective. For example, a located first connector
        /// plus a plain connector gives two labels but stays same-type, while a splice plus a
        /// connector with no locations gives false. An empty list leaves the previous values
        /// untouched.
        /// </summary>
        private void UpdateElementsType()
        {
            if (this.Count > 0)
            {
                this.distinctElementTypes.Clear();
                this.IsElementsSameType = true;
                bool hasLocatedElement = false;
                bool hasOtherType = false;
                foreach (IBaseElement current in this.elements)
                {
                    string elementTypeValue = this.GetElementTypeValue(current);
                    if (!this.distinctElementTypes.Contains(elementTypeValue))
                    {
                        this.distinctElementTypes.Add(elementTypeValue);
                    }
                    if (current.ElementLocation != ElementLocation.None)
                    {
                        hasLocatedElement = true;
                    }
                    else if (elementTypeValue != Ralsanex.FastReporter.LinkViewData.Properties.Resources.Connector && elementTypeValue != Ralsanex.FastReporter.LinkViewData.Properties.Resources.EventType_Reflective)
                    {
                        hasOtherType = true;
                    }
                }
                if (this.distinctElementTypes.Count > 1)
                {
                    if (hasLocatedElement)
                    {
                        if (hasOtherType)
                        {
                            this.IsElementsSameType = false;
                        }
                    }
                    else
                    {
                        this.IsElementsSameType = false;
                    }
                }
            }
        }
        /// <summary>
        /// Builds the display label. A non-empty CustomElementName wins; otherwise the label comes
        /// from the element type, and a type with no case here yields an empty string.
        /// </summary>
        private string GetElementTypeValue(IBaseElement typeElement)
        {
            string result = string.Empty;
            string connectorSuffix = string.Empty;
            if (string.IsNullOrEmpty(typeElement.CustomElementName))
            {
                switch (typeElement.Type)
                {
                    case ElementType.Connector:
                        result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.Connector;
                        if (typeElement.ElementLocation == ElementLocation.FirstConnector)
                        {
                            result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.FirstConnector;
                        }
                        else if (typeElement.ElementLocation == ElementLocation.LastConnector)
                        {
                            // The last connector keeps the Connector label and gains this suffix
                            // in parentheses further down.
                            connectorSuffix = Ralsanex.FastReporter.LinkViewData.Properties.Resources.EndOfFiber;
                        }
                        break;
                    case ElementType.Splice:
                        result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.Splice;
                        break;
                    case ElementType.Splitter:
                        {
                            string splitterRatioText = typeElement.SplitterRatio.ToString();
                            // A 2xN splitter always shows its ratio; for other splitters a ratio
                            // of 0 is shown as '?'.
                            if (typeElement.TwoByNSplitter)
                            {
                                result = string.Format(Ralsanex.FastReporter.LinkViewData.Properties.Resources.SplitterTwoByN, splitterRatioText);
                            }
                            else
                            {
                                if (typeElement.SplitterRatio == 0)
                                {
                                    splitterRatioText = '?'.ToString();
                                }
                                result = string.Format(Ralsanex.FastReporter.LinkViewData.Properties.Resources.Splitter, splitterRatioText);
                            }
                            break;
                        }
                    case ElementType.OutOfRange:
                        result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.OutOfRange;
                        break;
                    case ElementType.Macrobend:
                        result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.Macrobend;
                        break;
                    case ElementType.OtdrContinuousFiber:
                        result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.EventType_ContinuousFiber;
                        break;
                    case ElementType.OtdrReflective:
                        result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.EventType_Reflective;
                        break;
                    case ElementType.OtdrPossibleEcho:
                        result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.EventType_PossibleEcho;
                        break;
                    case ElementType.OtdrEcho:
                        result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.EventType_Echo;
                        break;
                    case ElementType.OtdrEndOfAnalysis:
                        result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.EventType_EndOfAnalysis;
                        break;
                    case ElementType.OtdrLaunchLevel:
                        result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.EventType_LaunchLevel;
                        break;
                    case ElementType.OtdrMergeEvent:
                        result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.EventType_Merged;
                        break;
                    case ElementType.OtdrCoupler:
                        result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.EventType_Coupler;
                        break;
                    case ElementType.OtdrSplitter:
                        result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.ElementType_Splitter;
                        break;
                    case ElementType.OtdrNegativeSplice:
                        result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.EventType_NagativeSplice;
                        break;
                    case ElementType.OtdrPositiveSplice:
                        result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.EventType_PositiveSplice;
                        break;
                    case ElementType.Coupler:
                        result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.EventType_Coupler;
                        break;
                    case ElementType.UnbalancedSplitter:
                        {
                            string portRatioText = typeElement.SplitterRatio.ToString();
                            // Ratio is a fraction turned into a whole percentage and its
                            // complement. For example, Ratio 0.3 gives 30 and 70 as the first two
                            // format arguments, with the port count third. A SplitterRatio of 0 is
                            // shown as 1.
                            uint tapPercent = Convert.ToUInt32(typeElement.Ratio * 100f);
                            if (typeElement.SplitterRatio == 0)
                            {
                                portRatioText = "1";
                            }
                            result = string.Format(typeElement.UnbalancedSplitterPassThru ? Ralsanex.FastReporter.LinkViewData.Properties.Resources.UnbalancedSplitterThru : Ralsanex.FastReporter.LinkViewData.Properties.Resources.UnbalancedSplitterTap, tapPercent, 100u - tapPercent, portRatioText);
                            break;
                        }
                    case ElementType.Unexpected:
                        result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.Fault;
                        break;
                    case ElementType.Switch:
                        result = Ralsanex.FastReporter.LinkViewData.Properties.Resources.Switch;
                        break;
                }
                string typeLabel = result;
                if (connectorSuffix != string.Empty)
                {
                    typeLabel = typeLabel + " (" + connectorSuffix + ")";
                }
                return typeLabel;
            }
            return typeElement.CustomElementName;
        }
        /// <summary>
        /// Compares the new element's SpanInfo flags with the previous element's. The two count as
        /// the same span only when the bits they share are exactly PositionA or exactly PositionB.
        /// The first element only seeds previousElementSpanInfo and leaves IsElementsSameSpan
        /// unchanged.
        /// </summary>
        private void UpdateElementSpan(IBaseElement element)
        {
            if (this.Count > 0)
            {
                if ((this.previousElementSpanInfo & element.SpanInfo) == SpanInfo.PositionA || (this.previousElementSpanInfo & element.SpanInfo) == SpanInfo.PositionB)
                {
                    this.IsElementsSameSpan = true;
                }
                else
                {
                    this.IsElementsSameSpan = false;
                }
                this.previousElementSpanInfo = element.SpanInfo;
                return;
            }
            this.previousElementSpanInfo = element.SpanInfo;
        }
        private void UpdateHasSubElement(IBaseElement element)
        {
            if (element.IsSubElement)
            {
                this.HasSubElement = true;
            }
        }
        /// <summary>
        /// Clears the anomaly list, then fills it only when the measurement is a
        /// MeasurementBuilderBase. Any other measurement, including null, leaves Anomalies empty.
        /// </summary>
        public void BuildAnomalies(ITargtetMultiMeasurement multiMeasurement)
        {
            this.anomalies.Clear();
            if (multiMeasurement is MeasurementBuilderBase)
            {
                this.anomalies = AnomalyFinder.FindAnomalies(this, multiMeasurement);
            }
        }
        /// <summary>
        /// Requires at least one element, since the first element's Status is the reference for
        /// IsElementsSameStatus; Append and Insert call it only after adding. All four counters are
        /// reset to zero before the tally.
        /// </summary>
        private void UpdateElementsStatus()
        {
            Status status = this.elements[0].Status;
            int unKnownCount;
            int passCount;
            // One chained assignment zeroes all three locals; FailCount reuses the zero held in
            // unKnownCount.
            int warningCount = passCount = (unKnownCount = 0);
            this.FailCount = unKnownCount;
            this.UnKnownCount = unKnownCount;
            this.PassCount = passCount;
            this.WarningCount = warningCount;
            this.IsElementsSameStatus = true;
            foreach (IBaseElement baseElement in this.elements)
            {
                if (baseElement.Status != status)
                {
                    this.IsElementsSameStatus = false;
                }
                switch (baseElement.Status)
                {
                    case Status.Pass:
                        this.PassCount++;
                        break;
                    case Status.Fail:
                        this.FailCount++;
                        break;
                    case Status.Unknown:
                        this.UnKnownCount++;
                        break;
                    case Status.Warning:
                        this.WarningCount++;
                        break;
                }
            }
        }
    }
}
