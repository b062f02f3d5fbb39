namespace Ralsanex.Catalog.Otdr.Configurations
{
  /// <summary>
  /// Specify the modes of acquisition of OTDR.
  /// </summary>
  public enum AcquisitionMode
  {
    /// <summary>
    /// The explicit values may be stored or exchanged, so keep them fixed when adding modes.
    /// </summary>
    Realtime=0,
    Time = 1,
    None = 2
  }
}
