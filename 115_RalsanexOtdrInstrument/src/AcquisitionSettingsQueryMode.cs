namespace Ralsanex.Otdr.Instrument {
  /// <summary>
  /// Which criterion to use when querying acquisition settings.
  /// </summary>
  public enum AcquisitionSettingsQueryMode {
    LinkEvents,
    SinglePulse,
    StrongFresnels,
    // Names the OLM instrument (097) queries with: every pulse of the laser merged or taken one by one, the highest
    // range and the modes that maximise the RMS range (LinkEvents); one given pulse width, the shortest one at the
    // highest gain (SinglePulse); the direct and switched injection checks, which look at the strong Fresnel reflections.
    MergeAllPulse = LinkEvents, PerPulse = LinkEvents, High = LinkEvents, MaximizeRmsNoiseFloorLinkLoss = LinkEvents,
    MaximizeRmsReflectanceLinkLoss = LinkEvents, FixedPulseWidth = SinglePulse, Pulse = SinglePulse,
    ShortestPulseAtMaxGainNoAutoAdjustMent = SinglePulse, Direct = StrongFresnels, Switched = StrongFresnels,
  }
}
