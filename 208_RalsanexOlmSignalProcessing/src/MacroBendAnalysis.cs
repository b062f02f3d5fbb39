/*
 * Finds macrobends on a single-mode optical link by comparing each link element's loss across
 * wavelengths, and can undo them. A bend is flagged when a longer wavelength loses clearly more
 * than a shorter one and no pair of events points the other way. The public IdentifyMacrobends
 * overloads load the detection threshold into instance state first, and the private scan then
 * reads it. A hit either retypes the element or sub-element as a Macrobend or inserts a new
 * Macrobend sub-element beside the fiber. RemoveMacrobends reverses both outcomes.
 */
using System;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Kernos;

namespace Ralsanex.Olm.SignalProcessing
{
  public class MacroBendAnalysis
  {
    /// <summary>
    /// Base threshold used by GetThreshold and by the minimum-loss test in CheckMacroBend; each
    /// IdentifyMacrobends overload overwrites it before scanning.
    /// </summary>
    private double detectionThreshold = defaultDetectionThreshold;
    private const double defaultDetectionThreshold = 0.5;

    /// <summary>
    /// Returns NaN for multimode measurements, where no bend detection applies. A NaN or negative
    /// stored threshold falls back to 0.5, so -1 becomes 0.5 and 0.3 stays 0.3.
    /// </summary>
    public static double GetDetectionThreshold(OlmMeasurement olmMeasurement)
    {
      if (OlmAnalysis.IsMultiModeMeasurement(olmMeasurement))
        return double.NaN;
      double threshold = olmMeasurement.MacrobendDetectionThreshold;
      if (double.IsNaN(threshold) || threshold < 0)
        threshold = defaultDetectionThreshold;
      return threshold;
    }

    /// <summary>
    /// Both loops run backwards so that RemoveAt does not shift elements that are still to be
    /// visited. Top-level macrobends and sub-element macrobends found in the measurement become
    /// splices again. Sub-elements carrying AddedForMacrobend were created by
    /// InsertMacroBendSubElement and are deleted instead.
    /// </summary>
    internal static void RemoveMacrobends(LinkElementCollection linkElements)
    {
      for (int iLinkElement = linkElements.Count - 1; iLinkElement >= 0; iLinkElement--)
      {
        LinkElement linkElement = linkElements[iLinkElement];
        if (linkElement.Type == LinkElementType.Macrobend)
        {
          linkElement.Type = LinkElementType.Splice;
          continue;
        }
        if (linkElement.SubLinkElements.Count > 0)
        {
          for (int iSubElement = linkElement.SubLinkElements.Count - 1; iSubElement >= 0; iSubElement--)
          {
            SubLinkElement subLinkElement = linkElement.SubLinkElements[iSubElement];
            if (subLinkElement.Type == LinkElementType.Macrobend)
            {
              if ((subLinkElement.Status & LinkElementStatus.AddedForMacrobend) == 0)
              {
                subLinkElement.Type = LinkElementType.Splice;
              }
              else
              {
                linkElement.SubLinkElements.RemoveAt(iSubElement);
              }
            }
          }
          // A group left with one sub-element after removals, such as a fiber whose inserted bend
          // was just deleted, is collapsed back into a plain element.
          if (linkElement.SubLinkElements.Count == 1)
            linkElement.SubLinkElements.Clear();
        }
      }
    }

    /// <summary>
    /// The bidirectional path passes no end-of-link data, so the 1310 patch handling in
    /// CheckMacroBend is skipped.
    /// </summary>
    internal void IdentifyMacrobends(OlmBidirectionalMeasurement olmMeasurement)
    {
      if (!OlmAnalysis.IsMultiModeMeasurement(olmMeasurement.MeasurementAB))
      {
        detectionThreshold = GetDetectionThreshold(olmMeasurement.MeasurementAB);
        IdentifyMacrobends(olmMeasurement.LinkElements, null);
      }
    }

    internal void IdentifyMacrobends(OlmMeasurement olmMeasurement, EndOfLinkCollection endOfLinks)
    {
      if (!OlmAnalysis.IsMultiModeMeasurement(olmMeasurement))
      {
        detectionThreshold = GetDetectionThreshold(olmMeasurement);
        IdentifyMacrobends(olmMeasurement.LinkElements, endOfLinks);
      }
    }

