/*
 * Runs the PON-specific patches and link-level measurements of an OLM analysis.
 * ApplyPonLastMileAnalysis finds the first splitter and first calls
 * PatchForLargeSplittersMeasurementWithOX1, which can prune elements after the splitter. It then
 * walks the elements before the splitter to pick an access element, validates the splitter loss
 * and adds reports, and sets Hidden flags on the surrounding elements. UpdateLinkMeasurements sets
 * the link length, then calls ComputeLinkORL, then ComputeLinkLoss; ComputeLinkLoss ends with
 * MeasureCumulatedLoss and MeasureAverageSpliceLoss. Every wavelength result is read through
 * GetLinkResult, which adds a missing LinkResult to the measurement, so later calls update that
 * same object.
 */
using System;
using System.Linq;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Olm;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Olm.LinkReports;
using Ralsanex.Olm.Validator;
using Ralsanex.Olm.BrdaCalculator;

namespace Ralsanex.Olm.SignalProcessing
{
  public partial class OlmAnalysis
  {
    #region Patches
    /// <summary>
    /// moduleInfo is used only to get the splitter ratio limit. The order of steps matters: the
    /// splitter pair must be known before the large-splitter patch and before the access walk,
    /// because the walk stops at that splitter.
    /// </summary>
    private void ApplyPonLastMileAnalysis(Otdr.Module7000DInformation moduleInfo)
    {
      #region link validation patch : only last mile splitter link stage measurements are allowed in pon measurement mode
      // because of water status, post splitter measurements could not be made --> mark them as preliminary
      // suppress spec set invalidations if so
      LinkElementCollection linkElements = olmMeasurement.LinkElements;
      // If no top-level element is a splitter, both members of this pair stay null. All the
      // splitter-dependent work further down is then skipped, and the access walk runs over the
      // whole collection.
      LinkElementPair splitterGroup = new LinkElementPair();
      foreach (LinkElement element in linkElements)
      {
        if (element.Type == Olm.LinkElementType.Splitter)
        {
          splitterGroup.GroupElement = element;
          splitterGroup.LinkElement = element;
          // When the pair is not reported as a group, the search ends with both members on the
          // splitter itself. Otherwise LinkElement moves to the first splitter sub-element, if
          // there is one.
          if (!splitterGroup.IsGroup)
            break;
          foreach (SubLinkElement sub in element.SubLinkElements)
          {
            if (sub.Type == Olm.LinkElementType.Splitter)
            {
              splitterGroup.LinkElement = sub;
              break;
            }
          }
          break;
        }
      }
      // This runs before the access walk because it may remove upstream-confluent elements from
      // the collection, and the walk below must see the pruned list.
      PatchForLargeSplittersMeasurementWithOX1(splitterGroup);
      LinkElementPair accessIn = new LinkElementPair();
      LinkElementPair accessOut = new LinkElementPair();
      double previousWaterPosition = 0;
      // The walk looks for the access pair, which is the element that ends the access section
      // before the splitter. accessOut always holds the current element, and its group member
      // changes only on non-sub elements.
      foreach (BaseLinkElement baseLinkElement in linkElements.GetLinkElementsEnumerator())
      {
        // This stops at the chosen splitter element. With no splitter found, LinkElement is null,
        // so the walk goes on until another rule breaks out of it or the collection ends.
        if (baseLinkElement == splitterGroup.LinkElement)
          break;
        accessOut.LinkElement = baseLinkElement;
        if (!BaseLinkElement.IsSub(baseLinkElement))
          accessOut.GroupElement = baseLinkElement as LinkElement;

        if (baseLinkElement.Type == Olm.LinkElementType.LaunchCondition)
        {
          accessIn = accessOut;
          break;
        }
        if (BaseLinkElement.IsSub(baseLinkElement) && baseLinkElement.Type == Olm.LinkElementType.LaunchCondition)
        {
          accessIn.GroupElement = accessOut.GroupElement;
          accessIn.LinkElement = baseLinkElement;
          break;
        }

        // Every wet element resets the reference position. The distance test below is therefore
        // measured from the last wet element, or from position 0 if there has been none.
        if ((baseLinkElement.Status & LinkElementStatus.Wet) == LinkElementStatus.Wet)
        {
          previousWaterPosition = baseLinkElement.Position;
        }
        // For example, a wet element at 1200 and an element at 6800 give 5600, which is more than
        // 5500. That element is retyped as MultiTapUndefinedSplit, and the walk ends with accessIn
        // set to the current pair unless it was already set.
        if (baseLinkElement.Position - previousWaterPosition > 5500 /* m */)
        {
          if (accessIn.LinkElement == null)
            accessIn = accessOut;
          baseLinkElement.Type = Olm.LinkElementType.MultiTapUndefinedSplit;
          break;
        }

        // Only a plain element that is not a splitter, inside a group that is not a splitter, can
        // qualify as access by loss. It qualifies when its group's highest event loss is more than
        // 2.5. A NaN highest loss, from a group with no events, never passes this test.
        if (!BaseLinkElement.IsGroup(baseLinkElement) && baseLinkElement.Type != Olm.LinkElementType.Splitter && accessOut.GroupElement.Type != Olm.LinkElementType.Splitter)
        {
          if (GetHighestLoss(accessOut.GroupElement) > 2.5)
          {
            accessIn = accessOut;
            break;
          }
        }
      }
      // This flag decides whether the ratio, visibility and fault reports below are produced for
      // the splitter.
      bool suppressBackwardsLossPatch = false;
      if (splitterGroup.GroupElement != null)
      {
        // Old out-of-range and launch-level flags are cleared across all elements before the
        // splitter span gets its own flags. This keeps the span as the only part marked out of
        // range with too-low peak power.
        ClearStatus(linkElements, LinkElementStatus.OutOfRange, EventStatus.HasLaunchLevelProblem);
        SetLinkElementSpanStatus(splitterGroup, LinkElementStatus.OutOfRange, EventStatus.PEAK_POWER_TOO_LOW);

        foreach (OlmPhysicalEvent olmPhysicalEvent in splitterGroup.GroupElement.PhysicalEvents)
        {
          ThresholdsValidator tval = new ThresholdsValidator(olmMeasurement.Thresholds, olmPhysicalEvent.Wavelength, olmMeasurement, true);
          Otdr.Threshold.OtdrThreshold otdrThreshold = tval.OtdrThresholdsValidator.OtdrThreshold;
          bool previousSplitterApplicableFlag = false;
          Otdr.Threshold.SplitterThreshold splitterThreshold = null;
          // The splitter threshold's Applicable flag is forced to true so that ValidateLoss checks
          // the splitter loss. It is put back right after the call, because this threshold object
          // belongs to the shared measurement thresholds.
          if (otdrThreshold != null)
          {
            splitterThreshold = tval.OtdrThresholdsValidator.OtdrThreshold.SplitterTypes.FindByRatio(splitterGroup.GroupElement.SplitterRatio);
            if (splitterThreshold != null)
            {
              previousSplitterApplicableFlag = splitterThreshold.Loss.Applicable;
              splitterThreshold.Loss.Applicable = true;
            }
          }
          MeasureState loss = tval.ValidateLoss(splitterGroup.GroupElement, olmPhysicalEvent.PhysicalEvent.Loss);
          if (splitterThreshold != null)
          {
            splitterThreshold.Loss.Applicable = previousSplitterApplicableFlag;
          }
          // The flag is assigned on each pass, not combined, so after the loop it reflects only
          // the last physical event of the splitter.
          suppressBackwardsLossPatch = (loss == MeasureState.Warning || loss == MeasureState.Fail);
        }

        // The result is true when any splitter event has a NaN or estimated loss, or when the
        // PON-connect noise test flags it. Either source then turns on the report block below.
        bool suppressSpecPatch = LossIsUndefinedOrOverestimated(splitterGroup.GroupElement, linkElements);
        suppressBackwardsLossPatch = suppressBackwardsLossPatch | suppressSpecPatch;
        if (suppressBackwardsLossPatch)
        {
          // This multiplies the ratios of all expected elements that have a positive ratio. For
          // example, 8 and 16 give 128, which is more than the limit of 64 for a high-power
          // module, so the report is added.
          double totalRatio = 1;
          foreach (LinkElement element in olmMeasurement.ExpectedLinkElements)
          {
            if (element.SplitterRatio > 0)
              totalRatio *= element.SplitterRatio;
          }
          if (totalRatio > GetMaximumAllowedSplitterRatio(moduleInfo))
          {
            // The same report type goes both to the splitter element and to the measurement list.
            // AddUnique keeps the measurement-level list from repeating it.
            OlmDiagnosis.AddLinkReportToElement(splitterGroup, new LastMilePonSplitterRatioToHighLinkReport());
            olmMeasurement.LinkReports.AddUnique(new LastMilePonSplitterRatioToHighLinkReport());
          }

          // Without an access element, the splitter element itself is made visible so that the
          // report has a visible anchor.
          if (accessIn.LinkElement == null)
            splitterGroup.LinkElement.Hidden = false;

          if (suppressSpecPatch)
          {
            // Reflectance above -55 dB at the splitter element is reported as a probable physical
            // fault. Anything else, including NaN, falls to the else branch and gets the
            // preconnector status.
            if (splitterGroup.LinkElement.HighestReflectance > -55) // dB
              OlmDiagnosis.AddLinkReportToElement(splitterGroup, new LastMilePonFaultLinkReport(LastMilePonFaultLinkReport.ConnectionStatus.ProbableFibrePhysicalFault));
            else
              OlmDiagnosis.AddLinkReportToElement(splitterGroup, new LastMilePonFaultLinkReport(LastMilePonFaultLinkReport.ConnectionStatus.Preconnector));
          }
        }
        // In a splitter group, the group is shown and its subs are hidden. The subs kept visible
        // are the chosen splitter sub, wet subs, splitter subs in the PonLastMileStep sequence,
        // and OTDR connectors.
        if (splitterGroup.IsGroup)
        {
          splitterGroup.GroupElement.Hidden = false;
          foreach (SubLinkElement sub in splitterGroup.GroupElement.SubLinkElements)
          {
            // only log positions are allowed for subsplitters --> at least one log position is needed or the special pon-connect 4th mode subsplitters
            bool keepSubSplitter = olmMeasurement.SequenceType.CompareTo("PonLastMileStep") == 0 && sub.Type == Olm.LinkElementType.Splitter;
            if (sub != splitterGroup.LinkElement && (sub.Status & LinkElementStatus.Wet) == 0 && !keepSubSplitter && !IsOtdrConnector(sub))
              sub.Hidden = true;
          }
        }
        // Everything after the splitter group is hidden, sub-elements included.
        HideFollowingElements(splitterGroup);
      }

      // The access pair is always made visible. Its splitter ratio is zeroed unless it is a launch
      // condition, so it is not treated as a split.
      if (accessIn.LinkElement != null)
      {
        if (accessIn.LinkElement.Type != Olm.LinkElementType.LaunchCondition)
          accessIn.LinkElement.SplitterRatio = 0;
        accessIn.LinkElement.Hidden = false;
        accessIn.GroupElement.Hidden = false;
      }
      #endregion link validation patch
    }

