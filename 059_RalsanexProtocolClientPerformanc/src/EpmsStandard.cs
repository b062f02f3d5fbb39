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
    None,
    // The names 018's performance monitoring pages give the two standards they show.
    G821Ism = G821,
    Standard821Bc = G821,
    Standard2100Oosm = M2100Oosm,
    M2100_ISM_OOSM = M2100Oosm,
    // 107's regenerator section page, whose control and model provider are G.829 ISM.
    G831 = G829Ism
  }
}
