/*
 * Collects backscatter attributes from several single-pulse traces and levels the traces against
 * each other. ApplyRenormalization groups the attributes by trace and pairs each trace with every
 * later one. For each pair it matches segments whose fitted lines have similar slopes and overlap
 * well, then takes the median level difference between them. It subtracts that difference from the
 * later trace and its attributes. Shifts happen in place during the loop, so a trace already
 * shifted against an earlier one serves as the reference for later traces.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing {
  class MultiPulseNormalizationDataCollection : Collection<RbsAttribute> {
    public MultiPulseNormalizationDataCollection () {
    }

    /// <summary>
    /// Compares each attribute's Trace with == and returns a new collection holding the same
    /// attribute objects, so changes made through the result reach the stored items. The result is
    /// empty when nothing matches.
    /// </summary>
    public MultiPulseNormalizationDataCollection FindByTrace (SinglePulseTrace singlePulseTrace) {
      MultiPulseNormalizationDataCollection result = new MultiPulseNormalizationDataCollection ();
      foreach (RbsAttribute rbsLevel in this)
        if (rbsLevel.Trace == singlePulseTrace)
          result.Add (rbsLevel);
      return result;
    }

    public void AddUnique (RbsAttribute attribute) {
      // Attributes without a fit are dropped, since renormalization reads Lsa on every item it
      // uses.
      if (attribute == null || attribute.Lsa == null) return;
      foreach (RbsAttribute item in this)
        if (item == attribute) return;
      this.Add (attribute);
    }

    /// <summary>
    /// Lists distinct traces in the order they first appear among the attributes, which fixes the
    /// i/j pairing order.
    /// </summary>
    SinglePulseTraceCollection GetTraces () {
      SinglePulseTraceCollection result = new SinglePulseTraceCollection ();
      foreach (RbsAttribute item in this)
        if (!result.Contains (item.Trace))
          result.Add (item.Trace);
      return result;
    }
      public void ApplyRenormalization()
      {
          SinglePulseTraceCollection traces = GetTraces();
          for (int i = 0; i < traces.Count; i++)
          {
              // HRD detection and desaturation traces are never used as reference A, but the inner
              // loop does not skip them, so they can still be shifted as trace B.
              if (OlmMeasurement.IsTraceHrdDetection(traces[i]) || OlmMeasurement.IsTraceHrdDesaturation(traces[i]))
                  continue;

              var rbsTraceA = FindByTrace(traces[i]);
              if (rbsTraceA.Count == 0)
                  continue;

              for (int j = i + 1; j < traces.Count; j++)
              {
                  List<double> measurements = new List<double>();

                  var rbsTraceB = FindByTrace(traces[j]);
                  if (rbsTraceB.Count == 0)
                      continue;

                  foreach (RbsAttribute attribA in rbsTraceA)
                  {
                      // The nonzero-slope check protects the relative slope divisions below. The
                      // mean must be more than 1.5 above noise.
                      if (attribA.IsInNoise || attribA.IsEcho || attribA.Lsa == null || attribA.Lsa.Slope == 0.0 || attribA.Lsa.Mean <= attribA.NoiseLevel + 1.5)
                          continue;

                      foreach (RbsAttribute attribB in rbsTraceB)
                      {
                          if (attribB.IsInNoise || attribB.IsEcho || attribB.Lsa == null || attribB.Lsa.Slope == 0.0 || attribB.Lsa.Mean <= attribB.NoiseLevel + 1.5)
                              continue;

                          // The slope difference must be within 30% of each slope. For example,
                          // slopes -0.2 and -0.25 give 0.25 and 0.2, so the pair passes.
                          if (Math.Abs((attribB.Lsa.Slope - attribA.Lsa.Slope) / attribA.Lsa.Slope) > 0.3)
                              continue;

                          if (Math.Abs((attribB.Lsa.Slope - attribA.Lsa.Slope) / attribB.Lsa.Slope) > 0.3)
                              continue;

                          // For example, A spans 100–200 and B spans 110–220, giving an overlap of
                          // 110–200 = 90. The shorter length is 100, so the fraction is 0.9. The
                          // pair passes if 90 is also more than three times the shorter pulse
                          // width.
                          double start = Math.Max(attribA.Lsa.StartPosition, attribB.Lsa.StartPosition);
                          double end = Math.Min(attribA.Lsa.EndPosition, attribB.Lsa.EndPosition);
                          double deltaPos = end - start;
                          double minimalDeltaPos = 3.0 * Math.Min(attribA.PulseWidth, attribB.PulseWidth);
                          double attribLength = Math.Min(attribA.Lsa.EndPosition - attribA.Lsa.StartPosition, attribB.Lsa.EndPosition - attribB.Lsa.StartPosition);
                          double lengthFraction = deltaPos / attribLength;
                          if (deltaPos <= minimalDeltaPos || lengthFraction <= 0.75)
                              continue;

                          double pos = (start + end) / 2.0;

                          const double minAbsNoiseDelta = 4.0;
                          // Both fits must still be at least 4 above their noise at their own end
                          // positions.
                          if (attribA.Lsa.ValueFit(attribA.Lsa.EndPosition) <= attribA.NoiseLevel + minAbsNoiseDelta || attribB.Lsa.ValueFit(attribB.Lsa.EndPosition) <= attribB.NoiseLevel + minAbsNoiseDelta)
                              continue;

                          double levelA = attribA.Lsa.ValueFit(pos);
                          double levelB = attribB.Lsa.ValueFit(pos);
                          // Levels compared at the overlap midpoint must differ by less than 20%
                          // of levelA.
                          if (Math.Abs(levelA - levelB) >= levelA * 0.2)
                              continue;

                          measurements.Add(levelB - levelA);
                      }
                  }

                  // At least three matched pairs are needed before an offset is trusted.
                  if (measurements.Count <= 2)
                      continue;

                  // Takes the median. For example, the sorted list [-0.3, 0.1, 0.2, 0.4] gives
                  // (0.1+0.2)/2 = 0.15.
                  measurements.Sort();
                  double offset;
                  if (measurements.Count % 2 == 0)
                      offset = (measurements[measurements.Count / 2 - 1] + measurements[measurements.Count / 2]) / 2.0;
                  else
                      offset = measurements[(measurements.Count - 1) / 2];

                  // Offsets of magnitude 0.05 or less are ignored.
                  if (Math.Abs(offset) <= 0.05)
                      continue;

                  foreach (RbsAttribute attrib in rbsTraceB)
                      ApplyNormalizationOffset(attrib, offset);

                  ApplyNormalizationOffset(traces[j], offset);
              }
          }
      }

    /// <summary>
    /// Shifts the fit and its related levels by the same amount, so the attribute stays consistent
    /// with its shifted trace.
    /// </summary>
    void ApplyNormalizationOffset (RbsAttribute attribute, double offset) {
      attribute.Lsa.Offset -= offset;
      attribute.Lsa.RmsNoiseLevel -= offset;
      attribute.NoiseLevel -= offset;
      attribute.SaturationLevel -= offset;
    }

    void ApplyNormalizationOffset (SinglePulseTrace singlePulseTrace, double offset) {
      double[] data = singlePulseTrace.Samples;
      for (int j = 0; j < data.Length; j++)
        data[j] -= offset;
      singlePulseTrace.RmsNoise -= offset;
      singlePulseTrace.ExpectedInjection -= offset;
      singlePulseTrace.FresnelSaturationLevel -= offset;
      singlePulseTrace.InjectionLevel -= offset;
      singlePulseTrace.SaturationLevel -= offset;
      foreach (PhysicalEvent evt in singlePulseTrace.PhysicalEvents) {
        evt.CurveLevel -= offset;
        evt.LocalNoise -= offset;
        evt.PeakLevel -= offset;
      }
      singlePulseTrace.Samples = data;

      // For example, an offset of 0.5 gives a factor of 10^0.1 ≈ 1.259, and each stitch gain is
      // divided by it.
      double gainFactor = Math.Pow (10.0, offset / 5.0);
      foreach (AcquisitionData ad in singlePulseTrace.AcquisitionDatas)
        ad.NormalizationGainAppliedForStitch /= gainFactor;
      foreach (AcquisitionData ad in singlePulseTrace.TraceLocalErrors)
        ad.NormalizationGainAppliedForStitch /= gainFactor;
    }
  }
}