    /// <summary>
    /// Specific processing for PonConnect with side views
    /// </summary>
    /// <param name="splitterGroup"></param>
    private void PatchForLargeSplittersMeasurementWithOX1(LinkElementPair splitterGroup)
    {
      // The patch only acts on PON-connect measurements where a splitter was found and its ratio
      // is above 32.
      if (!IsPonConnectMeasurement(olmMeasurement))
        return;
      if (splitterGroup.LinkElement == null)
        return;
      LinkElement splitter = splitterGroup.GroupElement;
      if (splitter.SplitterRatio <= 32)
        return;

      double maxLossAtSplitter = 600;
      if (splitter.SplitterRatio == 32)
        maxLossAtSplitter = 300;

      // The window runs 600 beyond the splitter position. For example, a splitter at 2000 gives a
      // window end of 2600.
      double maxValidPosition = splitter.Position + maxLossAtSplitter;

      // feed back loop to detect OX service events
      LinkElementCollection linkElements = olmMeasurement.LinkElements;
      LinkElement confluentElement = null;
      // The loop walks backward from the last element and stops at the first element at or before
      // the splitter; index 0 is never visited. Removing at the current index does not shift the
      // lower indices still to be visited. Upstream-confluent elements inside the window are
      // removed. Each other element visited is stored, so confluentElement ends as the
      // lowest-index kept element after the splitter.
      for (int index = linkElements.Count - 1; index > 0; index--)
      {
        LinkElement element = olmMeasurement.LinkElements[index];
        if (element.Position <= splitter.Position)
          break;

        if (element.Position <= maxValidPosition && element.Type == Olm.LinkElementType.MultiTapUpstreamConfluent)
        {
          linkElements.RemoveAt(index);
        }
        else
        {
          confluentElement = element;
        }
      }

      // For each splitter event, the backscatter section after the splitter is rebuilt so that it
      // starts no earlier than the window end. The event measurement is then recomputed against
      // the event under the splitter.
      foreach (OlmPhysicalEvent overSplitterOlmEvent in splitter.PhysicalEvents)
      {
        MultiPulseEventAttribute attribute = overSplitterOlmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
        RbsAttribute nextRbs = attribute.NextRbs;
        if (nextRbs == null || nextRbs.Lsa == null)
          continue;
        OlmPhysicalEvent underSplitterOlmEvent = null;
        if (confluentElement != null)
          underSplitterOlmEvent = confluentElement.PhysicalEvents.FindByWavelength(overSplitterOlmEvent.Wavelength);
        // For example, an LSA that starts at 2300 with a window end of 2600 gives a start of 2600.
        // If the LSA ends before that, the end moves to cursor A of the confluent event, or to the
        // last trace sample.
        double minPosition = Math.Max(nextRbs.Lsa.StartPosition, maxValidPosition);
        double maxPosition = nextRbs.Lsa.EndPosition;
        if (maxPosition < minPosition)
        {
          if (underSplitterOlmEvent != null)
            maxPosition = underSplitterOlmEvent.PhysicalEvent.CursorA;
          else
            maxPosition = nextRbs.Trace.ConvertSampleIndexToPosition(nextRbs.Trace.Samples.Length - 1);
        }
        Otdr.PhysicalEvent previousPhysicalEvent = null;
        if (underSplitterOlmEvent != null)
          previousPhysicalEvent = underSplitterOlmEvent.PhysicalEvent;

        // NextRbs is replaced before UpdateEventMeasurement is called, so that call sees the
        // rebuilt section.
        attribute.NextRbs = MultiPulseEventCharacterization.BuildRbs(minPosition, maxPosition, nextRbs.Trace, true, previousPhysicalEvent, false, true);
        MultiPulseEventCharacterization.UpdateEventMeasurement(overSplitterOlmEvent, overSplitterOlmEvent, underSplitterOlmEvent, nextRbs.Trace.FirstPhysicalFiberCharacteristics);
      }
    }

