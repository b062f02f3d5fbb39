/*
 * Converts between threshold fiber types and their display names and reads a measurement's
 * standard-threshold flag. It also checks whether a list of measurements agree on one threshold's
 * predefined name and standard flag.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Seda;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.CdPmd
{
   public static class CdPmdXThresholdInformation
   {
      /// <summary>
      /// Custom and Reference share the Custom text. A null type, or one without a case, gives the
      /// None text.
      /// </summary>
      public static string GetPredefinedThresholdName(ThresholdFiberType? thresholdFiberType)
      {
         if (thresholdFiberType != null)
         {
            switch (thresholdFiberType)
            {
               case ThresholdFiberType.Custom:
               case ThresholdFiberType.Reference:
                  return Properties.Resources.Custom;
               case ThresholdFiberType.None:
                  return Properties.Resources.None;
               case ThresholdFiberType.G_652_D:
                  return "G.652.D";
               case ThresholdFiberType.G_654_C:
                  return "G.654.C";
               case ThresholdFiberType.G_655_D:
                  return "G.655.D";
               case ThresholdFiberType.G_657_A:
                  return "G.657.A";
            }
         }

         return Properties.Resources.None;
      }

      /// <summary>
      /// Only the four G names are recognized. Any other string, including the Custom or None
      /// display text, maps to Custom.
      /// </summary>
      public static ThresholdFiberType GetThresholdFiberFiberType(string standardName)
      {
         switch (standardName)
         {
            case "G.652.D":
               return ThresholdFiberType.G_652_D;
            case "G.654.C":
               return ThresholdFiberType.G_654_C;
            case "G.657.A":
               return ThresholdFiberType.G_657_A;
            case "G.655.D":
               return ThresholdFiberType.G_655_D;
            default:
               return ThresholdFiberType.Custom;
         }
      }

      public static bool GetIsStandard(IMeasurement measurement)
      {
         bool isStandard;
         // A measurement without the IsStandardThreshold property is treated as standard.
         if (!measurement.CustomProperties.TryGet("IsStandardThreshold", out isStandard))
         {
            isStandard = true;
         }
         return isStandard;
      }

      /// <summary>
      /// Each measurement must contain thresholdName in MeasurementThresholds. An empty list gives
      /// (true, true).
      /// </summary>
      public static (bool isSamePredefinedThresholdName, bool isSameIsStandard) CheckIsSameThreshold(List<IMeasurement> measurements, string thresholdName, string predefinedThresholdName, bool isStandard)
      {
         bool isSamePredefinedThresholdName = true;
         bool isSameIsStandard = true;

         foreach (var measurement in measurements)
         {
            if (predefinedThresholdName != measurement.MeasurementThresholds[thresholdName].PredefinedThresholdName)
            {
               isSamePredefinedThresholdName = false;
            }
            if (isStandard != GetIsStandard(measurement))
            {
               isSameIsStandard = false;
            }
            // The loop stops at the first mismatch of either kind, so the other flag only covers
            // the measurements seen so far. For example, if the first measurement differs only in
            // name, a later difference in the standard flag is never checked and isSameIsStandard
            // stays true.
            if (!isSameIsStandard)
            {
               break;
            }
            if (!isSamePredefinedThresholdName)
            {
               break;
            }
         }

         return (isSamePredefinedThresholdName, isSameIsStandard);
      }
   }
}
