/*
 * Turns the measurements' verdicts into one file verdict with the precedence Fail, then Warning,
 * then Pass, then Unknown. It also maps verdicts to localized status text and maps Kernos measure
 * states to verdicts.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.CdPmd
{
   public static class CdPmdStatusCalculation
   {
      public static void SetFileStatus(ITestFile testFile)
      {
         // Starting from Unknown means a file with no measurements stays Unknown.
         testFile.Status = Verdict.Unknown;

         foreach (var measurement in testFile.Measurements)
         {
            // The nested switches keep the higher-ranked of the running status and the current
            // measurement's status. For example, measurements Pass, Warning, Pass give
            // Unknown→Pass→Warning→Warning. On the last step neither value is Fail, the
            // measurement is not Warning, but the running status is, so Warning is kept.
            testFile.Status = measurement.Status switch
            {
               Verdict.Fail => Verdict.Fail,
               _ => testFile.Status switch
               {
                  Verdict.Fail => Verdict.Fail,
                  _ => measurement.Status switch
                  {
                     Verdict.Warning => Verdict.Warning,
                     _ => testFile.Status switch
                     {
                        Verdict.Warning => Verdict.Warning,
                        _ => measurement.Status switch
                        {
                           Verdict.Pass => Verdict.Pass,
                           _ => testFile.Status switch
                           {
                              Verdict.Pass => Verdict.Pass,
                              _ => Verdict.Unknown
                           },
                        },
                     },
                  },
               },
            };
         }
      }

      public static void SetFileStatus(List<ITestFile> testFiles)
      {
         foreach (var testFile in testFiles)
         {
            SetFileStatus(testFile);
            // The file window text is set only after the file's verdict has been recomputed, so
            // the two always match after this call.
            testFile.FileWindowInfo.Status.Value = GetStatus(testFile.Status);
         }
      }

      public static string GetStatus(Verdict status)
      {
         switch (status)
         {
            case Verdict.Pass:
               return Common.Properties.Resources.StatusPass;
            case Verdict.Fail:
               return Common.Properties.Resources.StatusFail;
            case Verdict.Warning:
               return Common.Properties.Resources.Warning;
            case Verdict.Unknown:
            // Any verdict without its own case shows the Unknown text.
            default:
               return Common.Properties.Resources.Unknown;
         }
      }

      /// <summary>
      /// Uncertain counts as Fail, and Alarm counts as Warning. A null state, or any state not
      /// listed here, gives Unknown.
      /// </summary>
      public static Verdict GetVerdict(Kernos.MeasureState? measureState)
      {
         if (measureState != null)
         {
            switch (measureState)
            {
               case Kernos.MeasureState.Pass:
               case Kernos.MeasureState.Passed:
                  return Verdict.Pass;
               case Kernos.MeasureState.Warning:
               case Kernos.MeasureState.Alarm:
                  return Verdict.Warning;
               case Kernos.MeasureState.Uncertain:
               case Kernos.MeasureState.Fail:
               case Kernos.MeasureState.Failed:
                  return Verdict.Fail;
            }
         }
         return Verdict.Unknown;
      }
   }
}