    private double GetMaximumAllowedSplitterRatio(Module7000DInformation moduleInfo)
    {
      // With no module information the limit is 128. A power level at or above DbW13dot2 gives 64,
      // and anything lower gives 32.
      if (moduleInfo == null)
        return 128;
      else if (moduleInfo.PowerLevel >= Module7000DStandardOpticalPower.DbW13dot2)
        return 64;
      else
        return 32;
    }

    /// <summary>
    /// hides all link elements after the specified element
    /// </summary>
    /// <param name="element">reference element</param>
    private void HideFollowingElements(LinkElementPair element)
    {
      LinkElementCollection linkElements = this.OlmMeasurement.LinkElements;
      // Hiding starts at the index just after the group element and runs to the end, covering each
      // element and all its sub-elements.
      for (int idx = linkElements.IndexOf(element.GroupElement) + 1; idx < linkElements.Count; idx++)
      {
        linkElements[idx].Hidden = true;
        foreach (SubLinkElement item in linkElements[idx].SubLinkElements)
        {
          item.Hidden = true;
        }
      }
    }

    /// <summary>
    /// The result is true when any event of the element has a NaN loss or is flagged as estimated.
    /// Once it is true it stays true, and the PON-connect check is skipped for later events.
    /// </summary>
    internal bool LossIsUndefinedOrOverestimated(LinkElement element, LinkElementCollection linkElements)
    {
      bool rtn = false;
      foreach (OlmPhysicalEvent olmPhysicalEvent in element.PhysicalEvents)
      {
        rtn = rtn | double.IsNaN(olmPhysicalEvent.PhysicalEvent.Loss) | (olmPhysicalEvent.PhysicalEvent.Status & Otdr.EventStatus.Estimated) == Otdr.EventStatus.Estimated;
        // This extra test applies only to a PON-connect measurement where the element is the last
        // one in the collection. It marks the event estimated when the next section's fitted
        // offset is less than 6 above its noise level. For example, a noise level of 10 and an
        // offset of 15 mark it.
        if (!rtn && IsPonConnectMeasurement() && (linkElements.IndexOf(element) == linkElements.Count - 1))
        {
          MultiPulseEventAttribute tag = olmPhysicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
          rtn = rtn | (tag.NextRbs.Lsa != null && tag.NextRbs.Lsa.Offset < tag.NextRbs.NoiseLevel + 6);
          if (rtn)
            olmPhysicalEvent.PhysicalEvent.Status |= Otdr.EventStatus.Estimated;
        }
      }

      return rtn;
    }

