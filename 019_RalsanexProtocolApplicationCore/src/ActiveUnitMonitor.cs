using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// Exposes the active unit monitor ID
  /// </summary>
  public interface IActiveUnitMonitorBrowser 
  {
    /// <summary>
    /// Gets the active unit monitor identifier.
    /// </summary>
    IDbObjectID ActiveUnitMonitorID { get; }
  }

  /// <summary>
  /// Exposes the IDbActiveUnitMonitorOperation capability
  /// </summary>
  public interface IActiveUnitMonitorProcessorBrowser : IActiveUnitMonitorBrowser
  {
    /// <summary>
    /// Gets the unit active media monitor operation.
    /// </summary>
    IDbActiveUnitMonitorProcessor ActiveUnitMonitorProcessor { get; }
  }
}
