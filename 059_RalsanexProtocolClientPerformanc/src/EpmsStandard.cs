namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
  /// <summary>
  /// Lists the error performance standards that a screen can be laid out for.
  /// </summary>
  public enum EpmsStandard
  {
    G821,
    G826Ism,
    G826IsmShort,
    G828Ism,
    G829Ism,
    M2100Oosm,
    M2101Ism,
    M2100Ism,
    // No standard chosen: the screen shows no far end.
    None
  }
}