    internal double GetHighestLoss(BaseLinkElement element)
    {
      // Starting from NaN, the result stays NaN for an element with no physical events.
      double rtn = double.NaN;
      foreach (OlmPhysicalEvent olmPhysicalEvent in element.PhysicalEvents)
      {
        rtn = Otdr.SignalProcessing.DspTools.Max(rtn, olmPhysicalEvent.PhysicalEvent.Loss);
      }
      return rtn;
    }

    internal static double GetHighestReflectance(BaseLinkElement element)
    {
      double rtn = double.NaN;
      foreach (OlmPhysicalEvent olmPhysicalEvent in element.PhysicalEvents)
      {
        rtn = Otdr.SignalProcessing.DspTools.Max(rtn, olmPhysicalEvent.PhysicalEvent.Reflectance);
      }
      return rtn;
    }

    /// <summary>
    /// This returns true as soon as any wavelength's link loss is above 2.5. A NaN loss never
    /// counts.
    /// </summary>
    internal bool CheckAccesLinkLossFailForLastMilePon()
    {
      foreach (LinkResult link in olmMeasurement.LinkResults)
      {
        if (link.Loss > 2.5)
          return true;
      }
      return false;
    }
    #endregion Patches

    #region Helpers
    internal void StoreMultiPulseAttributeInData()
    {
      StoreMultiPulseAttributeInData(this.olmMeasurement.LinkElements, this.olmMeasurement.SinglePulseTraces);
    }

    internal static void StoreMultiPulseAttributeInData(OlmMeasurement olmMeasurement)
    {
      StoreMultiPulseAttributeInData(olmMeasurement.LinkElements, olmMeasurement.SinglePulseTraces);
    }

    /// <summary>
    /// This copies each event's multi-pulse tag into its MultiPulseData, attaches the shared
    /// single-pulse traces, and refreshes the trace indices. Events without such a tag get null, so
    /// old data does not linger.
    /// </summary>
    internal static void StoreMultiPulseAttributeInData(LinkElementCollection linkElements, Otdr.SinglePulseTraceCollection singlePulseTraces)
    {
      foreach (BaseLinkElement element in linkElements.GetLinkElementsEnumerator(true))
      {
        foreach (OlmPhysicalEvent eve in element.PhysicalEvents)
        {
          MultiPulseEventAttribute attribute = eve.PhysicalEvent.Tag as MultiPulseEventAttribute;
          if (attribute != null)
          {
            eve.MultiPulseData = attribute.ConvertToOlmPhysicalEventMultiPulse();
            eve.MultiPulseData.Traces = singlePulseTraces;
            eve.MultiPulseData.UpdateAllTraceIndex();
          }
          else
            eve.MultiPulseData = null;
        }
      }
    }

    private LinkResult GetLinkResult(double wavelength)
    {
      return GetLinkResult(this.OlmMeasurement, wavelength);
    }

    internal static LinkResult GetLinkResult(OlmMeasurement olmMeasurement, double wavelength)
    {
      // A missing result is created with NaN and NotMeasured values and added to the measurement.
      // Later lookups for the same wavelength return that same object.
      LinkResult linkResult = olmMeasurement.LinkResults.FindByWavelength(wavelength);
      if (linkResult == null)
      {
        linkResult = new LinkResult();
        linkResult.Wavelength = wavelength;
        linkResult.Loss = double.NaN;
        linkResult.LossAccuracy = Otdr.Value.ValueAccuracy.NotMeasured;
        linkResult.OverviewLength = double.NaN;
        linkResult.OverviewLoss = double.NaN;
        linkResult.OverviewLossAccuracy = Otdr.Value.ValueAccuracy.NotMeasured;
        olmMeasurement.LinkResults.Add(linkResult);
      }
      return linkResult;
    }

    internal void UpdateLinkMeasurements(Otdr.SinglePulseTraceCollection singlePulseTraces, bool skipRbsCorrection)
    {
      // The link length is set only when both a start and an end element exist; otherwise the
      // previous value is kept.
      LinkElementPair startElementPair = LinkElementCollectionTools.GetLinkStartElement(this.OlmMeasurement.LinkElements);
      LinkElementPair endElementPair = LinkElementCollectionTools.GetLinkEndElement(this.OlmMeasurement.LinkElements);
      if (endElementPair.LinkElement != null && startElementPair.LinkElement != null)
      {
        this.OlmMeasurement.LinkLength = endElementPair.LinkElement.Position - startElementPair.LinkElement.Position;
      }

      // ORL runs before the loss computation, and both read or create the same per-wavelength
      // LinkResult entries. Passing false means loss results flagged as rejected are still added,
      // rather than marked as group-averaged.
      ComputeLinkORL(singlePulseTraces, this.endOfLinks);
      ComputeLinkLoss(this.olmMeasurement, this.endOfLinks, false);

      if (!skipRbsCorrection)
        ApplyUserRbs(singlePulseTraces);
    }

