/*
 * Backs the multi-stream traffic generator configuration page. It exposes model elements for
 * pass/fail verdicts and IPv6 addressing, and fills selection lists from the option lists reported
 * by instrument interfaces. Each interface is resolved through a helper that prefers a clone of
 * the loader's instance and falls back to the instance itself, so reads go to a clone whenever one
 * exists. Notification handlers refill the lists and swap threshold formatters when the configured
 * unit changes. LoadStrings assigns localized labels to the page's elements after the base page
 * has loaded its own.
 */
using System.Collections.Generic;

using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Stream.Presentation
{
  public partial class TrafficGenMultiStreamConfigPageModel : InstrumentPageModel<ITrafficGenStringLoader, ITrafficGenMultiStreamConfigInterfaceLoader>
  {
    #region Properties
    /// <summary>
    /// Exposes the same jitter verdict field as the string range element that carries the label and
    /// display text.
    /// </summary>
    public IRangeValueModelElement<string> JitterPassFailVerdictStatus { get { return m_jitterPassFailVerdictStatus; } }
    /// <summary>
    /// Returns the same object as JitterPassFailVerdictStatus, typed as a boolean value element so
    /// callers can read the on/off state directly.
    /// </summary>
    public IValueModelElement<bool> JitterPassFailVerdictStatusTyped { get { return m_jitterPassFailVerdictStatus; } }
    /// <summary>
    /// Exposes the latency verdict field as a string range element; the next property exposes the
    /// same field as a boolean value element.
    /// </summary>
    public IRangeValueModelElement<string> LatencyPassFailVerdictStatus { get { return m_latencyPassFailVerdictStatus; } }
    public IValueModelElement<bool> LatencyPassFailVerdictStatusTyped { get { return m_latencyPassFailVerdictStatus; } }
    /// <summary>
    /// Unit selector for the frame loss threshold. OnStreamControllerThresholdInjectionNotify reads
    /// the current unit and chooses the frame loss threshold formatter from it.
    /// </summary>
    public IValueModelElement<TrafficGenThresholdUnit> FrameLossThresholdUnitTyped { get { return m_frameLossPassFailVerdictUnit; } }
    /// <summary>
    /// Unlike its neighbours this property has no Typed suffix, but it still returns the unit
    /// element for the throughput verdict.
    /// </summary>
    public IValueModelElement<TrafficGenThresholdUnit> ThroughputPassFailVerdictUnit { get { return m_throughputPassFailVerdictUnit; } }
    public IValueModelElement<TrafficGenThresholdUnit> OutOfSequenceThresholdUnitTyped { get { return m_outOfSequencePassFailVerdictUnit; } }
    /// <summary>
    /// Filled by GetStreamControllerInjectionListItems from the same sequence criteria list as
    /// OutOfSequencePassFailVerdict, so both offer identical choices.
    /// </summary>
    public IListValueModelElement FrameLossPassFailVerdict { get { return m_frameLossPassFailVerdict; } }
    public IListValueModelElement OutOfSequencePassFailVerdict { get { return m_outOfSequencePassFailVerdict; } }
    /// <summary>
    /// The next three properties expose the frame loss, out-of-sequence and throughput verdict
    /// status fields as boolean range elements.
    /// </summary>
    public IRangeValueModelElement<bool> FrameLossThresholdStatusTyped { get { return m_frameLossPassFailVerdictStatus; } }
    public IRangeValueModelElement<bool> OutOfSequenceThresholdStatusTyped { get { return m_outOfSequencePassFailVerdictStatus; } }
    public IRangeValueModelElement<bool> ThroughputPassFailVerdictStatusTyped { get { return m_throughputPassFailVerdictStatus; } }
    /// <summary>
    /// Multi-stream list elements whose choices are filled from stream 1's IPv6 interface in
    /// GetTrafficStreamIpv6InjectionListItems.
    /// </summary>
    public IMultiStreamListValueModelElement LinkLocalMode { get { return m_linkLocalMode; } }
    public IMultiStreamListValueModelElement GlobalMode { get { return m_globalMode; } }
    public IMultiStreamListValueModelElement DefaultGatewayAddressMode { get { return m_defaultGatewayAddressMode; } }
    /// <summary>
    /// Multi-stream range elements that hold the IPv6 global prefix mask and link-local address as
    /// strings.
    /// </summary>
    public IMultiStreamRangeValueModelElement<string> IPv6PrefixMaskAddress { get { return m_IpV6PrefixMask; } }
    public IMultiStreamRangeValueModelElement<string> IPv6LinkLocalAddress { get { return m_IpV6LinkAddress; } }
    /// <summary>
    /// Read-only state elements for the IPv6 addresses and the default gateway, typed with the
    /// address-state and neighbor-state enums.
    /// </summary>
    public IMultiStreamValueModelElement<EIpv6AddressState> IPv6LinkLocalAddressStatus { get { return m_IpV6LinkAddressStatus; } }
    public IMultiStreamValueModelElement<EIpv6AddressState> IPv6GlobalAddressStatus { get { return m_IpV6GlobalAddressStatus; } }
    public IMultiStreamValueModelElement<EIpv6NeighborState> IPv6DefaultGatewayStatus { get { return m_IpV6DefaultGatewayStatus; } }
    #endregion

    #region Clone helpers

    /// <summary>
    /// Queries for a cloned MAC insertion interface.
    /// </summary>
    /// <param name="streamNumber">The source stream for which the cloned interface is to be retrieved.</param>
    /// <returns>The cloned interface if present, otherwise the source.</returns>
    private ITrafficStreamMacInjection GetTrafficStreamMacInjectionClone(ETrafficStreamIdentifier streamNumber)
    {
      // If GetCloneForWrapper returns a clone for this stream's MAC interface, the clone is used.
      // Otherwise the loader is queried again and its instance is returned, so callers never need
      // to check which kind they got. The helpers below repeat this pattern for other interfaces.
      var clonedObject = GetCloneForWrapper(InterfaceLoader.TrafficStreamMacInjectionInstance(streamNumber));
      if (clonedObject != null) return clonedObject;
      return InterfaceLoader.TrafficStreamMacInjectionInstance(streamNumber);
    }

    /// <summary>
    /// Queries for a cloned IPv4 insertion interface.
    /// </summary>
    /// <param name="streamNumber">The source stream for which the cloned interface is to be retrieved.</param>
    /// <returns>The cloned interface if present, otherwise the source.</returns>
    private ITrafficStreamIpv4Injection GetTrafficStreamIpv4InjectionClone(ETrafficStreamIdentifier streamNumber)
    {
      // Same clone-or-source lookup for the IPv4 insertion interface of the given stream.
      var clonedObject = GetCloneForWrapper(InterfaceLoader.TrafficStreamIpv4InjectionInstance(streamNumber));
      if (clonedObject != null) return clonedObject;
      return InterfaceLoader.TrafficStreamIpv4InjectionInstance(streamNumber);
    }

    /// <summary>
    /// Queries for a cloned IPv6 insertion interface.
    /// </summary>
    /// <param name="streamNumber">The source stream for which the cloned interface is to be retrieved.</param>
    /// <returns>The cloned interface if present, otherwise the source.</returns>
    private ITrafficStreamIpv6Injection GetTrafficStreamIpv6InjectionClone(ETrafficStreamIdentifier streamNumber)
    {
      // Same lookup for the IPv6 interface. GetTrafficStreamIpv6InjectionListItems calls it with
      // stream 1 only.
      var clonedObject = GetCloneForWrapper(InterfaceLoader.TrafficStreamIpv6InjectionInstance(streamNumber));
      if (clonedObject != null) return clonedObject;
      return InterfaceLoader.TrafficStreamIpv6InjectionInstance(streamNumber);
    }

    /// <summary>
    /// Queries for a cloned MAC Tx statistics interface.
    /// </summary>
    /// <param name="streamNumber">The source stream for which the cloned interface is to be retrieved.</param>
    /// <returns>The cloned interface if present, otherwise the source.</returns>
    private ITrafficStreamMacStatisticTx GetTrafficStreamMacStatisticTxClone(ETrafficStreamIdentifier streamNumber)
    {
      // Same lookup for the per-stream MAC Tx statistics interface.
      var clonedObject = GetCloneForWrapper(InterfaceLoader.TrafficStreamMacStatisticTxInstance(streamNumber));
      if (clonedObject != null) return clonedObject;
      return InterfaceLoader.TrafficStreamMacStatisticTxInstance(streamNumber);
    }

    /// <summary>
    /// Queries for a cloned UDP insertion interface.
    /// </summary>
    /// <param name="streamNumber">The source stream for which the cloned interface is to be retrieved.</param>
    /// <returns>The cloned interface if present, otherwise the source.</returns>
    private ITrafficStreamUdpInjection GetTrafficStreamUdpInjectionClone(ETrafficStreamIdentifier streamNumber)
    {
      // Same lookup for the per-stream UDP insertion interface.
      var clonedObject = GetCloneForWrapper(InterfaceLoader.TrafficStreamUdpInjectionInstance(streamNumber));
      if (clonedObject != null) return clonedObject;
      return InterfaceLoader.TrafficStreamUdpInjectionInstance(streamNumber);
    }

    /// <summary>
    /// Resolves the per-stream IPv6 Tx statistics interface, preferring its clone when one exists.
    /// </summary>
    private ITrafficStreamIpv6StatisticTx GetTrafficStreamIpv6StatisticTxClone(ETrafficStreamIdentifier streamNumber)
    {
      // The loader's instance serves both as the key for the clone lookup and as the fallback
      // result.
      var clonedObject = GetCloneForWrapper(InterfaceLoader.TrafficStreamIpv6StatisticTxInstance(streamNumber));
      if (clonedObject != null) return clonedObject;
      return InterfaceLoader.TrafficStreamIpv6StatisticTxInstance(streamNumber);
    }
    #endregion

    #region Cloned interface handling
    /// <summary>
    /// Raises TosDsFormatChange so subscribers can refresh how the ToS/DS value is formatted.
    /// </summary>
    public void TosDsFormater()
    {
      // The null check covers the case where no handler is subscribed; invoking a null delegate
      // would throw.
      if (TosDsFormatChange != null)
      {
        TosDsFormatChange();
      }
    }

    /// <summary>
    /// Background stream support is reported as the page's IsMultiStreamSupported value, with no
    /// further check.
    /// </summary>
    public bool IsTrafficGenBackgroundStreamSupported()
    {
      return IsMultiStreamSupported;
    }

    /// <summary>
    /// Resolves the main stream's injection interface, which takes no stream identifier. The
    /// handlers below read jitter, shaping and stream identifier options from it.
    /// </summary>
    private ITrafficStreamInjection GetTrafficStreamInjectionMainClone()
    {
      // A clone from GetCloneForWrapper takes precedence; a null result falls back to the loader's
      // main instance.
      var clonedObject = GetCloneForWrapper(InterfaceLoader.TrafficStreamInjectionMainInstance);
      if (clonedObject != null) return clonedObject;
      return InterfaceLoader.TrafficStreamInjectionMainInstance;
    }

    /// <summary>
    /// Queries for a cloned traffic stream configuration interface.
    /// </summary>
    /// <returns>The cloned interface if present, otherwise the source.</returns>
    private ITrafficStreamInjection GetTrafficStreamInjectionClone(ETrafficStreamIdentifier streamIdentifier)
    {
      // Per-stream variant of the injection lookup, keyed by the given stream identifier.
      var clonedObject = GetCloneForWrapper(InterfaceLoader.TrafficStreamInjectionInstance(streamIdentifier));
      if (clonedObject != null) return clonedObject;
      return InterfaceLoader.TrafficStreamInjectionInstance(streamIdentifier);
    }

    /// <summary>
    /// Queries for a cloned traffic stream statistics interface.
    /// </summary>
    /// <returns>The cloned interface if present, otherwise the source.</returns>
    private ITrafficStreamStatisticTx GetTrafficStreamStatisticsTxClone()
    {
      // The Tx statistics interface here is a single instance with no stream identifier, unlike
      // the per-stream statistics helpers above.
      var clonedObject = GetCloneForWrapper(InterfaceLoader.TrafficStreamStatisticTxInstance);
      if (clonedObject != null) return clonedObject;
      return InterfaceLoader.TrafficStreamStatisticTxInstance;
    }

    /// <summary>
    /// Resolves the payload interface for one stream, preferring its clone.
    /// </summary>
    private ITrafficStreamPayloadInjection GetTrafficStreamPayloadInjectionClone(ETrafficStreamIdentifier streamIdentifier)
    {
      var clonedObject = GetCloneForWrapper(InterfaceLoader.TrafficStreamPayloadInjectionInstance(streamIdentifier));
      if (clonedObject != null) return clonedObject;
      return InterfaceLoader.TrafficStreamPayloadInjectionInstance(streamIdentifier);
    }

    /// <summary>
    /// Queries for a cloned traffic stream controller configuration interface.
    /// </summary>
    /// <returns>The cloned interface if present, otherwise the source.</returns>
    private IStreamControllerInjection GetStreamControllerInjectionClone()
    {
      // Stream controller interface; GetStreamControllerInjectionListItems reads the sequence
      // criteria list from it.
      var clonedObject = GetCloneForWrapper(InterfaceLoader.StreamControllerInjectionInstance);
      if (clonedObject != null) return clonedObject;
      return InterfaceLoader.StreamControllerInjectionInstance;
    }

    /// <summary>
    /// Queries for a cloned traffic stream controller statistics interface.
    /// </summary>
    /// <returns>The cloned interface if present, otherwise the source.</returns>
    private IStreamControllerStatisticTx GetStreamControllerStatisticsTxClone()
    {
      // Clone-or-source lookup for the stream controller Tx statistics interface.
      var clonedObject = GetCloneForWrapper(InterfaceLoader.StreamControllerStatisticTxInstance);
      if (clonedObject != null) return clonedObject;
      return InterfaceLoader.StreamControllerStatisticTxInstance;
    }

    /// <summary>
    /// Queries for a cloned Stream Threshold Injection interface.
    /// </summary>
    /// <returns>The cloned interface if present, otherwise the source.</returns>
    private IStreamThresholdInjection GetTrafficStreamThresholdInjectionClone()
    {
      // Clone-or-source lookup for the stream threshold interface, which takes no stream
      // identifier.
      var clonedObject = GetCloneForWrapper(InterfaceLoader.StreamThresholdInjectionInstance);
      if (clonedObject != null) return clonedObject;
      return InterfaceLoader.StreamThresholdInjectionInstance;
    }

    /// <summary>
    /// Queries for a cloned Stream Controller Threshold Injection interface.
    /// </summary>
    /// <returns>The cloned interface if present, otherwise the source.</returns>
    private IStreamControllerThresholdInjection GetStreamControllerThresholdInjectionClone()
    {
      // Clone-or-source lookup for the stream controller threshold interface.
      var clonedObject = GetCloneForWrapper(InterfaceLoader.StreamControllerThresholdInjectionInstance);
      if (clonedObject != null) return clonedObject;
      return InterfaceLoader.StreamControllerThresholdInjectionInstance;
    }

    /// <summary>
    /// Queries for a cloned Expert Mode Injection interface.
    /// </summary>
    /// <returns>The cloned interface if present, otherwise the source.</returns>
    private IExpertModeInjection GetExpertModeInjectionClone()
    {
      // Clone-or-source lookup for the expert mode interface.
      var clonedObject = GetCloneForWrapper(InterfaceLoader.ExpertModeInjectionInstance);
      if (clonedObject != null) return clonedObject;
      return InterfaceLoader.ExpertModeInjectionInstance;
    }

    /// <summary>
    /// Queries for a cloned Stream Injection Rx interface.
    /// </summary>
    /// <returns>The cloned interface if present, otherwise the source.</returns>
    private ITrafficStreamInjectionRx GetTrafficStreamInjectionRxClone()
    {
      // Receive-side injection interface; GetTrafficStreamInjectionRxListItems reads the
      // throughput criteria from it.
      var clonedObject = GetCloneForWrapper(InterfaceLoader.TrafficStreamInjectionRxInstance);
      if (clonedObject != null) return clonedObject;
      return InterfaceLoader.TrafficStreamInjectionRxInstance;
    }
    #endregion

    #region Notify handling
    /// <summary>
    /// Refills the jitter packet and shaping mode lists from the main stream's interface. Each
    /// StringLoader method passed in turns an enum item into its display text.
    /// </summary>
    private void OnTrafficGenInjectionNotify()
    {
      var trafficStreamInjection = GetTrafficStreamInjectionMainClone();

      // FillFromList gets the available items together with a converter method, so the list
      // entries follow the interface's current options.
      m_jitterPackets.FillFromList(trafficStreamInjection.GetAvailableJitterPacketTypes(), StringLoader.GetTrafficStreamJitterPacket);

      // Shaping Mode
      m_shapingMode.FillFromList(trafficStreamInjection.GetAvailableShapingModes(), StringLoader.GetShapingModeItem);
    }

    /// <summary>
    /// Rebuilds the throughput pass/fail criteria list from the receive-side interface, using the
    /// throughput criteria text converter.
    /// </summary>
    private void GetTrafficStreamInjectionRxListItems()
    {
      ITrafficStreamInjectionRx trafficStreamInjectionClone = GetTrafficStreamInjectionRxClone();

      // Throughput criteria
      m_throughputCriteria.FillFromList(trafficStreamInjectionClone.GetAvailableThroughputCriteriaList(), StringLoader.GetThroughputCriteriaItem);
    }

    /// <summary>
    /// Fetches the sequence criteria list once and fills both the frame loss and the
    /// out-of-sequence verdict lists from it, using the same verdict text converter for each.
    /// </summary>
    private void GetStreamControllerInjectionListItems()
    {
      IStreamControllerInjection streamControllerInjectionClone = GetStreamControllerInjectionClone();
      IStreamControllerSequenceCriteriaList availableSequenceCriteriaList = streamControllerInjectionClone.GetAvailableSequenceCriteriaList();

      // Frame Loss Pass/Fail verdict
      m_frameLossPassFailVerdict.FillFromList(availableSequenceCriteriaList, StringLoader.GetVerdictThresholdItem);

      // OOS Pass/Fail verdict
      m_outOfSequencePassFailVerdict.FillFromList(availableSequenceCriteriaList, StringLoader.GetVerdictThresholdItem);
    }

    /// <summary>
    /// Chooses a display formatter for each threshold from its current unit. The rate unit gets a
    /// RateFormatter and any other unit gets a DoubleFormatter built with 0. For example, if the
    /// frame loss unit is the rate unit but the out-of-sequence unit is not, the two thresholds end
    /// up with different formatters. A new formatter object is assigned on every call.
    /// </summary>
    private void OnStreamControllerThresholdInjectionNotify()
    {
      TrafficGenThresholdUnit frameLossUnit = GetFrameLossPassFailVerdictUnit();
      if (frameLossUnit == TrafficGenThresholdUnit.ThresholdUnitRate)
      {
        m_frameLossThreshold.Formatter = new RateFormatter();
      }
      else
      {
        m_frameLossThreshold.Formatter = new DoubleFormatter(0);
      }

      // The out-of-sequence threshold follows the same rule, based on its own unit and independent
      // of the frame loss unit.
      TrafficGenThresholdUnit outOfsequenceUnit = GetOutOfSequencePassFailVerdictUnit();
      if (outOfsequenceUnit == TrafficGenThresholdUnit.ThresholdUnitRate)
      {
        m_outOfSequenceThreshold.Formatter = new RateFormatter();
      }
      else
      {
        m_outOfSequenceThreshold.Formatter = new DoubleFormatter(0);
      }
    }

    /// <summary>
    /// The IPv6 mode choices come only from stream 1's interface and are loaded into the
    /// multi-stream list elements, so every stream is offered the options stream 1 reports.
    /// </summary>
    private void GetTrafficStreamIpv6InjectionListItems()
    {
      ITrafficStreamIpv6Injection trafficStreamIpv6Injection = GetTrafficStreamIpv6InjectionClone(ETrafficStreamIdentifier.TrafficStreamIdentifier1);
      // IPv6 Link Local Mode
      m_linkLocalMode.FillFromList(trafficStreamIpv6Injection.GetAvailableIpv6LinkLocalAddressMode(), StringLoader.GetIpv6LinkLocalAddressModeItem);
      // IPv6 Global Mode
      m_globalMode.FillFromList(trafficStreamIpv6Injection.GetAvailableIpv6GlobalAddressMode(), StringLoader.GetIpv6GlobalAddressModeItem);
      // IPv6 Default Gateway Mode
      m_defaultGatewayAddressMode.FillFromList(trafficStreamIpv6Injection.GetAvailableIpv6DefaultGatewayAddressMode(), StringLoader.GetDefaultGatewayAddressModeItem);
    }
    /// <summary>
    /// Fills the VLAN selection lists. Priorities come from a fixed local list, while the stacked
    /// VLAN and VLAN type options come from stream 1's MAC interface.
    /// </summary>
    private void GetTrafficStreamMacInjectionListItems()
    {
      var trafficStreamMacInjectionClone = GetTrafficStreamMacInjectionClone(ETrafficStreamIdentifier.TrafficStreamIdentifier1);
      // All eight priorities, 0 through 7, are listed here in the code instead of being read from
      // the instrument, so both VLAN priority lists always show the same eight entries.
      List<VlanPriority> vlanPriorityList = new List<VlanPriority>() {VlanPriority.VlanPriority0, VlanPriority.VlanPriority1, VlanPriority.VlanPriority2, VlanPriority.VlanPriority3,
                                                                       VlanPriority.VlanPriority4, VlanPriority.VlanPriority5, VlanPriority.VlanPriority6, VlanPriority.VlanPriority7};
      m_vlan1Priority.FillFromList(vlanPriorityList, StringLoader.GetVlanPriorityItem);
      m_vlan2Priority.FillFromList(vlanPriorityList, StringLoader.GetVlanPriorityItem);
      // Stacked VLAN choices come from the interface. Both VLAN type lists are filled through
      // separate calls to GetAvailableVlanType on the same interface.
      m_stackedVlan.FillFromList(trafficStreamMacInjectionClone.GetAvailableStackedVlan(), StringLoader.GetStackedVlanItem);
      m_vlan1Type.FillFromList(trafficStreamMacInjectionClone.GetAvailableVlanType(), StringLoader.GetVlanTypeItem);
      m_vlan2Type.FillFromList(trafficStreamMacInjectionClone.GetAvailableVlanType(), StringLoader.GetVlanTypeItem);
    }

    /// <summary>
    /// Queries StreamIdentifier List items along with Language applied
    /// </summary>
    private void GetStreamIdentifierListItems()
    {
      // The selectable stream list is taken from the main stream's interface, not from a
      // per-stream one.
      ITrafficStreamInjection trafficStreamInjectionClone = GetTrafficStreamInjectionMainClone();

      m_stream.FillFromList(trafficStreamInjectionClone.GetStreamIdentifierList(), StringLoader.GetStreamItem);
    }


    #endregion


    #region Page model overrides

    /// <summary>
    /// Sets the localized label for each element on this page. Several elements share a string:
    /// Jitter, Address, AddressMode and ThresholdWithUnit each label two elements.
    /// </summary>
    protected override void LoadStrings()
    {
      // The base class loads its strings first, then this override sets the labels for this page's
      // elements.
      base.LoadStrings();
      m_copyBackground.SetLabel(StringLoader.CopyMaintoAllBackgrounds);
      m_stream.SetLabel(StringLoader.TitleStream);
      m_shapingMode.SetLabel(StringLoader.Shaping);
      m_throughputCriteria.SetLabel(StringLoader.ThroughputPassFailVerdict);
      m_jitterPackets.SetLabel(StringLoader.Jitter);
      m_burstDutyCycle.SetLabel(StringLoader.BurstDutyCycle);
      m_burstTime.SetLabel(StringLoader.BurstTime);
      m_rampNbOfSteps.SetLabel(StringLoader.RampNbofSteps);
      m_stepTime.SetLabel(StringLoader.StepTime);
      m_sequenceTrackingStatus.SetLabel(StringLoader.FrameLossOutOfSequence);
      // Uses the same Jitter string as the jitter packets list labelled a few lines above.
      m_jitterStatus.SetLabel(StringLoader.Jitter);
      m_frameTransmission.SetLabel(StringLoader.FrameTransmission);
      m_payload.SetLabel(StringLoader.Payload);
      m_restoreDefaults.SetLabel(StringLoader.RestoreDefaults);
      m_transmitRate.SetLabel(StringLoader.TXRate);
      m_maxTransmitRate.SetLabel(StringLoader.MaxTXRate);
      m_totalTransmitRate.SetLabel(StringLoader.TotalTXRate);
      m_latencyStatus.SetLabel(StringLoader.Latency);
      m_frameLossThreshold.SetLabel(StringLoader.FrameLossThreshold);
      m_outOfSequenceThreshold.SetLabel(StringLoader.OutOfSequenceThreshold);
      m_thresholdMin.SetLabel(StringLoader.ThresholdsMinMax);
      m_jitterThreshold.SetLabel(StringLoader.ThresholdWithUnit);
      // Jitter and latency thresholds share the ThresholdWithUnit label.
      m_latencyThreshold.SetLabel(StringLoader.ThresholdWithUnit);
      m_jitterPassFailVerdictStatus.SetLabel(StringLoader.JitterPassFailVerdict);
      m_latencyPassFailVerdictStatus.SetLabel(StringLoader.LatencyPassFailVerdict);
      // The unit elements carry the verdict captions, not the verdict lists they belong with.
      m_frameLossPassFailVerdictUnit.SetLabel(StringLoader.FrameLossPassFailVerdict);
      m_outOfSequencePassFailVerdictUnit.SetLabel(StringLoader.OutOfSequencePassFailVerdict);
      // The global prefix mask has its own string, while the link-local and global addresses below
      // share the Address label.
      m_IpV6PrefixMask.SetLabel(StringLoader.GlobalPrefixMask);
      m_IpV6LinkAddress.SetLabel(StringLoader.Address);
      m_ipAddress.SetLabel(StringLoader.IPAddress);
      m_subnetMask.SetLabel(StringLoader.SubnetMask);
      // Both IPv6 mode selectors share the AddressMode label; the default gateway mode selector
      // gets no label here.
      m_linkLocalMode.SetLabel(StringLoader.AddressMode);
      m_globalMode.SetLabel(StringLoader.AddressMode);
      m_interfaceIdStatus.SetLabel(StringLoader.InterfaceID);
      m_gatewayStatus.SetLabel(StringLoader.DefaultGateway);
      m_ipv6GlobalAddress.SetLabel(StringLoader.Address);
    }
    #endregion
  }
}