    /// <summary>
    /// Elements disabled for AB, end-of-link and connector-reference elements are skipped. A group
    /// is judged as a whole, and any other element is judged using its own type.
    /// </summary>
    private void IdentifyMacrobends(LinkElementCollection linkElements, EndOfLinkCollection endOfLinks)
    {
      int count = linkElements.Count;
      for (int iLinkElement = 0; iLinkElement < count; iLinkElement++)
      {
        LinkElement linkElement = linkElements[iLinkElement];
        bool disableMacroBend = (linkElement.Status & LinkElementStatus.AbDisabled) == LinkElementStatus.AbDisabled;
        if (disableMacroBend || linkElement.Type == LinkElementType.EndOfLink || linkElement.Type == LinkElementType.ConnectorReference)
        {
          continue;
        }
        if (LinkElement.IsGroup(linkElement))
        {
          bool splicePresent = false;
          // The flag ends true only when no sub-element is a splice or a splitter, and then the
          // group is judged with the fiber threshold. Otherwise the splice threshold, which grows
          // with mean loss, is used.
          bool allSubTypesAreSplicesOrSplitters = true;
          foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
          {
            bool subCheck = subLinkElement.Type != LinkElementType.Splice && !OlmAnalysis.IsSplitterType(subLinkElement);
            allSubTypesAreSplicesOrSplitters &= subCheck;
          }

          if (!splicePresent)
          {
            LinkElementType elementType = LinkElementType.Splice;
            if (allSubTypesAreSplicesOrSplitters)
              elementType = LinkElementType.Fiber;
            bool isMacroBend = CheckMacroBend(linkElement, elementType, endOfLinks);
            if (isMacroBend)
            {
              // The first splice or macrobend sub-element is retyped in place rather than a new
              // one being added, so repeated runs do not stack bend sub-elements.
              SubLinkElement existingMacroBendSubElement = null;
              foreach (SubLinkElement subElement in linkElement.SubLinkElements)
              {
                if (subElement.Type == LinkElementType.Splice || subElement.Type == LinkElementType.Macrobend)
                {
                  existingMacroBendSubElement = subElement;
                  break;
                }
              }
              if (existingMacroBendSubElement != null)
              {
                existingMacroBendSubElement.Type = LinkElementType.Macrobend;
              }
              else
              {
                // No suitable sub-element exists, so a new bend sub-element is built from the
                // first sub-element and placed next to it inside this group.
                InsertMacroBendSubElement(linkElement.SubLinkElements[0], linkElement);
              }
            }
          }
        }
        else
        {
          bool isMacroBend = CheckMacroBend(linkElement, endOfLinks);
          if (isMacroBend)
          {
            // Splitters and fibers keep their own type, and the bend is added as a sub-element,
            // which turns the element into a group. Any other element is simply retyped.
            if (OlmAnalysis.IsSplitterType(linkElement) || linkElement.Type == LinkElementType.Fiber)
            {
              InsertMacroBendSubElement(linkElement, null);
            }
            else
            {
              linkElement.Type = LinkElementType.Macrobend;
            }
          }
        }
      }
    }

    private bool CheckMacroBend(BaseLinkElement linkElement, EndOfLinkCollection endOfLinks)
    {
      return CheckMacroBend(linkElement, linkElement.Type, endOfLinks);
    }