    internal static LinkElementPair GetLinkEndUsedForMeasurement(LinkElementCollection linkElements, OlmMeasurement olmMeasurement, EndOfLinkCollection endOfLinks)
    {
      // The pair starts empty. It is filled from GetLinkEndElement only when there is no
      // end-of-link, or when the end-of-link plus its tolerance lies beyond the launch plus
      // receive fibre lengths.
      LinkElementPair endElementPair = new LinkElementPair();
      double eolTolerance = 0;
      Otdr.Value.ValueAccuracy acc;
      double eol = double.NaN;
      if (endOfLinks != null && endOfLinks.Count > 0)
      {
        eol = endOfLinks.GetEndOfLinkPosition(out eolTolerance, out acc);
      }
      // For example, launch fibre 1000, receive fibre 500, end-of-link 1400 and tolerance 50 give
      // 1450, which is not beyond 1500. GetLinkEndElement is then skipped and the fallback below
      // is used.
      if (double.IsNaN(eol) || eol + eolTolerance > olmMeasurement.LaunchFiberLength + olmMeasurement.EffectiveReceiveFiberLength)
      {
        endElementPair = LinkElementCollectionTools.GetLinkEndElement(linkElements);
      }
      // As a fallback, the last element, or its last sub-element if it is a group, is used. It is
      // accepted only if it is a splitter or an undefined multi-tap split; otherwise an empty pair
      // is returned.
      if (endElementPair.LinkElement == null && linkElements.Count > 0)
      {
        endElementPair.GroupElement = linkElements[linkElements.Count - 1];
        endElementPair.LinkElement = endElementPair.GroupElement;
        if (endElementPair.IsGroup)
        {
          endElementPair.LinkElement = endElementPair.GroupElement.SubLinkElements[endElementPair.GroupElement.SubLinkElements.Count - 1];
        }
        if (!IsSplitterType(endElementPair.LinkElement) && !(endElementPair.LinkElement.Type == LinkElementType.MultiTapUndefinedSplit))
        {
          return default(LinkElementPair);
        }
      }
      return endElementPair;
    }

    internal static void ComputeLinkLoss(OlmMeasurement olmMeasurement, EndOfLinkCollection endOfLinks, bool excludeReceiveTooShort)
    {
      ComputeLinkLoss(olmMeasurement, olmMeasurement.LinkElements, endOfLinks, excludeReceiveTooShort, true);
    }

    internal static bool IsSplitterType(BaseLinkElement element)
    {
      return element.Type == LinkElementType.Splitter;
    }

