/*
 * Keeps the services provider passed in by the host. On its first assignment, it resolves the
 * report settings and matching services from that provider.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.CdPmd
{
#pragma warning disable IDE1006 // Naming Rules
   public static class ServiceRepositoryBase
   {

      private static IFastReporterServicesProvider fastReporterHaService;
      public static IFastReporterServicesProvider FastReporterHaService
      {
         get => fastReporterHaService;
         // Only the first non-null provider is kept. Once it is set, later assignments are
         // ignored, so the resolved services never change.
         set
         {
            // setter guard:
            // if called with a new value after it was already set at init, then exit
            if (fastReporterHaService != null)
            {
               return;
            }

            fastReporterHaService = value;
            SetServices();
         }
      }

      internal static IReportSettings ReportSettings { get; private set; }
      internal static IMatchingService MatchingService { get; private set; }

      /// <summary>
      /// The two services are resolved once, when the provider is first set. Until then both
      /// properties are null.
      /// </summary>
      private static void SetServices()
      {
         ReportSettings = fastReporterHaService.GetService<IReportSettings>();
         MatchingService = fastReporterHaService.GetService<IMatchingService>();
      }
   }
}
