using System;
using System.Reflection;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
  /// <summary>
  /// Traces measurement utilities.
  /// </summary>
  public class TraceMeasurements
  {
    #region Private fields

    Trace trace;
    SinglePulseTrace singlePulseTrace;

    /// <summary>
    /// Both fitters are shared and refitted by each call, so one instance must not be used from two
    /// threads at once.
    /// </summary>
    Ralsanex.Otdr.SignalProcessing.Lsa lsa = new Ralsanex.Otdr.SignalProcessing.Lsa();
    Ralsanex.Otdr.SignalProcessing.Lsa lsa2 = new Ralsanex.Otdr.SignalProcessing.Lsa();

    double typicalAttenuationPerPoint = 0;
    double minimumAttenuationPerPoint = 0;
    double maximumAttenuationPerPoint = 0;

    #endregion

    #region Construction

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    public TraceMeasurements()
    {
    }

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="trace">The trace to analyze.</param>
    public TraceMeasurements(Trace trace)
    {
      this.trace = trace;
      this.singlePulseTrace = trace as SinglePulseTrace;
      UpdateTraceData();
    }
    #endregion

    #region Properties

    /// <summary>
    /// Analyzed Trace.
    /// </summary>
    /// <remarks>
    /// <para>If the Trace is already part of a LinkTraceArchive object, it should be set with the attribute
    /// myLinkTraceAchive.defaultAndAllTrace(0)  
    /// to enable a full access to the traces link.</para>
    /// <para>Set a new Trace will reset cumulative loss computation.</para>
    /// </remarks>
    public Trace Trace
    {
      get { return this.trace; }
      set
      {
        this.trace            = value;
        this.singlePulseTrace = value as SinglePulseTrace;
        UpdateTraceData();
      }
    }
    #endregion

    #region Measurements between 2 cursors

    /// <summary>
    /// Compute the mean attenuation between 2 cursors.
    /// </summary>
    /// <param name="cursorA">The cursor A position in seconds.</param>
    /// <param name="cursorB">The cursor B position in seconds.</param>
    /// <returns>The attenuation in dB/km.</returns>
    public double ComputeSectionAttenuation([Kernos.Unit(Kernos.Unit.s)]double cursorA, [Kernos.Unit(Kernos.Unit.s)]double cursorB)
    {
      if (cursorA > cursorB) throw new Otdr.SignalProcessing.InvertedCursorException('A', 'B');

      double loss = this.ComputeSectionLoss(cursorA, cursorB);
      // Loss divided by a span in seconds. Because attenuation is given as dB per time unit, equal
      // cursors divide by zero.
      return loss / (cursorB - cursorA); // distance expressed in seconds => no need to convert to km because attenuation has the same unit anyway.
    }

    /// <summary>
    /// Compute the attenuation value with least-squares adjustment on double-universal trace.
    /// </summary>
    /// <param name="cursorA">The cursor A position in seconds.</param>
    /// <param name="cursorB">The cursor B position in seconds.</param>
    /// <returns>The attenuation in dB/km.</returns>
    public double ComputeAttenuation([Kernos.Unit(Kernos.Unit.s)]double cursorA, [Kernos.Unit(Kernos.Unit.s)]double cursorB)
    {
      int cursorAIndex = this.singlePulseTrace.ConvertPositionToSampleIndex(cursorA);
      int cursorBIndex = this.singlePulseTrace.ConvertPositionToSampleIndex(cursorB);

      lsa.Fit(cursorAIndex, cursorBIndex, singlePulseTrace.RawSamples, singlePulseTrace.RawSamplesFactor);
      // Slope per sample is rescaled to per second by multiplying by samples over seconds.
      return -lsa.Slope * (cursorBIndex - cursorAIndex) / (double)(cursorB - cursorA);      
    }

    /// <summary>
    /// Compute the loss between 2 cursors.
    /// The loss is computed with Least Square Approximation.
    /// </summary>
    /// <param name="cursorA">The cursor A position in seconds.</param>
    /// <param name="cursorB">The cursor B position in seconds.</param>
    /// <returns>The loss in dB.</returns>
    [return: Kernos.Unit(Kernos.Unit.dB)]
    public double ComputeSectionLoss([Kernos.Unit(Kernos.Unit.s)]double cursorA, [Kernos.Unit(Kernos.Unit.s)]double cursorB)
    {
      int cursorAIndex = this.singlePulseTrace.ConvertPositionToSampleIndex(cursorA);

      return this.ComputeSectionLossIndex(cursorAIndex, cursorAIndex, this.singlePulseTrace.ConvertPositionToSampleIndex(cursorB));
    }

    /// <summary>
    /// Compute the loss between 2 cursors.
    /// The loss is computed with Least Square Approximation.
    /// </summary>
    /// <param name="cursorA">The cursor A position in seconds.</param>
    /// <param name="cursorB">The cursor B position in seconds.</param>
    /// <param name="cursorA2">The cursor for the second LSA</param>
    /// <returns>The loss in dB.</returns>
    [return: Kernos.Unit(Kernos.Unit.dB)]
    public double ComputeSectionLoss([Kernos.Unit(Kernos.Unit.s)]double cursorA, [Kernos.Unit(Kernos.Unit.s)]double cursorB, [Kernos.Unit(Kernos.Unit.s)]double cursorA2)
    {
      return this.ComputeSectionLossIndex(this.singlePulseTrace.ConvertPositionToSampleIndex(cursorA), this.singlePulseTrace.ConvertPositionToSampleIndex(cursorB), this.singlePulseTrace.ConvertPositionToSampleIndex(cursorA2));
    }

    /// <summary>
    /// Compute splice loss between 2 cursors
    /// </summary>
    /// <param name="subCursorA">The cursor A - 350m position in seconds.</param>
    /// <param name="cursorA">The cursor A position in seconds.</param>
    /// <param name="cursorB">The cursor B position in seconds.</param>
    /// <param name="subCursorB">The cursor B + 350m position in seconds.</param>
    /// <returns>The loss in dB.</returns>
    [return: Kernos.Unit(Kernos.Unit.dB)]
    public double ComputeSpliceLoss([Kernos.Unit(Kernos.Unit.s)]double subCursorA, [Kernos.Unit(Kernos.Unit.s)]double cursorA, [Kernos.Unit(Kernos.Unit.s)]double cursorB, [Kernos.Unit(Kernos.Unit.s)]double subCursorB)
    {
      return this.ComputeSpliceLossIndex(this.singlePulseTrace.ConvertPositionToSampleIndex(subCursorA), this.singlePulseTrace.ConvertPositionToSampleIndex(cursorA), this.singlePulseTrace.ConvertPositionToSampleIndex(cursorB), this.singlePulseTrace.ConvertPositionToSampleIndex(subCursorB));
    }

    /// <summary>
    /// Compute the reflectance.
    /// </summary>
    /// <param name="subCursorA">The cursor A - 350m position in seconds.</param>
    /// <param name="cursorA">The cursor A position in seconds.</param>
    /// <param name="cursorPeak">The peak position in seconds.</param>
    /// <param name="saturated">Indicates if one or more points are over the Fresnel point.</param>
    /// <returns>The reflectance in dB.</returns>
    [return: Kernos.Unit(Kernos.Unit.dB)]
    public double ComputeReflectance([Kernos.Unit(Kernos.Unit.s)]double subCursorA, [Kernos.Unit(Kernos.Unit.s)]double cursorA, [Kernos.Unit(Kernos.Unit.s)]double cursorPeak, out bool saturated)
    {
      return this.ComputeReflectanceIndex(this.singlePulseTrace.ConvertPositionToSampleIndex(subCursorA), this.singlePulseTrace.ConvertPositionToSampleIndex(cursorA), this.singlePulseTrace.ConvertPositionToSampleIndex(cursorPeak), int.MaxValue, out saturated);
    }

    /// <summary>
    /// Compute maximum vlaue the reflectance between 2 cursors.
    /// </summary>
    /// <param name="subCursorA">The cursor A - 350m position in seconds.</param>
    /// <param name="cursorA">The cursor A position in seconds.</param>
    /// <param name="cursorB">The cursor B position in seconds.</param>
    /// <param name="saturated">Indicates if one or more points are over the Fresnel point.</param>
    /// <returns>The reflectance in dB.</returns>
    [return: Kernos.Unit(Kernos.Unit.dB)]
    public double ComputeReflectancePeak([Kernos.Unit(Kernos.Unit.s)]double subCursorA, [Kernos.Unit(Kernos.Unit.s)]double cursorA, [Kernos.Unit(Kernos.Unit.s)]double cursorB, out bool saturated)
    {
      return this.ComputeReflectancePeak(this.singlePulseTrace.ConvertPositionToSampleIndex(subCursorA), this.singlePulseTrace.ConvertPositionToSampleIndex(cursorA), this.singlePulseTrace.ConvertPositionToSampleIndex(cursorB), int.MaxValue, out saturated);
    }

    /// <summary>
    /// Compute ORL between the two cursors.
    /// ORL(dB) = 10. * log(delta)  where  OrlPower = Sum ( Rbs[i]) and delta = OrlPower*distance;
    /// </summary>
    /// <param name="cursorA">The cursor A position in seconds.</param>
    /// <param name="cursorB">The cursor B position in seconds.</param>
    /// <returns>The computed ORL, in dB, or 0 if not computed.</returns>
    [return: Kernos.Unit(Kernos.Unit.dB)]
    public double ComputeOrl([Kernos.Unit(Kernos.Unit.s)]double cursorA, [Kernos.Unit(Kernos.Unit.s)]double cursorB)
    {
      return ComputeOrl(cursorA, cursorB, 0d);
    }

    /// <summary>
    /// Compute ORL between the two cursors.
    /// ORL(dB) = 10. * log(delta)  where  OrlPower = Sum ( Rbs[i]) and delta = OrlPower*distance;
    /// </summary>
    /// <param name="cursorA">The cursor A position in seconds.</param>
    /// <param name="cursorB">The cursor B position in seconds.</param>
    /// <param name="dBReference">The ORL reference.</param>
    /// <returns>The computed ORL, in dB, or 0 if not computed.</returns>
    [return: Kernos.Unit(Kernos.Unit.dB)]
    public double ComputeOrl([Kernos.Unit(Kernos.Unit.s)]double cursorA, [Kernos.Unit(Kernos.Unit.s)]double cursorB, double dBReference)
    {
      double result = 0;
      
      if (cursorB > cursorA)
      {
        int index1 = singlePulseTrace.ConvertPositionToSampleIndex(cursorA);
        int index2 = singlePulseTrace.ConvertPositionToSampleIndex(cursorB);
        double injectedPower = singlePulseTrace.InjectionLevel;
        
        double selectionLevel = singlePulseTrace.RmsNoise + 2.4;
        double dBref = dBReference;

        // With no reference given, the level at cursor A is used, and at sample 0 the injection
        // level replaces both. No ORL is computed unless that reference is more than 2.4 dB above
        // RMS noise. Otherwise 0 is returned, as for inverted cursors.
        if (dBReference == 0)
          dBref = singlePulseTrace.Samples[index1];

        // manage the case of cursor A=0 (to roll back to the injected level).
        if (index1 == 0)
          dBref = injectedPower;

        // control that dbref is over the noise before performing the computation.
          
        // for ORL: the orl is just a computation of the power of the rbs of every point of the curve between the two cursors... 
        if(dBref>selectionLevel)
        {
          bool ck;
          // Only an explicit positive reference gets the calibrated front-end connector loss
          // added.
          if (dBReference > 0)
          {
            dBref += this.singlePulseTrace.CalibratedFrontEndConnectorLoss;
          }

          result = OrlFast.Instance.Orl(singlePulseTrace.RawSamples, index1, index2, dBref, singlePulseTrace.SaturationLevel, selectionLevel, out ck);

          // The sum from OrlFast is scaled by the sampling period in ns. It is floored at 1 so
          // Log10 cannot go negative or infinite, then Rbs is added.
          result *= singlePulseTrace.SamplingPeriod / 1e-9;
            
          result = Math.Max(result, 1.0);  // for safety consider also the case where I don't have at least one value over 0dB.
          result = 10.0 * Math.Log10(result) + singlePulseTrace.PhysicalFiberCharacteristics[0].Rbs;
        
          result = Math.Abs(result);
        
          // check for clipping
          if (ck)
            result *= -1;
        }
      }
      
      return result;
    }
    #endregion

    #region Cumulative loss
    /// <summary>
    /// Indicates whether span begin event is taken into account for CumulativeLoss computation
    /// default: true
    /// </summary>
    public bool IncludeSpanStart
    {
      get { return this.includeSpanStart; }
      set { this.includeSpanStart = value; }
    }
    bool includeSpanStart = true;

    /// <summary>
    /// Indicates whether span end event is taken into account for CumulativeLoss computation
    /// default: false
    /// </summary>
    public bool IncludeSpanEnd
    {
      get { return this.includeSpanEnd; }
      set { this.includeSpanEnd = value; }
    }
    bool includeSpanEnd = false;

    /// <summary>
    /// Add a new event and compute the cumulative loss at the new event.
    /// </summary>
    /// <param name="eventToAdd">Event to add</param>
    /// <param name="eventCollection">EventCollection containing the event to add</param>
    /// <returns>Cumulative loss or NaN if no cumulative loss was run or event type can't be taken into account</returns>
    [return: Kernos.Unit(Kernos.Unit.dB)]
    public double AddCumulativeLoss(Otdr.Event eventToAdd, EventCollection eventCollection)
    {

      // NaN is returned for events outside the span or with no span bounds. Events with non-finite
      // loss return the running total unchanged.
      if (eventCollection == null || eventCollection.SpanStartEvent == null || EventCollection.IsBeforeEvent(eventCollection.SpanStartEvent, eventToAdd)
        || eventCollection.SpanEndEvent == null || EventCollection.IsAfterEvent(eventCollection.SpanEndEvent, eventToAdd))
        return Double.NaN;

      FiberSection fs = eventToAdd as FiberSection;
      if (fs != null)
      {
        if (Double.IsNaN(fs.Loss) || Double.IsInfinity(fs.Loss))
          return currentCumulativeLoss;
        return currentCumulativeLoss += fs.Loss;
      }
      
      PhysicalEvent pl = eventToAdd as PhysicalEvent;
      if (pl != null)
      {
        if (Double.IsNaN(pl.Loss) || Double.IsInfinity(pl.Loss))
          return currentCumulativeLoss;

        // mustn't take into account the last event of the section....
        if (EventCollection.IsSpanEnd(eventCollection, pl) && EventCollection.IsSpanStart(eventCollection, pl))
        {
          if (!includeSpanEnd || !includeSpanStart)
            return currentCumulativeLoss;
        }

        if (EventCollection.IsSpanEnd(eventCollection, pl))
        {
          if (!includeSpanEnd)
            return currentCumulativeLoss;
        }
        else if (EventCollection.IsSpanStart(eventCollection, pl))
        {
          if (!includeSpanStart)
            return currentCumulativeLoss;
        }

          return currentCumulativeLoss += pl.Loss;
      }

      return Double.NaN;
    }

    void UpdateCumulativeLoss(LinkElement elementToAdd, LinkElementCollection linkElementCollection, double wavelength, out double currentCumulativeLoss, out double previousSectionCumulativeLoss)
    {
      currentCumulativeLoss = Double.NaN;
      previousSectionCumulativeLoss = Double.NaN;

      if (elementToAdd == null)
        throw new ArgumentNullException("elementToAdd");

      // A First element starts accumulation and a Last one stops it after being added. Elements
      // outside that window return NaN. Hidden elements and elements with no event at this
      // wavelength return the running totals unchanged.
      bool isFirst = (elementToAdd.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart;
      bool isLast = (elementToAdd.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd;

      if (isFirst)
        linkElementCumulativeLossRunning = true;

      if (!linkElementCumulativeLossRunning)
      {
        previousSectionCumulativeLoss = Double.NaN;
        currentCumulativeLoss = Double.NaN;
        return;
      }

      if (elementToAdd.Hidden)
      {
        previousSectionCumulativeLoss = this.previousSectionCumulativeLoss;
        currentCumulativeLoss = this.currentCumulativeLoss;
        return;
      }

      OlmPhysicalEvent olmPe = elementToAdd.PhysicalEvents.FindByWavelength(wavelength);
      if (olmPe == null)
      {
        // this element doesn't takes part of the cumulativeLoss measurement
        previousSectionCumulativeLoss = this.previousSectionCumulativeLoss;
        currentCumulativeLoss = this.currentCumulativeLoss;
        return;
      }

      PhysicalEvent pe = olmPe.PhysicalEvent;

      // The jump is taken before this element's own loss is added. The previous-section total then
      // moves by the visible fibre section before this element plus the last element's own loss,
      // so it trails the current total by exactly this element's event loss.
      double previousJump = this.currentCumulativeLoss - this.previousSectionCumulativeLoss;

      if (pe != null && !Double.IsNaN(pe.Loss) && !Double.IsInfinity(pe.Loss))
      {
        bool addToCumulativeLoss = true;

        // test whether loss has to be taken into account
        if (isFirst && !IncludeSpanStart)
          addToCumulativeLoss = false;

        // The span-start and span-end flags exclude only the element's own event loss. The
        // preceding fibre section is still added.
        if (isLast && !IncludeSpanEnd)
          addToCumulativeLoss = false;

        if (addToCumulativeLoss)
          this.currentCumulativeLoss += pe.Loss;
      }
      

      if (!isFirst)
      {
        FiberSection previousFiberSection = olmPe.PreviousFiberSectionVisible;
        if (previousFiberSection != null && !Double.IsNaN(previousFiberSection.Loss) && !Double.IsInfinity(previousFiberSection.Loss))
        {
          this.currentCumulativeLoss += previousFiberSection.Loss;
          this.previousSectionCumulativeLoss += previousFiberSection.Loss + previousJump;
        }
      }      

      if (isLast)
        linkElementCumulativeLossRunning = false;

      previousSectionCumulativeLoss = this.previousSectionCumulativeLoss;
      currentCumulativeLoss = this.currentCumulativeLoss;

    }
    
    /// <summary>
    /// Add a new event and compute the cumulative loss at the new event.
    /// </summary>
    /// <param name="elementToAdd">Element to add.</param>
    /// <param name="linkElementCollection">ElementCollection containing the element to add</param>
    /// <param name="wavelength">Measurement wavelength</param>
    /// <param name="previousSectionCumulativeLoss">Cumulative loss at the end of the previous section.</param>
    /// <returns>Cumulative loss at the element or NaN if no cumulative loss was run or element type can't be taken into account</returns>
    [return: Kernos.Unit(Kernos.Unit.dB)]
    public double AddCumulativeLoss(LinkElement elementToAdd, LinkElementCollection linkElementCollection, double wavelength, out double previousSectionCumulativeLoss)
    {
      double cumulative;
      UpdateCumulativeLoss(elementToAdd, linkElementCollection, wavelength, out cumulative, out previousSectionCumulativeLoss);
      return cumulative;
    }

    /// <summary>
    /// Add a new event and compute the cumulative loss at the new event.
    /// </summary>
    /// <param name="elementToAdd">Element to add.</param>
    /// <param name="linkElementCollection">ElementCollection containing the element to add</param>
    /// <param name="wavelength">Measurement wavelength</param>
    /// <returns>Cumulative loss at the element or NaN if no cumulative loss was run or element type can't be taken into account</returns>
    [return: Kernos.Unit(Kernos.Unit.dB)]
    public double AddCumulativeLoss(LinkElement elementToAdd, LinkElementCollection linkElementCollection, double wavelength)
    {
      double cumulative;
      double previous;
      UpdateCumulativeLoss(elementToAdd, linkElementCollection, wavelength, out cumulative, out previous);
      return cumulative;
    }

    /// <summary>
    /// Reset CumulatedLoss value
    /// </summary>
    public void ResetCumulativeLoss()
    {
      // Accumulation state is not cleared by setting Trace. Only this call zeroes it.
      this.currentCumulativeLoss = 0;
      this.previousSectionCumulativeLoss = 0;
      this.linkElementCumulativeLossRunning = false;
    }

    double currentCumulativeLoss = 0;
    double previousSectionCumulativeLoss = 0;
    bool linkElementCumulativeLossRunning = false;
    #endregion

    #region Internal methods
    /// <summary>
    /// Compute (and update) some values from trace.
    /// </summary>
    internal void UpdateTraceData()
    {
      if (singlePulseTrace != null)
      {
        if (singlePulseTrace.PhysicalFiberCharacteristics.Count > 0)
        {
          PhysicalFiberCharacteristics pfc = singlePulseTrace.PhysicalFiberCharacteristics[0];

          // cppoints is samples per km. Dividing dB/km by it gives dB per sample. Example: 0.35
          // dB/km with 0.002 km per sample gives 0.0007 dB per point.
          double cppoints = 1 / pfc.ConvertTimeOfFlightToDistance(singlePulseTrace.SamplingPeriod); // each point expressed in km.
          this.typicalAttenuationPerPoint = pfc.TypicalFiberAttenuation / cppoints;

          this.minimumAttenuationPerPoint = pfc.MinimumFiberAttenuation / cppoints;
          this.maximumAttenuationPerPoint = pfc.MaximumFiberAttenuation / cppoints;
        }
      }
      else
      {
        // A trace that is not a SinglePulseTrace zeroes the per-point attenuations. A
        // SinglePulseTrace with no fibre characteristics keeps its earlier values.
        this.typicalAttenuationPerPoint = 0;
        this.minimumAttenuationPerPoint = 0;
        this.maximumAttenuationPerPoint = 0;
      }
    }

    /// <summary>
    /// Set the attenuation slopes expressed in dB/point
    /// </summary>
    /// <param name="typAttenuationPerPoint">Typical attenuation per point, in dB/point</param>
    internal void SetAttenuationValues(double typAttenuationPerPoint)
    {
      this.typicalAttenuationPerPoint = typAttenuationPerPoint;
    }

    /// <summary>
    /// Set the attenuation slopes expressed in dB/point
    /// </summary>
    /// <param name="typAttenuationPerPoint">Typical attenuation per point, in dB/point</param>
    /// <param name="minAttenuationPerPoint">Minimum attenuation per point, in dB/point</param>
    /// <param name="maxAttenuationPerPoint">Maximum attenuation per point, in dB/point</param>
    internal void SetAttenuationValues(double typAttenuationPerPoint, double minAttenuationPerPoint, double maxAttenuationPerPoint)
    {
      this.typicalAttenuationPerPoint = typAttenuationPerPoint;
      this.minimumAttenuationPerPoint = minAttenuationPerPoint;
      this.maximumAttenuationPerPoint = maxAttenuationPerPoint;
    }

    /// <summary>
    /// Compute the loss between 2 samples indexes.
    /// </summary>
    /// <param name="cursorA">The cursor A position in sample index.</param>
    /// <param name="cursorB">The cursor B position in sample index.</param>
    /// <param name="cursorA2">The cursor for the second LSA</param>
    /// <returns>The loss in dB.</returns>
    internal double ComputeSectionLossIndex(int cursorA, int cursorB, int cursorA2)
    {
      // Python: OtdrDatas.gfa
      double slopeMax = 0;

      if (singlePulseTrace.PhysicalFiberCharacteristics.Count > 0)
      {
        PhysicalFiberCharacteristics pfc = singlePulseTrace.PhysicalFiberCharacteristics[0];

        //If [a,b] is located inside the Fresnel peak, it should increase the maximum alpha permitted for the LSA.
        slopeMax = this.maximumAttenuationPerPoint;

        //Distance per point
        double cppoints = 1.0 / pfc.ConvertTimeOfFlightToDistance(singlePulseTrace.SamplingPeriod); // one point = ? km
        double cppm = 1.0 / (1000.0 * cppoints);  // one point = ? m

        // The upper slope bound gets one extra term, cppm (metres per point). This widens the
        // accepted slope when the fit sits on a Fresnel peak.
        slopeMax += cppm;
      }

      // The LSA is fitted from cursorB to cursorA2, not from cursorA. When called from the
      // two-cursor ComputeSectionLoss, cursorA equals cursorB, so the span part is zero points and
      // the fit covers the whole selection.
      lsa.Fit(cursorB, cursorA2, singlePulseTrace.RawSamples, singlePulseTrace.RawSamplesFactor);

      int nbPointsLsa = cursorA2 - cursorB;
      double sectionLoss = -lsa.Slope * nbPointsLsa;

      int nbPointsSpan = cursorB - cursorA;

      // if the LSA range is bigger than the span, extrapolate with the fitted slope
      if (nbPointsLsa > nbPointsSpan)
      {
        sectionLoss += -lsa.Slope * nbPointsSpan;
      }
      else // otherwise, use the typical attenuation
      {
        sectionLoss += this.typicalAttenuationPerPoint * nbPointsSpan;
      }      

      //Limiting the attenuation
      if (-lsa.Slope < this.minimumAttenuationPerPoint)
      {
        sectionLoss = this.minimumAttenuationPerPoint * (nbPointsLsa + nbPointsSpan);
      }

      if (-lsa.Slope > slopeMax)
      {
        sectionLoss = slopeMax * (nbPointsLsa + nbPointsSpan);
      }

      return sectionLoss;
    }

    /// <summary>
    /// Compute the loss between 2 samples indexes.
    /// </summary>
    /// <param name="subCursorA">The cursor A - 350m position in sample index.</param>
    /// <param name="cursorA">The cursor A position in sample index.</param>
    /// <param name="cursorB">The cursor B position in sample index.</param>
    /// <param name="subCursorB">The cursor B + 350m position in sample index.</param>
    /// <returns>The loss in dB.</returns>
    internal double ComputeSpliceLossIndex(int subCursorA, int cursorA, int cursorB, int subCursorB)
    {
      lsa.Fit(subCursorA, cursorA, singlePulseTrace.RawSamples, singlePulseTrace.RawSamplesFactor);
      lsa2.Fit(cursorB, subCursorB, singlePulseTrace.RawSamples, singlePulseTrace.RawSamplesFactor);

      double dd = cursorB - cursorA;

     
      double d2 = dd/2;
      double dist1 = cursorA - subCursorA;
      double dist2 = subCursorB - cursorB;

      double de1 = d2;
      double de2 = d2;

      // Each extrapolation distance de1/de2 defaults to half the gap between cursorA and cursorB.
      // It is shortened when a fit window is shorter than that half-gap. Example: gap dd=10,
      // dist1=3, dist2=20 gives de1=3 and de2=min(20,7)=7, so delta=0.
      if (dist1 < d2)
      {
        de1 = dist1;
        de2 = Math.Min(dist2, dd - dist1);
      }

      // This test runs after the dist1 test, so when both fit windows are shorter than half the
      // gap, this branch's values are the ones kept.
      if (dist2 < d2)
      {
        de2 = dist2;
        de1 = Math.Min(dist1, dd - dist2);
      }

      // Any part of the gap not covered by either extrapolation is charged at typical attenuation
      // and subtracted from the level difference. The Max keeps it from adding loss when the two
      // extrapolations overlap.
      double delta = Math.Max(cursorB - de2 - (cursorA + de1), 0);

      // The left fit's abscissa is measured from subCursorA, so cursorA + de1 becomes de1 +
      // (cursorA - subCursorA). The right fit starts at cursorB, so it is evaluated at -de2. The
      // slope bounds are negated because attenuation makes the trace slope negative.
      double val1 = lsa.ValueFitMinMaxCheck((double)de1 + (double)cursorA - (double)subCursorA, -1 * this.minimumAttenuationPerPoint, -1 * this.maximumAttenuationPerPoint);
      double val2 = lsa2.ValueFitMinMaxCheck(-de2, -1 * this.minimumAttenuationPerPoint, -1 * this.maximumAttenuationPerPoint);

      return val1 - val2 - Math.Abs(delta * -this.typicalAttenuationPerPoint);
    }

    /// <summary>
    /// Compute the loss between 2 samples indexes.
    /// </summary>
    /// <param name="subCursorA">The cursor A - 350m position in sample index.</param>
    /// <param name="cursorA">The cursor A position in sample index.</param>
    /// <param name="cursorB">The cursor B position in sample index.</param>
    /// <param name="subCursorB">The cursor B + 350m position in sample index.</param>
    /// <param name="expectedSlopePerPoints">Expected slope, in dB/point.</param>
    /// <returns>The loss in dB.</returns>
    internal double ComputeSpliceLossIndexForEventAnalysis(int subCursorA, int cursorA, int cursorB, int subCursorB, double expectedSlopePerPoints)
    {
      lsa.Fit(subCursorA, cursorA, singlePulseTrace.RawSamples, singlePulseTrace.RawSamplesFactor);
      lsa2.Fit(cursorB, subCursorB, singlePulseTrace.RawSamples, singlePulseTrace.RawSamplesFactor);

      double dd = cursorB - cursorA;

      double d2 = dd / 2;
      double dist1 = cursorA - subCursorA;
      double dist2 = subCursorB - cursorB;

      double de1 = d2;
      double de2 = d2;

      if (dist1 < d2)
      {
        de1 = dist1;
        de2 = Math.Min(dist2, dd - dist1);
      }

      if (dist2 < d2)
      {
        de2 = dist2;
        de1 = Math.Min(dist1, dd - dist2);
      }

      // This is the same geometry as ComputeSpliceLossIndex, but the fits are evaluated against a
      // caller-supplied slope instead of the stored min/max attenuation, and the gap is charged at
      // that slope.
      double delta = cursorB - de2 - (cursorA + de1);
      delta = Math.Max(delta, 0);

      double val1 = lsa.ValueFit((double)de1 + (double)cursorA - (double)subCursorA, expectedSlopePerPoints, 400);
      double val2 = lsa2.ValueFit(-de2, expectedSlopePerPoints, 400);

      return val1 - val2 - Math.Abs(delta * expectedSlopePerPoints);
    }

    // Python: App.isValidSectionForLsa(i, j)
    internal bool ValidSectionForLsa(int cursorA, int cursorB)
    {
      int nbPoints = cursorB - cursorA;
      double width = nbPoints * singlePulseTrace.SamplingPeriod;

      Otdr.AcquisitionData acqD = singlePulseTrace.FindAcquisitionDataForSampleIndex(cursorA);

      if (acqD == null) return false;

      double nominalPulseWidth = acqD.NominalPulseWidth; // en secondes

      // A section is fit-worthy only if it is longer than a third of the nominal pulse width, and
      // never shorter than 250 ns. Example: a 1 µs pulse needs more than 333 ns, and a 300 ns
      // pulse needs more than 250 ns.
      double val = Math.Max((nominalPulseWidth / 3.0d), 250e-9);

      return (width > val);
    }

    // Python: .Trace.Module.TraceOperations.injectionFirstConnector(self, a, b, newc, TypAx)
    internal double InjectionFirstConnector(int cursorAIndex, int cursorBIndex, int subCursorBIndex, double defaultAttenuationPerPoints)
    {
      // This fit passes RawSamplesFactor, like every other Fit call in this
      // class.
      lsa.Fit(cursorBIndex, subCursorBIndex, singlePulseTrace.RawSamples, singlePulseTrace.RawSamplesFactor);

      double minFitSlope = 20;
      double maxFitSlope = -1 * defaultAttenuationPerPoints;
      double position = cursorAIndex - cursorBIndex;

      // The fit from cursorB onward is extrapolated back to cursorA, with the slope held between
      // the default attenuation and 20.
      double val = lsa.ValueFit(position, maxFitSlope, minFitSlope);

      return val;
    }

    // Python: App.getAutomaticInjection(sectionWidth)
    internal double ComputeInjection([Kernos.Unit(Kernos.Unit.m)]double sectionWidth, out bool computed)
    {
      computed = false;

      //Get the info contained in the binary file:

      ushort[] rawsamples = singlePulseTrace.RawSamples;
      Otdr.AcquisitionData acqD = singlePulseTrace.AcquisitionDatas[0];

      //The width to be taken in consideration can be set manually or if it's not we add a minimun width equal to 250 ns
      int cppoints; // section width expressed in number of points

      // Windows shorter than 250 ns are widened to 250 ns, and at least 2 points are always used
      // so the LSA has a line to fit. Example: with a 10 ns sampling period, a 100 ns request
      // gives 25 points.
      if (sectionWidth < 250e-9) // 250 ns
      {
        cppoints = (int)(250e-9 / singlePulseTrace.SamplingPeriod);
      }
      else
      {
        cppoints = (int)(sectionWidth / singlePulseTrace.SamplingPeriod); //define the width in the number of point relative to the width it's given by the user
      }

      if (cppoints < 2) cppoints = 2;      

      // Input signal power (and with correction)

      double signalPower = acqD.ExpectedInjection;      
      double rmsNoise = signalPower - acqD.LowBandwidthFilteredRmsNoise; // python is acqD.LowBandwidthFilteredRmsNoiseAveraged for some unclear reason
      double injectionValue = signalPower;

      //We determine the sigma noise of the tail noise to be used like a criteria to determine a range of accepted slopes
      const double HEPTA_SIGMA_WIDTH = 3d;
      double rmsNoiseInPower = Math.Pow(10, rmsNoise / 5d);

      double slopeMargin;
      // The margin is the dB spread of noise ± 3 around the noise level in power units. It only
      // exists while noise power exceeds 3, otherwise the log argument would be zero or negative,
      // so a fixed 2 dB is used instead.
      if (rmsNoiseInPower > HEPTA_SIGMA_WIDTH)
      {
        slopeMargin = 5d * Math.Log10((rmsNoiseInPower + HEPTA_SIGMA_WIDTH) / (rmsNoiseInPower - HEPTA_SIGMA_WIDTH));
      }
      else
      {
        // if noise is too big, a fixed margin is used
        slopeMargin = 2d;
      }

      //Here it's create history array and fill  the first 4 point to start the "History" checking slopes declared in the  array
      double[] loss = new double[10];
      double[] val1 = new double[10];
      double[] val2 = new double[10];
      double[] val3 = new double[10];
      int index = 0;

      lsa.Fit((int)(cppoints / 2), (int)(3 * cppoints / 2), rawsamples, singlePulseTrace.RawSamplesFactor);
      loss[index % 10] = lsa.ValueFit(0);
      val1[index % 10] = lsa.ValueFit((int)(cppoints / 2));
      val2[index % 10] = lsa.ValueFit((int)(cppoints));
      val3[index % 10] = lsa.ValueFit((int)(3 * cppoints / 2));

      if (val2[index % 10] < acqD.LowBandwidthFilteredRmsNoise)
        val2[index % 10] = acqD.LowBandwidthFilteredRmsNoise;

      index++;

      // for TI, it's not necessary: python: if self.System.aboutSystem().isType('TI'):
      PhysicalFiberCharacteristics pfc = singlePulseTrace.PhysicalFiberCharacteristics[0];

      double cppm = pfc.ConvertTimeOfFlightToDistance(singlePulseTrace.SamplingPeriod); // one point = ? km

      int startpoint = (int)(acqD.NominalPulseWidth / singlePulseTrace.SamplingPeriod);
      startpoint += (int)(cppoints / 2);  // Python: SysOtdr.frameInjectionPoint   =1000 //512
      // This loop slides a window of cppoints samples forward by half a window. A window is
      // rejected (moved on without accepting) when its levels rise by more than slopeMargin
      // against the previous window, or when its drop exceeds typical fibre attenuation plus the
      // margin. The history arrays are ring buffers of 10 indexed by index % 10, so prevpos is
      // always the last window examined, accepted or not.
      while (startpoint + cppoints < rawsamples.Length)
      {
        int pos = index % 10;
        int prevpos = (index - 1) % 10;

        lsa.Fit(startpoint, (int)(startpoint + cppoints), rawsamples, singlePulseTrace.RawSamplesFactor);
        loss[pos] = lsa.ValueFit(0);
        val1[pos] = lsa.ValueFit((int)(startpoint / 2));
        val2[pos] = lsa.ValueFit((int)((startpoint + cppoints) / 2));
        val3[pos] = lsa.ValueFit((int)(startpoint + cppoints));

        if (val2[pos] > val2[prevpos] + slopeMargin)
        {
          // A rejected mid-window level is replaced by the previous one, so the next comparison is
          // still against a level that passed.
          val2[pos] = val2[prevpos];
          startpoint += (int)(cppoints / 2);
          index++;
          continue;
        }

        if (val3[pos] > val3[prevpos] + slopeMargin)
        {
          startpoint += (int)(cppoints / 2);
          index++;
          continue;
        }

        double tmp1 = val2[pos] - val2[prevpos] - cppoints * pfc.TypicalFiberAttenuation * cppm;

        if (tmp1 > slopeMargin)
        {
          startpoint += (int)(cppoints / 2);
          index++;
          continue;
        }

        if (val1[pos] > val2[pos] + cppoints * pfc.TypicalFiberAttenuation * cppm / 2.0 + 0.1 + slopeMargin)
        {
          startpoint += (int)(cppoints / 2);
          index++;
          continue;
        }

        // Here: filling the parameter FIRST POINT.

        injectionValue = loss[pos];
        computed = true;

        // The accepted injection is capped at the mid-window level extrapolated back to sample 0
        // at typical attenuation. It is never allowed below that mid-window level. An uncapped
        // value above the mid-window level is returned at once.
        if (injectionValue > val2[pos] + startpoint * pfc.TypicalFiberAttenuation * cppm)
        {
          injectionValue = val2[pos] + startpoint * pfc.TypicalFiberAttenuation * cppm;
        }

        if (injectionValue < val2[pos])
        {
          injectionValue = val2[pos];
        }
        else
        {
          return injectionValue;
        }

        break;
      }

      return injectionValue;
    }

    internal double GetReflectance(double delta, int cursorA, int cursorPeak)
    {
      // python: OtdrDatas.getreflectance

      // Python: App.getPhysicalFiberCharacteristics()
      PhysicalFiberCharacteristics pfc = singlePulseTrace.PhysicalFiberCharacteristics[0];

      double distance = pfc.ConvertTimeOfFlightToDistance((cursorPeak - cursorA) * singlePulseTrace.SamplingPeriod);
      double rbs = pfc.Rbs; // in db/km
      double typicalAtt = pfc.TypicalFiberAttenuation; // in db/km

      // Python: raw.getPW()
      Otdr.AcquisitionData acqd = singlePulseTrace.FindAcquisitionDataForSampleIndex(cursorA);
      double pulsewidth = acqd.NominalPulseWidth * 1.0e9;  // take the pulsewidth in nanosec
      double vg = pfc.ConvertTimeOfFlightToDistance(1.0e-9); // distance in 1 ns with Vg.
      // Rbs is converted from dB to linear power and divided by the distance covered in 1 ns. The
      // pulse-width term below integrates backscatter over the pulse duration. 4.34 (about 10/ln
      // 10) converts dB attenuation to nepers.
      double @base = 10.0 * Math.Log10(Math.Pow(10.0, rbs / 10.0) / vg);

      double reflect = @base;
      double backDirectEth = Math.Pow(Math.E, -2.0 * typicalAtt / 4.34 * pulsewidth * vg);
      reflect += 10.0 * Math.Log10((1.0 - backDirectEth) / (2.0 * typicalAtt / 4.34));
      // delta is the peak height above the backscatter level in dB, here divided by 5
      // (round-trip). Attenuation over the peak distance is removed from it. If delta is too small
      // for this difference to be positive, Log10 gives NaN or -Infinity.
      reflect += 10.0 * Math.Log10(Math.Pow(10.0, delta / 5.0) - Math.Pow(10.0, -typicalAtt * distance / 5.0));

      // Python: App.Analysis.frame.dataPoints.wideSamples.pixList[i].cq.fresnelCorr
      Otdr.AcquisitionData reflectiveAcqD = singlePulseTrace.FindAcquisitionDataForSampleIndexValue(cursorPeak);
      reflect -= reflectiveAcqD.FresnelCorrection;

      return reflect;
    }

    // Python: self.app.otdrdatas.getreflectance2npm
    //        #In case of use with the Vision the follow functions are used
    //        #The function getreflectance2npm(self,c,a,indexof_c)
    //        #Where a is the first point of the curve used as reference to obtain the injection line
    //        #It's assumed the reference is in a subsection nearest to the section a  better injection line value is obtained
    internal double ComputeReflectanceIndex(int subCursorA, int cursorA, int cursorPeak, int cursorEndOfFiber, out bool saturated)
    {
      // Python: App.getrms()
      double rms = singlePulseTrace.RmsNoise;
      ushort[] rawsamples = singlePulseTrace.RawSamples;

      double voltagelevel = rawsamples[cursorPeak] / singlePulseTrace.RawSamplesFactor;
      saturated = voltagelevel >= singlePulseTrace.FresnelSaturationLevel; // something probably wrong if we haave over voltage level here

      double rbsVoltage;

      // A first cursor at sample 0 has no fibre before it to fit, so the reference is the
      // injection level. If that level is 0 it is estimated here from the first acquisition's
      // pulse width × 1.2.
      if (subCursorA == 0)
      {
        double injectionLevel = singlePulseTrace.InjectionLevel;

        // compute injection if undefined
        if (injectionLevel == 0)
        {
          // Python: App.Analysis.prompt.pw2npm.text()
          Otdr.AcquisitionData frontConnectorAcqData = singlePulseTrace.AcquisitionDatas[0];

          double frontConnectorNpm = frontConnectorAcqData.NominalPulseWidth * 1.2;
          
          bool computed;
          injectionLevel = this.ComputeInjection(frontConnectorNpm, out computed);
        }

        rbsVoltage = voltagelevel - injectionLevel;
      }
      else if (cursorA < cursorEndOfFiber)
      {
        lsa.Fit(subCursorA, cursorA, rawsamples, singlePulseTrace.RawSamplesFactor);
        int length = cursorPeak - subCursorA;

        bool validSection = ValidSectionForLsa(subCursorA, cursorA);

        double value;
        if (validSection)
        {
          // Python: App.getInjectionLine
          value = lsa.ValueFit(length);
        }
        else
        {
          // Use expected attenuation slope to compute injection line (see InjectionFirstConnector)
          double expectedAttenuationSlope = -typicalAttenuationPerPoint;
          double minFitSlope = 20;

          value = lsa.ValueFit(length, expectedAttenuationSlope, minFitSlope);
        }

        value = Math.Max(value, rms);
        rbsVoltage = voltagelevel - value;
      }
      else
      {
        // Past end of fiber there is no backscatter to measure from, so noise is the reference,
        // and the result is flagged as saturated even if the peak sample was not.
        rbsVoltage = voltagelevel - rms;
        saturated = true;
      }


      //Note: Injection Level is NEGATIVE here in this code... (voltagelevel is positive, though)
      double reflectiveValue;
      // A peak not above its reference gives NaN rather than a reflectance. Positive results are
      // clamped to 0 dB.
      if (rbsVoltage > 0)
      {
        reflectiveValue = GetReflectance(rbsVoltage, cursorA, cursorPeak);
        reflectiveValue = Math.Min(0, reflectiveValue);
      }
      else
      {
        reflectiveValue = Double.NaN;
      }

      return reflectiveValue;
    }

    // Python: self.app.otdrdatas.getreflectance2npm
    //        #In case of use with the Vision the follow functions are used
    //        #The function getreflectance2npm(self,c,a,indexof_c)
    //        #Where a is the first point of the curve used as reference to obtain the injection line
    //        #It's assumed the reference is in a subsection nearest to the section a  better injection line value is obtained
    internal double ComputeReflectancePeak(int subCursorA, int cursorA, int cursorB, int cursorEndOfFiber, out bool saturated)
    {
      // Python pixList gives Trace Sample Index
      int maxPos = cursorA;
      ushort[] rawSamples = singlePulseTrace.RawSamples;

      ushort maxVal = rawSamples[maxPos];

      for (int i = cursorA + 1; i < cursorB; i++)
      {
        ushort val = rawSamples[i];

        // Using >= keeps the last sample of a flat top, not the first. cursorB itself is excluded
        // from the search.
        if (val >= maxVal)
        {
          maxVal = val;
          maxPos = i;
        }
      }

      double refValue = this.ComputeReflectanceIndex(subCursorA, cursorA, maxPos, cursorEndOfFiber, out saturated);
      
      return refValue;
    }

    // Python: OtdrGenericModule.py > getsampledvalues
    //This is an extension area used for GR-196 REF compliant devices
    /// <summary>
    /// Calculates the minimum recovery time (PW*3) using the PeaktoRbs with a lineal interpolation
    /// </summary>
    /// <param name="acqData">Acquisition data on the desired point</param>
    /// <param name="peakToRbs">PeakToRbs value</param>
    /// <returns>NPM value in seconds</returns>
    internal static double ComputeMinimumRecoveryTime(Otdr.AcquisitionData acqData, double peakToRbs)
    {
      Otdr.MinimumRecoveryTimeCollection mrtc = acqData.MinimumRecoveryTimeList;

      if (mrtc.Count == 0)
      {
        // Python: Create Minimum Recovery time list if this field is not mandatory on the binary file
        mrtc = new Otdr.MinimumRecoveryTimeCollection();

        Otdr.MinimumRecoveryTime mrt = new Otdr.MinimumRecoveryTime();
        mrt.PeakToRbs = 10;
        mrt.Value = 50 * 1.0e-9; // this Value is in seconds
        mrtc.Add(mrt);

        mrt = new Otdr.MinimumRecoveryTime();
        mrt.PeakToRbs = 15;
        mrt.Value = 100 * 1.0e-9; // this Value is in seconds
        mrtc.Add(mrt);

        mrt = new Otdr.MinimumRecoveryTime();
        mrt.PeakToRbs = 20;
        mrt.Value = 200 * 1.0e-9; // this Value is in seconds
        mrtc.Add(mrt);

        mrt = new Otdr.MinimumRecoveryTime();
        mrt.PeakToRbs = 25;
        mrt.Value = 350 * 1.0e-9; // this Value is in seconds
        mrtc.Add(mrt);
      }

      double minimumRecoveryTime = 0.0;

      if (mrtc.Count >= 2) // at least 2 -> for linear interpolation
      {
      // Loop trhough all the peakToRbsList
      // Found two list elements that match this criteria
      // peakToRbsList[i].PeakToRbs <= input peakToRbs < peakToRbsList[i+1].PeakToRbs)
      // and do the linear interpolation i-(<----->)-i+1
        for (int i = 0; i < mrtc.Count - 1; i++)
        {
          if (peakToRbs >= mrtc[i].PeakToRbs)
          {
            Otdr.MinimumRecoveryTime mrt1 = mrtc[i];
            // Every pair whose lower PeakToRbs is at or below the input overwrites the result, so
            // with an ascending list the last qualifying pair wins. With the default table and
            // peakToRbs 12, pairs 10→15 give p = 0.4, so 50 ns·0.6 + 100 ns·0.4 = 70 ns. With
            // peakToRbs 17, pairs 15→20 override with 140 ns.
            Otdr.MinimumRecoveryTime mrt2 = mrtc[i + 1];

            // also checks if peakToRbsList[i+1].PeakToRbs != peakToRbsList[i].PeakToRbs -> division by 0
            if (mrt2.PeakToRbs - mrt1.PeakToRbs != 0)
            {
              double p = (peakToRbs - mrt1.PeakToRbs) / (mrt2.PeakToRbs - mrt1.PeakToRbs);
              minimumRecoveryTime = (mrt1.Value) * (1 - p) + (mrt2.Value) * (p);
            }
          }
        }

        // if nothing was found before and peakToRbs is superior to the last element of the
        // peakToRbsList, we take the last element minimum recovery time.
        if (peakToRbs >= mrtc[mrtc.Count - 1].PeakToRbs)
        {
          minimumRecoveryTime = mrtc[mrtc.Count-1].Value;
        }
        
      }
      else if(mrtc.Count == 1) // only one element -> take it
      {
        // A single entry gives nothing to interpolate, so its Value is returned whatever peakToRbs
        // is.
        minimumRecoveryTime = mrtc[0].Value;
      }

      return minimumRecoveryTime;
    }

    #endregion
  }

}