    internal static void ComputeLinkLoss(OlmMeasurement olmMeasurement, LinkElementCollection linkElements, EndOfLinkCollection endOfLinks, bool excludeReceiveTooShort, bool allowCumulatedLossMeasurement)
    {
      LinkElementPair startElementPair = LinkElementCollectionTools.GetLinkStartElement(linkElements);
      BaseLinkElement startElement = startElementPair.LinkElement;
      if (startElement == null)
        return;
      LinkElementPair endElementPair = GetLinkEndUsedForMeasurement(linkElements, olmMeasurement, endOfLinks);
      BaseLinkElement endElement = endElementPair.LinkElement;
      LinkElementPair lastFiberElementPair = LinkElementCollectionTools.GetElementByStatus(linkElements, LinkElementStatus.EndOfFiber);
      BaseLinkElement lastFiberElement = lastFiberElementPair.LinkElement;

      // Each wavelength of the start element gets its loss and cumulated-loss fields reset first.
      // This way a wavelength with no usable end reports NaN instead of a stale value.
      foreach (OlmPhysicalEvent startOlmEvent in startElement.PhysicalEvents)
      {
        double wavelength = startOlmEvent.Wavelength;
        LinkResult linkResult = GetLinkResult(olmMeasurement, wavelength);
        linkResult.Loss = double.NaN;
        linkResult.LossAccuracy = Otdr.Value.ValueAccuracy.NotMeasured;
        if (olmMeasurement.AdvisorMode)
          linkResult.LossAdvisorRating = -1;
        else
          linkResult.LossAdvisorRating = 0;
        linkResult.CumulatedLoss = double.NaN;
        linkResult.CumulatedLossAccuracy = Otdr.Value.ValueAccuracy.NotMeasured;

        if (endElement == null)
          continue;

        OlmPhysicalEvent startEvent = startElement.PhysicalEvents.FindByWavelength(wavelength);
        // A sub-element start with no curve level uses its group's event at the same wavelength.
        if (double.IsNaN(startEvent.PhysicalEvent.CurveLevel) && BaseLinkElement.IsSub(startElement))
          startEvent = startElementPair.GroupElement.PhysicalEvents.FindByWavelength(wavelength);
        OlmPhysicalEvent endEvent = endElement.PhysicalEvents.FindByWavelength(wavelength);
        if (endEvent != null)
        {
          if (endElementPair.GroupElement == null)
            throw new InvalidOperationException("Bad assumption : group may be null !");
          // This is true when the end is the last group in the collection and, for groups, the
          // last sub-element. In PON last-mile mode a splitter at that position does not by itself
          // force extrapolation.
          bool actualEndIsEndOfMesure = endElementPair.GroupElement == linkElements[linkElements.Count - 1] && (!endElementPair.IsGroup || endElementPair.LinkElement == endElementPair.GroupElement.SubLinkElements[endElementPair.GroupElement.SubLinkElements.Count - 1]);
          bool endRequiresExtrapolation = IsSplitterType(endElement) & actualEndIsEndOfMesure && !IsPonLastMileMeasurement(olmMeasurement);
          if (double.IsNaN(endEvent.PhysicalEvent.CurveLevel) && BaseLinkElement.IsSub(endElement))
          {
            endEvent = endElementPair.GroupElement.PhysicalEvents.FindByWavelength(wavelength);
            endRequiresExtrapolation |= IsSplitterType(endElementPair.GroupElement) & actualEndIsEndOfMesure;
          }
          endRequiresExtrapolation |= double.IsNaN(endEvent.PhysicalEvent.CurveLevel);
          EndOfLink eol = endOfLinks.FindByWavelength(wavelength);
          if (eol != null && eol.IsOutOfRange && endOfLinks.IsOutOfRange())
          {
            endRequiresExtrapolation = true;
          }
          if (endRequiresExtrapolation)
          {
            // The noise floor comes from the end-of-link noise, lowered to the end event's local
            // noise if that is smaller. Without an end-of-link, it comes from the multi-pulse tag
            // of the end-of-fiber element, or else of the end event.
            double rmsNoiseLevel = double.NaN;
            if (eol != null)
            {
              rmsNoiseLevel = eol.RmsNoiseLevel;
              if (endEvent.PhysicalEvent.LocalNoise < rmsNoiseLevel)
                rmsNoiseLevel = endEvent.PhysicalEvent.LocalNoise;
            }
            else
            {
              MultiPulseEventAttribute lastFiberAttribute = null;
              if (lastFiberElement != null)
                lastFiberAttribute = (lastFiberElement.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.Tag as MultiPulseEventAttribute);
              if (lastFiberAttribute == null && endEvent != null)      // e.g. for Uas LinkStart
                lastFiberAttribute = (endEvent.PhysicalEvent.Tag as MultiPulseEventAttribute);
              if (lastFiberAttribute != null)
                rmsNoiseLevel = lastFiberAttribute.EndNoiseLevel;
            }
            // When the range is too short, the last element's curve level replaces the noise
            // floor. In either case the loss is flagged out of specification.
            if (eol != null && eol.RangeIsTooShort)
            {
              OlmPhysicalEvent lastFiberEvent = linkElements[linkElements.Count - 1].PhysicalEvents.FindByWavelength(wavelength);
              linkResult.Loss = startEvent.PhysicalEvent.CurveLevel - lastFiberEvent.PhysicalEvent.CurveLevel;
            }
            else
              linkResult.Loss = startEvent.PhysicalEvent.CurveLevel - rmsNoiseLevel;
            linkResult.LossAccuracy = Otdr.Value.ValueAccuracy.ParametersOutOfSpecification;
            ComputeAdvisorLossRating(olmMeasurement, wavelength);
            continue;
          }

          // For example, a start level of 12.0 and an end level of 4.5 give 7.5. With no launch
          // fibre and a link shorter than 30, a negative result is raised to 0.
          linkResult.Loss = startEvent.PhysicalEvent.CurveLevel - endEvent.PhysicalEvent.CurveLevel;
          linkResult.LossAccuracy = Otdr.Value.ValueAccuracy.NotMeasured;
          if (olmMeasurement.LaunchFiberLength == 0 && olmMeasurement.LinkLength < 30)
            linkResult.Loss = Math.Max(0, linkResult.Loss);

          MultiPulseEventAttribute attribute = endEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
          // The loss is flagged out of specification when the end level is at or below the noise
          // level of the section before the end event.
          if (attribute != null)
            linkResult.LossAccuracy = (endEvent.PhysicalEvent.CurveLevel <= attribute.PreviousRbs.NoiseLevel) ? Otdr.Value.ValueAccuracy.ParametersOutOfSpecification : Otdr.Value.ValueAccuracy.NotMeasured;

          // When the start element is group-averaged and is not also the end, the start event's
          // own loss is removed from the link loss.
          if ((startElement.Status & LinkElementStatus.GroupAveraged) == LinkElementStatus.GroupAveraged && startElement != endElement)
          {
            bool consolidationMeasurementStop = false;
            if (IsConsolidationMeasurement(olmMeasurement))
            {
              // PON measurement : compute last mile insertion by difference between two mesaurements
              MultiPulseEventAttribute attribute1 = startEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
              if (double.IsNaN(startEvent.PhysicalEvent.Loss) && !double.IsNaN(attribute1.EstimatedCurveLevel) && !double.IsNaN(attribute1.EstimatedEndLevel))
              {
                startEvent.PhysicalEvent.Loss = attribute1.EstimatedCurveLevel - attribute1.EstimatedEndLevel;
                consolidationMeasurementStop = true;
              }
            }

            // A sub-element start with no loss subtracts its group's loss instead, clamped at 0.
            // If the group has no event at this wavelength, the link loss becomes NaN.
            if (double.IsNaN(startEvent.PhysicalEvent.Loss) && BaseLinkElement.IsSub(startElement))
            {
              OlmPhysicalEvent olmEvent = ((BaseLinkElement)(startElementPair.GroupElement)).PhysicalEvents.FindByWavelength(wavelength);
              if (olmEvent != null)
              {
                linkResult.Loss -= olmEvent.PhysicalEvent.Loss;
                if (linkResult.Loss < 0)
                  linkResult.Loss = 0;
              }
              else
              {
                linkResult.Loss = double.NaN;
              }
            }
            else
            {
              linkResult.Loss -= startEvent.PhysicalEvent.Loss;
            }

            if (consolidationMeasurementStop)
              startEvent.PhysicalEvent.Loss = double.NaN;
          }

          // end element has drop / out of span
          bool endLossProcessed = false;
          // An out-of-range end adds the end event's loss in two cases. One is when the end is not
          // group-averaged. The other is outside PON last-mile mode, when the end is a group that
          // does not average its splits.
          if ((endElement.Status & LinkElementStatus.OutOfRange) == LinkElementStatus.OutOfRange)
          {
            if ((endElement.Status & LinkElementStatus.GroupAveraged) != LinkElementStatus.GroupAveraged // last is not split
              || (!IsPonLastMileMeasurement(olmMeasurement) && endElementPair.IsGroup && (endElementPair.GroupElement.Status & LinkElementStatus.GroupAveraged) != LinkElementStatus.GroupAveraged)) // or does not group average splits (versus pon)
            {
              endLossProcessed = true;
              bool isLossRejected = false;
              // An estimated or NaN end loss is flagged out of specification. An estimated but
              // numeric loss, with excludeReceiveTooShort set, is not added; the end pair is
              // marked group-averaged instead.
              if ((endEvent.PhysicalEvent.Status & Otdr.EventStatus.Estimated) == Otdr.EventStatus.Estimated
                || double.IsNaN(endEvent.PhysicalEvent.Loss))
              {
                linkResult.LossAccuracy = Otdr.Value.ValueAccuracy.ParametersOutOfSpecification;
                isLossRejected = true;
              }
              if (!double.IsNaN(endEvent.PhysicalEvent.Loss))
              {
                if (excludeReceiveTooShort && isLossRejected)
                {
                  endElementPair.GroupElement.Status = endElementPair.GroupElement.Status | LinkElementStatus.GroupAveraged;
                  endElementPair.LinkElement.Status |= LinkElementStatus.GroupAveraged;
                }
                else
                  linkResult.Loss += endEvent.PhysicalEvent.Loss;
              }
            }
          }
          // An out-of-range, wet, end-of-fiber end that was not handled above leaves the link loss
          // undefined. It also turns off the cumulated loss for the whole call.
          if (!endLossProcessed && (endElement.Status & LinkElementStatus.OutOfRange) == LinkElementStatus.OutOfRange && (endElement.Status & LinkElementStatus.Wet) == LinkElementStatus.Wet
            && (endElement.Status & LinkElementStatus.EndOfFiber) == LinkElementStatus.EndOfFiber)
          {
            // last event in sewage is under noise level => link loss cannot be computed.
            linkResult.Loss = double.NaN;
            linkResult.LossAccuracy = Otdr.Value.ValueAccuracy.NotMeasured;
            allowCumulatedLossMeasurement = false;
          }

          ComputeAdvisorLossRating(olmMeasurement, wavelength);
          // In the AdvisorForFms mode, a loss of exactly 0 overrides the computed rating with 0.
          if (olmMeasurement.AdvisorMode & olmMeasurement.AdvisorVersion == "AdvisorForFms" && linkResult.Loss == 0)
          {
            linkResult.LossAdvisorRating = 0;
          }

          // When the end-of-link, with its tolerance, falls short of the launch plus receive fibre
          // lengths, the loss is discarded and reset as not measured.
          if (eol != null && ((olmMeasurement.LaunchFiberLength + olmMeasurement.EffectiveReceiveFiberLength) > (eol.Position + eol.PositionTolerance)))
          {
            linkResult.Loss = double.NaN;
            linkResult.LossAccuracy = Otdr.Value.ValueAccuracy.NotMeasured;
            if (olmMeasurement.AdvisorMode)
              linkResult.LossAdvisorRating = -1;
            else
              linkResult.LossAdvisorRating = 0;
          }
        }
      }

      // Cumulated loss needs an end element and must not have been turned off above; the average
      // splice loss is always measured.
      if (endElement != null & allowCumulatedLossMeasurement)
      {
        MeasureCumulatedLoss(olmMeasurement);
      }

      MeasureAverageSpliceLoss(olmMeasurement);
    }

