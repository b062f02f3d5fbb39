/*
 * Derives span figures from a BidirectionalTrace: average and maximum splice loss over its
 * bidirectional events, total span loss over its event table, the distance between span start and
 * span end, and a running cumulative loss fed one event at a time. Span start and span end are
 * marked by status flags on the events. IncludeSpanStart and IncludeSpanEnd decide whether the
 * losses of those two boundary events count. The getters read Trace directly, so it must be set
 * before they are used. AddCumulativeLoss keeps its total in a field between calls, and
 * ResetCumulativeLoss sets it back to zero.
 */
namespace Ralsanex.Otdr.SignalProcessing
{
  #region References
  using Ralsanex.Kernos;
  using System;
  #endregion

  public class BidirectionalTraceMeasurements
  {
    #region Member Fields

    private BidirectionalTrace trace;
    /// <summary>
    /// This is the running total kept by AddCumulativeLoss across calls. It starts at 0 and is
    /// cleared only by ResetCumulativeLoss.
    /// </summary>
    private double currentCumulativeLoss;
    private bool includeSpanStart = true;
    private bool includeSpanEnd = true;

    #endregion

    #region Constructors and Destructors

    public BidirectionalTraceMeasurements() { }

    public BidirectionalTraceMeasurements(BidirectionalTrace trace)
    {
      this.trace = trace;

      // The trace's span flags are copied only when its event table is not flagged as missing;
      // otherwise both flags stay true. Assigning Trace later does not copy them again.
      if (this.trace != null && !((this.trace.MissingData & SinglePulseTrace.MissingDataFlags.EventTable) == SinglePulseTrace.MissingDataFlags.EventTable)) {
        this.includeSpanStart = trace.IncludeSpanStart;
        this.includeSpanEnd = trace.IncludeSpanEnd;
      }
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Boolean to include the span start in the span loss calculation.
    /// </summary>
    public bool IncludeSpanStart
    {
      get
      {
        return includeSpanStart;
      }
      set
      {
        includeSpanStart = value;
      }
    }

    /// <summary>
    /// Boolean to include the span end in the span loss calculation.
    /// </summary>
    public bool IncludeSpanEnd
    {
      get
      {
        return includeSpanEnd;
      }
      set
      {
        includeSpanEnd = value;
      }
    }

    public BidirectionalTrace Trace
    {
      get
      {
        return trace;
      }

      set
      {
        this.trace = value;
      }
    }

    [UnitAttribute(Unit.dB)]
    public double AverageSpliceLoss
    {
      get
      {
        double averageSpliceLoss = double.NaN;

        bool isSpanStartFound = false;
        bool isSpanEndFound = false;

        double sumOfElementsLosses = 0.0;
        int count = 0;

        // Events before span start are not counted, and the loop stops at the span-end event once
        // that event has been judged.
        for (int index = 0; index < trace.BidirectionalPhysicalEvents.Count; index++) {
          BidirectionalPhysicalEvent element = trace.BidirectionalPhysicalEvents[index];

          if (element != null) {
            // By default an event counts only after span start has been seen. The boundary events
            // follow the include flags instead, and because the end check runs last, the end flag
            // decides for an event that is both start and end.
            bool canCheckLoss = isSpanStartFound;

            if ((element.Status & EventStatus.SpanStart) == EventStatus.SpanStart) {
              isSpanStartFound = true;
              canCheckLoss = includeSpanStart;
            }

            if ((element.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd) {
              isSpanEndFound = true;
              canCheckLoss = includeSpanEnd;
            }

            // Only Fuse and CleanSplice events count as splices, so any other type is excluded,
            // even at the boundaries.
            if ((element.Type != EventType.Fuse) & (element.Type != EventType.CleanSplice)) {
              canCheckLoss = false;
            }

            if (!double.IsNaN(element.Loss) & canCheckLoss) {
              sumOfElementsLosses += element.Loss;

              count++;
            }

            if (isSpanEndFound) {
              break;
            }
          }
        }

        // The result is NaN unless both boundaries were found and at least one loss was counted.
        // For example, counted losses of 0.1 and 0.3 give 0.2.
        if (((count > 0) & isSpanStartFound) & isSpanEndFound) {
          averageSpliceLoss = sumOfElementsLosses / (double) count;
        }

        return averageSpliceLoss;
      }
    }

    [UnitAttribute(Unit.dB)]
    public double MaximumSpliceLoss
    {
      get
      {
        double maximumSpliceLoss = double.NaN;

        bool isSpanStartFound = false;
        bool isSpanEndFound = false;

        for (int index = 0; index < trace.BidirectionalPhysicalEvents.Count; index++) {
          BidirectionalPhysicalEvent element = trace.BidirectionalPhysicalEvents[index];

          if (element != null) {
            bool canCheckLoss = isSpanStartFound;

            if ((element.Status & EventStatus.SpanStart) == EventStatus.SpanStart) {
              isSpanStartFound = true;
              canCheckLoss = includeSpanStart;
            }

            if ((element.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd) {
              isSpanEndFound = true;
              canCheckLoss = includeSpanEnd;
            }

            if ((element.Type != EventType.Fuse) & (element.Type != EventType.CleanSplice)) {
              canCheckLoss = false;
            }

            if (!double.IsNaN(element.Loss) & canCheckLoss) {
              // The first counted loss seeds the maximum, so the NaN starting value never reaches
              // Math.Max, which would keep returning NaN.
              if (double.IsNaN(maximumSpliceLoss)) {
                maximumSpliceLoss = element.Loss;
              }
              else {
                maximumSpliceLoss = System.Math.Max(maximumSpliceLoss, element.Loss);
              }
            }

            if (isSpanEndFound) {
              break;
            }
          }
        }

        // If both boundaries were found but no splice was counted, this still returns NaN, because
        // NaN was the starting value.
        if (isSpanStartFound && isSpanEndFound) {
          return maximumSpliceLoss;
        }

        return double.NaN;
      }
    }

    [UnitAttribute(Unit.dB)]
    public double SpanLoss
    {
      get
      {
        double spanLoss = double.NaN;
        // Both boundary events are required up front; without them the loop is skipped and NaN is
        // returned.
        if ((trace.EventTable.SpanStartEvent != null) && (trace.EventTable.SpanEndEvent != null)) {
          double tempLoss = 0.0;

          bool isSpanStartFound = false;
          bool isSpanEndFound = false;

          // Walks the event table in order, adding both physical-event and fiber-section losses.
          // Losses before span start are not added, and NaN losses are skipped, including boundary
          // losses that the flags turn into NaN.
          for (int index = 0; index < trace.EventTable.Count; index++) {
            PhysicalEvent physicalEvent = (trace.EventTable[index] as PhysicalEvent);
            double loss = double.NaN;

            if (physicalEvent != null) {
              loss = physicalEvent.Loss;

              if ((physicalEvent.Status & EventStatus.SpanStart) == EventStatus.SpanStart) {
                isSpanStartFound = true;
                if (!includeSpanStart) {
                  loss = double.NaN;
                }
              }

              if ((physicalEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd) {
                isSpanEndFound = true;
                if (!includeSpanEnd) {
                  loss = double.NaN;
                }
              }
            }
            else {
              FiberSection fiberSection = (trace.EventTable[index] as FiberSection);

              if (fiberSection != null) {
                loss = fiberSection.Loss;
              }
            }

            if (isSpanStartFound && (!double.IsNaN(loss))) {
              tempLoss += loss;
            }

            // The total is taken only at span end. Example: start 0.2, fiber 1.5, splice 0.1 and
            // end 0.3 with both flags true give 2.1; with IncludeSpanEnd false the result is 1.8.
            if (isSpanEndFound) {
              spanLoss = tempLoss;
              break;
            }
          }
        }

        return spanLoss;
      }
    }

    /// <summary>
    /// Call this method when the beginning of the span is reached.
    ///
    /// Call this method with an Event between the span of interest.
    ///
    /// This method will return the same cumulative loss value after the span is exceeded,
    /// so there is no point in calling beyond the span.
    /// </summary>
    [return: UnitAttribute(Unit.dB)]
    public double AddCumulativeLoss(Event eventToAdd, EventCollection eventCollection)
    {
      // An event outside the span, or a collection without both boundaries, returns NaN and leaves
      // the running total unchanged.
      if ((eventCollection == null) || (eventCollection.SpanStartEvent == null) || EventCollection.IsBeforeEvent(eventCollection.SpanStartEvent, eventToAdd) || (eventCollection.SpanEndEvent == null) || EventCollection.IsAfterEvent(eventCollection.SpanEndEvent, eventToAdd)) {
        return double.NaN;
      }

      FiberSection fiberSection = (eventToAdd as FiberSection);
      if (fiberSection != null) {
        // A NaN or infinite loss is ignored and the current total is returned, so one bad reading
        // cannot spoil the sum.
        if (double.IsNaN(fiberSection.Loss) || double.IsInfinity(fiberSection.Loss)) {
          return currentCumulativeLoss;
        }

        return currentCumulativeLoss += fiberSection.Loss;
      }

      PhysicalEvent physicalEvent = (eventToAdd as PhysicalEvent);
      if (physicalEvent != null) {
        if (double.IsNaN(physicalEvent.Loss) || double.IsInfinity(physicalEvent.Loss)) {
          return currentCumulativeLoss;
        }

        // An event that is both start and end is added only when both include flags are true.
        if (EventCollection.IsSpanEnd(eventCollection, physicalEvent) && EventCollection.IsSpanStart(eventCollection, physicalEvent)) {
          if (!includeSpanEnd || !includeSpanStart) {
            return currentCumulativeLoss;
          }
        }

        if (EventCollection.IsSpanEnd(eventCollection, physicalEvent) && !includeSpanEnd) {
          return currentCumulativeLoss;
        }

        if (EventCollection.IsSpanStart(eventCollection, physicalEvent) && !includeSpanStart) {
          return currentCumulativeLoss;
        }

        return currentCumulativeLoss += physicalEvent.Loss;
      }

      // Any other kind of event gives NaN and leaves the total unchanged.
      return double.NaN;
    }

    /// <summary>
    /// The actual length of the span as measured by the OTDR.
    ///
    /// This is not necessarily the measured length of the span by other
    /// means.  The actual length is subject to correction factors.
    /// </summary>
    [UnitAttribute(Unit.m)]
    public double SpanLength
    {
      get
      {
        double spanLength = double.NaN;

        PhysicalEvent spanStart = trace.EventTable.SpanStartEvent;
        PhysicalEvent spanEnd = trace.EventTable.SpanEndEvent;

        if ((spanStart != null) && (spanEnd != null)) {
          // The length is the difference of the two positions, so its sign follows the order of
          // the boundary events.
          spanLength = spanEnd.Position - spanStart.Position;
        }

        return spanLength;
      }
    }

    #endregion
  
    /// <summary>Starts the cumulative loss again from 0.</summary>
    public void ResetCumulativeLoss() {
      currentCumulativeLoss = 0;
    }
}
}