    /// <summary>
    /// Every unordered pair of events is compared, and a NaN threshold (an unhandled type or no
    /// valid loss) makes it return false. One qualifying pair is enough unless another pair
    /// contradicts it. Example: fiber threshold 0.5, 1310 nm loss 0.1 and 1550 nm loss 0.8 give a
    /// difference of -0.7 and a wavelength difference below zero. The signs match, 0.7 &gt; 0.5,
    /// and the longer-wavelength loss 0.8 is at least 0.5, so the pair counts as exceeded.
    /// </summary>
    private bool CheckMacroBend(BaseLinkElement linkElement, LinkElementType elementType, EndOfLinkCollection endOfLinks)
    {
      double threshold = GetThreshold(linkElement, elementType);

      bool uncontrainedLposStatus = false;
      bool areAllExceededStatus = false;

      for (int iEvent = 0; iEvent < linkElement.PhysicalEvents.Count; iEvent++)
      {
        OlmPhysicalEvent olmEventI = linkElement.PhysicalEvents[iEvent];

        for (int iCompareEvent = iEvent + 1; iCompareEvent < linkElement.PhysicalEvents.Count; iCompareEvent++)
        {
          OlmPhysicalEvent olmEventJ = linkElement.PhysicalEvents[iCompareEvent];

          double eventLossDifference = olmEventI.PhysicalEvent.Loss - olmEventJ.PhysicalEvent.Loss;
          // When one loss is NaN and that event is a 1310 patch, the missing loss is treated as
          // zero so the pair can still be compared.
          if (double.IsNaN(eventLossDifference) && endOfLinks != null)
          {
            if (Check1310Patch(olmEventI, endOfLinks))
            {
              eventLossDifference = -olmEventJ.PhysicalEvent.Loss;
            }
            else if (Check1310Patch(olmEventJ, endOfLinks))
            {
              eventLossDifference = olmEventI.PhysicalEvent.Loss;
            }
          }

          // A pair is ignored when its shorter-wavelength event has a launch level problem or when
          // the two events differ in bidirectional loss type.
          if ((olmEventI.Wavelength < olmEventJ.Wavelength && (olmEventI.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem) ||
              (olmEventJ.Wavelength < olmEventI.Wavelength && (olmEventJ.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem) ||
              BidirectionalLinkAnalysis.GetBidirectionalLossType(olmEventI) != BidirectionalLinkAnalysis.GetBidirectionalLossType(olmEventJ))
          {
            continue;
          }

          // A pair is also ignored if either event's next backscatter section lies in noise.
          bool isInNoise = false;
          MultiPulseEventAttribute olmEventIAttribute = olmEventI.PhysicalEvent.Tag as MultiPulseEventAttribute;
          if (olmEventIAttribute != null)
          {
            isInNoise |= olmEventIAttribute.NextRbs.IsInNoise;
          }
          MultiPulseEventAttribute olmEventJAttribute = olmEventJ.PhysicalEvent.Tag as MultiPulseEventAttribute;
          if (olmEventJAttribute != null)
          {
            isInNoise |= olmEventJAttribute.NextRbs.IsInNoise;
          }
          if (isInNoise)
          {
            continue;
          }

          double wavelengthDifference = olmEventI.Wavelength - olmEventJ.Wavelength;
          // Three conditions must all hold: the loss rises toward the longer wavelength, it
          // exceeds the threshold, and the longer-wavelength loss itself reaches
          // detectionThreshold. A NaN difference fails here, and it also fails the else test, so
          // it never reaches Math.Sign.
          if (Math.Abs(eventLossDifference) > threshold && Math.Sign(eventLossDifference) == Math.Sign(wavelengthDifference) &&
            !((olmEventI.Wavelength > olmEventJ.Wavelength && olmEventI.PhysicalEvent.Loss < detectionThreshold) ||
            (olmEventJ.Wavelength > olmEventI.Wavelength && olmEventJ.PhysicalEvent.Loss < detectionThreshold)))
          {
            areAllExceededStatus = true;
          }
          else
          {
            // When both events carry multipulse attributes, the contradiction margin becomes their
            // summed loss errors; otherwise 0.05 is used.
            double errorMargin = 0.05;
            if (olmEventIAttribute != null && olmEventJAttribute != null)
            {
              errorMargin = olmEventIAttribute.LossError + olmEventJAttribute.LossError;
            }
            // A loss falling toward the longer wavelength by more than the margin vetoes the whole
            // element, even if another pair exceeded.
            if (Math.Abs(eventLossDifference) > errorMargin && Math.Sign(eventLossDifference) != Math.Sign(wavelengthDifference))
            {
              uncontrainedLposStatus = true;
            }
          }
        }
      }

      bool isMacroBend = areAllExceededStatus && !uncontrainedLposStatus;
      return isMacroBend;
    }

    /// <summary>
    /// Returns true only for a 1310 nm event without loss that has no end-of-link at its
    /// wavelength, that has a NaN end position, or whose CursorA plus tolerance lies before the end
    /// of the backscatter section. The event's position tolerance is added to the end-of-link
    /// tolerance when it is known.
    /// </summary>
    private static bool Check1310Patch(OlmPhysicalEvent olmEvent, EndOfLinkCollection endOfLinks)
    {
      if (double.IsNaN(olmEvent.PhysicalEvent.Loss) && OlmAnalysis.CompareWavelength(olmEvent, 1.31e-6))
      {
        EndOfLink endOfLink = endOfLinks.FindByWavelength(olmEvent.Wavelength);
        if (endOfLink == null)
        {
          return true;
        }
        double position = endOfLink.EndOfRbsPosition;
        double tolerance = endOfLink.EndOfRbsPositionTolerance;
        if (!double.IsNaN(olmEvent.PositionTolerance))
          tolerance += olmEvent.PositionTolerance;

        if (olmEvent.PhysicalEvent.CursorA + tolerance < position || double.IsNaN(position))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Fiber uses detectionThreshold directly. Splice, comparison and reference types add 0.04166
    /// times the mean loss, so 0.5 with a mean of 1.2 gives about 0.55. Any other type yields NaN.
    /// </summary>
    private double GetThreshold(BaseLinkElement linkElement, LinkElementType linkElementType)
    {
      double threshold = double.NaN;
      switch (linkElementType)
      {
        case LinkElementType.Fiber:
          threshold = detectionThreshold;
          break;

        case LinkElementType.Splice:
        case LinkElementType.OlmComparison:
        case LinkElementType.OlmReference:
          double meanLoss = GetMeanLoss(linkElement);
          threshold = detectionThreshold + 0.04166 * meanLoss;
          break;
      }
      return threshold;
    }

    /// <summary>
    /// NaN losses are left out of both the sum and the count; with no valid loss the mean is NaN.
    /// </summary>
    private static double GetMeanLoss(BaseLinkElement linkElement)
    {
      double lossSum = 0;
      double lossCount = 0;
      foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
      {
        if (!double.IsNaN(olmEvent.PhysicalEvent.Loss))
        {
          lossSum += olmEvent.PhysicalEvent.Loss;
          lossCount++;
        }
      }
      if (lossCount > 0)
        return lossSum / lossCount;
      return double.NaN;
    }

    private static void ClearElementSections(BaseLinkElement linkElement)
    {
      linkElement.PreviousFiberSection = null;
      foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
      {
        olmEvent.PreviousFiberSection = null;
      }
    }

    /// <summary>
    /// When groupElement is null, baseElement is a top-level element, and a fiber sub-element made
    /// from it is appended first. When the initial fiber is masked, the bend goes before the fiber
    /// and takes over its fusion-splice flag. Otherwise the bend goes after the fiber and takes
    /// over its optical-amp and cross-splice flags, and a fiber giving up the optical-amp flag also
    /// loses UseInCalculations.
    /// </summary>
    private static void InsertMacroBendSubElement(BaseLinkElement baseElement, LinkElement groupElement)
    {
      bool isInitialFiberElementMasked = (baseElement.Status & LinkElementStatus.InitialFiberElementMasked) == LinkElementStatus.InitialFiberElementMasked;
      SubLinkElement macroBendSubElement = new SubLinkElement(baseElement);
      macroBendSubElement.Type = LinkElementType.Macrobend;
      macroBendSubElement.Status = LinkElementStatus.AddedForMacrobend;
      if (!isInitialFiberElementMasked)
      {
        // UseInCalculations is copied from the base element only when the initial fiber is
        // unmasked.
        macroBendSubElement.Status |= baseElement.Status & LinkElementStatus.UseInCalculations;
      }
      macroBendSubElement.SplitterRatio = 0;
      macroBendSubElement.TwoByNSplitter = false;
      foreach (OlmPhysicalEvent olmEvent in macroBendSubElement.PhysicalEvents)
      {
        ClearPhysicaEventForSubMacrobend(olmEvent.PhysicalEvent);
        BidirectionalPhysicalEvent olmBiDirectionalEvent = olmEvent.PhysicalEvent as BidirectionalPhysicalEvent;
        if (olmBiDirectionalEvent != null)
        {
          ClearPhysicaEventForSubMacrobend((PhysicalEvent)olmBiDirectionalEvent.EventAB);
          ClearPhysicaEventForSubMacrobend((PhysicalEvent)olmBiDirectionalEvent.EventBA);
        }
      }
      SubLinkElement fiberSubElement;
      if (groupElement == null)
      {
        groupElement = baseElement as LinkElement;
        fiberSubElement = new SubLinkElement(groupElement);
        groupElement.SubLinkElements.Add(fiberSubElement);
      }
      else
      {
        fiberSubElement = baseElement as SubLinkElement;
      }
      int fiberIndex = groupElement.SubLinkElements.IndexOf(fiberSubElement);
      if (isInitialFiberElementMasked)
      {
        groupElement.SubLinkElements.Insert(fiberIndex, macroBendSubElement);
        ClearElementSections(fiberSubElement);
        if ((fiberSubElement.Status & LinkElementStatus.IncludeFusionSplice) == LinkElementStatus.IncludeFusionSplice)
        {
          macroBendSubElement.Status |= LinkElementStatus.IncludeFusionSplice;
          fiberSubElement.Status &= ~LinkElementStatus.IncludeFusionSplice;
        }
      }
      else
      {
        ClearElementSections(macroBendSubElement);
        if (fiberIndex < groupElement.SubLinkElements.Count - 1)
        {
          groupElement.SubLinkElements.Insert(fiberIndex + 1, macroBendSubElement);
        }
        else
        {
          groupElement.SubLinkElements.Add(macroBendSubElement);
        }
        if ((fiberSubElement.Status & LinkElementStatus.IncludeOpticalAmp) == LinkElementStatus.IncludeOpticalAmp)
        {
          macroBendSubElement.Status |= LinkElementStatus.IncludeOpticalAmp;
          fiberSubElement.Status &= ~(LinkElementStatus.IncludeOpticalAmp | LinkElementStatus.UseInCalculations);
        }
        if ((fiberSubElement.Status & LinkElementStatus.IncludeCrossSpliceLosses) == LinkElementStatus.IncludeCrossSpliceLosses)
        {
          macroBendSubElement.Status |= LinkElementStatus.IncludeCrossSpliceLosses;
          fiberSubElement.Status &= ~LinkElementStatus.IncludeCrossSpliceLosses;
        }
      }
    }

    /// <summary>
    /// Turns the event into a lossless point splice with no status or attributes. Setting CursorB
    /// to CursorA is the zero-width shape that CheckIfMacrobendWasInserted looks for.
    /// </summary>
    private static void ClearPhysicaEventForSubMacrobend(PhysicalEvent physicalEvent)
    {
      physicalEvent.Loss = double.NaN;
      physicalEvent.Reflectance = double.NaN;
      physicalEvent.Type = EventType.Splice;
      physicalEvent.Status = 0;
      physicalEvent.CursorB = physicalEvent.CursorA;
      physicalEvent.Tag = null;
    }

    /// <summary>
    /// Recognises an inserted bend either by its AddedForMacrobend flag or by events whose CursorA
    /// and CursorB both equal the fiber's CursorA at the same wavelength. The fiber is the first
    /// sub-element unless the bend sits first, so the group needs at least two sub-elements.
    /// </summary>
    internal static bool CheckIfMacrobendWasInserted(SubLinkElement macroBendSubElement, LinkElement groupElement)
    {
      if (!LinkElement.IsGroup(groupElement))
        return false;

      if (macroBendSubElement == null)
        return false;

      if (macroBendSubElement.Type != LinkElementType.Macrobend)
        return false;

      if ((macroBendSubElement.Status & LinkElementStatus.AddedForMacrobend) != 0)
        return true;

      SubLinkElement fiberSubElement = groupElement.SubLinkElements[0];
      if (groupElement.SubLinkElements.IndexOf(macroBendSubElement) == 0)
      {
        fiberSubElement = groupElement.SubLinkElements[1];
      }
      bool alignmentOk = true;
      foreach (OlmPhysicalEvent srcEvent in fiberSubElement.PhysicalEvents)
      {
        OlmPhysicalEvent destEventMacroBend = macroBendSubElement.PhysicalEvents.FindByWavelength(srcEvent.Wavelength);
        if (destEventMacroBend.PhysicalEvent.CursorA != srcEvent.PhysicalEvent.CursorA ||
            destEventMacroBend.PhysicalEvent.CursorB != srcEvent.PhysicalEvent.CursorA)
        {
          alignmentOk = false;
          break;
        }
      }
      return alignmentOk;
    }
  }
}