    internal static void MeasureCumulatedLoss(OlmMeasurement olmMeasurement)
    {
      double cumulatedLossDistance = olmMeasurement.CumulatedLossDistance;
      bool cumulatedLossAllowShorterLink = olmMeasurement.CumulatedLossAllowShorterLink;
      // A NaN target distance turns the measurement off. A link shorter than the target either
      // returns or uses the link length as the distance, as CumulatedLossAllowShorterLink decides.
      if (double.IsNaN(cumulatedLossDistance))
        return;
      double effectiveCumulatedLossDistance = cumulatedLossDistance;
      if (olmMeasurement.LinkLength < cumulatedLossDistance)
      {
        if (!cumulatedLossAllowShorterLink)
          return;
        effectiveCumulatedLossDistance = olmMeasurement.LinkLength;
      }

      // identify the service event after and before the target position
      LinkElement beforeServiceEvent = null;
      LinkElement afterServiceEvent = null;
      LinkElement distalTailEvent = null;
      // Each wet element becomes the new reference. After a reference exists, elements within the
      // distance, allowing for tolerance, become afterServiceEvent. The first element beyond it
      // becomes distalTailEvent and ends the scan. For example, with a distance of 1000, a wet
      // element at 200 and tolerance 10, an element at 700 gives 510, so it is the after event. An
      // element at 1300 gives 1110, so it is the distal event.
      foreach (LinkElement element in olmMeasurement.LinkElements)
      {
        double tolerance = GetLoosePositionTolerance(element, false);
        if ((element.Status & LinkElementStatus.Wet) != 0)
        {
          beforeServiceEvent = element;
        }
        if (beforeServiceEvent != null)
        {
          if (element.Position - beforeServiceEvent.Position + tolerance > effectiveCumulatedLossDistance)
          {
            distalTailEvent = element;
            break;
          }
          else
          {
            afterServiceEvent = element;
          }
        }
      }
      if (beforeServiceEvent == null)
        return;

      // The target lies that distance past the position of the sharpest event of the reference
      // element.
      double targetPosition = effectiveCumulatedLossDistance + GetSharpestOlmEvent(beforeServiceEvent).PhysicalEvent.Position;
      foreach (OlmPhysicalEvent beforeOlmEvent in beforeServiceEvent.PhysicalEvents)
      {
        double wavelength = beforeOlmEvent.Wavelength;
        LinkResult linkResult = GetLinkResult(olmMeasurement, wavelength);
        double levelAtTargetPosition = double.NaN;
        RbsLsa beforeLsa = null;
        // The level at the target is fitted first from the section before the distal element.
        // Otherwise it uses the after element's next section, then its previous section. It stays
        // NaN if none has a fit.
        if (distalTailEvent != null)
        {
          OlmPhysicalEvent afterOlmEvent = distalTailEvent.PhysicalEvents.FindByWavelength(wavelength);
          MultiPulseEventAttribute afterAttribute = afterOlmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
          if (afterAttribute != null && afterAttribute.PreviousRbs != null && afterAttribute.PreviousRbs.Lsa != null)
          {
            levelAtTargetPosition = afterAttribute.PreviousRbs.Lsa.ValueFit(targetPosition);
            beforeLsa = afterAttribute.PreviousRbs.Lsa;
          }
        }
        if (double.IsNaN(levelAtTargetPosition) && afterServiceEvent != null)
        {
          OlmPhysicalEvent afterOlmEvent = afterServiceEvent.PhysicalEvents.FindByWavelength(wavelength);
          MultiPulseEventAttribute afterAttribute = afterOlmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
          if (afterAttribute != null && afterAttribute.NextRbs != null && afterAttribute.NextRbs.Lsa != null)
          {
            levelAtTargetPosition = afterAttribute.NextRbs.Lsa.ValueFit(targetPosition);
            beforeLsa = afterAttribute.NextRbs.Lsa;
          }
          else if (afterAttribute != null && afterAttribute.PreviousRbs != null && afterAttribute.PreviousRbs.Lsa != null)
          {
            levelAtTargetPosition = afterAttribute.PreviousRbs.Lsa.ValueFit(targetPosition);
            beforeLsa = afterAttribute.PreviousRbs.Lsa;
          }
        }

        linkResult.CumulatedLossDistance = effectiveCumulatedLossDistance;
        // For example, a reference level of 15.0 and a fitted target level of 11.2 give 3.8. A NaN
        // target level gives NaN, and a fitted level at or below the fit's noise is flagged out of
        // specification.
        linkResult.CumulatedLoss = beforeOlmEvent.PhysicalEvent.CurveLevel - levelAtTargetPosition;
        linkResult.CumulatedLossAccuracy = Otdr.Value.ValueAccuracy.NotMeasured;
        // if LSB is beyond trace
        if (beforeLsa != null && levelAtTargetPosition <= beforeLsa.RmsNoiseLevel)
        {
          linkResult.CumulatedLossAccuracy = Otdr.Value.ValueAccuracy.ParametersOutOfSpecification;
        }

      }
    }

