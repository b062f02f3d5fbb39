/*
 * Copies the configuration of one traffic stream or service on an instrument port onto a list of
 * other streams or services, field by field, through instrument objects obtained with GetInstance
 * and handed back with BaseObject.ReleaseInstance. SatServiceCopier holds the port, an RSC flag
 * and the instrument. Copy obtains every source object once, then for each destination calls
 * private helpers that each obtain the matching destination object, copy the permitted members and
 * release it in a finally block. A member is copied only when its source and destination member
 * states permit it, decided either by isAllowToCopySourceAttributeOnDestinationAttribute or by an
 * inline test. Port 1 copies the full set, including profile, IP and UDP settings, while port 2
 * with RSC active is addressed by service number and copies a smaller set. A failure on one
 * destination is reported in a message box and the loop moves on, so destinations already handled
 * keep their copies.
 */
namespace Ralsanex.Protocol.Stream.UI
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.InterfaceSetup.Instrument;
    using Ralsanex.Protocol.Rsc.Instrument;
    using Ralsanex.Protocol.Sat.Instrument;
    using Ralsanex.Protocol.Stream.Instrument;
    using Ralsanex.Protocol.TrafficStreamProfileController.Instrument;
    using Ralsanex.Protocol.TrafficStreamVideoProfile.Instrument;
    using Ralsanex.Protocol.TrafficStreamVoiceProfile.Instrument;

    /// <summary>
    /// Holds only the three values fixed by the constructor; nothing else is stored between calls.
    /// Every instrument object a method obtains is released in that method's finally block, so no
    /// handle outlives the call that obtained it.
    /// </summary>
    public class SatServiceCopier
    {
        /// <summary>
        /// Stores the port whose streams are copied, whether RSC is active, and the instrument that
        /// resolves every object. The two reference arguments pass through Guard checks before
        /// anything is assigned; rscStatus is a bool and needs no check.
        /// </summary>
        public SatServiceCopier(FilterPortNumber portID, bool rscStatus, ProtocolInstrument instrument)
        {
            Guard.ThrowIfParamNull(portID, "portID");
            Guard.ThrowIfParamNull(instrument, "instrument");
            Instrument = instrument;
            PortID = portID;
            RscStatus = rscStatus;
        }

        /// <summary>
        /// Port passed to the per-port lookups. Comparisons with PortNumber1 and PortNumber2 decide
        /// whether objects are addressed by stream number or by service number, and which groups of
        /// members are copied.
        /// </summary>
        private FilterPortNumber PortID { get; set; }

        /// <summary>
        /// When true and the port is port 2, the sources and the traffic stream injection
        /// destination are addressed as services, and MaximumRate is the only traffic stream
        /// injection member copied.
        /// </summary>
        private bool RscStatus { get; set; }

        /// <summary>
        /// Instrument from which every configuration object is obtained; each GetInstance result in
        /// this class is released with BaseObject.ReleaseInstance once it is no longer needed.
        /// </summary>
        private ProtocolInstrument Instrument { get; set; }

        /// <summary>
        /// Copies stream or service streamNumber onto each entry of destinationServiceNumbers, in
        /// list order. Source objects are obtained once before the loop and shared by every
        /// destination, while each helper obtains and releases its own destination object. An
        /// exception while obtaining sources is not caught here: the finally block releases
        /// whatever was obtained and the exception reaches the caller. An exception for one
        /// destination is caught inside the loop. An empty list obtains and releases the sources
        /// without writing anything.
        /// </summary>
        public void Copy(FilterStreamNumber streamNumber, List<FilterStreamNumber> destinationServiceNumbers)
        {
            // All handles start as null so the finally block can tell which GetInstance calls
            // completed; if a lookup throws partway, only the handles already assigned are
            // released.
            TrafficStreamThresholdInjection trafficStreamThresholdinjectionInstance = null;
            SatPerServicePerPortConfiguration satPerServicePerPortInstance         = null;
            SatPerServiceAllPortsConfiguration satPerServiceAllPortInstance        = null;
            TrafficStreamInjection sourceTrafficStreamInjectionInstance            = null;
            RscViewConfiguration    rscViewInstance = null;
            RscViewStatistic rscViewStatisticInstance = null;
            TrafficStreamProfileControllerInjection    sourceTrafficStreamProfileControllerInjectionInstance = null;
            TrafficStreamVideoProfileInjection         sourceTrafficStreamVideoProfileInjectionInstance      = null;
            TrafficStreamVoiceProfileInjection         sourceTrafficStreamVoiceProfileInjectionInstance      = null;
            TrafficStreamMacInjection                  sourceTrafficStreamMacInjectionInstance    = null;
            TrafficStreamIpv4Injection                 sourceTrafficStreamIpv4InjectionInstance   = null;
            TrafficStreamUdpInjection                  sourceTrafficStreamUdpInjectionInstance    = null;
            TrafficStreamIpv6Injection                 sourceTrafficStreamIpv6InjectionInstance   = null;
            NetworkConfiguration                       sourceNetworkInjectionInstance             = null;

            try
            {
                rscViewInstance = RscViewConfiguration.GetInstance(Instrument);

                // The statistic object supplies ConnectionStatus, which is read again for each
                // destination inside the loop rather than once here.
                rscViewStatisticInstance = RscViewStatistic.GetInstance(Instrument);

                // SAT and threshold objects are addressed by service number, so the source stream
                // number is converted with FilterServiceNumber.FromStreamNumber. The all-ports
                // configuration takes no port at all.
                satPerServiceAllPortInstance = SatPerServiceAllPortsConfiguration.GetInstance(FilterServiceNumber.FromStreamNumber(streamNumber), Instrument);

                satPerServicePerPortInstance = SatPerServicePerPortConfiguration.GetInstance(PortID, FilterServiceNumber.FromStreamNumber(streamNumber), Instrument);

                // Threshold source is keyed by PortID and the converted service number, the same
                // key the threshold helper later uses for each destination.
                trafficStreamThresholdinjectionInstance = TrafficStreamThresholdInjection.GetInstance(PortID, FilterServiceNumber.FromStreamNumber(streamNumber), Instrument);

                // The network configuration is always read from port 1, whatever PortID is; on
                // port 1 its IpVersion later chooses between the IPv4 and the IPv6 copy.
                sourceNetworkInjectionInstance = NetworkConfiguration.GetInstance(FilterPortNumber.PortNumber1, Instrument);

                // On port 1 every stream-level source, including the profile controller and the
                // video and voice profiles, is addressed by the stream number itself.
                if (PortID == FilterPortNumber.PortNumber1)
                {
                    sourceTrafficStreamInjectionInstance        = TrafficStreamInjection.GetInstance(PortID, streamNumber, Instrument);
                    sourceTrafficStreamMacInjectionInstance     = TrafficStreamMacInjection.GetInstance(PortID, streamNumber, Instrument);
                    sourceTrafficStreamIpv4InjectionInstance    = TrafficStreamIpv4Injection.GetInstance(PortID, streamNumber, Instrument);
                    sourceTrafficStreamUdpInjectionInstance     = TrafficStreamUdpInjection.GetInstance(PortID,  streamNumber, Instrument);
                    sourceTrafficStreamIpv6InjectionInstance    = TrafficStreamIpv6Injection.GetInstance(PortID, streamNumber, Instrument);
                    // The profile controller's ProfileType decides, inside the loop, which profile
                    // copy runs for each destination.
                    sourceTrafficStreamProfileControllerInjectionInstance = TrafficStreamProfileControllerInjection.GetInstance(PortID, streamNumber, Instrument);
                    sourceTrafficStreamVideoProfileInjectionInstance      = TrafficStreamVideoProfileInjection.GetInstance(PortID, streamNumber, Instrument);
                    sourceTrafficStreamVoiceProfileInjectionInstance      = TrafficStreamVoiceProfileInjection.GetInstance(PortID, streamNumber, Instrument);
                }
                else if (RscStatus && PortID == FilterPortNumber.PortNumber2)
                {  
                    // Copy RSC Port
                    sourceTrafficStreamInjectionInstance     = TrafficStreamInjection.GetInstance(PortID, new FilterServiceNumber(streamNumber.StreamNumber), Instrument);
                    // The traffic stream injection just above is built with new
                    // FilterServiceNumber from the raw stream number, while these injections use
                    // FilterServiceNumber.FromStreamNumber. No profile objects are obtained in
                    // this branch, so they stay null. Only this branch and the port 1 branch fill
                    // the stream-level sources.
                    sourceTrafficStreamMacInjectionInstance  = TrafficStreamMacInjection.GetInstance(PortID, FilterServiceNumber.FromStreamNumber(streamNumber), Instrument);
                    sourceTrafficStreamIpv4InjectionInstance = TrafficStreamIpv4Injection.GetInstance(PortID, FilterServiceNumber.FromStreamNumber(streamNumber), Instrument);
                    sourceTrafficStreamUdpInjectionInstance  = TrafficStreamUdpInjection.GetInstance(PortID,  FilterServiceNumber.FromStreamNumber(streamNumber), Instrument);
                    sourceTrafficStreamIpv6InjectionInstance = TrafficStreamIpv6Injection.GetInstance(PortID, FilterServiceNumber.FromStreamNumber(streamNumber), Instrument);
                }

                // Each entry is passed as a stream number to port 1 lookups and converted to a
                // service number where a helper needs one; an entry that appears twice is simply
                // processed twice.
                foreach (FilterStreamNumber serviceNumber in destinationServiceNumbers)
                {
                    // The try covers a single destination: a failure stops the remaining steps for
                    // that destination only, and the steps already done stay written.
                    try
                    {
                        // Profile copying runs only on port 1 and only when the profile controller
                        // source was obtained; on any other port that source is never assigned.
                        if (PortID == FilterPortNumber.PortNumber1)
                        {
                            if (sourceTrafficStreamProfileControllerInjectionInstance != null)
                            {
                                // The source's ProfileType picks the copy: video and voice copy
                                // their own profile objects, and any other value sets the
                                // destination to a data stream profile. Example: a voice source
                                // makes each destination a voice stream, then copies codec and
                                // call count as far as member states allow.
                                switch (sourceTrafficStreamProfileControllerInjectionInstance.ProfileType)
                                {
                                    case ETrafficStreamProfileControllerProfileType.ProfileTypeVideoStream:
                                        // The helper also switches the destination's profile
                                        // controller to video before copying any video member.
                                        CopyTrafficStreamVideoProfileInjection(sourceTrafficStreamVideoProfileInjectionInstance, serviceNumber);
                                        break;
                                    case ETrafficStreamProfileControllerProfileType.ProfileTypeVoiceStream:
                                        CopyTrafficStreamVoiceProfileInjection(sourceTrafficStreamVoiceProfileInjectionInstance, serviceNumber);
                                        break;
                                    default:
                                        // Any ProfileType other than video or voice, data stream
                                        // included, lands here; no source profile member is read
                                        // on this path.
                                        SetTrafficStreamProfileToDataStream(serviceNumber);
                                        break;
                                }
                            }
                        }

                        // Read for every destination, so a change in connection status during the
                        // loop affects later destinations. While it is true, MAC addresses, IPv4
                        // source and destination addresses and the IPv6 destination address are
                        // not copied.
                        bool connected = rscViewStatisticInstance.ConnectionStatus;
                        
                        // Copy VLAN Parameters
                        CopyVLANParameters(sourceTrafficStreamMacInjectionInstance, FilterServiceNumber.FromStreamNumber(serviceNumber));

                        // Copy Traffic Stream Injection
                        CopyTrafficStreamInjection(sourceTrafficStreamInjectionInstance, serviceNumber);

                        // Copy MAC Injection
                        CopyMacInjection(sourceTrafficStreamMacInjectionInstance, FilterServiceNumber.FromStreamNumber(serviceNumber), connected);

                        // Copy Threshold Injection
                        CopyTrafficStreamThresholdInjection(trafficStreamThresholdinjectionInstance, FilterServiceNumber.FromStreamNumber(serviceNumber));

                        // Copy SAT Per Service All Port Configuration
                        CopySatPerServiceAllPortConfiguration(satPerServiceAllPortInstance, FilterServiceNumber.FromStreamNumber(serviceNumber));

                        // Copy SAT Per Service Per Port Configuration
                        CopySatPerServicePerPortConfiguration(satPerServicePerPortInstance, FilterServiceNumber.FromStreamNumber(serviceNumber));

                        // IP, TOS/DS and UDP settings are copied only on port 1; on any other port
                        // the work for a destination ends with the SAT per-port configuration.
                        if (PortID == FilterPortNumber.PortNumber1)
                        {
                            // The port 1 network configuration picks the IP copy. An IpVersion
                            // other than V4 or V6 matches neither case, so no address family is
                            // copied, but TOS/DS and UDP still run, and TOS/DS reads the IPv4
                            // source even when the version is V6.
                            switch (sourceNetworkInjectionInstance.IpVersion)
                            {
                                // The IPv4 copy also receives the source stream number, which it
                                // compares with StreamNumber1 to decide whether the source address
                                // and gateway settings are copied.
                                case EIpVersion.IpVersionV4:
                                    // Copy TrafficStream Ipv4 Injection
                                    CopyTrafficStreamIpv4Injection(sourceTrafficStreamIpv4InjectionInstance, streamNumber, serviceNumber, connected);
                                    break;
                                // The IPv6 copy takes no source stream number; its special case
                                // depends only on the destination being stream 1.
                                case EIpVersion.IpVersionV6:
                                    // Copy TrafficStream Ipv6 Injection
                                    CopyTrafficStreamIpv6Injection(sourceTrafficStreamIpv6InjectionInstance, serviceNumber, connected);
                                    break;
                            }

                            // Copy TOS/DS Parameters
                            CopyTOSDSParameters(sourceTrafficStreamIpv4InjectionInstance, serviceNumber);

                            // Copy Traffic Stream UDP Injection
                            CopyUdpInjection(sourceTrafficStreamUdpInjectionInstance, serviceNumber);
                        }
                    }
                    catch (Exception)
                    {
                        // The message names the destination by its StreamNumber and warns that
                        // earlier steps for it may already have been written; nothing is rolled
                        // back.
                        string message = string.Format("Copying to service {0} failed. The service might have been copied partially.", serviceNumber.StreamNumber);
                        // After the message the loop continues with the next destination; the
                        // caught exception does not reach the caller of Copy.
                        MessageBox.ShowWithKeypadNavigation(message, string.Empty);
                    }
                }
            }
            finally
            {
                // Releases run in a fixed order regardless of which lookups succeeded; the null
                // checks skip every handle whose GetInstance was never reached or whose branch did
                // not run.
                if (trafficStreamThresholdinjectionInstance != null)
                {
                    BaseObject.ReleaseInstance(trafficStreamThresholdinjectionInstance);
                }

                if (satPerServiceAllPortInstance != null)
                {
                    BaseObject.ReleaseInstance(satPerServiceAllPortInstance);
                }

                if (satPerServicePerPortInstance != null)
                {
                    BaseObject.ReleaseInstance(satPerServicePerPortInstance);
                }

                if (sourceTrafficStreamInjectionInstance != null)
                {
                    BaseObject.ReleaseInstance(sourceTrafficStreamInjectionInstance);
                }

                if (rscViewInstance != null)
                {
                    BaseObject.ReleaseInstance(rscViewInstance);
                }

                if (rscViewStatisticInstance != null)
                {
                    BaseObject.ReleaseInstance(rscViewStatisticInstance);
                }

                if (sourceTrafficStreamMacInjectionInstance != null)
                {
                    BaseObject.ReleaseInstance(sourceTrafficStreamMacInjectionInstance);
                }

                if (sourceTrafficStreamIpv4InjectionInstance != null)
                {
                    BaseObject.ReleaseInstance(sourceTrafficStreamIpv4InjectionInstance);
                }

                if (sourceTrafficStreamUdpInjectionInstance != null)
                {
                    BaseObject.ReleaseInstance(sourceTrafficStreamUdpInjectionInstance);
                }

                if (sourceTrafficStreamIpv6InjectionInstance != null)
                {
                    BaseObject.ReleaseInstance(sourceTrafficStreamIpv6InjectionInstance);
                }

                if (sourceTrafficStreamProfileControllerInjectionInstance != null)
                {
                    BaseObject.ReleaseInstance(sourceTrafficStreamProfileControllerInjectionInstance);
                }

                if (sourceTrafficStreamVideoProfileInjectionInstance != null)
                {
                    BaseObject.ReleaseInstance(sourceTrafficStreamVideoProfileInjectionInstance);
                }

                if (sourceTrafficStreamVoiceProfileInjectionInstance != null)
                {
                    BaseObject.ReleaseInstance(sourceTrafficStreamVoiceProfileInjectionInstance);
                }

                // Released last. It is obtained before the port branches, so it is non-null
                // whenever any stream-level source was obtained.
                if (sourceNetworkInjectionInstance != null)
                {
                    BaseObject.ReleaseInstance(sourceNetworkInjectionInstance);
                }
            }
        }

        /// <summary>
        /// Copies jitter, latency and average frame loss thresholds from the shared source to the
        /// threshold object for the destination service on PortID. Each pair writes the status
        /// before reading the destination state of the value that follows, so that state is read
        /// after the new status is in place.
        /// </summary>
        private void CopyTrafficStreamThresholdInjection(ITrafficStreamThresholdInjection sourceObject, FilterServiceNumber destinationServiceNumber)
        {
            TrafficStreamThresholdInjection destinationTrafficStreamThresholdInjection = null;
            try
            {
                destinationTrafficStreamThresholdInjection = TrafficStreamThresholdInjection.GetInstance(PortID, destinationServiceNumber, Instrument);
                // A null destination is skipped without error, and the finally block still runs.
                if (destinationTrafficStreamThresholdInjection != null)
                {
                    // Member states are requested by the member's name as a string, matching the
                    // property written inside the test below.
                    EObjectState sourceAttributeState = sourceObject.GetMemberState("MaximumJitterStatus");
                    EObjectState destinationAttributeState = destinationTrafficStreamThresholdInjection.GetMemberState("MaximumJitterStatus");
                    // Copied only when the source member is editable or read-only and the
                    // destination member is editable, per the helper at the end of the class.
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamThresholdInjection.MaximumJitterStatus = sourceObject.MaximumJitterStatus;
                    }

                    // Jitter value follows its status; latency and frame loss below repeat the
                    // same status-then-value order.
                    sourceAttributeState = sourceObject.GetMemberState("MaximumJitter");
                    destinationAttributeState = destinationTrafficStreamThresholdInjection.GetMemberState("MaximumJitter");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamThresholdInjection.MaximumJitter = sourceObject.MaximumJitter;
                    }

                    sourceAttributeState = sourceObject.GetMemberState("MaximumLatencyStatus");
                    destinationAttributeState = destinationTrafficStreamThresholdInjection.GetMemberState("MaximumLatencyStatus");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamThresholdInjection.MaximumLatencyStatus = sourceObject.MaximumLatencyStatus;
                    }

                    sourceAttributeState = sourceObject.GetMemberState("MaximumLatency");
                    destinationAttributeState = destinationTrafficStreamThresholdInjection.GetMemberState("MaximumLatency");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamThresholdInjection.MaximumLatency = sourceObject.MaximumLatency;
                    }

                    sourceAttributeState = sourceObject.GetMemberState("AverageFrameLossPercentageStatus");
                    destinationAttributeState = destinationTrafficStreamThresholdInjection.GetMemberState("AverageFrameLossPercentageStatus");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamThresholdInjection.AverageFrameLossPercentageStatus = sourceObject.AverageFrameLossPercentageStatus;
                    }

                    sourceAttributeState = sourceObject.GetMemberState("AverageFrameLossPercentage");
                    destinationAttributeState = destinationTrafficStreamThresholdInjection.GetMemberState("AverageFrameLossPercentage");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamThresholdInjection.AverageFrameLossPercentage = sourceObject.AverageFrameLossPercentage;
                    }
                }
            }
            finally
            {
                // Released even when a setter above throws; the exception then reaches the
                // per-destination catch in Copy.
                if (destinationTrafficStreamThresholdInjection != null)
                {
                    BaseObject.ReleaseInstance(destinationTrafficStreamThresholdInjection);
                }
            }
        }

        /// <summary>
        /// Copies the EIR value and the single service test overshoot to the destination service's
        /// per-port SAT configuration. Both rates are read through their Bps reading and written
        /// with BandwidthRateBps, so unit and number always agree: a source rate whose Bps reading
        /// is 250000000 is written as 250000000 with the Bps rate.
        /// </summary>
        private void CopySatPerServicePerPortConfiguration(ISatPerServicePerPortConfiguration sourceObject, FilterServiceNumber destinationServiceNumber)
        {
            SatPerServicePerPortConfiguration destinationSatPerServicePerPortConfiguration = null;
            try
            {
                // Keyed by PortID and the destination service, the same pair used for the source
                // in Copy.
                destinationSatPerServicePerPortConfiguration = SatPerServicePerPortConfiguration.GetInstance(PortID, destinationServiceNumber, Instrument);
                if (destinationSatPerServicePerPortConfiguration != null)
                {
                    EObjectState sourceAttributeState = sourceObject.GetMemberState("EirValue");
                    EObjectState destinationAttributeState = destinationSatPerServicePerPortConfiguration.GetMemberState("EirValue");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationSatPerServicePerPortConfiguration.SetEirValue(sourceObject.GetEirValue().Bps, EBandwidthRate.BandwidthRateBps);
                    }

                    // Overshoot is checked independently of the EIR value; either may be copied
                    // without the other.
                    sourceAttributeState = sourceObject.GetMemberState("SingleServiceTestOvershoot");
                    destinationAttributeState = destinationSatPerServicePerPortConfiguration.GetMemberState("SingleServiceTestOvershoot");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationSatPerServicePerPortConfiguration.SetSingleServiceTestOvershoot(sourceObject.GetSingleServiceTestOvershoot().Bps, EBandwidthRate.BandwidthRateBps);
                    }
                }
            }
            finally
            {
                if (destinationSatPerServicePerPortConfiguration != null)
                {
                    BaseObject.ReleaseInstance(destinationSatPerServicePerPortConfiguration);
                }
            }
        }

        /// <summary>
        /// Copies only the EirStatus flag. The all-ports configuration is looked up by service
        /// number alone, so the result does not depend on PortID.
        /// </summary>
        private void CopySatPerServiceAllPortConfiguration(ISatPerServiceAllPortsConfiguration sourceObject, FilterServiceNumber destinationServiceNumber)
        {
            SatPerServiceAllPortsConfiguration destinationSatPerServiceAllPortsConfiguration = null;
            try
            {
                destinationSatPerServiceAllPortsConfiguration = SatPerServiceAllPortsConfiguration.GetInstance(destinationServiceNumber, Instrument);
                if (destinationSatPerServiceAllPortsConfiguration != null)
                {
                    EObjectState sourceAttributeState = sourceObject.GetMemberState("EirStatus");
                    EObjectState destinationAttributeState = destinationSatPerServiceAllPortsConfiguration.GetMemberState("EirStatus");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationSatPerServiceAllPortsConfiguration.EirStatus = sourceObject.EirStatus;
                    }
                }
            }
            finally
            {
                if (destinationSatPerServiceAllPortsConfiguration != null)
                {
                    BaseObject.ReleaseInstance(destinationSatPerServiceAllPortsConfiguration);
                }
            }
        }

        /// <summary>
        /// Outside the RSC port 2 case, copies the three layer types, random frame size status and,
        /// when the source uses fixed sizes, the data link layer size; in both cases it then copies
        /// MaximumRate. With RSC on port 2 the destination is addressed as a service and
        /// MaximumRate is the only member copied.
        /// </summary>
        private void CopyTrafficStreamInjection(ITrafficStreamInjection sourceObject, FilterStreamNumber destinationStreamNumber)
        {
            TrafficStreamInjection destinationTrafficStreamInjection = null;
            try
            {
                // RscStatus false on any port, or RscStatus true on a port whose CurrentPortNumber
                // is not 2, takes this branch; only RscStatus true on port 2 takes the else
                // branch.
                if (!RscStatus || PortID.CurrentPortNumber != 2)
                {
                    destinationTrafficStreamInjection = TrafficStreamInjection.GetInstance(PortID, destinationStreamNumber, this.Instrument);
                    if (destinationTrafficStreamInjection != null)
                    {
                        EObjectState sourceState = sourceObject.GetMemberState("DataLinkLayerType");
                        // This inline test differs from the helper: an editable source member is
                        // copied without looking at the destination state, and a read-only one
                        // only when the destination member is editable. The three layer types all
                        // use it.
                        if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamInjection.GetMemberState("DataLinkLayerType") == EObjectState.ObjectStateEditable))
                        {
                            destinationTrafficStreamInjection.DataLinkLayerType = sourceObject.DataLinkLayerType;
                        }

                        sourceState = sourceObject.GetMemberState("NetworkLayerType");
                        if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamInjection.GetMemberState("NetworkLayerType") == EObjectState.ObjectStateEditable))
                        {
                            destinationTrafficStreamInjection.NetworkLayerType = sourceObject.NetworkLayerType;
                        }

                        sourceState = sourceObject.GetMemberState("TransportLayerType");
                        if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamInjection.GetMemberState("TransportLayerType") == EObjectState.ObjectStateEditable))
                        {
                            destinationTrafficStreamInjection.TransportLayerType = sourceObject.TransportLayerType;
                        }

                        // Random frame size status goes through the helper, so it needs an
                        // editable destination member even when the source member is editable.
                        EObjectState destinationState = destinationTrafficStreamInjection.GetMemberState("RandomFrameSizeStatus");
                        sourceState = sourceObject.GetMemberState("RandomFrameSizeStatus");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                        {
                            destinationTrafficStreamInjection.RandomFrameSizeStatus = sourceObject.RandomFrameSizeStatus;
                        }

                        // The fixed data link layer size is copied only when the source does not
                        // use random sizes; the test reads the source's flag, not what was just
                        // written to the destination.
                        if (!sourceObject.RandomFrameSizeStatus)
                        {
                            sourceState = sourceObject.GetMemberState("DataLinkLayerSize");
                            destinationState = destinationTrafficStreamInjection.GetMemberState("DataLinkLayerSize");
                            if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                            {
                                destinationTrafficStreamInjection.DataLinkLayerSize = sourceObject.DataLinkLayerSize;
                            }
                        }
                    }
                }
                else
                {
                    // RSC on port 2: the destination is built with new FilterServiceNumber from
                    // the raw stream number, matching how Copy built the source in this case, and
                    // no layer or frame size members are copied.
                    destinationTrafficStreamInjection = TrafficStreamInjection.GetInstance(PortID, new FilterServiceNumber(destinationStreamNumber.StreamNumber), this.Instrument);
                }

                // Shared by both branches, so MaximumRate is copied on every path whenever member
                // states allow it.
                if (destinationTrafficStreamInjection != null)
                {
                    EObjectState destinationState = destinationTrafficStreamInjection.GetMemberState("MaximumRate");
                    EObjectState sourceState = sourceObject.GetMemberState("MaximumRate");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                    {
                        // SetMaximumRate takes the unit first and the Bps reading second, the
                        // reverse of the SAT setters, which take the value first.
                        destinationTrafficStreamInjection.SetMaximumRate(EBandwidthRate.BandwidthRateBps, sourceObject.GetMaximumRate().Bps);
                    }
                }
            }
            finally
            {
                if (destinationTrafficStreamInjection != null)
                {
                    BaseObject.ReleaseInstance(destinationTrafficStreamInjection);
                }
            }
        }

        /// <summary>
        /// Copies the MAC source address, destination address resolution status and destination
        /// address, only while connected is false. When connected is true the destination object is
        /// still obtained and released but nothing is written.
        /// </summary>
        private void CopyMacInjection(ITrafficStreamMacInjection sourceObject, FilterServiceNumber destinationServiceNumber, bool connected)
        {
            TrafficStreamMacInjection destinationTrafficStreamMacInjection = null;
            try
            {
                // Port 1 MAC objects are keyed by stream number, so the service number is
                // converted back with FilterStreamNumber.FromServiceNumber; other ports use the
                // service number directly.
                destinationTrafficStreamMacInjection = PortID == FilterPortNumber.PortNumber1 ? TrafficStreamMacInjection.GetInstance(PortID, FilterStreamNumber.FromServiceNumber(destinationServiceNumber), Instrument) : TrafficStreamMacInjection.GetInstance(PortID, destinationServiceNumber, Instrument);
                if (destinationTrafficStreamMacInjection != null)
                {
                    // Checked before any member state lookup, so while connected no MAC member
                    // state is even read.
                    if (!connected)
                    {
                        EObjectState sourceAttributeState = sourceObject.GetMemberState("SourceAddress");
                        EObjectState destinationAttributeState = destinationTrafficStreamMacInjection.GetMemberState("SourceAddress");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                        {
                            destinationTrafficStreamMacInjection.SourceAddress = sourceObject.SourceAddress;
                        }

                        // The resolution status is written before the destination address state is
                        // read, so that read follows the new status.
                        sourceAttributeState = sourceObject.GetMemberState("ResolveDestinationAddressStatus");
                        destinationAttributeState = destinationTrafficStreamMacInjection.GetMemberState("ResolveDestinationAddressStatus");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                        {
                            destinationTrafficStreamMacInjection.ResolveDestinationAddressStatus = sourceObject.ResolveDestinationAddressStatus;
                        }

                        sourceAttributeState = sourceObject.GetMemberState("DestinationAddress");
                        destinationAttributeState = destinationTrafficStreamMacInjection.GetMemberState("DestinationAddress");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                        {
                            destinationTrafficStreamMacInjection.DestinationAddress = sourceObject.DestinationAddress;
                        }
                    }
                }
            }
            finally
            {
                if (destinationTrafficStreamMacInjection != null)
                {
                    BaseObject.ReleaseInstance(destinationTrafficStreamMacInjection);
                }
            }
        }

        /// <summary>
        /// Copies VlanStatus, CurrentStackedVlan and, for each of the three tag sets, its
        /// identifier, type, priority and eligible bit. Copy calls this first for each destination,
        /// before the traffic stream and MAC copies.
        /// </summary>
        private void CopyVLANParameters(ITrafficStreamMacInjection sourceObject, FilterServiceNumber destinationServiceNumber)
        {
            TrafficStreamMacInjection destinationTrafficStreamMacInjection = null;
            try
            {
                // Addressed the same way as in CopyMacInjection; this handle is separate from the
                // one CopyMacInjection obtains later for the same destination, and each is
                // released by its own method.
                destinationTrafficStreamMacInjection = PortID == FilterPortNumber.PortNumber1 ? TrafficStreamMacInjection.GetInstance(PortID, FilterStreamNumber.FromServiceNumber(destinationServiceNumber), Instrument) : TrafficStreamMacInjection.GetInstance(PortID, destinationServiceNumber, Instrument);
                // Destination service 1 is never given VLAN settings. Example: destinations 1, 2
                // and 3 give VLAN copies to 2 and 3 only, while the other helpers still run for 1.
                if (destinationTrafficStreamMacInjection != null && destinationServiceNumber != FilterServiceNumber.ServiceNumber1)
                {
                    // VlanStatus and CurrentStackedVlan are written first, so the destination
                    // states of the tag members that follow are read after them.
                    EObjectState sourceAttributeState = sourceObject.GetMemberState("VlanStatus");
                    EObjectState destinationAttributeState = destinationTrafficStreamMacInjection.GetMemberState("VlanStatus");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamMacInjection.VlanStatus = sourceObject.VlanStatus;
                    }

                    sourceAttributeState = sourceObject.GetMemberState("CurrentStackedVlan");
                    destinationAttributeState = destinationTrafficStreamMacInjection.GetMemberState("CurrentStackedVlan");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamMacInjection.CurrentStackedVlan = sourceObject.CurrentStackedVlan;
                    }

                    sourceAttributeState = sourceObject.GetMemberState("VlanId");
                    destinationAttributeState = destinationTrafficStreamMacInjection.GetMemberState("VlanId");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamMacInjection.VlanId = sourceObject.VlanId;
                    }

                    sourceAttributeState = sourceObject.GetMemberState("VlanCurrentType");
                    destinationAttributeState = destinationTrafficStreamMacInjection.GetMemberState("VlanCurrentType");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamMacInjection.VlanCurrentType = sourceObject.VlanCurrentType;
                    }

                    sourceAttributeState = sourceObject.GetMemberState("VlanPriority");
                    destinationAttributeState = destinationTrafficStreamMacInjection.GetMemberState("VlanPriority");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamMacInjection.VlanPriority = sourceObject.VlanPriority;
                    }

                    sourceAttributeState = sourceObject.GetMemberState("VlanEligibleBit");
                    destinationAttributeState = destinationTrafficStreamMacInjection.GetMemberState("VlanEligibleBit");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamMacInjection.VlanEligibleBit = sourceObject.VlanEligibleBit;
                    }

                    // The second and third tag sets follow the same pattern; each member is copied
                    // only when its own states allow it, so one tag set can be copied in part.
                    sourceAttributeState = sourceObject.GetMemberState("Vlan2Id");
                    destinationAttributeState = destinationTrafficStreamMacInjection.GetMemberState("Vlan2Id");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamMacInjection.Vlan2Id = sourceObject.Vlan2Id;
                    }

                    sourceAttributeState = sourceObject.GetMemberState("Vlan2CurrentType");
                    destinationAttributeState = destinationTrafficStreamMacInjection.GetMemberState("Vlan2CurrentType");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamMacInjection.Vlan2CurrentType = sourceObject.Vlan2CurrentType;
                    }

                    sourceAttributeState = sourceObject.GetMemberState("Vlan2Priority");
                    destinationAttributeState = destinationTrafficStreamMacInjection.GetMemberState("Vlan2Priority");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamMacInjection.Vlan2Priority = sourceObject.Vlan2Priority;
                    }

                    sourceAttributeState = sourceObject.GetMemberState("Vlan2EligibleBit");
                    destinationAttributeState = destinationTrafficStreamMacInjection.GetMemberState("Vlan2EligibleBit");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamMacInjection.Vlan2EligibleBit = sourceObject.Vlan2EligibleBit;
                    }

                    sourceAttributeState = sourceObject.GetMemberState("Vlan3Id");
                    destinationAttributeState = destinationTrafficStreamMacInjection.GetMemberState("Vlan3Id");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamMacInjection.Vlan3Id = sourceObject.Vlan3Id;
                    }

                    sourceAttributeState = sourceObject.GetMemberState("Vlan3CurrentType");
                    destinationAttributeState = destinationTrafficStreamMacInjection.GetMemberState("Vlan3CurrentType");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamMacInjection.Vlan3CurrentType = sourceObject.Vlan3CurrentType;
                    }

                    sourceAttributeState = sourceObject.GetMemberState("Vlan3Priority");
                    destinationAttributeState = destinationTrafficStreamMacInjection.GetMemberState("Vlan3Priority");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamMacInjection.Vlan3Priority = sourceObject.Vlan3Priority;
                    }

                    sourceAttributeState = sourceObject.GetMemberState("Vlan3EligibleBit");
                    destinationAttributeState = destinationTrafficStreamMacInjection.GetMemberState("Vlan3EligibleBit");
                    if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceAttributeState, destinationAttributeState))
                    {
                        destinationTrafficStreamMacInjection.Vlan3EligibleBit = sourceObject.Vlan3EligibleBit;
                    }
                }
            }
            finally
            {
                if (destinationTrafficStreamMacInjection != null)
                {
                    BaseObject.ReleaseInstance(destinationTrafficStreamMacInjection);
                }
            }
        }

        /// <summary>
        /// Copies IPv4 addressing for one destination stream, with rules keyed on whether the
        /// source or destination is stream 1 and on two DHCP flags: the port's network
        /// configuration DHCPStatus and the source stream's own DHCPStatus. For destination stream
        /// 1 the source address goes into the network configuration's IpAddress instead of the
        /// stream object. Addresses are skipped while connected; TTL is copied whenever member
        /// states allow.
        /// </summary>
        private void CopyTrafficStreamIpv4Injection(ITrafficStreamIpv4Injection sourceObject, FilterStreamNumber sourceStreamNumber, FilterStreamNumber destinationStreamNumber, bool connected)
        {
            NetworkConfiguration          sourceNetworkInjectionInstance        = null;
            TrafficStreamIpv4Injection    destinationTrafficStreamIpv4Injection = null;
            try
            {
                // Network configuration for PortID; it is read for its DHCPStatus and, for
                // destination stream 1, receives the source address.
                sourceNetworkInjectionInstance = NetworkConfiguration.GetInstance(PortID, this.Instrument);

                // Stream number on port 1, converted service number on any other port.
                destinationTrafficStreamIpv4Injection = PortID == FilterPortNumber.PortNumber1 ? TrafficStreamIpv4Injection.GetInstance(PortID, destinationStreamNumber, Instrument) : TrafficStreamIpv4Injection.GetInstance(PortID, FilterServiceNumber.FromStreamNumber(destinationStreamNumber),Instrument);
                if (destinationTrafficStreamIpv4Injection != null)
                {
                    // The source address state is read once here and reused by both branches
                    // below.
                    EObjectState sourceState = sourceObject.GetMemberState("SourceAddress");
                    if (!connected)
                    {
                        // Destination stream 1 stores its source address in the port's network
                        // configuration rather than in the stream object.
                        if (destinationStreamNumber.StreamNumber == 1)
                        {
                            // Written only when the network configuration has DHCP off and the
                            // source member is editable or read-only; no destination member state
                            // is checked on this path.
                            if (!sourceNetworkInjectionInstance.DHCPStatus && (sourceState == EObjectState.ObjectStateEditable || sourceState == EObjectState.ObjectStateReadOnly))
                            {
                                sourceNetworkInjectionInstance.IpAddress = sourceObject.SourceAddress;
                            }
                        }
                        else
                        {
                            // For other destinations the source address is skipped only when
                            // copying from stream 1 with DHCP on in the source stream. Example:
                            // source stream 1 with DHCPStatus true and destination stream 4 leaves
                            // the destination source address unchanged, while source stream 2
                            // would have it copied.
                            if (sourceStreamNumber != FilterStreamNumber.StreamNumber1 || !sourceObject.DHCPStatus)
                            {
                                // Inline rule: an editable source member is copied outright; a
                                // read-only one needs an editable destination member.
                                if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamIpv4Injection.GetMemberState("SourceAddress") == EObjectState.ObjectStateEditable))
                                {
                                    destinationTrafficStreamIpv4Injection.SourceAddress = sourceObject.SourceAddress;
                                }
                            }
                        }

                        // The destination address has no DHCP or stream 1 condition and is copied
                        // for every destination while not connected.
                        sourceState = sourceObject.GetMemberState("DestinationAddress");
                        if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamIpv4Injection.GetMemberState("DestinationAddress") == EObjectState.ObjectStateEditable))
                        {
                            destinationTrafficStreamIpv4Injection.DestinationAddress = sourceObject.DestinationAddress;
                        }
                    }

                    // TTL is copied whatever the connection status and the stream numbers are.
                    sourceState = sourceObject.GetMemberState("Ttl");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamIpv4Injection.GetMemberState("Ttl") == EObjectState.ObjectStateEditable))
                    {

                        destinationTrafficStreamIpv4Injection.Ttl = sourceObject.Ttl;
                    }

                    // Gateway settings are skipped when the source is stream 1 with DHCP on in the
                    // source stream, the same rule used for the source address.
                    if (sourceStreamNumber != FilterStreamNumber.StreamNumber1 || !sourceObject.DHCPStatus)
                    {
                        // GatewayStatus goes through the helper and is written before SubnetMask
                        // and GatewayAddress are considered.
                        sourceState = sourceObject.GetMemberState("GatewayStatus");
                        EObjectState destinationState = destinationTrafficStreamIpv4Injection.GetMemberState("GatewayStatus");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                        {
                            destinationTrafficStreamIpv4Injection.GatewayStatus = sourceObject.GatewayStatus;
                        }

                        // Subnet mask and gateway address also need the destination to be other
                        // than stream 1 or the network configuration to have DHCP off. Example:
                        // source stream 2, destination stream 1, network DHCP on: GatewayStatus is
                        // copied but subnet mask and gateway address are not.
                        if (destinationStreamNumber.StreamNumber != 1 || !sourceNetworkInjectionInstance.DHCPStatus)
                        {
                            sourceState = sourceObject.GetMemberState("SubnetMask");
                            destinationState = destinationTrafficStreamIpv4Injection.GetMemberState("SubnetMask");
                            if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                            {
                                destinationTrafficStreamIpv4Injection.SubnetMask = sourceObject.SubnetMask;
                            }

                            sourceState = sourceObject.GetMemberState("GatewayAddress");
                            destinationState = destinationTrafficStreamIpv4Injection.GetMemberState("GatewayAddress");
                            if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                            {
                                destinationTrafficStreamIpv4Injection.GatewayAddress = sourceObject.GatewayAddress;
                            }
                        }
                    }
                }
            }
            finally
            {
                // The stream object is released before the network configuration, the reverse of
                // the order in which they were obtained.
                if (destinationTrafficStreamIpv4Injection != null)
                {
                    BaseObject.ReleaseInstance(destinationTrafficStreamIpv4Injection);
                }

                if (sourceNetworkInjectionInstance != null)
                {
                    BaseObject.ReleaseInstance(sourceNetworkInjectionInstance);
                }
            }
        }

        /// <summary>
        /// Copies the differentiated services status with its ECN and DSCP values, then the type of
        /// service bits, all from the IPv4 source. Copy calls this on port 1 whatever the IP
        /// version, and every member uses the inline rule, so an editable source member is written
        /// without checking the destination state.
        /// </summary>
        private void CopyTOSDSParameters(ITrafficStreamIpv4Injection sourceObject, FilterStreamNumber destinationStreamNumber)
        {
            TrafficStreamIpv4Injection destinationTrafficStreamIpv4Injection = null;
            try
            {

                // Same addressing as the IPv4 copy: stream number on port 1, converted service
                // number otherwise.
                destinationTrafficStreamIpv4Injection = PortID == FilterPortNumber.PortNumber1 ? TrafficStreamIpv4Injection.GetInstance(PortID, destinationStreamNumber, Instrument) : TrafficStreamIpv4Injection.GetInstance(PortID,FilterServiceNumber.FromStreamNumber(destinationStreamNumber),Instrument);
                if (destinationTrafficStreamIpv4Injection != null)
                {
                    // The status is written first, so the destination states read for the DS and
                    // TOS members that follow come after it.
                    EObjectState sourceState = sourceObject.GetMemberState("DifferentiatedServicesStatus");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamIpv4Injection.GetMemberState("DifferentiatedServicesStatus") == EObjectState.ObjectStateEditable))
                    {
                        destinationTrafficStreamIpv4Injection.DifferentiatedServicesStatus = sourceObject.DifferentiatedServicesStatus;
                    }

                    sourceState = sourceObject.GetMemberState("DsEcn");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamIpv4Injection.GetMemberState("DsEcn") == EObjectState.ObjectStateEditable))
                    {
                        destinationTrafficStreamIpv4Injection.DsEcn = sourceObject.DsEcn;
                    }

                    sourceState = sourceObject.GetMemberState("DsDscpCodePoint");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamIpv4Injection.GetMemberState("DsDscpCodePoint") == EObjectState.ObjectStateEditable))
                    {
                        destinationTrafficStreamIpv4Injection.DsDscpCodePoint = sourceObject.DsDscpCodePoint;
                    }

                    sourceState = sourceObject.GetMemberState("DsDscpCodePointUser");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamIpv4Injection.GetMemberState("DsDscpCodePointUser") == EObjectState.ObjectStateEditable))
                    {
                        destinationTrafficStreamIpv4Injection.DsDscpCodePointUser = sourceObject.DsDscpCodePointUser;
                    }

                    // TOS bits are copied whether or not differentiated services is enabled; each
                    // depends only on its own member states.
                    sourceState = sourceObject.GetMemberState("TosDelay");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamIpv4Injection.GetMemberState("TosDelay") == EObjectState.ObjectStateEditable))
                    {
                        destinationTrafficStreamIpv4Injection.TosDelay = sourceObject.TosDelay;
                    }

                    sourceState = sourceObject.GetMemberState("TosMonetaryCost");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamIpv4Injection.GetMemberState("TosMonetaryCost") == EObjectState.ObjectStateEditable))
                    {
                        destinationTrafficStreamIpv4Injection.TosMonetaryCost = sourceObject.TosMonetaryCost;
                    }

                    sourceState = sourceObject.GetMemberState("TosPrecedence");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamIpv4Injection.GetMemberState("TosPrecedence") == EObjectState.ObjectStateEditable))
                    {
                        destinationTrafficStreamIpv4Injection.TosPrecedence = sourceObject.TosPrecedence;
                    }

                    sourceState = sourceObject.GetMemberState("TosReliability");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamIpv4Injection.GetMemberState("TosReliability") == EObjectState.ObjectStateEditable))
                    {
                        destinationTrafficStreamIpv4Injection.TosReliability = sourceObject.TosReliability;
                    }

                    sourceState = sourceObject.GetMemberState("TosReservedBit");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamIpv4Injection.GetMemberState("TosReservedBit") == EObjectState.ObjectStateEditable))
                    {
                        destinationTrafficStreamIpv4Injection.TosReservedBit = sourceObject.TosReservedBit;
                    }

                    sourceState = sourceObject.GetMemberState("TosThroughput");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamIpv4Injection.GetMemberState("TosThroughput") == EObjectState.ObjectStateEditable))
                    {
                        destinationTrafficStreamIpv4Injection.TosThroughput = sourceObject.TosThroughput;
                    }
                }
            }
            finally
            {
                // Released even when a setter throws, before the exception reaches the catch in
                // Copy.
                if (destinationTrafficStreamIpv4Injection != null)
                {
                    BaseObject.ReleaseInstance(destinationTrafficStreamIpv4Injection);
                }
            }
        }

        /// <summary>
        /// Sets the destination stream's profile type to data stream, copying nothing from the
        /// source; Copy uses it when the source profile is neither video nor voice. Two handles are
        /// obtained with identical port and stream arguments, and both receive
        /// ProfileTypeDataStream.
        /// </summary>
        private void SetTrafficStreamProfileToDataStream(FilterStreamNumber destinationStreamNumber)
        {
            TrafficStreamProfileControllerInjection sourceTrafficStreamProfileControllerinjectionInstance = null;
            TrafficStreamProfileControllerInjection destinationTrafficStreamProfileControllerInjection     = null;
            try
            {
                // Both lookups use destinationStreamNumber; no source stream object is consulted
                // here.
                sourceTrafficStreamProfileControllerinjectionInstance = TrafficStreamProfileControllerInjection.GetInstance(PortID, destinationStreamNumber, this.Instrument);
                destinationTrafficStreamProfileControllerInjection    = TrafficStreamProfileControllerInjection.GetInstance(PortID, destinationStreamNumber, this.Instrument);
                // The second handle is written first; the first is written only after its null
                // test.
                destinationTrafficStreamProfileControllerInjection.ProfileType  = ETrafficStreamProfileControllerProfileType.ProfileTypeDataStream;
                if (sourceTrafficStreamProfileControllerinjectionInstance != null)
                {
                    sourceTrafficStreamProfileControllerinjectionInstance.ProfileType = ETrafficStreamProfileControllerProfileType.ProfileTypeDataStream;
                }
            }
            finally
            {
                if (sourceTrafficStreamProfileControllerinjectionInstance != null)
                {
                    BaseObject.ReleaseInstance(sourceTrafficStreamProfileControllerinjectionInstance);
                }

                if (destinationTrafficStreamProfileControllerInjection != null)
                {
                    BaseObject.ReleaseInstance(destinationTrafficStreamProfileControllerInjection);
                }
            }
        }

        /// <summary>
        /// Switches the destination's profile type to video before copying codec and channel count,
        /// so the video member states are read after the type change. Each member is written only
        /// when the inline rule allows it and the destination value differs from the source.
        /// </summary>
        private void CopyTrafficStreamVideoProfileInjection(ITrafficStreamVideoProfileInjection sourceObject, FilterStreamNumber destinationStreamNumber)
        {
            TrafficStreamVideoProfileInjection          destinationTrafficStreamVideoProfileInjection   = null;
            TrafficStreamProfileControllerInjection     destinationTrafficStreamProfileControllerInjection = null;
            try
            {
                destinationTrafficStreamVideoProfileInjection   = TrafficStreamVideoProfileInjection.GetInstance(PortID, destinationStreamNumber,this.Instrument);
                destinationTrafficStreamProfileControllerInjection = TrafficStreamProfileControllerInjection.GetInstance(PortID, destinationStreamNumber, this.Instrument);
                // Setting the type here means the member states read below belong to a destination
                // already marked as a video stream.
                destinationTrafficStreamProfileControllerInjection.ProfileType  = ETrafficStreamProfileControllerProfileType.ProfileTypeVideoStream;
                if (destinationTrafficStreamVideoProfileInjection != null)
                {
                    EObjectState sourceState = sourceObject.GetMemberState("Codec");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamVideoProfileInjection.GetMemberState("Codec") == EObjectState.ObjectStateEditable))
                    {
                        // An equal codec is not written again; only a differing value reaches the
                        // setter.
                        if (destinationTrafficStreamVideoProfileInjection.Codec != sourceObject.Codec)
                        {
                            destinationTrafficStreamVideoProfileInjection.Codec = sourceObject.Codec;
                        }
                    }

                    sourceState = sourceObject.GetMemberState("NumberOfChannels");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamVideoProfileInjection.GetMemberState("NumberOfChannels") == EObjectState.ObjectStateEditable))
                    {
                        // Channel count follows the codec and likewise skips the write when the
                        // values already match.
                        if (destinationTrafficStreamVideoProfileInjection.NumberOfChannels != sourceObject.NumberOfChannels)
                        {
                            destinationTrafficStreamVideoProfileInjection.NumberOfChannels = sourceObject.NumberOfChannels;
                        }
                    }
                }
            }
            finally
            {
                if (destinationTrafficStreamVideoProfileInjection != null)
                {
                    BaseObject.ReleaseInstance(destinationTrafficStreamVideoProfileInjection);
                }

                if (destinationTrafficStreamProfileControllerInjection != null)
                {
                    BaseObject.ReleaseInstance(destinationTrafficStreamProfileControllerInjection);
                }
            }
        }

        /// <summary>
        /// Like the video copy, sets the destination profile type to voice first, then copies codec
        /// and number of calls under the inline rule; unlike it, values are written even when
        /// already equal.
        /// </summary>
        private void CopyTrafficStreamVoiceProfileInjection(ITrafficStreamVoiceProfileInjection sourceObject, FilterStreamNumber destinationStreamNumber)
        {
            TrafficStreamVoiceProfileInjection          destinationTrafficStreamVoiceProfileInjection        = null;
            TrafficStreamProfileControllerInjection     destinationTrafficStreamProfileControllerInjection   = null;
            try
            {
                destinationTrafficStreamVoiceProfileInjection        = TrafficStreamVoiceProfileInjection.GetInstance(PortID, destinationStreamNumber, this.Instrument);
                destinationTrafficStreamProfileControllerInjection   = TrafficStreamProfileControllerInjection.GetInstance(PortID, destinationStreamNumber, this.Instrument);
                // Set before any voice member state is read, so those states belong to a
                // destination already marked as a voice stream.
                destinationTrafficStreamProfileControllerInjection.ProfileType  = ETrafficStreamProfileControllerProfileType.ProfileTypeVoiceStream;
                if (destinationTrafficStreamVoiceProfileInjection != null)
                {
                    EObjectState sourceState = sourceObject.GetMemberState("Codec");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamVoiceProfileInjection.GetMemberState("Codec") == EObjectState.ObjectStateEditable))
                    {
                        destinationTrafficStreamVoiceProfileInjection.Codec = sourceObject.Codec;
                    }

                    // Number of calls follows the codec, so its destination state is read after
                    // any codec change.
                    sourceState = sourceObject.GetMemberState("NumberOfCalls");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamVoiceProfileInjection.GetMemberState("NumberOfCalls") == EObjectState.ObjectStateEditable))
                    {
                        destinationTrafficStreamVoiceProfileInjection.NumberOfCalls = sourceObject.NumberOfCalls;
                    }
                }
            }
            finally
            {
                if (destinationTrafficStreamVoiceProfileInjection != null)
                {
                    BaseObject.ReleaseInstance(destinationTrafficStreamVoiceProfileInjection);
                }

                if (destinationTrafficStreamProfileControllerInjection != null)
                {
                    BaseObject.ReleaseInstance(destinationTrafficStreamProfileControllerInjection);
                }
            }
        }

        /// <summary>
        /// Copies UDP source and destination ports, only on port 1. On other ports the destination
        /// object is still obtained by service number and released, but nothing is written; Copy
        /// itself calls this only on port 1.
        /// </summary>
        private void CopyUdpInjection(ITrafficStreamUdpInjection sourceObject, FilterStreamNumber destinationStreamNumber)
        {
            TrafficStreamUdpInjection destinationTrafficStreamUdpInjection = null;
            try
            {
                destinationTrafficStreamUdpInjection = PortID == FilterPortNumber.PortNumber1 ? TrafficStreamUdpInjection.GetInstance(PortID, destinationStreamNumber, Instrument) : TrafficStreamUdpInjection.GetInstance(PortID, FilterServiceNumber.FromStreamNumber(destinationStreamNumber), Instrument);
                if (destinationTrafficStreamUdpInjection != null && PortID == FilterPortNumber.PortNumber1)
                {
                    // Source and destination ports both use the inline rule, so an editable source
                    // port is written without checking the destination state.
                    EObjectState sourceState = sourceObject.GetMemberState("SourcePort");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamUdpInjection.GetMemberState("SourcePort") == EObjectState.ObjectStateEditable))
                    {
                        destinationTrafficStreamUdpInjection.SourcePort = sourceObject.SourcePort;
                    }

                    sourceState = sourceObject.GetMemberState("DestinationPort");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamUdpInjection.GetMemberState("DestinationPort") == EObjectState.ObjectStateEditable))
                    {
                        destinationTrafficStreamUdpInjection.DestinationPort = sourceObject.DestinationPort;
                    }
                }
            }
            finally
            {
                if (destinationTrafficStreamUdpInjection != null)
                {
                    BaseObject.ReleaseInstance(destinationTrafficStreamUdpInjection);
                }
            }
        }

        /// <summary>
        /// Copies ProfileType from a source profile controller to the destination stream's
        /// controller under the inline rule; an editable source type is written without looking at
        /// the destination state.
        /// </summary>
        private void CopyTrafficStreamProfileControllerInjection(ITrafficStreamProfileControllerInjection sourceObject, FilterStreamNumber destinationStreamNumber)
        {
            TrafficStreamProfileControllerInjection destinationTrafficStreamProfileControllerInjection = null;
            try
            {
                destinationTrafficStreamProfileControllerInjection = TrafficStreamProfileControllerInjection.GetInstance(PortID, destinationStreamNumber, Instrument);
                if (destinationTrafficStreamProfileControllerInjection != null)
                {
                    EObjectState sourceState = sourceObject.GetMemberState("ProfileType");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamProfileControllerInjection.GetMemberState("ProfileType") == EObjectState.ObjectStateEditable))
                    {
                        destinationTrafficStreamProfileControllerInjection.ProfileType = sourceObject.ProfileType;
                    }
                }
            }
            finally
            {
                if (destinationTrafficStreamProfileControllerInjection != null)
                {
                    BaseObject.ReleaseInstance(destinationTrafficStreamProfileControllerInjection);
                }
            }
        }

        /// <summary>
        /// Copies IPv6 addressing modes and addresses, then destination address, flow label and hop
        /// limit. For destination stream 1 the modes and source addresses go to the port's network
        /// configuration under its Ipv6-prefixed members, and the default gateway goes to
        /// GatewayAddress; any other stream receives them on its own IPv6 object. The last three
        /// members target the stream's IPv6 object in both cases.
        /// </summary>
        private void CopyTrafficStreamIpv6Injection(ITrafficStreamIpv6Injection sourceObject, FilterStreamNumber destinationStreamNumber, bool connected)
        {
            NetworkConfiguration                       destinationNetworkInjectionInstance          = null;
            TrafficStreamIpv6Injection                 destinationTrafficStreamIpv6InjectionInstance      = null;
            try
            {
                // Addressed by stream number on port 1 and by converted service number elsewhere,
                // as in the other IP copies.
                destinationTrafficStreamIpv6InjectionInstance = PortID == FilterPortNumber.PortNumber1 ? TrafficStreamIpv6Injection.GetInstance(PortID, destinationStreamNumber, Instrument) : TrafficStreamIpv6Injection.GetInstance(PortID, FilterServiceNumber.FromStreamNumber(destinationStreamNumber), Instrument);
                // Obtained for every destination, though only destination stream 1 writes to it.
                destinationNetworkInjectionInstance         = NetworkConfiguration.GetInstance(PortID, Instrument);

                // Stream 1 is detected by the StreamNumber value here, not by comparison with a
                // FilterStreamNumber constant.
                if (destinationStreamNumber.StreamNumber == 1)
                {
                    // These writes ignore connected: the network configuration receives modes and
                    // source addresses even while the connection status is true.
                    if (destinationNetworkInjectionInstance != null)
                    {
                        // Member names differ between the two objects, so each state lookup uses
                        // its own object's name. Modes and the coupled status are written before
                        // the addresses, so the address states are read afterwards.
                        EObjectState sourceState = sourceObject.GetMemberState("DefaultGatewayAddressMode");
                        EObjectState destinationState = destinationNetworkInjectionInstance.GetMemberState("Ipv6DefaultGatewayAddressMode");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                        {
                            destinationNetworkInjectionInstance.Ipv6DefaultGatewayAddressMode = sourceObject.DefaultGatewayAddressMode;
                        }

                        sourceState = sourceObject.GetMemberState("SourceLinkLocalAddressMode");
                        destinationState = destinationNetworkInjectionInstance.GetMemberState("Ipv6SourceLinkLocalAddressMode");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                        {
                            destinationNetworkInjectionInstance.Ipv6SourceLinkLocalAddressMode = sourceObject.SourceLinkLocalAddressMode;
                        }

                        sourceState = sourceObject.GetMemberState("SourceGlobalAddressMode");
                        destinationState = destinationNetworkInjectionInstance.GetMemberState("Ipv6SourceGlobalAddressMode");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                        {
                            destinationNetworkInjectionInstance.Ipv6SourceGlobalAddressMode = sourceObject.SourceGlobalAddressMode;
                        }

                        sourceState = sourceObject.GetMemberState("GlobalToLocalAddressCoupledStatus");
                        destinationState = destinationNetworkInjectionInstance.GetMemberState("Ipv6GlobalToLocalAddressCoupledStatus");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                        {
                            destinationNetworkInjectionInstance.Ipv6GlobalToLocalAddressCoupledStatus = sourceObject.GlobalToLocalAddressCoupledStatus;
                        }

                        sourceState = sourceObject.GetMemberState("SourceLinkLocalAddress");
                        destinationState = destinationNetworkInjectionInstance.GetMemberState("Ipv6SourceLinkLocalAddress");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                        {
                            destinationNetworkInjectionInstance.Ipv6SourceLinkLocalAddress = sourceObject.SourceLinkLocalAddress;
                        }

                        sourceState = sourceObject.GetMemberState("SourceGlobalAddress");
                        destinationState = destinationNetworkInjectionInstance.GetMemberState("Ipv6SourceGlobalAddress");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                        {
                            destinationNetworkInjectionInstance.Ipv6SourceGlobalAddress = sourceObject.SourceGlobalAddress;
                        }

                        // The IPv6 default gateway address is stored in the network
                        // configuration's GatewayAddress, which has no Ipv6 prefix.
                        sourceState = sourceObject.GetMemberState("DefaultGatewayAddress");
                        destinationState = destinationNetworkInjectionInstance.GetMemberState("GatewayAddress");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                        {
                            destinationNetworkInjectionInstance.GatewayAddress = sourceObject.DefaultGatewayAddress;
                        }

                        sourceState = sourceObject.GetMemberState("SourceGlobalPrefixMask");
                        destinationState = destinationNetworkInjectionInstance.GetMemberState("Ipv6SourceGlobalPrefixMask");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                        {
                            destinationNetworkInjectionInstance.Ipv6SourceGlobalPrefixMask = sourceObject.SourceGlobalPrefixMask;
                        }
                    }
                }
                else
                {
                    // Other destination streams receive the same members on their own IPv6 object,
                    // where source and destination member names match.
                    if (destinationTrafficStreamIpv6InjectionInstance != null)
                    {
                        EObjectState sourceState = sourceObject.GetMemberState("DefaultGatewayAddressMode");
                        EObjectState destinationState = destinationTrafficStreamIpv6InjectionInstance.GetMemberState("DefaultGatewayAddressMode");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                        {
                            destinationTrafficStreamIpv6InjectionInstance.DefaultGatewayAddressMode = sourceObject.DefaultGatewayAddressMode;
                        }

                        sourceState = sourceObject.GetMemberState("SourceLinkLocalAddressMode");
                        destinationState = destinationTrafficStreamIpv6InjectionInstance.GetMemberState("SourceLinkLocalAddressMode");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                        {
                            destinationTrafficStreamIpv6InjectionInstance.SourceLinkLocalAddressMode = sourceObject.SourceLinkLocalAddressMode;
                        }

                        sourceState = sourceObject.GetMemberState("SourceGlobalAddressMode");
                        destinationState = destinationTrafficStreamIpv6InjectionInstance.GetMemberState("SourceGlobalAddressMode");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                        {
                            destinationTrafficStreamIpv6InjectionInstance.SourceGlobalAddressMode = sourceObject.SourceGlobalAddressMode;
                        }

                        sourceState = sourceObject.GetMemberState("GlobalToLocalAddressCoupledStatus");
                        destinationState = destinationTrafficStreamIpv6InjectionInstance.GetMemberState("GlobalToLocalAddressCoupledStatus");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                        {
                            destinationTrafficStreamIpv6InjectionInstance.GlobalToLocalAddressCoupledStatus = sourceObject.GlobalToLocalAddressCoupledStatus;
                        }

                        sourceState = sourceObject.GetMemberState("SourceLinkLocalAddress");
                        destinationState = destinationTrafficStreamIpv6InjectionInstance.GetMemberState("SourceLinkLocalAddress");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                        {
                            destinationTrafficStreamIpv6InjectionInstance.SourceLinkLocalAddress = sourceObject.SourceLinkLocalAddress;
                        }

                        sourceState = sourceObject.GetMemberState("SourceGlobalAddress");
                        destinationState = destinationTrafficStreamIpv6InjectionInstance.GetMemberState("SourceGlobalAddress");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                        {
                            destinationTrafficStreamIpv6InjectionInstance.SourceGlobalAddress = sourceObject.SourceGlobalAddress;
                        }

                        sourceState = sourceObject.GetMemberState("DefaultGatewayAddress");
                        destinationState = destinationTrafficStreamIpv6InjectionInstance.GetMemberState("DefaultGatewayAddress");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                        {
                            destinationTrafficStreamIpv6InjectionInstance.DefaultGatewayAddress = sourceObject.DefaultGatewayAddress;
                        }

                        sourceState = sourceObject.GetMemberState("SourceGlobalPrefixMask");
                        destinationState = destinationTrafficStreamIpv6InjectionInstance.GetMemberState("SourceGlobalPrefixMask");
                        if (isAllowToCopySourceAttributeOnDestinationAttribute(sourceState, destinationState))
                        {
                            destinationTrafficStreamIpv6InjectionInstance.SourceGlobalPrefixMask = sourceObject.SourceGlobalPrefixMask;
                        }
                    }
                }
                // Runs for every destination stream, stream 1 included; only the destination
                // address is held back while connected.
                if (destinationTrafficStreamIpv6InjectionInstance != null)
                {
                    EObjectState sourceState = sourceObject.GetMemberState("DestinationAddress");
                    if (!connected)
                    {
                        if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamIpv6InjectionInstance.GetMemberState("DestinationAddress") == EObjectState.ObjectStateEditable))
                        {
                            destinationTrafficStreamIpv6InjectionInstance.DestinationAddress = sourceObject.DestinationAddress;
                        }
                    }

                    // Flow label and hop limit use the inline rule and ignore the connection
                    // status.
                    sourceState = sourceObject.GetMemberState("FlowLabel");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamIpv6InjectionInstance.GetMemberState("FlowLabel") == EObjectState.ObjectStateEditable))
                    {
                        destinationTrafficStreamIpv6InjectionInstance.FlowLabel = sourceObject.FlowLabel;
                    }

                    sourceState = sourceObject.GetMemberState("HopLimit");
                    if (sourceState == EObjectState.ObjectStateEditable || (sourceState == EObjectState.ObjectStateReadOnly && destinationTrafficStreamIpv6InjectionInstance.GetMemberState("HopLimit") == EObjectState.ObjectStateEditable))
                    {
                        destinationTrafficStreamIpv6InjectionInstance.HopLimit = sourceObject.HopLimit;
                    }
                }
            }
            finally
            {
                if (destinationTrafficStreamIpv6InjectionInstance != null)
                {
                    BaseObject.ReleaseInstance(destinationTrafficStreamIpv6InjectionInstance);
                }

                // Both handles are released whether or not the stream 1 branch used the network
                // configuration.
                if (destinationNetworkInjectionInstance != null)
                {
                    BaseObject.ReleaseInstance(destinationNetworkInjectionInstance);
                }
            }
        }

        /// <summary>
        /// Decision used by many of the copies: returns true only when the source member is
        /// editable or read-only and the destination member is editable. Examples: Editable to
        /// Editable gives true; ReadOnly to Editable gives true; Editable to ReadOnly gives false;
        /// any other source state gives false whatever the destination.
        /// </summary>
        private bool isAllowToCopySourceAttributeOnDestinationAttribute(EObjectState sourceAttributeState, EObjectState destinationAttributeState)
        {
            // Starts false, so any state not named in the tests below denies the copy.
            bool result = false;
            if (sourceAttributeState == EObjectState.ObjectStateEditable || sourceAttributeState == EObjectState.ObjectStateReadOnly)
            {
                if (destinationAttributeState == EObjectState.ObjectStateEditable)
                {
                    result = true;
                }
            }

            return result;
        }
    }
}
