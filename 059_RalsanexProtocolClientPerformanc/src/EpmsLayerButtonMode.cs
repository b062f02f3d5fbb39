namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
  /// <summary>
  /// Selects whether a layer button shows one standard label or two.
  /// </summary>
  public enum EpmsLayerButtonMode
  {
    OneStandardButton,
    TwoStandardButton,
    // 018's pattern layer buttons, which show the G.821 and M.2100 OOSM standards.
    Dock = TwoStandardButton,
    PatternPerformanceMonitoring = TwoStandardButton,
    // 107's SONET/SDH layer buttons, which show G.828/G.829 beside M.2101.
    Ism = TwoStandardButton,
    Statistic = TwoStandardButton,
    TwoStandards = TwoStandardButton
  }
}