    private void ComputeLinkORL(Otdr.SinglePulseTraceCollection singlePulseTraces, EndOfLinkCollection endOfLinks)
    {
      LinkElementCollection linkElements = olmMeasurement.LinkElements;
      // The wavelengths come from the first element's events. Without an end element, each
      // wavelength gets NaN ORL and a rating of -1; otherwise ComputeORL uses the fibre
      // characteristics of that wavelength's single-pulse trace.
      if (linkElements.Count == 0)
        return;
      LinkElementPair endElementPair = GetLinkEndUsedForMeasurement(linkElements, olmMeasurement, endOfLinks);
      BaseLinkElement endElement = endElementPair.LinkElement;
      foreach (OlmPhysicalEvent startOlmEvent in linkElements[0].PhysicalEvents)
      {
        double wavelength = startOlmEvent.Wavelength;
        LinkResult linkResult = this.GetLinkResult(wavelength);
        if (endElement == null)
        {
          linkResult.Orl = double.NaN;
          linkResult.OrlAccuracy = Otdr.Value.ValueAccuracy.NotMeasured;
          linkResult.OrlAdvisorRating = -1;
        }
        else
        {
          Otdr.PhysicalFiberCharacteristics characteristics = GetSinglePulseTracePhysicalFiberCharacteristics(singlePulseTraces, wavelength);
          linkResult.Orl = OlmAnalysis.ComputeORL(linkElements, wavelength, characteristics);
        }
      }
    }

    #endregion Helpers
  }
}
