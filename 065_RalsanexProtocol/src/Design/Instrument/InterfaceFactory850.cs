/*
 * Maps each instrument interface a caller asks for to a concrete wrapper class and a selection
 * rule, and leaves the lookup itself to helpers inherited from InterfaceFactory. Each filtered Get
 * method passes an interop interface type, its wrapper type and one method of the shared
 * DatapathFiltererDatacom to GetInstanceForSingleIndex, GetInstanceForDoubleIndex or
 * GetInstanceForTripleIndex, with the index values in the order the filter's name lists them. Most
 * argument-free methods call GetInstanceWithoutFiltering, but four pattern getters fix the test
 * number to TestNumber1 instead. A few overloads only forward to the base class, and three throw.
 * CreateWrapperForInterop turns a raw interop object into its wrapper and records the pair in
 * m_nativeWrappers.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
    /// <summary>
    /// Factory to create interfaces of Dorlerex 850 protocolmodule.
    /// </summary>
    public class InterfaceFactory850 : InterfaceFactory
    {
    #pragma warning disable 108
        private DatapathFiltererDatacom m_filterer;

        /// <summary>
        /// Constructor of this class.
        /// </summary>
        /// <param name="instrument">Instrument object associated with this factory.</param>
        public InterfaceFactory850(ProtocolInstrument instrument):
            base(instrument)
        {
            // Runs after the base constructor has received the instrument, so m_filterer is set
            // before any Get method can be called on a fully built factory. The filter methods
            // used below are all instance methods of this object.
            m_filterer = new DatapathFiltererDatacom();
        }

        #region Interface Factory methods

        /// <summary>
        /// Alarm summaries are selected only by test number, through the same FilterForTestNumber
        /// used for every FilterTestNumber argument in this factory. The result is cast with as, so
        /// a helper result that does not implement IBaseObject becomes null rather than throwing
        /// InvalidCastException.
        /// </summary>
        public override IBaseObject GetAlarmSummary(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IAlarmSummary), typeof(Ralsanex.Protocol.TestCaseHandler.Instrument.AlarmSummary), 
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// SDT lookups use FilterSdtForPortNumber rather than the general FilterForPortNumber. Both
        /// receive the same FilterPortNumber value, so swapping them would change which instances
        /// the helper picks for a given port.
        /// </summary>
        public override IBaseObject GetSdtConfigurationRx(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(ISdtConfigurationRx), typeof(Ralsanex.Protocol.Sdt.Instrument.SdtConfigurationRx), 
                m_filterer.FilterSdtForPortNumber, portNumber) as IBaseObject;
        }

        /// <summary>
        /// Unfiltered overload. Neither a filter method nor an index is passed, so the choice of
        /// instance is left entirely to GetInstanceWithoutFiltering, given only the interface and
        /// wrapper types.
        /// </summary>
        public override IBaseObject GetSdtConfigurationRx()
        {
            return GetInstanceWithoutFiltering(typeof(ISdtConfigurationRx), typeof(Ralsanex.Protocol.Sdt.Instrument.SdtConfigurationRx))
                as IBaseObject;
        }

        /// <summary>
        /// Same shape as the port-filtered SDT configuration getter: interface type, wrapper type,
        /// the SDT port filter, and then the port value as the single index.
        /// </summary>
        public override IBaseObject GetSdtStatisticRx(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(ISdtStatisticRx), typeof(Ralsanex.Protocol.Sdt.Instrument.SdtStatisticRx),
                m_filterer.FilterSdtForPortNumber, portNumber) as IBaseObject;
        }

        /// <summary>
        /// Every SDT getter in this group exists in a port-filtered form and an unfiltered form.
        /// Both forms name the same wrapper class, so callers get the same type either way and
        /// differ only in how the instance is chosen.
        /// </summary>
        public override IBaseObject GetSdtStatisticRx()
        {
            return GetInstanceWithoutFiltering(typeof(ISdtStatisticRx), typeof(Ralsanex.Protocol.Sdt.Instrument.SdtStatisticRx))
                as IBaseObject;
        }


        /// <summary>
        /// Here the unfiltered form is declared before the port form, unlike the neighbouring
        /// pairs. Declaration order has no effect on which overload the compiler picks.
        /// </summary>
        public override IBaseObject GetSdtInjectionRx()
        {
            return GetInstanceWithoutFiltering(typeof(ISdtInjectionRx), typeof(Ralsanex.Protocol.Sdt.Instrument.SdtInjectionRx))
                as IBaseObject;
        }

        /// <summary>
        /// Port-filtered SDT injection. Like every SDT port overload in this factory, it goes
        /// through FilterSdtForPortNumber.
        /// </summary>
        public override IBaseObject GetSdtInjectionRx(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(ISdtInjectionRx), typeof(Ralsanex.Protocol.Sdt.Instrument.SdtInjectionRx),
                m_filterer.FilterSdtForPortNumber, portNumber) as IBaseObject;
        }

        /// <summary>
        /// Threshold injection has its own interface and wrapper pair, separate from plain SDT
        /// injection, although the filter and the index are the same.
        /// </summary>
        public override IBaseObject GetSdtThresholdInjectionRx(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(ISdtThresholdInjectionRx), typeof(Ralsanex.Protocol.Sdt.Instrument.SdtThresholdInjectionRx),
                m_filterer.FilterSdtForPortNumber, portNumber) as IBaseObject;
        }

        /// <summary>
        /// With no port argument, no filter is supplied, so the helper decides alone which
        /// threshold injection instance is returned.
        /// </summary>
        public override IBaseObject GetSdtThresholdInjectionRx()
        {
            return GetInstanceWithoutFiltering(typeof(ISdtThresholdInjectionRx), typeof(Ralsanex.Protocol.Sdt.Instrument.SdtThresholdInjectionRx))
                as IBaseObject;
        }

        /// <summary>
        /// Threshold statistics follow the same SDT pattern: this port overload uses
        /// FilterSdtForPortNumber, and the unfiltered overload follows.
        /// </summary>
        public override IBaseObject GetSdtThresholdStatisticRx(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(ISdtThresholdStatisticRx), typeof(Ralsanex.Protocol.Sdt.Instrument.SdtThresholdStatisticRx),
                m_filterer.FilterSdtForPortNumber, portNumber) as IBaseObject;
        }

        /// <summary>
        /// Unfiltered threshold statistic. It names the same wrapper as the port overload above.
        /// </summary>
        public override IBaseObject GetSdtThresholdStatisticRx()
        {
            return GetInstanceWithoutFiltering(typeof(ISdtThresholdStatisticRx), typeof(Ralsanex.Protocol.Sdt.Instrument.SdtThresholdStatisticRx)) 
                as IBaseObject;
        }

        /// <summary>
        /// Simplified test configuration can be reached by port, by test number or without a
        /// filter. The port form uses the general FilterForPortNumber, not the SDT or SAT variants.
        /// </summary>
        public override IBaseObject GetSimplifiedTestConfiguration(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(ISimplifiedTestConfiguration), typeof(Ralsanex.Protocol.TestManager.Instrument.Ethernet.SimplifiedTestConfiguration), 
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }

        /// <summary>
        /// Test-number form. The interface and wrapper types are identical to the port form; only
        /// the filter delegate and the index type change.
        /// </summary>
        public override IBaseObject GetSimplifiedTestConfiguration(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ISimplifiedTestConfiguration), typeof(Ralsanex.Protocol.TestManager.Instrument.Ethernet.SimplifiedTestConfiguration), 
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Unfiltered form of the same wrapper, for callers that name neither a port nor a test.
        /// </summary>
        public override IBaseObject GetSimplifiedTestConfiguration()
        {
            return GetInstanceWithoutFiltering(typeof(ISimplifiedTestConfiguration), typeof(Ralsanex.Protocol.TestManager.Instrument.Ethernet.SimplifiedTestConfiguration)) 
                as IBaseObject;
        }


        /// <summary>
        /// Cable test configuration by test number uses the shared FilterForTestNumber, like every
        /// other test-number lookup in this factory.
        /// </summary>
        public override IBaseObject GetCableTestConfiguration(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ICableTestConfiguration), typeof(Ralsanex.Protocol.CableTest.Instrument.CableTestConfiguration), 
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// The port form uses FilterForCableTest instead of FilterForPortNumber. The single-index
        /// port overloads of cable test configuration, statistic and threshold injection all do the
        /// same, so a port value here is matched by the cable-test rule.
        /// </summary>
        public override IBaseObject GetCableTestConfiguration(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(ICableTestConfiguration), typeof(Ralsanex.Protocol.CableTest.Instrument.CableTestConfiguration),
                m_filterer.FilterForCableTest, portNumber) as IBaseObject;
        }

        /// <summary>
        /// Pair statistics can be selected by test, by pair alone, or by port and pair together,
        /// and all three forms resolve to CableTestPairStatistic.
        /// </summary>
        public override IBaseObject GetCableTestPairStatistic(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ICableTestPairStatistic), typeof(Ralsanex.Protocol.CableTest.Instrument.CableTestPairStatistic),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// The pair-only lookup uses FilterForStatsPairId. The threshold variant further down uses
        /// FilterForThresholdStatsPairId, so the two pair filters must not be mixed up when adding
        /// overloads.
        /// </summary>
        public override IBaseObject GetCableTestPairStatistic(FilterPairId pairId)
        {
            return GetInstanceForSingleIndex(typeof(ICableTestPairStatistic), typeof(Ralsanex.Protocol.CableTest.Instrument.CableTestPairStatistic),
                m_filterer.FilterForStatsPairId, pairId) as IBaseObject;
        }

        /// <summary>
        /// Two-key lookup: GetInstanceForDoubleIndex receives the combined port-and-pair filter,
        /// then the port value, then the pair value. The argument order matches the order of the
        /// words in the filter's name.
        /// </summary>
        public override IBaseObject GetCableTestPairStatistic(FilterPortNumber portNumber, FilterPairId pairId)
        {
            return GetInstanceForDoubleIndex(typeof(ICableTestPairStatistic), typeof(Ralsanex.Protocol.CableTest.Instrument.CableTestPairStatistic),
                m_filterer.FilterForPortNumberAndStatsPairId, portNumber, pairId) as IBaseObject;
        }

        /// <summary>
        /// Cable test statistic by test number, through FilterForTestNumber.
        /// </summary>
        public override IBaseObject GetCableTestStatistic(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ICableTestStatistic), typeof(Ralsanex.Protocol.CableTest.Instrument.CableTestStatistic),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// The port form again goes through FilterForCableTest rather than the general port filter.
        /// </summary>
        public override IBaseObject GetCableTestStatistic(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(ICableTestStatistic), typeof(Ralsanex.Protocol.CableTest.Instrument.CableTestStatistic),
                m_filterer.FilterForCableTest, portNumber) as IBaseObject;
        }

        /// <summary>
        /// Cable test threshold injection mirrors the statistic pair: test number through
        /// FilterForTestNumber here, port through FilterForCableTest below.
        /// </summary>
        public override IBaseObject GetCableTestThresholdInjection(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ICableTestThresholdInjection), typeof(Ralsanex.Protocol.CableTest.Instrument.CableTestThresholdInjection),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Port form of threshold injection, using FilterForCableTest.
        /// </summary>
        public override IBaseObject GetCableTestThresholdInjection(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(ICableTestThresholdInjection), typeof(Ralsanex.Protocol.CableTest.Instrument.CableTestThresholdInjection),
                m_filterer.FilterForCableTest, portNumber) as IBaseObject;
        }


        /// <summary>
        /// Pair threshold statistics come in test, port-and-pair and pair-only forms. The last two
        /// use threshold-specific pair filters instead of the ones used for plain pair statistics.
        /// </summary>
        public override IBaseObject GetCableTestPairThresholdStatistic(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ICableTestPairThresholdStatistic), typeof(Ralsanex.Protocol.CableTest.Instrument.CableTestPairThresholdStatistic),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Uses FilterForPortNumberAndThresholdStatsPairId, the threshold counterpart of the filter
        /// in GetCableTestPairStatistic(port, pair). The port goes first and the pair second.
        /// </summary>
        public override IBaseObject GetCableTestPairThresholdStatistic(FilterPortNumber portNumber, FilterPairId pairId)
        {
            return GetInstanceForDoubleIndex(typeof(ICableTestPairThresholdStatistic), typeof(Ralsanex.Protocol.CableTest.Instrument.CableTestPairThresholdStatistic),
                m_filterer.FilterForPortNumberAndThresholdStatsPairId, portNumber, pairId) as IBaseObject;
        }

        /// <summary>
        /// Pair-only threshold lookup through FilterForThresholdStatsPairId. Its filter differs
        /// from the one the plain pair statistic uses for the same FilterPairId value.
        /// </summary>
        public override IBaseObject GetCableTestPairThresholdStatistic(FilterPairId pairId)
        {
            return GetInstanceForSingleIndex(typeof(ICableTestPairThresholdStatistic), typeof(Ralsanex.Protocol.CableTest.Instrument.CableTestPairThresholdStatistic),
                m_filterer.FilterForThresholdStatsPairId, pairId) as IBaseObject;
        }


        /// <summary>
        /// In this factory the electrical RJ45 threshold statistic has only a test-number form.
        /// </summary>
        public override IBaseObject GetElectricalRj45ThresholdStatisticRx(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IElectricalRj45ThresholdStatisticRx), typeof(Ralsanex.Protocol.Electrical.Instrument.ElectricalRj45ThresholdStatisticRx),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// Receive-side threshold injection, also reachable only by test number.
        /// </summary>
        public override IBaseObject GetElectricalRj45ThresholdInjectionRx(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IElectricalRj45ThresholdInjectionRx), typeof(Ralsanex.Protocol.Electrical.Instrument.ElectricalRj45ThresholdInjectionRx),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// The transmit statistic has only the test-number form; the receive statistic below adds a
        /// port form.
        /// </summary>
        public override IBaseObject GetElectricalRj45StatisticTx(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IElectricalRj45StatisticTx), typeof(Ralsanex.Protocol.Electrical.Instrument.ElectricalRj45StatisticTx),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// Receive statistic by test number.
        /// </summary>
        public override IBaseObject GetElectricalRj45StatisticRx(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IElectricalRj45StatisticRx), typeof(Ralsanex.Protocol.Electrical.Instrument.ElectricalRj45StatisticRx),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Port form of the receive statistic, using the general FilterForPortNumber.
        /// </summary>
        public override IBaseObject GetElectricalRj45StatisticRx(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IElectricalRj45StatisticRx), typeof(Ralsanex.Protocol.Electrical.Instrument.ElectricalRj45StatisticRx),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// Transmit configuration accepts either a test number or a port. Both resolve to
        /// ElectricalRj45ConfigurationTx and differ only in filter and index.
        /// </summary>
        public override IBaseObject GetElectricalRj45ConfigurationTx(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IElectricalRj45ConfigurationTx), typeof(Ralsanex.Protocol.Electrical.Instrument.ElectricalRj45ConfigurationTx),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Port form, using FilterForPortNumber.
        /// </summary>
        public override IBaseObject GetElectricalRj45ConfigurationTx(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IElectricalRj45ConfigurationTx), typeof(Ralsanex.Protocol.Electrical.Instrument.ElectricalRj45ConfigurationTx),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }

        /// <summary>
        /// Ethernet port statistic by test number. The wrapper class lives in the InterfaceSetup
        /// namespace, as do the network getters below.
        /// </summary>
        public override IBaseObject GetEthernetPortStatistic(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IEthernetPortStatistic), typeof(Ralsanex.Protocol.InterfaceSetup.Instrument.EthernetPortStatistic),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Port form of the Ethernet port statistic, using the general port filter.
        /// </summary>
        public override IBaseObject GetEthernetPortStatistic(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IEthernetPortStatistic), typeof(Ralsanex.Protocol.InterfaceSetup.Instrument.EthernetPortStatistic),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// Ethernet port configuration by test number.
        /// </summary>
        public override IBaseObject GetEthernetPortConfiguration(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IEthernetPortConfiguration), typeof(Ralsanex.Protocol.InterfaceSetup.Instrument.EthernetPortConfiguration),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// Port form, using FilterForPortNumber. Compare GetEthernetSatPortConfiguration, which
        /// asks for the same types with a different filter.
        /// </summary>
        public override IBaseObject GetEthernetPortConfiguration(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IEthernetPortConfiguration), typeof(Ralsanex.Protocol.InterfaceSetup.Instrument.EthernetPortConfiguration),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }

        /// <summary>
        /// Returns the same interface and wrapper as GetEthernetPortConfiguration(port), but
        /// selects through FilterSatForPortNumber. The same port value can therefore match a
        /// different instance than it would in the general overload.
        /// </summary>
        public override IBaseObject GetEthernetSatPortConfiguration(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IEthernetPortConfiguration), typeof(Ralsanex.Protocol.InterfaceSetup.Instrument.EthernetPortConfiguration),
                m_filterer.FilterSatForPortNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// Expert mode injection is reachable only by test number.
        /// </summary>
        public override IBaseObject GetExpertModeInjection(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IExpertModeInjection), typeof(Ralsanex.Protocol.ExpertMode.Instrument.ExpertModeInjection),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Expert mode statistic, also only by test number.
        /// </summary>
        public override IBaseObject GetExpertModeStatistic(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IExpertModeStatistic), typeof(Ralsanex.Protocol.ExpertMode.Instrument.ExpertModeStatistic),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// MAC receive statistics can be selected by test, by port, or by test and stream together.
        /// </summary>
        public override IBaseObject GetMacStatisticRx(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IMacStatisticRx), typeof(Ralsanex.Protocol.Mac.Instrument.MacStatisticRx),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Port form, using the general FilterForPortNumber.
        /// </summary>
        public override IBaseObject GetMacStatisticRx(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IMacStatisticRx), typeof(Ralsanex.Protocol.Mac.Instrument.MacStatisticRx),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }

        /// <summary>
        /// Test-and-stream form: the test value comes first and the stream value second, matching
        /// FilterForTestNumberAndStreamNumber. Both keys together narrow the choice to one stream
        /// within one test.
        /// </summary>
        public override IBaseObject GetMacStatisticRx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IMacStatisticRx), typeof(Ralsanex.Protocol.Mac.Instrument.MacStatisticRx),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// MAC transmit statistics mirror the receive getters above overload for overload.
        /// </summary>
        public override IBaseObject GetMacStatisticTx(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IMacStatisticTx), typeof(Ralsanex.Protocol.Mac.Instrument.MacStatisticTx),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Port form of the transmit statistic.
        /// </summary>
        public override IBaseObject GetMacStatisticTx(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IMacStatisticTx), typeof(Ralsanex.Protocol.Mac.Instrument.MacStatisticTx),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }

        /// <summary>
        /// Test-and-stream form of the transmit statistic, with the same argument order as the
        /// receive version.
        /// </summary>
        public override IBaseObject GetMacStatisticTx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IMacStatisticTx), typeof(Ralsanex.Protocol.Mac.Instrument.MacStatisticTx),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }


        /// <summary>
        /// Network statistic by test number.
        /// </summary>
        public override IBaseObject GetNetworkStatistic(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(INetworkStatistic), typeof(Ralsanex.Protocol.InterfaceSetup.Instrument.NetworkStatistic),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Network statistic by port, through FilterForPortNumber.
        /// </summary>
        public override IBaseObject GetNetworkStatistic(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(INetworkStatistic), typeof(Ralsanex.Protocol.InterfaceSetup.Instrument.NetworkStatistic),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// Network configuration has test, port and test-and-stream forms.
        /// </summary>
        public override IBaseObject GetNetworkConfiguration(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(INetworkConfiguration), typeof(Ralsanex.Protocol.InterfaceSetup.Instrument.NetworkConfiguration),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Port form of network configuration.
        /// </summary>
        public override IBaseObject GetNetworkConfiguration(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(INetworkConfiguration), typeof(Ralsanex.Protocol.InterfaceSetup.Instrument.NetworkConfiguration),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }

        /// <summary>
        /// Two-key form: the test number and then the stream number go to
        /// GetInstanceForDoubleIndex.
        /// </summary>
        public override IBaseObject GetNetworkConfiguration(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(INetworkConfiguration), typeof(Ralsanex.Protocol.InterfaceSetup.Instrument.NetworkConfiguration),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }


        /// <summary>
        /// Optical connector threshold statistic, by test number only.
        /// </summary>
        public override IBaseObject GetOpticalConnectorThresholdStatistic(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IOpticalConnectorThresholdStatistic), typeof(Ralsanex.Protocol.Optical.Instrument.OpticalConnectorThresholdStatistic), 
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// Optical connector threshold injection, by test number only.
        /// </summary>
        public override IBaseObject GetOpticalConnectorThresholdInjection(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IOpticalConnectorThresholdInjection), typeof(Ralsanex.Protocol.Optical.Instrument.OpticalConnectorThresholdInjection),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// Transmit statistic, by test number only; the receive statistic further down also has a
        /// port form.
        /// </summary>
        public override IBaseObject GetOpticalConnectorStatisticTx(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IOpticalConnectorStatisticTx), typeof(Ralsanex.Protocol.Optical.Instrument.OpticalConnectorStatisticTx),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Optical connector injection by test number.
        /// </summary>
        public override IBaseObject GetOpticalConnectorInjection(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IOpticalConnectorInjection), typeof(Ralsanex.Protocol.Optical.Instrument.OpticalConnectorInjection),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Port form of optical injection, using the general port filter.
        /// </summary>
        public override IBaseObject GetOpticalConnectorInjection(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IOpticalConnectorInjection), typeof(Ralsanex.Protocol.Optical.Instrument.OpticalConnectorInjection),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// Optical receive statistic by test number.
        /// </summary>
        public override IBaseObject GetOpticalConnectorStatisticRx(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IOpticalConnectorStatisticRx), typeof(Ralsanex.Protocol.Optical.Instrument.OpticalConnectorStatisticRx),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Port form of the optical receive statistic.
        /// </summary>
        public override IBaseObject GetOpticalConnectorStatisticRx(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IOpticalConnectorStatisticRx), typeof(Ralsanex.Protocol.Optical.Instrument.OpticalConnectorStatisticRx),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// Transmit configuration, by test number only.
        /// </summary>
        public override IBaseObject GetOpticalConnectorConfigurationTx(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IOpticalConnectorConfigurationTx), typeof(Ralsanex.Protocol.Optical.Instrument.OpticalConnectorConfigurationTx),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// Pattern threshold injection without an argument is left to GetInstanceWithoutFiltering.
        /// This differs from the argument-free pattern statistic and configuration getters below,
        /// which filter by a fixed test number.
        /// </summary>
        public override IBaseObject GetPatternThresholdInjection()
        {
            return GetInstanceWithoutFiltering(typeof(IPatternThresholdInjection), typeof(Ralsanex.Protocol.Pattern.Instrument.PatternThresholdInjection))
                as IBaseObject;
        }

        /// <summary>
        /// Port form of pattern threshold injection, using FilterForPortNumber.
        /// </summary>
        public override IBaseObject GetPatternThresholdInjection(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IPatternThresholdInjection), typeof(Ralsanex.Protocol.Pattern.Instrument.PatternThresholdInjection),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }

        /// <summary>
        /// Unfiltered pattern threshold statistic, handled like the threshold injection above.
        /// </summary>
        public override IBaseObject GetPatternThresholdStatistic()
        {
            return GetInstanceWithoutFiltering(typeof(IPatternThresholdStatistic), typeof(Ralsanex.Protocol.Pattern.Instrument.PatternThresholdStatistic))
                as IBaseObject;
        }

        /// <summary>
        /// Port form of the pattern threshold statistic.
        /// </summary>
        public override IBaseObject GetPatternThresholdStatistic(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IPatternThresholdStatistic), typeof(Ralsanex.Protocol.Pattern.Instrument.PatternThresholdStatistic),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// Although it takes no argument, this does not call GetInstanceWithoutFiltering. It
        /// filters by test number with the constant FilterTestNumber.TestNumber1, so it always
        /// returns whatever the helper selects for test 1.
        /// </summary>
        public override IBaseObject GetPatternStatisticRx()
        {
            return GetInstanceForSingleIndex(typeof(IPatternStatisticRx), typeof(Ralsanex.Protocol.Pattern.Instrument.PatternStatisticRx),
                m_filterer.FilterForTestNumber, FilterTestNumber.TestNumber1) as IBaseObject;
        }

        /// <summary>
        /// Port form of the receive statistic. Unlike the argument-free overload, the caller
        /// chooses which instance is returned.
        /// </summary>
        public override IBaseObject GetPatternStatisticRx(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IPatternStatisticRx), typeof(Ralsanex.Protocol.Pattern.Instrument.PatternStatisticRx),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// Filters by the fixed FilterTestNumber.TestNumber1 even though the caller passes nothing,
        /// so the result is the same as asking for test 1.
        /// </summary>
        public override IBaseObject GetPatternConfigurationTx()
        {
            return GetInstanceForSingleIndex(typeof(IPatternConfigurationTx), typeof(Ralsanex.Protocol.Pattern.Instrument.PatternConfigurationTx),
                m_filterer.FilterForTestNumber, FilterTestNumber.TestNumber1) as IBaseObject;
        }

        /// <summary>
        /// Port form of pattern transmit configuration.
        /// </summary>
        public override IBaseObject GetPatternConfigurationTx(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IPatternConfigurationTx), typeof(Ralsanex.Protocol.Pattern.Instrument.PatternConfigurationTx),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// User pattern configuration has only this argument-free form, which filters by the fixed
        /// FilterTestNumber.TestNumber1.
        /// </summary>
        public override IBaseObject GetUserPatternConfiguration()
        {
            return GetInstanceForSingleIndex(typeof(IUserPatternConfiguration), typeof(Ralsanex.Protocol.Pattern.Instrument.UserPatternConfiguration),
                m_filterer.FilterForTestNumber, FilterTestNumber.TestNumber1) as IBaseObject;
        }


        /// <summary>
        /// Pattern injection without arguments also selects test 1 through FilterForTestNumber
        /// rather than going unfiltered.
        /// </summary>
        public override IBaseObject GetPatternInjection()
        {
            return GetInstanceForSingleIndex(typeof(IPatternInjection), typeof(Ralsanex.Protocol.Pattern.Instrument.PatternInjection),
                m_filterer.FilterForTestNumber, FilterTestNumber.TestNumber1) as IBaseObject;
        }

        /// <summary>
        /// Port form of pattern injection, using the general port filter.
        /// </summary>
        public override IBaseObject GetPatternInjection(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IPatternInjection), typeof(Ralsanex.Protocol.Pattern.Instrument.PatternInjection),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// PCS receive statistic by test number.
        /// </summary>
        public override IBaseObject GetPcsStatisticRx(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IPcsStatisticRx), typeof(Ralsanex.Protocol.Pcs.Instrument.PcsStatisticRx),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Port form of the PCS receive statistic.
        /// </summary>
        public override IBaseObject GetPcsStatisticRx(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IPcsStatisticRx), typeof(Ralsanex.Protocol.Pcs.Instrument.PcsStatisticRx),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// Ping injection by test number, through the shared test filter.
        /// </summary>
        public override IBaseObject GetPingInjection(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IPingInjection), typeof(Ralsanex.Protocol.Ping.Instrument.PingInjection),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// The port form uses FilterForPingNumber, not FilterForPortNumber. The port form of the
        /// ping statistic uses the same filter, so both ping port lookups follow one rule.
        /// </summary>
        public override IBaseObject GetPingInjection(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IPingInjection), typeof(Ralsanex.Protocol.Ping.Instrument.PingInjection),
                m_filterer.FilterForPingNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// Ping statistic by test number.
        /// </summary>
        public override IBaseObject GetPingStatistic(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IPingStatistic), typeof(Ralsanex.Protocol.Ping.Instrument.PingStatistic),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Port form of the ping statistic, again through FilterForPingNumber.
        /// </summary>
        public override IBaseObject GetPingStatistic(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IPingStatistic), typeof(Ralsanex.Protocol.Ping.Instrument.PingStatistic),
                m_filterer.FilterForPingNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// Module inventory has only an unfiltered form.
        /// </summary>
        public override IBaseObject GetModuleInventory()
        {
            return GetInstanceWithoutFiltering(typeof(IModuleInventory), typeof(Ralsanex.Protocol.ModuleInventory.Instrument.ModuleInventory))
                as IBaseObject;
        }


        /// <summary>
        /// RFC 2544 lookups pass an extra string label between the filter and the index values.
        /// Here the flow and then the frame size follow the label BackToBackStatistic, the same
        /// label the frame-size-only overload uses.
        /// </summary>
        public override IBaseObject GetRfc2544BackToBackStatistic(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IRFC2544BackToBackStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544BackToBackStatistic),
                m_filterer.FilterForFlowNumberAndFrameSizeNumber, "BackToBackStatistic", flowNumber, frameSizeNumber) as IBaseObject;
        }

        /// <summary>
        /// Single-key form keyed by frame size through FilterForFrameSizeNumber, with the same
        /// label as the two-key form above.
        /// </summary>
        public override IBaseObject GetRfc2544BackToBackStatistic(FilterFrameSize framesizeNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRFC2544BackToBackStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544BackToBackStatistic),
                m_filterer.FilterForFrameSizeNumber, "BackToBackStatistic", framesizeNumber) as IBaseObject;
        }

        /// <summary>
        /// Back-to-back test configuration has only an unfiltered form and passes no label.
        /// </summary>
        public override IBaseObject GetRfc2544BackToBackTestConfiguration()
        {
            return GetInstanceWithoutFiltering(typeof(IRFC2544BackToBackTestConfiguration), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544BackToBackTestConfiguration))
                as IBaseObject;
        }


        /// <summary>
        /// Back-to-back test statistic, unfiltered and without a label.
        /// </summary>
        public override IBaseObject GetRfc2544BackToBackTestStatistic()
        {
            return GetInstanceWithoutFiltering(typeof(IRFC2544BackToBackTestStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544BackToBackTestStatistic))
                as IBaseObject;
        }

        /// <summary>
        /// The unfiltered threshold injection for the back-to-back test passes no label. The
        /// flow-number overload below does pass one.
        /// </summary>
        public override IBaseObject GetRfc2544BackToBackTestThresholdInjection()
        {
            return GetInstanceWithoutFiltering(typeof(IRFC2544BackToBackTestThresholdInjection), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544BackToBackTestThresholdInjection))
                as IBaseObject;
        }

        /// <summary>
        /// Selects by flow number through FilterForFlowNumber, with the label passed exactly as
        /// written.
        /// </summary>
        public override IBaseObject GetRfc2544BackToBackTestThresholdInjection(FilterFlowNumber flowNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRFC2544BackToBackTestThresholdInjection), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544BackToBackTestThresholdInjection),
                m_filterer.FilterForFlowNumber, "Back-to-BackTestThresholdInjection", flowNumber) as IBaseObject;
        }

        /// <summary>
        /// Back-to-back threshold injection by frame size, with the label
        /// BackToBackThresholdInjection.
        /// </summary>
        public override IBaseObject GetRfc2544BackToBackThresholdInjection(FilterFrameSize framesizeNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRFC2544BackToBackThresholdInjection), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544BackToBackThresholdInjection),
                m_filterer.FilterForFrameSizeNumber, "BackToBackThresholdInjection", framesizeNumber) as IBaseObject;
        }

        /// <summary>
        /// Two-key form: flow number, then frame size, after the same label as the single-key form.
        /// </summary>
        public override IBaseObject GetRfc2544BackToBackThresholdInjection(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IRFC2544BackToBackThresholdInjection), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544BackToBackThresholdInjection),
                m_filterer.FilterForFlowNumberAndFrameSizeNumber, "BackToBackThresholdInjection", flowNumber, frameSizeNumber) as IBaseObject;
        }

        /// <summary>
        /// Back-to-back threshold statistic by frame size.
        /// </summary>
        public override IBaseObject GetRfc2544BackToBackThresholdStatistic(FilterFrameSize framesizeNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRFC2544BackToBackThresholdStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544BackToBackThresholdStatistic),
                m_filterer.FilterForFrameSizeNumber, "BackToBackThresholdStatistic", framesizeNumber) as IBaseObject;
        }

        /// <summary>
        /// Flow-and-frame-size form of the threshold statistic, using the shared
        /// FilterForFlowNumberAndFrameSizeNumber.
        /// </summary>
        public override IBaseObject GetRfc2544BackToBackThresholdStatistic(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IRFC2544BackToBackThresholdStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544BackToBackThresholdStatistic),
                m_filterer.FilterForFlowNumberAndFrameSizeNumber, "BackToBackThresholdStatistic", flowNumber, frameSizeNumber) as IBaseObject;
        }


        /// <summary>
        /// The overall RFC 2544 configuration is reachable only without a filter.
        /// </summary>
        public override IBaseObject GetRfc2544Configuration()
        {
            return GetInstanceWithoutFiltering(typeof(IRFC2544Configuration), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544Configuration))
                as IBaseObject;
        }

        /// <summary>
        /// The method name starts with RFC2544, but both the interface IRFC2544DTSConfig and the
        /// wrapper come from the Rsc namespace. This unfiltered form leaves the choice of instance
        /// to the helper.
        /// </summary>
        public override IBaseObject GetRFC2544DTSConfiguration()
        {
            return GetInstanceWithoutFiltering(typeof(IRFC2544DTSConfig), typeof(Ralsanex.Protocol.Rsc.Instrument.RFC2544DTSConfiguration))
                as IBaseObject;
        }

        /// <summary>
        /// Port form of DTS configuration, using the general FilterForPortNumber.
        /// </summary>
        public override IBaseObject GetRFC2544DTSConfiguration(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRFC2544DTSConfig), typeof(Ralsanex.Protocol.Rsc.Instrument.RFC2544DTSConfiguration),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }

        /// <summary>
        /// SAT DTS configuration, also from the Rsc namespace, without a filter.
        /// </summary>
        public override IBaseObject GetSatDTSConfiguration()
        {
            return GetInstanceWithoutFiltering(typeof(ISatDTSConfig), typeof(Ralsanex.Protocol.Rsc.Instrument.SatDTSConfiguration))
                as IBaseObject;
        }

        /// <summary>
        /// Port form of SAT DTS configuration. It uses FilterForPortNumber rather than
        /// FilterSatForPortNumber.
        /// </summary>
        public override IBaseObject GetSatDTSConfiguration(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(ISatDTSConfig), typeof(Ralsanex.Protocol.Rsc.Instrument.SatDTSConfiguration),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// Flow statistics are keyed first by RFC 2544 test type through FilterForRfc2544TestType.
        /// Both overloads use the label FlowStatistic.
        /// </summary>
        public override IBaseObject GetRfc2544FlowStatistic(FilterRfc2544TestType testType)
        {
            return GetInstanceForSingleIndex(typeof(IRFC2544FlowStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544FlowStatistic),
                m_filterer.FilterForRfc2544TestType, "FlowStatistic", testType) as IBaseObject;
        }

        /// <summary>
        /// Two keys, test type and then flow number, through FilterForTestTypeAndFlowNumber.
        /// </summary>
        public override IBaseObject GetRfc2544FlowStatistic(FilterRfc2544TestType testType, FilterFlowNumber flowNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IRFC2544FlowStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544FlowStatistic),
                m_filterer.FilterForTestTypeAndFlowNumber, "FlowStatistic", testType, flowNumber) as IBaseObject;
        }


        /// <summary>
        /// Unfiltered frame loss configuration.
        /// </summary>
        public override IBaseObject GetRfc2544FrameLossConfiguration()
        {
            return GetInstanceWithoutFiltering(typeof(IRFC2544FrameLossConfiguration), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544FrameLossConfiguration))
                as IBaseObject;
        }

        /// <summary>
        /// Frame loss configuration by flow number, with the label FrameLossConfiguration.
        /// </summary>
        public override IBaseObject GetRfc2544FrameLossConfiguration(FilterFlowNumber flowNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRFC2544FrameLossConfiguration), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544FrameLossConfiguration),
                m_filterer.FilterForFlowNumber, "FrameLossConfiguration", flowNumber) as IBaseObject;
        }


        /// <summary>
        /// The label passed is FrameLossStatistic, without the List suffix that the interface and
        /// wrapper names carry. Flow comes before frame size.
        /// </summary>
        public override IBaseObject GetRfc2544FrameLossStatisticList(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IRFC2544FrameLossStatisticList), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544FrameLossStatisticList),
                m_filterer.FilterForFlowNumberAndFrameSizeNumber, "FrameLossStatistic", flowNumber, frameSizeNumber) as IBaseObject;
        }

        /// <summary>
        /// Frame-size-only form of the frame loss statistic list, with the same label as the
        /// two-key form.
        /// </summary>
        public override IBaseObject GetRfc2544FrameLossStatisticList(FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRFC2544FrameLossStatisticList), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544FrameLossStatisticList),
                m_filterer.FilterForFrameSizeNumber, "FrameLossStatistic", frameSizeNumber) as IBaseObject;
        }


        /// <summary>
        /// Unfiltered frame loss test configuration, passed without a label.
        /// </summary>
        public override IBaseObject GetRfc2544FrameLossTestConfiguration()
        {
            return GetInstanceWithoutFiltering(typeof(IRFC2544FrameLossTestConfiguration), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544FrameLossTestConfiguration))
                as IBaseObject;
        }


        /// <summary>
        /// Unfiltered frame loss test statistic.
        /// </summary>
        public override IBaseObject GetRfc2544FrameLossTestStatistic()
        {
            return GetInstanceWithoutFiltering(typeof(IRFC2544FrameLossTestStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544FrameLossTestStatistic))
                as IBaseObject;
        }

        /// <summary>
        /// Unfiltered frame loss test threshold injection; no flow-filtered form exists for it in
        /// this factory.
        /// </summary>
        public override IBaseObject GetRfc2544FrameLossTestThresholdInjection()
        {
            return GetInstanceWithoutFiltering(typeof(IRFC2544FrameLossTestThresholdInjection), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544FrameLossTestThresholdInjection))
                as IBaseObject;
        }

        /// <summary>
        /// Frame loss threshold injection by frame size.
        /// </summary>
        public override IBaseObject GetRfc2544FrameLossThresholdInjection(FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRFC2544FrameLossThresholdInjection), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544FrameLossThresholdInjection),
                m_filterer.FilterForFrameSizeNumber, "FrameLossThresholdInjection", frameSizeNumber) as IBaseObject;
        }

        /// <summary>
        /// Two-key form of frame loss threshold injection: flow and then frame size.
        /// </summary>
        public override IBaseObject GetRfc2544FrameLossThresholdInjection(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IRFC2544FrameLossThresholdInjection), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544FrameLossThresholdInjection),
                m_filterer.FilterForFlowNumberAndFrameSizeNumber, "FrameLossThresholdInjection", flowNumber, frameSizeNumber) as IBaseObject;
        }

        /// <summary>
        /// Frame loss threshold statistic by frame size.
        /// </summary>
        public override IBaseObject GetRfc2544FrameLossThresholdStatistic(FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRFC2544FrameLossThresholdStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544FrameLossThresholdStatistic),
                m_filterer.FilterForFrameSizeNumber, "FrameLossThresholdStatistic", frameSizeNumber) as IBaseObject;
        }

        /// <summary>
        /// Two-key form of the frame loss threshold statistic.
        /// </summary>
        public override IBaseObject GetRfc2544FrameLossThresholdStatistic(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IRFC2544FrameLossThresholdStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544FrameLossThresholdStatistic),
                m_filterer.FilterForFlowNumberAndFrameSizeNumber, "FrameLossThresholdStatistic", flowNumber, frameSizeNumber) as IBaseObject;
        }


        /// <summary>
        /// Latency configuration is keyed by flow and frame size, with no unfiltered form here. The
        /// label is LatencyConfiguration.
        /// </summary>
        public override IBaseObject GetRfc2544LatencyConfiguration(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IRFC2544LatencyConfiguration), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544LatencyConfiguration),
                m_filterer.FilterForFlowNumberAndFrameSizeNumber, "LatencyConfiguration", flowNumber, frameSizeNumber) as IBaseObject;
        }

        /// <summary>
        /// Frame-size-only latency configuration.
        /// </summary>
        public override IBaseObject GetRfc2544LatencyConfiguration(FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRFC2544LatencyConfiguration), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544LatencyConfiguration),
                m_filterer.FilterForFrameSizeNumber, "LatencyConfiguration", frameSizeNumber) as IBaseObject;
        }


        /// <summary>
        /// Latency statistic by flow and frame size.
        /// </summary>
        public override IBaseObject GetRfc2544LatencyStatistic(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IRFC2544LatencyStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544LatencyStatistic),
                m_filterer.FilterForFlowNumberAndFrameSizeNumber, "LatencyStatistic", flowNumber, frameSizeNumber) as IBaseObject;
        }

        /// <summary>
        /// Frame-size-only latency statistic.
        /// </summary>
        public override IBaseObject GetRfc2544LatencyStatistic(FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRFC2544LatencyStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544LatencyStatistic),
                m_filterer.FilterForFrameSizeNumber, "LatencyStatistic", frameSizeNumber) as IBaseObject;
        }


        /// <summary>
        /// Unfiltered latency test configuration.
        /// </summary>
        public override IBaseObject GetRfc2544LatencyTestConfiguration()
        {
            return GetInstanceWithoutFiltering(typeof(IRFC2544LatencyTestConfiguration), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544LatencyTestConfiguration))
                as IBaseObject;
        }


        /// <summary>
        /// Unfiltered latency test statistic.
        /// </summary>
        public override IBaseObject GetRfc2544LatencyTestStatistic()
        {
            return GetInstanceWithoutFiltering(typeof(IRFC2544LatencyTestStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544LatencyTestStatistic))
                as IBaseObject;
        }

        /// <summary>
        /// Unfiltered latency test threshold injection.
        /// </summary>
        public override IBaseObject GetRfc2544LatencyTestThresholdInjection()
        {
            return GetInstanceWithoutFiltering(typeof(IRFC2544LatencyTestThresholdInjection), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544LatencyTestThresholdInjection))
                as IBaseObject;
        }

        /// <summary>
        /// Latency threshold injection by frame size.
        /// </summary>
        public override IBaseObject GetRfc2544LatencyThresholdInjection(FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRFC2544LatencyThresholdInjection), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544LatencyThresholdInjection),
                m_filterer.FilterForFrameSizeNumber, "LatencyThresholdInjection", frameSizeNumber) as IBaseObject;
        }

        /// <summary>
        /// Two-key form of latency threshold injection.
        /// </summary>
        public override IBaseObject GetRfc2544LatencyThresholdInjection(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IRFC2544LatencyThresholdInjection), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544LatencyThresholdInjection),
                m_filterer.FilterForFlowNumberAndFrameSizeNumber, "LatencyThresholdInjection", flowNumber, frameSizeNumber) as IBaseObject;
        }

        /// <summary>
        /// Latency threshold statistic by frame size.
        /// </summary>
        public override IBaseObject GetRfc2544LatencyThresholdStatistic(FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRFC2544LatencyThresholdStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544LatencyThresholdStatistic),
                m_filterer.FilterForFrameSizeNumber, "LatencyThresholdStatistic", frameSizeNumber) as IBaseObject;
        }

        /// <summary>
        /// Two-key form of the latency threshold statistic, with the same label as the single-key
        /// form.
        /// </summary>
        public override IBaseObject GetRfc2544LatencyThresholdStatistic(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IRFC2544LatencyThresholdStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544LatencyThresholdStatistic),
                m_filterer.FilterForFlowNumberAndFrameSizeNumber, "LatencyThresholdStatistic", flowNumber, frameSizeNumber) as IBaseObject;
        }


        /// <summary>
        /// Throughput configuration without a filter; the flow form below narrows it.
        /// </summary>
        public override IBaseObject GetRfc2544ThroughputConfiguration()
        {
            return GetInstanceWithoutFiltering(typeof(IRFC2544ThroughputConfiguration), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544ThroughputConfiguration))
                as IBaseObject;
        }

        /// <summary>
        /// Throughput configuration by flow number, through FilterForFlowNumber with the label
        /// ThroughputConfiguration.
        /// </summary>
        public override IBaseObject GetRfc2544ThroughputConfiguration(FilterFlowNumber flowNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRFC2544ThroughputConfiguration), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544ThroughputConfiguration),
                m_filterer.FilterForFlowNumber, "ThroughputConfiguration", flowNumber) as IBaseObject;
        }

        /// <summary>
        /// Throughput statistic by frame size.
        /// </summary>
        public override IBaseObject GetRfc2544ThroughputStatistic(FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRFC2544ThroughputStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544ThroughputStatistic),
                m_filterer.FilterForFrameSizeNumber, "ThroughputStatistic", frameSizeNumber) as IBaseObject;
        }

        /// <summary>
        /// Two-key form of the throughput statistic: flow and then frame size.
        /// </summary>
        public override IBaseObject GetRfc2544ThroughputStatistic(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IRFC2544ThroughputStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544ThroughputStatistic),
                m_filterer.FilterForFlowNumberAndFrameSizeNumber, "ThroughputStatistic", flowNumber, frameSizeNumber) as IBaseObject;
        }


        /// <summary>
        /// Unfiltered throughput test configuration.
        /// </summary>
        public override IBaseObject GetRfc2544ThroughputTestConfiguration()
        {
            return GetInstanceWithoutFiltering(typeof(IRFC2544ThroughputTestConfiguration), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544ThroughputTestConfiguration))
                as IBaseObject;
        }


        /// <summary>
        /// Unfiltered throughput test statistic.
        /// </summary>
        public override IBaseObject GetRfc2544ThroughputTestStatistic()
        {
            return GetInstanceWithoutFiltering(typeof(IRFC2544ThroughputTestStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544ThroughputTestStatistic))
                as IBaseObject;
        }

        /// <summary>
        /// Unfiltered throughput test threshold injection.
        /// </summary>
        public override IBaseObject GetRfc2544ThroughputTestThresholdInjection()
        {
            return GetInstanceWithoutFiltering(typeof(IRFC2544ThroughputTestThresholdInjection), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544ThroughputTestThresholdInjection))
                as IBaseObject;
        }

        /// <summary>
        /// Throughput threshold injection by frame size.
        /// </summary>
        public override IBaseObject GetRfc2544ThroughputThresholdInjection(FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRFC2544ThroughputThresholdInjection), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544ThroughputThresholdInjection),
                m_filterer.FilterForFrameSizeNumber, "ThroughputThresholdInjection", frameSizeNumber) as IBaseObject;
        }

        /// <summary>
        /// Two-key form of throughput threshold injection.
        /// </summary>
        public override IBaseObject GetRfc2544ThroughputThresholdInjection(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IRFC2544ThroughputThresholdInjection), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544ThroughputThresholdInjection),
                m_filterer.FilterForFlowNumberAndFrameSizeNumber, "ThroughputThresholdInjection", flowNumber, frameSizeNumber) as IBaseObject;
        }

        /// <summary>
        /// Throughput threshold statistic by frame size.
        /// </summary>
        public override IBaseObject GetRfc2544ThroughputThresholdStatistic(FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRFC2544ThroughputThresholdStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544ThroughputThresholdStatistic),
                m_filterer.FilterForFrameSizeNumber, "ThroughputThresholdStatistic", frameSizeNumber) as IBaseObject;
        }

        /// <summary>
        /// Two-key form of the throughput threshold statistic.
        /// </summary>
        public override IBaseObject GetRfc2544ThroughputThresholdStatistic(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IRFC2544ThroughputThresholdStatistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544ThroughputThresholdStatistic),
                m_filterer.FilterForFlowNumberAndFrameSizeNumber, "ThroughputThresholdStatistic", flowNumber, frameSizeNumber) as IBaseObject;
        }


        /// <summary>
        /// The overall RFC 2544 statistic has only an unfiltered form.
        /// </summary>
        public override IBaseObject GetRfc2544Statistic()
        {
            return GetInstanceWithoutFiltering(typeof(IRFC2544Statistic), typeof(Ralsanex.Protocol.Rfc.Instrument.Rfc2544Statistic))
                as IBaseObject;
        }


        /// <summary>
        /// RSC view statistic without a filter.
        /// </summary>
        public override IBaseObject GetRscViewStatistic()
        {
            return GetInstanceWithoutFiltering(typeof(IRscViewStatistic), typeof(Ralsanex.Protocol.Rsc.Instrument.RscViewStatistic))
                as IBaseObject;
        }

        /// <summary>
        /// Port form of the RSC view statistic, using the general port filter.
        /// </summary>
        public override IBaseObject GetRscViewStatistic(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRscViewStatistic), typeof(Ralsanex.Protocol.Rsc.Instrument.RscViewStatistic),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }

        /// <summary>
        /// RSC view configuration without a filter.
        /// </summary>
        public override IBaseObject GetRscViewConfiguration()
        {
            return GetInstanceWithoutFiltering(typeof(IRscViewConfiguration), typeof(Ralsanex.Protocol.Rsc.Instrument.RscViewConfiguration))
                as IBaseObject;
        }

        /// <summary>
        /// Port form of RSC view configuration.
        /// </summary>
        public override IBaseObject GetRscViewConfiguration(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRscViewConfiguration), typeof(Ralsanex.Protocol.Rsc.Instrument.RscViewConfiguration),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// Remote loopback configuration uses the IRemoteLoopbackConfig interface, with its wrapper
        /// in the Rsc namespace.
        /// </summary>
        public override IBaseObject GetRemoteLoopbackConfiguration()
        {
            return GetInstanceWithoutFiltering(typeof(IRemoteLoopbackConfig), typeof(Ralsanex.Protocol.Rsc.Instrument.RemoteLoopbackConfiguration))
                as IBaseObject;
        }

        /// <summary>
        /// Port form of remote loopback configuration, through FilterForPortNumber.
        /// </summary>
        public override IBaseObject GetRemoteLoopbackConfiguration(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRemoteLoopbackConfig), typeof(Ralsanex.Protocol.Rsc.Instrument.RemoteLoopbackConfiguration), 
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// The all-services, all-ports SAT configuration has only an unfiltered form.
        /// </summary>
        public override IBaseObject GetSatAllServicesAllPortsConfiguration()
        {
            return GetInstanceWithoutFiltering(typeof(ISatAllServicesAllPortsConfiguration), typeof(Ralsanex.Protocol.Sat.Instrument.SatAllServicesAllPortsConfiguration))
                as IBaseObject;
        }


        /// <summary>
        /// SAT bandwidth statistics are selected by port through FilterSatForPortNumber, the
        /// SAT-specific port filter.
        /// </summary>
        public override IBaseObject GetSatBandwidthsStatistic(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(ISatBandwidthsStatistic), typeof(Ralsanex.Protocol.Sat.Instrument.SatBandwidthsStatistic),
                m_filterer.FilterSatForPortNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// The global SAT configuration is unfiltered.
        /// </summary>
        public override IBaseObject GetSatGlobalConfiguration()
        {
            return GetInstanceWithoutFiltering(typeof(ISatGlobalConfiguration), typeof(Ralsanex.Protocol.Sat.Instrument.SatGlobalConfiguration))
                as IBaseObject;
        }


        /// <summary>
        /// The global SAT receive statistic is selected by port with the SAT port filter.
        /// </summary>
        public override IBaseObject GetSatGlobalStatisticRx(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(ISatGlobalStatisticRx), typeof(Ralsanex.Protocol.Sat.Instrument.SatGlobalStatisticRx),
                m_filterer.FilterSatForPortNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// The global SAT transmit statistic has no port form here, unlike the receive side.
        /// </summary>
        public override IBaseObject GetSatGlobalStatisticTx()
        {
            return GetInstanceWithoutFiltering(typeof(ISatGlobalStatisticTx), typeof(Ralsanex.Protocol.Sat.Instrument.SatGlobalStatisticTx))
                as IBaseObject;
        }


        /// <summary>
        /// Unfiltered SAT multi-service configuration.
        /// </summary>
        public override IBaseObject GetSatMultiServiceConfiguration()
        {
            return GetInstanceWithoutFiltering(typeof(ISatMultiServiceConfiguration), typeof(Ralsanex.Protocol.Sat.Instrument.SatMultiServiceConfiguration))
                as IBaseObject;
        }


        /// <summary>
        /// Per-service, all-ports configuration is selected by service number alone through
        /// FilterSatForServiceNumber.
        /// </summary>
        public override IBaseObject GetSatPerServiceAllPortsConfiguration(FilterServiceNumber serviceNumber)
        {
            return GetInstanceForSingleIndex(typeof(ISatPerServiceAllPortsConfiguration), typeof(Ralsanex.Protocol.Sat.Instrument.SatPerServiceAllPortsConfiguration),
                m_filterer.FilterSatForServiceNumber, serviceNumber) as IBaseObject;
        }


        /// <summary>
        /// Port then service, through FilterSatForPortNumberAndServiceNumber. The single-key
        /// overload below selects by service only.
        /// </summary>
        public override IBaseObject GetSatPerServicePerPortConfiguration(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ISatPerServicePerPortConfiguration), typeof(Ralsanex.Protocol.Sat.Instrument.SatPerServicePerPortConfiguration),
                m_filterer.FilterSatForPortNumberAndServiceNumber, portNumber, serviceNumber) as IBaseObject;
        }

        /// <summary>
        /// Service-only form of the per-service, per-port configuration. It uses the same service
        /// filter as the all-ports configuration above.
        /// </summary>
        public override IBaseObject GetSatPerServicePerPortConfiguration(FilterServiceNumber serviceNumber)
        {
            return GetInstanceForSingleIndex(typeof(ISatPerServicePerPortConfiguration), typeof(Ralsanex.Protocol.Sat.Instrument.SatPerServicePerPortConfiguration),
                m_filterer.FilterSatForServiceNumber, serviceNumber) as IBaseObject;
        }

        
        /// <summary>
        /// SAT single-service test overview selected by port, with the SAT port filter.
        /// </summary>
        public override IBaseObject GetSatOverviewOfSatSingleServiceTestStatisticBinaryMerged(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(ISatOverviewOfSatSingleServiceTestStatisticBinaryMerged), typeof(Ralsanex.Protocol.Sat.Instrument.SatOverviewOfSatSingleServiceTestStatisticBinaryMerged),
                m_filterer.FilterSatForPortNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// Step results for one SAT service on one port: port first, service second.
        /// </summary>
        public override IBaseObject GetSatStepOfSatSingleServiceTestStatisticBinaryMerged(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ISatStepOfSatSingleServiceTestStatisticBinaryMerged), typeof(Ralsanex.Protocol.Sat.Instrument.SatStepOfSatSingleServiceTestStatisticBinaryMerged),
                m_filterer.FilterSatForPortNumberAndServiceNumber, portNumber, serviceNumber) as IBaseObject;
        }

        /// <summary>
        /// Two-key form of the single-service test statistic. The overload below adds a step
        /// number.
        /// </summary>
        public override IBaseObject GetSatSingleServiceTestStatistic(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ISatSingleServiceTestStatistic), typeof(Ralsanex.Protocol.Sat.Instrument.SatSingleServiceTestStatistic),
                m_filterer.FilterSatForPortNumberAndServiceNumber, portNumber, serviceNumber) as IBaseObject;
        }

        /// <summary>
        /// The only three-key lookup in this factory. Port, service and step are passed in that
        /// order to GetInstanceForTripleIndex together with the matching three-part SAT filter.
        /// </summary>
        public override IBaseObject GetSatSingleServiceTestStatistic(FilterPortNumber portNumber, FilterServiceNumber serviceNumber, FilterStepNumber stepNumber)
        {
            return GetInstanceForTripleIndex(typeof(ISatSingleServiceTestStatistic), typeof(Ralsanex.Protocol.Sat.Instrument.SatSingleServiceTestStatistic),
                m_filterer.FilterSatForPortNumberAndServiceNumberAndStepNumber, portNumber, serviceNumber, stepNumber) as IBaseObject;
        }


        /// <summary>
        /// Always throws a plain System.Exception with the message Not supported! and tries no
        /// lookup, so callers must catch it or avoid this overload.
        /// </summary>
        public override IBaseObject GetSatThresholdInjection(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
                throw new Exception("Not supported!");
        }

        /// <summary>
        /// The service-only form throws the same exception, so neither SAT threshold injection
        /// overload returns an object from this factory.
        /// </summary>
        public override IBaseObject GetSatThresholdInjection(FilterServiceNumber serviceNumber)
        {
                throw new Exception("Not supported!");
        }


        /// <summary>
        /// Same interface and wrapper as GetStreamControllerOverviewStatisticRx(port), but selected
        /// through FilterSatForPortNumber instead of the general port filter.
        /// </summary>
        public override IBaseObject GetSatStreamControllerOverviewStatisticRx(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IStreamControllerOverviewStatisticRx), typeof(Ralsanex.Protocol.Stream.Instrument.StreamControllerOverviewStatisticRx),
                m_filterer.FilterSatForPortNumber, portNumber) as IBaseObject;
        }

        /// <summary>
        /// General port form of the stream controller overview statistic.
        /// </summary>
        public override IBaseObject GetStreamControllerOverviewStatisticRx(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IStreamControllerOverviewStatisticRx), typeof(Ralsanex.Protocol.Stream.Instrument.StreamControllerOverviewStatisticRx),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }


        /// <summary>
        /// Always throws System.Exception with Not supported!; the arguments are never used.
        /// </summary>
        public override IBaseObject GetSatTrafficStreamOverviewStatisticRx(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            throw new Exception("Not supported!");
        }


        /// <summary>
        /// Despite the Sat prefix, this takes a stream number and uses
        /// FilterForPortNumberAndStreamNumber. That makes it the same request as
        /// GetTrafficStreamThresholdStatistic(port, stream).
        /// </summary>
        public override IBaseObject GetSatTrafficStreamThresholdStatistic(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamThresholdStatistic), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamThresholdStatistic),
                m_filterer.FilterForPortNumberAndStreamNumber, portNumber, streamNumber) as IBaseObject;
        }


        /// <summary>
        /// SAT jitter statistic by port and service, through the SAT port-and-service filter.
        /// </summary>
        public override IBaseObject GetSatTrafficStreamJitterStatisticRx(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamJitterStatisticRx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamJitterStatisticRx),
                m_filterer.FilterSatForPortNumberAndServiceNumber, portNumber, serviceNumber) as IBaseObject;
        }

        /// <summary>
        /// SAT latency statistic by port and service.
        /// </summary>
        public override IBaseObject GetSatTrafficStreamLatencyStatisticRx(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamLatencyStatisticRx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamLatencyStatisticRx),
                m_filterer.FilterSatForPortNumberAndServiceNumber, portNumber, serviceNumber) as IBaseObject;
        }

        /// <summary>
        /// The stream-number overload uses the general port-and-stream filter. The service-number
        /// overload below uses the SAT filter, so the second argument's type decides the rule.
        /// </summary>
        public override IBaseObject GetSatTrafficStreamSequenceStatisticRx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamSequenceStatisticRx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamSequenceStatisticRx),
                m_filterer.FilterForPortNumberAndStreamNumber, portNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Port-and-service form of the sequence statistic, through
        /// FilterSatForPortNumberAndServiceNumber.
        /// </summary>
        public override IBaseObject GetSatTrafficStreamSequenceStatisticRx(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamSequenceStatisticRx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamSequenceStatisticRx),
                m_filterer.FilterSatForPortNumberAndServiceNumber, portNumber, serviceNumber) as IBaseObject;
        }

        /// <summary>
        /// SAT throughput statistic by port and service.
        /// </summary>
        public override IBaseObject GetSatTrafficStreamThroughputStatisticRx(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamThroughputStatisticRx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamThroughputStatisticRx),
                m_filterer.FilterSatForPortNumberAndServiceNumber, portNumber, serviceNumber) as IBaseObject;
        }


        /// <summary>
        /// Traffic stream injection by port and service. GetTrafficStreamInjection(port, service)
        /// makes the identical request.
        /// </summary>
        public override IBaseObject GetSatTrafficStreamInjection(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection),
                m_filterer.FilterSatForPortNumberAndServiceNumber, portNumber, serviceNumber) as IBaseObject;
        }

        /// <summary>
        /// MAC-level traffic stream injection by port and service, through the SAT filter.
        /// </summary>
        public override IBaseObject GetSatTrafficStreamMacInjection(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamMacInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamMacInjection),
                m_filterer.FilterSatForPortNumberAndServiceNumber, portNumber, serviceNumber) as IBaseObject;
        }


        /// <summary>
        /// Threshold injection by port and service uses the SAT filter. The port-and-stream
        /// overload below uses the general one.
        /// </summary>
        public override IBaseObject GetTrafficStreamThresholdInjection(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamThresholdInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamThresholdInjection),
                m_filterer.FilterSatForPortNumberAndServiceNumber, portNumber, serviceNumber) as IBaseObject;
        }

        /// <summary>
        /// Same interface, wrapper, filter and key order as GetSatTrafficStreamInjection, so both
        /// methods yield the same selection.
        /// </summary>
        public override IBaseObject GetTrafficStreamInjection(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection),
                m_filterer.FilterSatForPortNumberAndServiceNumber, portNumber, serviceNumber) as IBaseObject;
        }

        /// <summary>
        /// Port-and-stream form of threshold injection, using FilterForPortNumberAndStreamNumber.
        /// </summary>
        public override IBaseObject GetTrafficStreamThresholdInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamThresholdInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamThresholdInjection),
                m_filterer.FilterForPortNumberAndStreamNumber, portNumber, streamNumber) as IBaseObject;
        }

        #endregion Interface Factory methods

        #region Interface Wrapper methods

        /// <summary>
        /// Shelf manager configuration by test number only.
        /// </summary>
        public override IBaseObject GetShelfManagerConfiguration(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IShelfManagerConfiguration), typeof(Ralsanex.Protocol.ShelfManager.Instrument.ShelfManagerConfiguration),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// Simplified test setup result by test number. Its wrapper sits in the TestManager
        /// namespace, outside the Ethernet sub-namespace used by SimplifiedTestConfiguration.
        /// </summary>
        public override IBaseObject GetSimplifiedTestSetupResult(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ISimplifiedTestSetupResult),
                typeof(Ralsanex.Protocol.TestManager.Instrument.SimplifiedTestSetupResult),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// Software option configuration is unfiltered. Its wrapper comes from the ModuleInventory
        /// namespace.
        /// </summary>
        public override IBaseObject GetSoftwareOptionConfiguration()
        {
            return GetInstanceWithoutFiltering(typeof(ISoftwareOptionConfiguration), typeof(Ralsanex.Protocol.ModuleInventory.Instrument.SoftwareOptionConfiguration))
                as IBaseObject;
        }


        /// <summary>
        /// Software option statistic, also unfiltered.
        /// </summary>
        public override IBaseObject GetSoftwareOptionStatistic()
        {
            return GetInstanceWithoutFiltering(typeof(ISoftwareOptionStatistic), typeof(Ralsanex.Protocol.ModuleInventory.Instrument.SoftwareOptionStatistic))
                as IBaseObject;
        }


        /// <summary>
        /// Stream controller injection by test number. A test-and-stream overload follows further
        /// down.
        /// </summary>
        public override IBaseObject GetStreamControllerInjection(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IStreamControllerInjection), typeof(Ralsanex.Protocol.Stream.Instrument.StreamControllerInjection),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// Stream controller transmit statistic by test number.
        /// </summary>
        public override IBaseObject GetStreamControllerStatisticTx(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IStreamControllerStatisticTx), typeof(Ralsanex.Protocol.Stream.Instrument.StreamControllerStatisticTx),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Stream controller threshold statistic by test number only.
        /// </summary>
        public override IBaseObject GetStreamControllerThresholdStatistic(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IStreamControllerThresholdStatistic), typeof(Ralsanex.Protocol.Stream.Instrument.StreamControllerThresholdStatistic),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// Receive statistic by test and stream: the test number first, the stream number second.
        /// </summary>
        public override IBaseObject GetStreamControllerStatisticRx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IStreamControllerStatisticRx), typeof(Ralsanex.Protocol.Stream.Instrument.StreamControllerStatisticRx),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Test-and-stream form of stream controller injection.
        /// </summary>
        public override IBaseObject GetStreamControllerInjection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IStreamControllerInjection), typeof(Ralsanex.Protocol.Stream.Instrument.StreamControllerInjection),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Test-and-stream form of the transmit statistic.
        /// </summary>
        public override IBaseObject GetStreamControllerStatisticTx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IStreamControllerStatisticTx), typeof(Ralsanex.Protocol.Stream.Instrument.StreamControllerStatisticTx),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Test-only form of the stream controller receive statistic.
        /// </summary>
        public override IBaseObject GetStreamControllerStatisticRx(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IStreamControllerStatisticRx), typeof(Ralsanex.Protocol.Stream.Instrument.StreamControllerStatisticRx),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Threshold injection by test and stream.
        /// </summary>
        public override IBaseObject GetStreamControllerThresholdInjection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IStreamControllerThresholdInjection), typeof(Ralsanex.Protocol.Stream.Instrument.StreamControllerThresholdInjection),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Threshold injection by test only.
        /// </summary>
        public override IBaseObject GetStreamControllerThresholdInjection(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IStreamControllerThresholdInjection), typeof(Ralsanex.Protocol.Stream.Instrument.StreamControllerThresholdInjection),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// Test configuration by test number. CreateWrapperForInterop builds no wrapper for this
        /// interface itself.
        /// </summary>
        public override IBaseObject GetTestConfiguration(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ITestConfiguration), typeof(Ralsanex.Protocol.TestCaseHandler.Instrument.TestConfiguration),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// Test injection by test number. Its wrapper type is the one CreateWrapperForInterop
        /// builds for ITestInjection.
        /// </summary>
        public override IBaseObject GetTestInjection(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ITestInjection), typeof(Ralsanex.Protocol.TestCaseHandler.Instrument.TestInjection),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// Test statistic by test number.
        /// </summary>
        public override IBaseObject GetTestStatistic(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ITestStatistic), typeof(Ralsanex.Protocol.TestCaseHandler.Instrument.TestStatistic),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// Test condition statistic by test number.
        /// </summary>
        public override IBaseObject GetTestConditionStatistic(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ITestConditionStatistic), typeof(Ralsanex.Protocol.TestCaseHandler.Instrument.TestConditionStatistic),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// Test timer injection by test number; its wrapper lives in the TestTimer namespace.
        /// </summary>
        public override IBaseObject GetTestTimerInjection(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ITestTimerInjection), typeof(Ralsanex.Protocol.TestTimer.Instrument.TestTimerInjection),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// The test logger can be requested without a filter or by test number.
        /// </summary>
        public override IBaseObject GetTestLogger()
        {
            return GetInstanceWithoutFiltering(typeof(ITestLogger), typeof(Ralsanex.Protocol.TestCaseHandler.Instrument.TestLogger))
                as IBaseObject;
        }

        /// <summary>
        /// Test-number form of the test logger.
        /// </summary>
        public override IBaseObject GetTestLogger(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ITestLogger), typeof(Ralsanex.Protocol.TestCaseHandler.Instrument.TestLogger),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// Trace-route injection by test number; its wrapper sits in the Ping namespace.
        /// </summary>
        public override IBaseObject GetTraceRouteInjection(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ITraceRouteInjection), typeof(Ralsanex.Protocol.Ping.Instrument.TraceRouteInjection),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// Trace-route statistic by test number.
        /// </summary>
        public override IBaseObject GetTraceRouteStatistic(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ITraceRouteStatistic), typeof(Ralsanex.Protocol.Ping.Instrument.TraceRouteStatistic),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// IPv4 traffic stream injection by test number. Port-and-service, test-and-stream and
        /// port-and-stream forms appear further down.
        /// </summary>
        public override IBaseObject GetTrafficStreamIpv4Injection(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ITrafficStreamIpv4Injection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamIpv4Injection),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// MAC traffic stream injection by test number.
        /// </summary>
        public override IBaseObject GetTrafficStreamMacInjection(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ITrafficStreamMacInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamMacInjection),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// MAC traffic stream transmit statistic by test number.
        /// </summary>
        public override IBaseObject GetTrafficStreamMacStatisticTx(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ITrafficStreamMacStatisticTx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamMacStatisticTx),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// UDP traffic stream injection by test number.
        /// </summary>
        public override IBaseObject GetTrafficStreamUdpInjection(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ITrafficStreamUdpInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamUdpInjection),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Traffic stream injection by test number.
        /// </summary>
        public override IBaseObject GetTrafficStreamInjection(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ITrafficStreamInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// IPv6 transmit statistic by test and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamIpv6StatisticTx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamIpv6StatisticTx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamIpv6StatisticTx),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Port-and-stream form, through the general port-and-stream filter.
        /// </summary>
        public override IBaseObject GetTrafficStreamIpv6StatisticTx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamIpv6StatisticTx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamIpv6StatisticTx),
                m_filterer.FilterForPortNumberAndStreamNumber, portNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Port-and-service form, through the SAT filter; this is chosen over the port-and-stream
        /// form by the type of the second argument.
        /// </summary>
        public override IBaseObject GetTrafficStreamIpv6StatisticTx(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamIpv6StatisticTx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamIpv6StatisticTx),
                m_filterer.FilterSatForPortNumberAndServiceNumber, portNumber, serviceNumber) as IBaseObject;
        }


        /// <summary>
        /// Traffic stream injection by test and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamInjection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Traffic stream injection by port and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection),
                m_filterer.FilterForPortNumberAndStreamNumber, portNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// UDP injection by test and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamUdpInjection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamUdpInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamUdpInjection),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// UDP injection by port and stream, using FilterForPortNumberAndStreamNumber.
        /// </summary>
        public override IBaseObject GetTrafficStreamUdpInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamUdpInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamUdpInjection),
                m_filterer.FilterForPortNumberAndStreamNumber, portNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// UDP injection by port and service, using the SAT port-and-service filter.
        /// </summary>
        public override IBaseObject GetTrafficStreamUdpInjection(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamUdpInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamUdpInjection),
                m_filterer.FilterSatForPortNumberAndServiceNumber, portNumber, serviceNumber) as IBaseObject;
        }


        /// <summary>
        /// Receive-side traffic stream injection by test number.
        /// </summary>
        public override IBaseObject GetTrafficStreamInjectionRx(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ITrafficStreamInjectionRx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjectionRx),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Receive-side injection by test and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamInjectionRx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamInjectionRx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjectionRx),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }


        /// <summary>
        /// IPv4 injection by port and service, through the SAT filter.
        /// </summary>
        public override IBaseObject GetTrafficStreamIpv4Injection(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamIpv4Injection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamIpv4Injection),
                m_filterer.FilterSatForPortNumberAndServiceNumber, portNumber, serviceNumber) as IBaseObject;
        }

        /// <summary>
        /// IPv4 injection by test and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamIpv4Injection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamIpv4Injection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamIpv4Injection),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// IPv4 injection by port and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamIpv4Injection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamIpv4Injection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamIpv4Injection),
                m_filterer.FilterForPortNumberAndStreamNumber, portNumber, streamNumber) as IBaseObject;
        }


        /// <summary>
        /// Jitter statistic by test and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamJitterStatisticRx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamJitterStatisticRx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamJitterStatisticRx),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Jitter statistic by port and stream, using the general filter rather than the SAT one
        /// used by GetSatTrafficStreamJitterStatisticRx.
        /// </summary>
        public override IBaseObject GetTrafficStreamJitterStatisticRx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamJitterStatisticRx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamJitterStatisticRx),
                m_filterer.FilterForPortNumberAndStreamNumber, portNumber, streamNumber) as IBaseObject;
        }


        /// <summary>
        /// Latency statistic by port and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamLatencyStatisticRx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamLatencyStatisticRx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamLatencyStatisticRx),
                m_filterer.FilterForPortNumberAndStreamNumber, portNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Stream-only latency lookup through FilterForStreamNumber, the only use of that filter in
        /// this factory.
        /// </summary>
        public override IBaseObject GetTrafficStreamLatencyStatisticRx(FilterStreamNumber streamNumber)
        {
            return GetInstanceForSingleIndex(typeof(ITrafficStreamLatencyStatisticRx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamLatencyStatisticRx),
                m_filterer.FilterForStreamNumber, streamNumber) as IBaseObject;
        }


        /// <summary>
        /// MAC transmit statistic by test and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamMacStatisticTx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamMacStatisticTx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamMacStatisticTx),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// MAC transmit statistic by port and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamMacStatisticTx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamMacStatisticTx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamMacStatisticTx),
                m_filterer.FilterForPortNumberAndStreamNumber, portNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// MAC transmit statistic by port and service, through the SAT filter.
        /// </summary>
        public override IBaseObject GetTrafficStreamMacStatisticTx(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamMacStatisticTx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamMacStatisticTx),
                m_filterer.FilterSatForPortNumberAndServiceNumber, portNumber, serviceNumber) as IBaseObject;
        }


        /// <summary>
        /// MAC injection by test and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamMacInjection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamMacInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamMacInjection),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// MAC injection by port and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamMacInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamMacInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamMacInjection),
                m_filterer.FilterForPortNumberAndStreamNumber, portNumber, streamNumber) as IBaseObject;
        }


        /// <summary>
        /// Payload injection by test and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamPayloadInjection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamPayloadInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamPayloadInjection),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Traffic stream transmit statistic by test and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamStatisticTx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamStatisticTx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamStatisticTx),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Traffic stream threshold injection by test number only.
        /// </summary>
        public override IBaseObject GetTrafficStreamThresholdInjection(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ITrafficStreamThresholdInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamThresholdInjection),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Stream threshold injection by test number. It uses a different interface and wrapper
        /// from traffic stream threshold injection.
        /// </summary>
        public override IBaseObject GetStreamThresholdInjection(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IStreamThresholdInjection), typeof(Ralsanex.Protocol.Stream.Instrument.StreamThresholdInjection),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Payload injection by test number only.
        /// </summary>
        public override IBaseObject GetTrafficStreamPayloadInjection(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ITrafficStreamPayloadInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamPayloadInjection),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Traffic stream threshold injection by test and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamThresholdInjection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamThresholdInjection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamThresholdInjection),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Stream threshold injection by test and stream.
        /// </summary>
        public override IBaseObject GetStreamThresholdInjection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IStreamThresholdInjection), typeof(Ralsanex.Protocol.Stream.Instrument.StreamThresholdInjection),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Only forwards to the inherited implementation, so the result for a port and stream is
        /// whatever InterfaceFactory returns. No local filter is involved.
        /// </summary>
        public override IBaseObject GetTrafficStreamStatisticRx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return base.GetTrafficStreamStatisticRx(portNumber, streamNumber);
        }

        /// <summary>
        /// Stream-only receive statistic, forwarded unchanged to the base class.
        /// </summary>
        public override IBaseObject GetTrafficStreamStatisticRx(FilterStreamNumber streamNumber)
        {
            return base.GetTrafficStreamStatisticRx(streamNumber);
        }

        /// <summary>
        /// Test-only receive statistic, also forwarded to the base class.
        /// </summary>
        public override IBaseObject GetTrafficStreamStatisticRx(FilterTestNumber testNumber)
        {
            return base.GetTrafficStreamStatisticRx(testNumber);
        }

        /// <summary>
        /// Unlike the three overloads above, the test-and-stream form is resolved here with
        /// FilterForTestNumberAndStreamNumber.
        /// </summary>
        public override IBaseObject GetTrafficStreamStatisticRx(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamStatisticRx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamStatisticRx),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }


        /// <summary>
        /// The port form of the multi-stream receive statistic is forwarded to the base class.
        /// </summary>
        public override IBaseObject GetMultiStreamStatisticRx(FilterPortNumber portNumber)
        {
            return base.GetMultiStreamStatisticRx(portNumber);
        }

        /// <summary>
        /// The test-number form is resolved locally through FilterForTestNumber.
        /// </summary>
        public override IBaseObject GetMultiStreamStatisticRx(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(IMultiStreamStatisticRx), typeof(Ralsanex.Protocol.Stream.Instrument.MultiStreamStatisticRx),
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }


        /// <summary>
        /// Port-and-stream summary statistic, forwarded to the base class.
        /// </summary>
        public override IBaseObject GetTrafficStreamSummaryStatistic(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return base.GetTrafficStreamSummaryStatistic(portNumber, streamNumber);
        }

        /// <summary>
        /// Stream-only summary statistic, forwarded to the base class.
        /// </summary>
        public override IBaseObject GetTrafficStreamSummaryStatistic(FilterStreamNumber streamNumber)
        {
            return base.GetTrafficStreamSummaryStatistic(streamNumber);
        }

        /// <summary>
        /// Test-only summary statistic, forwarded to the base class.
        /// </summary>
        public override IBaseObject GetTrafficStreamSummaryStatistic(FilterTestNumber testNumber)
        {
            return base.GetTrafficStreamSummaryStatistic(testNumber);
        }

        /// <summary>
        /// Only the test-and-stream summary form is resolved locally.
        /// </summary>
        public override IBaseObject GetTrafficStreamSummaryStatistic(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamSummaryStatistic), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamSummaryStatistic),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Threshold statistic by port and stream, through the general filter.
        /// </summary>
        public override IBaseObject GetTrafficStreamThresholdStatistic(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamThresholdStatistic), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamThresholdStatistic),
                m_filterer.FilterForPortNumberAndStreamNumber, portNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Threshold statistic by port and service, through the SAT filter.
        /// </summary>
        public override IBaseObject GetTrafficStreamThresholdStatistic(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamThresholdStatistic), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamThresholdStatistic),
                m_filterer.FilterSatForPortNumberAndServiceNumber, portNumber, serviceNumber) as IBaseObject;
        }

        /// <summary>
        /// Threshold statistic by test and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamThresholdStatistic(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamThresholdStatistic), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamThresholdStatistic),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }


        /// <summary>
        /// Sequence statistic by port and stream. It makes the same request as
        /// GetSatTrafficStreamSequenceStatisticRx(port, stream).
        /// </summary>
        public override IBaseObject GetTrafficStreamSequenceStatisticRx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamSequenceStatisticRx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamSequenceStatisticRx),
                m_filterer.FilterForPortNumberAndStreamNumber, portNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Stream-only threshold statistic, forwarded to the base class.
        /// </summary>
        public override IBaseObject GetTrafficStreamThresholdStatistic(FilterStreamNumber streamNumber)
        {
            return base.GetTrafficStreamThresholdStatistic(streamNumber);
        }

        /// <summary>
        /// Test-only threshold statistic, forwarded to the base class.
        /// </summary>
        public override IBaseObject GetTrafficStreamThresholdStatistic(FilterTestNumber testNumber)
        {
            return base.GetTrafficStreamThresholdStatistic(testNumber);
        }


        /// <summary>
        /// Throughput statistic by port and stream, through the general filter.
        /// </summary>
        public override IBaseObject GetTrafficStreamThroughputStatisticRx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamThroughputStatisticRx), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamThroughputStatisticRx),
                m_filterer.FilterForPortNumberAndStreamNumber, portNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Stream threshold statistic by test and stream, resolved locally.
        /// </summary>
        public override IBaseObject GetStreamThresholdStatistic(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(IStreamThresholdStatistic), typeof(Ralsanex.Protocol.Stream.Instrument.StreamThresholdStatistic),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// Stream-only stream threshold statistic, forwarded to the base class.
        /// </summary>
        public override IBaseObject GetStreamThresholdStatistic(FilterStreamNumber streamNumber)
        {
            return base.GetStreamThresholdStatistic(streamNumber);
        }

        /// <summary>
        /// Test-only stream threshold statistic, forwarded to the base class.
        /// </summary>
        public override IBaseObject GetStreamThresholdStatistic(FilterTestNumber testNumber)
        {
            return base.GetStreamThresholdStatistic(testNumber);
        }

        /// <summary>
        /// IPv6 injection by test and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamIpv6Injection(FilterTestNumber testNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamIpv6Injection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamIpv6Injection),
                m_filterer.FilterForTestNumberAndStreamNumber, testNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// IPv6 injection by port and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamIpv6Injection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamIpv6Injection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamIpv6Injection),
                m_filterer.FilterForPortNumberAndStreamNumber, portNumber, streamNumber) as IBaseObject;
        }

        /// <summary>
        /// IPv6 injection by port and service, through the SAT filter.
        /// </summary>
        public override IBaseObject GetTrafficStreamIpv6Injection(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamIpv6Injection), typeof(Ralsanex.Protocol.Stream.Instrument.TrafficStreamIpv6Injection),
                m_filterer.FilterSatForPortNumberAndServiceNumber, portNumber, serviceNumber) as IBaseObject;
        }


        /// <summary>
        /// Profile controller injection by port and stream; its wrapper lives in its own
        /// TrafficStreamProfileController namespace.
        /// </summary>
        public override IBaseObject GetTrafficStreamProfileControllerInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamProfileControllerInjection), typeof(Ralsanex.Protocol.TrafficStreamProfileController.Instrument.TrafficStreamProfileControllerInjection),
                m_filterer.FilterForPortNumberAndStreamNumber, portNumber, streamNumber) as IBaseObject;
        }


        /// <summary>
        /// Video profile injection by port and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamVideoProfileInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamVideoProfileInjection), typeof(Ralsanex.Protocol.TrafficStreamVideoProfile.Instrument.TrafficStreamVideoProfileInjection),
                m_filterer.FilterForPortNumberAndStreamNumber, portNumber, streamNumber) as IBaseObject;
        }


        /// <summary>
        /// Voice profile injection by port and stream.
        /// </summary>
        public override IBaseObject GetTrafficStreamVoiceProfileInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            return GetInstanceForDoubleIndex(typeof(ITrafficStreamVoiceProfileInjection), typeof(Ralsanex.Protocol.TrafficStreamVoiceProfile.Instrument.TrafficStreamVoiceProfileInjection),
                m_filterer.FilterForPortNumberAndStreamNumber, portNumber, streamNumber) as IBaseObject;
        }


        /// <summary>
        /// The WIS getters are all unfiltered: no port or test key is ever passed for them.
        /// </summary>
        public override IBaseObject GetWisStatisticRx()
        {
            return GetInstanceWithoutFiltering(typeof(IWisStatisticRx), typeof(Ralsanex.Protocol.Wis.Instrument.WisStatisticRx))
                as IBaseObject;
        }

        /// <summary>
        /// Unfiltered WIS overhead receive statistic.
        /// </summary>
        public override IBaseObject GetWisOhStatisticRx()
        {
            return GetInstanceWithoutFiltering(typeof(IWisOhStatisticRx), typeof(Ralsanex.Protocol.Wis.Instrument.WisOhStatisticRx))
                as IBaseObject;
        }


        /// <summary>
        /// Unfiltered WIS overhead injection.
        /// </summary>
        public override IBaseObject GetWisOhInjection()
        {
            return GetInstanceWithoutFiltering(typeof(IWisOhInjection), typeof(Ralsanex.Protocol.Wis.Instrument.WisOhInjection))
                as IBaseObject;
        }


        /// <summary>
        /// Unfiltered WIS injection.
        /// </summary>
        public override IBaseObject GetWisInjection()
        {
            return GetInstanceWithoutFiltering(typeof(IWisInjection), typeof(Ralsanex.Protocol.Wis.Instrument.WisInjection))
                as IBaseObject;
        }


        /// <summary>
        /// Unfiltered WIS receive-side injection.
        /// </summary>
        public override IBaseObject GetWisInjectionRx()
        {
            return GetInstanceWithoutFiltering(typeof(IWisInjectionRx), typeof(Ralsanex.Protocol.Wis.Instrument.WisInjectionRx))
                as IBaseObject;
        }


        /// <summary>
        /// Test state by test number.
        /// </summary>
        public override IBaseObject GetTestState(FilterTestNumber testNumber)
        {
            return GetInstanceForSingleIndex(typeof(ITestState), typeof(Ralsanex.Protocol.TestCaseHandler.Instrument.TestState), 
                m_filterer.FilterForTestNumber, testNumber) as IBaseObject;
        }

        /// <summary>
        /// Third-party RSC statistic without a filter.
        /// </summary>
        public override IBaseObject GetRscThirdPartyStatistic()
        {
            return GetInstanceWithoutFiltering(typeof(IRscThirdPartyStatistic), typeof(Ralsanex.Protocol.RscThirdParty.Instrument.RscThirdPartyStatistic))
                as IBaseObject;
        }

        /// <summary>
        /// Port form of the third-party RSC statistic, through FilterForPortNumber.
        /// </summary>
        public override IBaseObject GetRscThirdPartyStatistic(FilterPortNumber portNumber)
        {
            return GetInstanceForSingleIndex(typeof(IRscThirdPartyStatistic), typeof(Ralsanex.Protocol.RscThirdParty.Instrument.RscThirdPartyStatistic),
                m_filterer.FilterForPortNumber, portNumber) as IBaseObject;
        }

        #endregion Interface Wrapper methods

        /// <summary>
        /// Turns a raw interop object into its wrapper. IsCreated is asked first, and localInstance
        /// is passed by ref so IsCreated can fill it. A new wrapper is built only when IsCreated
        /// returns false, is stored in m_nativeWrappers, and is then returned. An object that
        /// matches none of the listed interfaces, or matches a branch that builds nothing, gives
        /// null unless IsCreated supplied an instance.
        /// </summary>
        internal override BaseObject CreateWrapperForInterop(object interopInstance)
        {
            #region please only edit this part:

            // Starts as null so that an unmatched interop object falls through to a null return.
            BaseObject localInstance = null;

            // When IsCreated returns true, nothing below runs and whatever it placed in
            // localInstance is returned unchanged.
            if (IsCreated(interopInstance, ref localInstance) == false)
            {
                // The checks run top to bottom and the first matching interface wins. An object
                // that implements several listed interfaces gets the wrapper of the earliest one,
                // so reordering branches changes the result. A match here leaves localInstance
                // null.
                if (interopInstance is ITestConfiguration)
                {
                }
                else if (interopInstance is ITestInjection)
                {
                    // Each wrapper is built by passing the interop object, cast to its interface,
                    // to the wrapper's constructor.
                    localInstance = new Ralsanex.Protocol.TestCaseHandler.Instrument.TestInjection((ITestInjection)interopInstance);
                }
                else if (interopInstance is IAlarmSummary)
                {
                    // Alarm summary wrapper, built from the IAlarmSummary view of the object.
                    localInstance = new Ralsanex.Protocol.TestCaseHandler.Instrument.AlarmSummary((IAlarmSummary)interopInstance);
                }
                else if (interopInstance is ISoftwareOptionConfiguration)
                {
                    // Software option configuration wrapper.
                    localInstance = new Ralsanex.Protocol.ModuleInventory.Instrument.SoftwareOptionConfiguration((ISoftwareOptionConfiguration)interopInstance);
                }
                else if (interopInstance is ISoftwareOptionStatistic)
                {
                    // Software option statistic wrapper.
                    localInstance = new Ralsanex.Protocol.ModuleInventory.Instrument.SoftwareOptionStatistic((ISoftwareOptionStatistic)interopInstance);
                }
                else if (interopInstance is IModuleInventory)
                {
                    // Module inventory wrapper.
                    localInstance = new Ralsanex.Protocol.ModuleInventory.Instrument.ModuleInventory((IModuleInventory)interopInstance);
                }
                else if (interopInstance is ITestPreferencesEthernet)
                {
                }
                else if (interopInstance is ITrafficStreamThresholdInjection)
                {
                    // Threshold injection is tested before ITrafficStreamInjection, so an object
                    // implementing both is wrapped as threshold injection.
                    localInstance = new Ralsanex.Protocol.Stream.Instrument.TrafficStreamThresholdInjection((ITrafficStreamThresholdInjection)interopInstance);
                }
                else if (interopInstance is ITrafficStreamThresholdStatistic)
                {
                    // Threshold statistic is tested before ITrafficStreamStatisticRx, which comes
                    // next.
                    localInstance = new Ralsanex.Protocol.Stream.Instrument.TrafficStreamThresholdStatistic((ITrafficStreamThresholdStatistic)interopInstance);
                }
                else if (interopInstance is ITrafficStreamStatisticRx)
                {
                    // Receive statistic wrapper.
                    localInstance = new Ralsanex.Protocol.Stream.Instrument.TrafficStreamStatisticRx((ITrafficStreamStatisticRx)interopInstance);
                }
                else if (interopInstance is ITrafficStreamInjectionRx)
                {
                    // Receive-side injection wrapper, tested before plain ITrafficStreamInjection.
                    localInstance = new Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjectionRx((ITrafficStreamInjectionRx)interopInstance);
                }
                else if (interopInstance is IStreamControllerThresholdStatistic)
                {
                    // Stream controller threshold statistic wrapper.
                    localInstance = new Ralsanex.Protocol.Stream.Instrument.StreamControllerThresholdStatistic((IStreamControllerThresholdStatistic)interopInstance);
                }
                else if (interopInstance is ITrafficStreamInjection)
                {
                    // Plain traffic stream injection wrapper. It is reached only if none of the
                    // earlier stream interfaces matched.
                    localInstance = new Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection((ITrafficStreamInjection)interopInstance);
                }
                else if (interopInstance is ITrafficStreamMacInjection)
                {
                    // MAC injection wrapper; it comes after plain injection in the chain.
                    localInstance = new Ralsanex.Protocol.Stream.Instrument.TrafficStreamMacInjection((ITrafficStreamMacInjection)interopInstance);
                }
                else if (interopInstance is ITrafficStreamIpv4Injection)
                {
                    // IPv4 injection wrapper.
                    localInstance = new Ralsanex.Protocol.Stream.Instrument.TrafficStreamIpv4Injection((ITrafficStreamIpv4Injection)interopInstance);
                }
                else if (interopInstance is ITrafficStreamUdpInjection)
                {
                    // UDP injection wrapper.
                    localInstance = new Ralsanex.Protocol.Stream.Instrument.TrafficStreamUdpInjection((ITrafficStreamUdpInjection)interopInstance);
                }
                else if (interopInstance is ITrafficStreamPayloadInjection)
                {
                    // Payload injection wrapper.
                    localInstance = new Ralsanex.Protocol.Stream.Instrument.TrafficStreamPayloadInjection((ITrafficStreamPayloadInjection)interopInstance);
                }
                else if (interopInstance is ITrafficStreamMacStatisticTx)
                {
                    // MAC transmit statistic wrapper.
                    localInstance = new Ralsanex.Protocol.Stream.Instrument.TrafficStreamMacStatisticTx((ITrafficStreamMacStatisticTx)interopInstance);
                }
                else if (interopInstance is IStreamControllerInjection)
                {
                    // Stream controller injection wrapper.
                    localInstance = new Ralsanex.Protocol.Stream.Instrument.StreamControllerInjection((IStreamControllerInjection)interopInstance);
                }
                else if (interopInstance is IStreamControllerStatisticTx)
                {
                    // Stream controller transmit statistic wrapper.
                    localInstance = new Ralsanex.Protocol.Stream.Instrument.StreamControllerStatisticTx((IStreamControllerStatisticTx)interopInstance);
                }
                else if (interopInstance is ISimplifiedTestConfiguration)
                {
                    // Simplified test configuration wrapper from the Ethernet sub-namespace. This
                    // is the last branch checked.
                    localInstance = new Ralsanex.Protocol.TestManager.Instrument.Ethernet.SimplifiedTestConfiguration((ISimplifiedTestConfiguration)interopInstance);
                }

                // Only a wrapper built in this call is recorded. Unmatched objects and those that
                // matched a branch building nothing are not stored.
                if (localInstance != null)
                {
                    // Records the interop object as the key and its wrapper as the value in
                    // m_nativeWrappers.
                    m_nativeWrappers.Add(interopInstance, localInstance);
                }
            }

            #endregion please only edit this part:

            // Returns either the wrapper built above, the instance IsCreated supplied, or null.
            return localInstance;
        }

        /// <summary>
        /// The empty body does not call base.CreateObjects, so for this factory the call creates
        /// nothing.
        /// </summary>
        protected override void CreateObjects()
        {
        }
    }
}
