/*
 * Holds one process-wide service provider, set once and read later by handlers through a static
 * property.
 */
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
namespace Ralsanex.FastReporter.ElvoNix.Classes
{
  public static class ECServiceRepository
  {
    public static IFastReporterServicesProvider FastReporterHaService { get; set; }
  }
}
