/*
 * Declares what a factory must provide: a ProtocolInstrument reference plus one accessor for each
 * instrument object kind, grouped into nested regions by application area. Each accessor takes
 * zero or more strongly typed filter values, such as port, test, stream, ODU layer, path layer,
 * frame size or service, and returns an IBaseObject, or an IList<String> for the Datapath family.
 * Overloads of one accessor differ only in the filter types they take, so the compiler picks the
 * variant from the argument types at each call site. Many object kinds come in three parallel
 * forms: a plain Get, a GetQuery that also returns IBaseObject, and a GetDatapath that returns
 * strings, usually with matching filter overloads. The interface states no order in which the
 * accessors must be called.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Design.Instrument
{
    /// <summary>
    /// Interface from Protocol project for proxy class generation.
    /// </summary>
    public interface IInterfaceFactory
    {
        /// <summary>
        /// Provide reference to instrument.
        /// </summary>
        ProtocolInstrument Instrument { get; }

        #region Interop Functions

        #region Terabit Apps
        #region AlarmSummary
        /// <summary>
        /// Parameterless overload, so a call written as GetAlarmSummary() binds here. Every
        /// interface member is required, so an implementing class must supply both this and the
        /// test-number form below, or it will not compile.
        /// </summary>
        IBaseObject GetAlarmSummary();
        /// <summary>
        /// The AlarmSummary group has only this FilterTestNumber variant beside the parameterless
        /// one. No port-number overload is declared, so port-scoped alarm summaries cannot be
        /// requested through this accessor.
        /// </summary>
        IBaseObject GetAlarmSummary( FilterTestNumber testNumber );
        #endregion
        #region BackplaneSynchronizationStatisticTx
        /// <summary>
        /// BackplaneSynchronizationStatisticTx and the configuration accessor below are
        /// parameterless only, so their signatures carry no port, test or stream selection. Adding
        /// a filtered overload later would force every implementer to add it too.
        /// </summary>
        IBaseObject GetBackplaneSynchronizationStatisticTx();
        #endregion
        #region BackplaneSynchronizationConfigurationTx
        /// <summary>
        /// Parameterless, like the statistic accessor above. These two are the only backplane
        /// synchronization members in the contract, and neither has a Query or Datapath form.
        /// </summary>
        IBaseObject GetBackplaneSynchronizationConfigurationTx();
        #endregion
        #region CableTestConfiguration
        /// <summary>
        /// First of three CableTestConfiguration overloads, keyed by test number, port number or
        /// nothing. They are told apart purely by parameter type, so their declaration order has no
        /// effect on which one a call reaches.
        /// </summary>
        IBaseObject GetCableTestConfiguration( FilterTestNumber testNumber );
        /// <summary>
        /// Port-number form of the cable test configuration. The same test, port and none trio
        /// recurs in CableTestStatistic and CableTestThresholdInjection, so a caller holding one
        /// FilterPortNumber can reach all three kinds.
        /// </summary>
        IBaseObject GetCableTestConfiguration( FilterPortNumber portNumber );
        /// <summary>
        /// Here the parameterless overload is declared last, while other regions put it first or in
        /// the middle. Position inside the interface affects neither binding nor what implementers
        /// must write.
        /// </summary>
        IBaseObject GetCableTestConfiguration();
        #endregion
        #region CableTestPairStatistic
        /// <summary>
        /// CableTestPairStatistic adds a FilterPairId dimension to the cable test filters. One
        /// overload takes a pair id alone, one takes port then pair id, and the others take a test
        /// number or nothing.
        /// </summary>
        IBaseObject GetCableTestPairStatistic( FilterTestNumber testNumber );
        /// <summary>
        /// The pair-only overload accepts a FilterPairId with no port. Because FilterPairId is a
        /// type of its own, this one-argument overload can coexist with the test-number one above
        /// without ambiguity.
        /// </summary>
        IBaseObject GetCableTestPairStatistic( FilterPairId pairId );
        /// <summary>
        /// Arguments must come as port then pair id to match this signature, because no overload
        /// takes them the other way round. Named arguments portNumber and pairId can make the
        /// intent explicit at the call site.
        /// </summary>
        IBaseObject GetCableTestPairStatistic( FilterPortNumber portNumber, FilterPairId pairId );
        /// <summary>
        /// Parameterless member of the four CableTestPairStatistic overloads. Together they cover
        /// test, pair, port plus pair, and no filter, but no port-only form is declared for the
        /// pair statistic.
        /// </summary>
        IBaseObject GetCableTestPairStatistic();
        #endregion
        #region CableTestStatistic
        /// <summary>
        /// CableTestStatistic repeats the test, port and none trio of CableTestConfiguration,
        /// without the pair id that the pair-level accessors accept.
        /// </summary>
        IBaseObject GetCableTestStatistic( FilterTestNumber testNumber );
        IBaseObject GetCableTestStatistic( FilterPortNumber portNumber );
        /// <summary>
        /// With this parameterless form, every one of the three CableTestStatistic overloads
        /// returns IBaseObject. No Query or Datapath variant exists for any cable test kind.
        /// </summary>
        IBaseObject GetCableTestStatistic();
        #endregion
        #region CableTestThresholdInjection
        /// <summary>
        /// CableTestThresholdInjection uses the same three-way overload set as the other cable test
        /// accessors. Keeping these shapes aligned lets generic calling code pass one filter value
        /// to configuration, statistic and threshold injection alike.
        /// </summary>
        IBaseObject GetCableTestThresholdInjection( FilterTestNumber testNumber );
        IBaseObject GetCableTestThresholdInjection( FilterPortNumber portNumber );
        IBaseObject GetCableTestThresholdInjection();
        #endregion
        #region CableTestPairThresholdStatistic
        /// <summary>
        /// Mirrors CableTestPairStatistic overload for overload, including the port-then-pair order
        /// of the two-argument form. A change to one of these pair-level sets usually needs the
        /// same change in the other so callers stay symmetric.
        /// </summary>
        IBaseObject GetCableTestPairThresholdStatistic( FilterTestNumber testNumber );
        IBaseObject GetCableTestPairThresholdStatistic( FilterPairId pairId );
        /// <summary>
        /// Two-argument form with FilterPortNumber first and FilterPairId second, matching the
        /// order used in CableTestPairStatistic.
        /// </summary>
        IBaseObject GetCableTestPairThresholdStatistic( FilterPortNumber portNumber, FilterPairId pairId );
        /// <summary>
        /// Parameterless end of the pair threshold statistic group. Like its pair statistic
        /// sibling, it has no port-only overload.
        /// </summary>
        IBaseObject GetCableTestPairThresholdStatistic();
        #endregion
        #region Ds1ConfigurationRx
        /// <summary>
        /// The Ds1 accessors first appear with only a FilterPortNumber. Their parameterless
        /// counterparts are declared further down under regions of the same names, which C# allows
        /// because regions are only editor markers with no effect on compilation.
        /// </summary>
        IBaseObject GetDs1ConfigurationRx( FilterPortNumber portNumber );
        #endregion
        #region Ds1ConfigurationTx
        /// <summary>
        /// Port-filtered Ds1ConfigurationTx. Its parameterless twin sits in the second block of Ds1
        /// regions below, and the two form one overload group.
        /// </summary>
        IBaseObject GetDs1ConfigurationTx( FilterPortNumber portNumber );
        #endregion
        #region Ds1FdlStatisticRx
        /// <summary>
        /// No Ds1 accessor in this interface takes a FilterTestNumber. Each is either port-filtered
        /// or parameterless, so test-scoped selection is not expressible for Ds1.
        /// </summary>
        IBaseObject GetDs1FdlStatisticRx( FilterPortNumber portNumber );
        #endregion
        #region Ds1FdlStatisticTx
        /// <summary>
        /// Port-filtered Ds1FdlStatisticTx. It pairs with Ds1FdlStatisticRx above, and both
        /// reappear later without a filter.
        /// </summary>
        IBaseObject GetDs1FdlStatisticTx( FilterPortNumber portNumber );
        #endregion
        #region Ds1FdlInjection
        /// <summary>
        /// Port form of Ds1FdlInjection. Its signature matches the other Ds1 members, so a single
        /// FilterPortNumber serves configuration, statistics and injection across the layer.
        /// </summary>
        IBaseObject GetDs1FdlInjection( FilterPortNumber portNumber );
        #endregion
        #region Ds1Injection
        /// <summary>
        /// Ds1Injection and Ds1InjectionRx, next, are separate method names, so each needs its own
        /// implementation even though both take a FilterPortNumber.
        /// </summary>
        IBaseObject GetDs1Injection( FilterPortNumber portNumber );
        #endregion
        #region Ds1InjectionRx
        /// <summary>
        /// Port-filtered Ds1InjectionRx. Its parameterless overload is declared in the second Ds1
        /// block.
        /// </summary>
        IBaseObject GetDs1InjectionRx( FilterPortNumber portNumber );
        #endregion
        #region Ds1StatisticRx
        /// <summary>
        /// Port-filtered Ds1StatisticRx, returning IBaseObject. No Datapath or Query form exists
        /// for any Ds1 kind.
        /// </summary>
        IBaseObject GetDs1StatisticRx( FilterPortNumber portNumber );
        #endregion
        #region Ds1LoopcodeInjectionRx
        /// <summary>
        /// Ds1LoopcodeInjectionRx and the two loopcode statistic accessors after it follow the same
        /// port-then-parameterless split as the rest of Ds1.
        /// </summary>
        IBaseObject GetDs1LoopcodeInjectionRx( FilterPortNumber portNumber );
        #endregion
        #region Ds1LoopcodeStatisticRx
        /// <summary>
        /// Port form of the loopcode Rx statistic. The matching parameterless overload is declared
        /// below.
        /// </summary>
        IBaseObject GetDs1LoopcodeStatisticRx( FilterPortNumber portNumber );
        #endregion
        #region Ds1LoopcodeStatisticTx
        /// <summary>
        /// Port form of the loopcode Tx statistic, the last port-filtered Ds1 member before the
        /// parameterless ones begin.
        /// </summary>
        IBaseObject GetDs1LoopcodeStatisticTx( FilterPortNumber portNumber );
        #endregion
        #region Ds1SignalAutoDetectStatisticRx
        /// <summary>
        /// Ds1SignalAutoDetectStatisticRx is declared only without parameters. Unlike the other Ds1
        /// accessors, it has no port-filtered overload.
        /// </summary>
        IBaseObject GetDs1SignalAutoDetectStatisticRx();
        #endregion
        #region Ds1ConfigurationRx
        /// <summary>
        /// The parameterless Ds1 overloads start here. Each one pairs with the port-filtered method
        /// of the same name above, so renaming one without the other would split what callers see
        /// as a single overload group.
        /// </summary>
        IBaseObject GetDs1ConfigurationRx();
        #endregion
        #region Ds1ConfigurationTx
        /// <summary>
        /// Parameterless Ds1ConfigurationTx. A call with no arguments binds here, and a call with a
        /// FilterPortNumber binds to the declaration further up.
        /// </summary>
        IBaseObject GetDs1ConfigurationTx();
        #endregion
        #region Ds1FdlStatisticRx
        /// <summary>
        /// Parameterless Ds1FdlStatisticRx. Because the two overloads differ in arity, they can
        /// never be ambiguous with each other.
        /// </summary>
        IBaseObject GetDs1FdlStatisticRx();
        #endregion
        #region Ds1FdlStatisticTx
        /// <summary>
        /// Parameterless Ds1FdlStatisticTx, completing its overload pair.
        /// </summary>
        IBaseObject GetDs1FdlStatisticTx();
        #endregion
        #region Ds1FdlInjection
        /// <summary>
        /// Parameterless Ds1FdlInjection. An implementer must provide both this and the port form.
        /// </summary>
        IBaseObject GetDs1FdlInjection();
        #endregion
        #region Ds1Injection
        /// <summary>
        /// Parameterless Ds1Injection, distinct from the Ds1InjectionRx overloads that follow.
        /// </summary>
        IBaseObject GetDs1Injection();
        #endregion
        #region Ds1InjectionRx
        /// <summary>
        /// Parameterless Ds1InjectionRx.
        /// </summary>
        IBaseObject GetDs1InjectionRx();
        #endregion
        #region Ds1StatisticRx
        /// <summary>
        /// Parameterless Ds1StatisticRx, the counterpart of the port-filtered declaration in the
        /// first Ds1 block.
        /// </summary>
        IBaseObject GetDs1StatisticRx();
        #endregion
        #region Ds1LoopcodeInjectionRx
        /// <summary>
        /// Parameterless loopcode Rx injection.
        /// </summary>
        IBaseObject GetDs1LoopcodeInjectionRx();
        #endregion
        #region Ds1LoopcodeStatisticRx
        /// <summary>
        /// Parameterless loopcode Rx statistic.
        /// </summary>
        IBaseObject GetDs1LoopcodeStatisticRx();
        #endregion
        #region Ds1LoopcodeStatisticTx
        /// <summary>
        /// Parameterless loopcode Tx statistic, the last Ds1 member.
        /// </summary>
        IBaseObject GetDs1LoopcodeStatisticTx();
        #endregion
        #region Ds3ConfigurationRx
        /// <summary>
        /// Ds3 uses the same layout as Ds1: port-filtered accessors first, then parameterless
        /// overloads under repeated region names. No Ds3 accessor takes a test number.
        /// </summary>
        IBaseObject GetDs3ConfigurationRx( FilterPortNumber portNumber );
        #endregion
        #region Ds3ConfigurationTx
        /// <summary>
        /// Port form of Ds3ConfigurationTx.
        /// </summary>
        IBaseObject GetDs3ConfigurationTx( FilterPortNumber portNumber );
        #endregion
        #region Ds3Injection
        /// <summary>
        /// Port form of Ds3Injection. Unlike Ds1, the Ds3 group declares no InjectionRx or FDL
        /// accessors.
        /// </summary>
        IBaseObject GetDs3Injection( FilterPortNumber portNumber );
        #endregion
        #region Ds3StatisticRx
        /// <summary>
        /// Port form of Ds3StatisticRx.
        /// </summary>
        IBaseObject GetDs3StatisticRx( FilterPortNumber portNumber );
        #endregion
        #region Ds3FeacInjection
        /// <summary>
        /// Ds3FeacInjection and Ds3FeacStatisticRx are specific to the Ds3 group, with no Ds1
        /// counterpart. Both follow the port-or-nothing overload pattern.
        /// </summary>
        IBaseObject GetDs3FeacInjection( FilterPortNumber portNumber );
        #endregion
        #region Ds3FeacStatisticRx
        /// <summary>
        /// Port form of the FEAC Rx statistic.
        /// </summary>
        IBaseObject GetDs3FeacStatisticRx( FilterPortNumber portNumber );
        #endregion
        #region Ds3ConfigurationRx
        /// <summary>
        /// Parameterless Ds3 overloads begin here and mirror, one for one, the six port-filtered
        /// methods above.
        /// </summary>
        IBaseObject GetDs3ConfigurationRx();
        #endregion
        #region Ds3ConfigurationTx
        /// <summary>
        /// Parameterless Ds3ConfigurationTx.
        /// </summary>
        IBaseObject GetDs3ConfigurationTx();
        #endregion
        #region Ds3Injection
        /// <summary>
        /// Parameterless Ds3Injection.
        /// </summary>
        IBaseObject GetDs3Injection();
        #endregion
        #region Ds3StatisticRx
        /// <summary>
        /// Parameterless Ds3StatisticRx.
        /// </summary>
        IBaseObject GetDs3StatisticRx();
        #endregion
        #region Ds3FeacInjection
        /// <summary>
        /// Parameterless Ds3FeacInjection.
        /// </summary>
        IBaseObject GetDs3FeacInjection();
        #endregion
        #region Ds3FeacStatisticRx
        /// <summary>
        /// Parameterless Ds3FeacStatisticRx.
        /// </summary>
        IBaseObject GetDs3FeacStatisticRx();
        #endregion
        #region Ds3SignalAutoDetectStatisticRx
        /// <summary>
        /// Like its Ds1 counterpart, Ds3SignalAutoDetectStatisticRx is parameterless only.
        /// </summary>
        IBaseObject GetDs3SignalAutoDetectStatisticRx();
        #endregion
        #region E1ConfigurationRx
        /// <summary>
        /// From E1 on, each overload gets its own region, with port-filtered and parameterless
        /// forms alternating instead of the grouped blocks used for Ds1 and Ds3. The resulting
        /// overload sets have the same shape.
        /// </summary>
        IBaseObject GetE1ConfigurationRx( FilterPortNumber portNumber );
        #endregion
        #region E1ConfigurationRx
        /// <summary>
        /// Parameterless E1ConfigurationRx, paired with the port overload just above.
        /// </summary>
        IBaseObject GetE1ConfigurationRx();
        #endregion
        #region E1ConfigurationTx
        /// <summary>
        /// Port form of E1ConfigurationTx.
        /// </summary>
        IBaseObject GetE1ConfigurationTx( FilterPortNumber portNumber );
        #endregion
        #region E1ConfigurationTx
        /// <summary>
        /// Parameterless E1ConfigurationTx.
        /// </summary>
        IBaseObject GetE1ConfigurationTx();
        #endregion
        #region E1Injection
        /// <summary>
        /// This parameter is named potNumber, while its siblings use portNumber. Names do not
        /// affect overload resolution, but a caller passing this argument by name must write
        /// potNumber.
        /// </summary>
        IBaseObject GetE1Injection( FilterPortNumber potNumber );
        #endregion
        #region E1Injection
        /// <summary>
        /// Parameterless E1Injection.
        /// </summary>
        IBaseObject GetE1Injection();
        #endregion
        #region E1InjectionRx
        /// <summary>
        /// E1 is the only E-level group here with an InjectionRx accessor; E2, E3 and E4 declare
        /// four accessors each without it.
        /// </summary>
        IBaseObject GetE1InjectionRx( FilterPortNumber portNumber );
        #endregion
        #region E1InjectionRx
        /// <summary>
        /// Parameterless E1InjectionRx.
        /// </summary>
        IBaseObject GetE1InjectionRx();
        #endregion
        #region E1StatisticRx
        /// <summary>
        /// Port form of E1StatisticRx.
        /// </summary>
        IBaseObject GetE1StatisticRx( FilterPortNumber portNumber );
        #endregion
        #region E1StatisticRx
        /// <summary>
        /// Parameterless E1StatisticRx, the last E1 member.
        /// </summary>
        IBaseObject GetE1StatisticRx();
        #endregion
        #region E2ConfigurationRx
        /// <summary>
        /// E2 declares ConfigurationRx, ConfigurationTx, Injection and StatisticRx, each as a port
        /// and parameterless pair, with no test-number variants.
        /// </summary>
        IBaseObject GetE2ConfigurationRx( FilterPortNumber portNumber );
        #endregion
        #region E2ConfigurationRx
        IBaseObject GetE2ConfigurationRx();
        #endregion
        #region E2ConfigurationTx
        /// <summary>
        /// Port form of E2ConfigurationTx.
        /// </summary>
        IBaseObject GetE2ConfigurationTx( FilterPortNumber portNumber );
        #endregion
        #region E2ConfigurationTx
        IBaseObject GetE2ConfigurationTx();
        #endregion
        #region E2Injection
        /// <summary>
        /// Port form of E2Injection.
        /// </summary>
        IBaseObject GetE2Injection( FilterPortNumber portNumber );
        #endregion
        #region E2Injection
        IBaseObject GetE2Injection();
        #endregion
        #region E2StatisticRx
        /// <summary>
        /// Port form of E2StatisticRx.
        /// </summary>
        IBaseObject GetE2StatisticRx( FilterPortNumber portNumber );
        #endregion
        #region E2StatisticRx
        /// <summary>
        /// Parameterless E2StatisticRx, ending the E2 group.
        /// </summary>
        IBaseObject GetE2StatisticRx();
        #endregion
        #region E3ConfigurationRx
        /// <summary>
        /// E3 repeats the E2 shape exactly: four accessors, each with a FilterPortNumber overload
        /// and a parameterless overload.
        /// </summary>
        IBaseObject GetE3ConfigurationRx( FilterPortNumber portNumber );
        #endregion
        #region E3ConfigurationRx
        IBaseObject GetE3ConfigurationRx();
        #endregion
        #region E3ConfigurationTx
        /// <summary>
        /// Port form of E3ConfigurationTx.
        /// </summary>
        IBaseObject GetE3ConfigurationTx( FilterPortNumber portNumber );
        #endregion
        #region E3ConfigurationTx
        IBaseObject GetE3ConfigurationTx();
        #endregion
        #region E3Injection
        /// <summary>
        /// Port form of E3Injection.
        /// </summary>
        IBaseObject GetE3Injection( FilterPortNumber portNumber );
        #endregion
        #region E3Injection
        IBaseObject GetE3Injection();
        #endregion
        #region E3StatisticRx
        /// <summary>
        /// Port form of E3StatisticRx.
        /// </summary>
        IBaseObject GetE3StatisticRx( FilterPortNumber portNumber );
        #endregion
        #region E3StatisticRx
        IBaseObject GetE3StatisticRx();
        #endregion
        #region E4ConfigurationRx
        /// <summary>
        /// E4 follows the E2 and E3 shape as well, so code that selects an E-level accessor by name
        /// can rely on the same two overloads existing for each of these four kinds.
        /// </summary>
        IBaseObject GetE4ConfigurationRx( FilterPortNumber portNumber );
        #endregion
        #region E4ConfigurationRx
        IBaseObject GetE4ConfigurationRx();
        #endregion
        #region E4ConfigurationTx
        /// <summary>
        /// Port form of E4ConfigurationTx.
        /// </summary>
        IBaseObject GetE4ConfigurationTx( FilterPortNumber portNumber );
        #endregion
        #region E4ConfigurationTx
        IBaseObject GetE4ConfigurationTx();
        #endregion
        #region E4Injection
        /// <summary>
        /// Port form of E4Injection.
        /// </summary>
        IBaseObject GetE4Injection( FilterPortNumber portNumber );
        #endregion
        #region E4Injection
        IBaseObject GetE4Injection();
        #endregion
        #region E4StatisticRx
        /// <summary>
        /// Port form of E4StatisticRx.
        /// </summary>
        IBaseObject GetE4StatisticRx( FilterPortNumber portNumber );
        #endregion
        #region E4StatisticRx
        /// <summary>
        /// Parameterless E4StatisticRx, the last of the E-level accessors.
        /// </summary>
        IBaseObject GetE4StatisticRx();
        #endregion
        #region ElectricalRj45ThresholdStatisticRx
        /// <summary>
        /// The ElectricalRj45 accessors switch to the port, test and none trio, unlike the
        /// port-or-nothing E-level groups above.
        /// </summary>
        IBaseObject GetElectricalRj45ThresholdStatisticRx( FilterPortNumber portNumber );
        /// <summary>
        /// Test-number form of the RJ45 threshold statistic. FilterTestNumber and FilterPortNumber
        /// are distinct types, so these one-argument overloads never conflict.
        /// </summary>
        IBaseObject GetElectricalRj45ThresholdStatisticRx( FilterTestNumber testNumber );
        /// <summary>
        /// Parameterless RJ45 threshold statistic.
        /// </summary>
        IBaseObject GetElectricalRj45ThresholdStatisticRx();
        #endregion
        #region ElectricalRj45ThresholdInjectionRx
        /// <summary>
        /// RJ45 threshold injection with the same three overloads as the threshold statistic above.
        /// </summary>
        IBaseObject GetElectricalRj45ThresholdInjectionRx( FilterPortNumber portNumber );
        IBaseObject GetElectricalRj45ThresholdInjectionRx( FilterTestNumber testNumber );
        IBaseObject GetElectricalRj45ThresholdInjectionRx();
        #endregion
        #region ElectricalRj45StatisticTx
        /// <summary>
        /// ElectricalRj45StatisticTx has only the plain form, while the Rx statistic below also
        /// gets Query and Datapath variants.
        /// </summary>
        IBaseObject GetElectricalRj45StatisticTx( FilterPortNumber portNumber );
        IBaseObject GetElectricalRj45StatisticTx( FilterTestNumber testNumber );
        IBaseObject GetElectricalRj45StatisticTx();
        #endregion
        #region ElectricalRj45StatisticRx
        /// <summary>
        /// ElectricalRj45StatisticRx is the first kind here with all three parallel families: this
        /// plain accessor, the Query form returning IBaseObject, and the Datapath form returning
        /// IList&lt;String&gt;. All three accept the same port, test and none filters.
        /// </summary>
        IBaseObject GetElectricalRj45StatisticRx( FilterPortNumber portNumber );
        IBaseObject GetElectricalRj45StatisticRx( FilterTestNumber testNumber );
        IBaseObject GetElectricalRj45StatisticRx();
        #endregion
        #region QueryElectricalRj45StatisticRx
        /// <summary>
        /// Query variant of the RJ45 Rx statistic. It returns IBaseObject like the plain accessor
        /// but is a separate method, so it needs its own implementation.
        /// </summary>
        IBaseObject GetQueryElectricalRj45StatisticRx( FilterPortNumber portNumber );
        IBaseObject GetQueryElectricalRj45StatisticRx( FilterTestNumber testNumber );
        IBaseObject GetQueryElectricalRj45StatisticRx();
        #endregion
        #region DatapathElectricalRj45StatisticRx
        /// <summary>
        /// Datapath accessors return IList&lt;String&gt; instead of IBaseObject, so callers cannot
        /// treat their result as an object kind. The return type is the generic list interface from
        /// System.Collections.Generic, and whether a caller may change the returned list depends on
        /// the implementation.
        /// </summary>
        IList<String> GetDatapathElectricalRj45StatisticRx( FilterPortNumber portNumber );
        /// <summary>
        /// Test-number form of the RJ45 Datapath accessor, matching the plain and Query test-number
        /// overloads.
        /// </summary>
        IList<String> GetDatapathElectricalRj45StatisticRx( FilterTestNumber testNumber );
        /// <summary>
        /// Parameterless Datapath form. Because a return type cannot distinguish overloads, the
        /// different return type is possible only because the method name differs from
        /// GetElectricalRj45StatisticRx.
        /// </summary>
        IList<String> GetDatapathElectricalRj45StatisticRx();
        #endregion

        #region ElectricalRj45ConfigurationTx
        /// <summary>
        /// RJ45 Tx configuration with the port, test and none trio.
        /// </summary>
        IBaseObject GetElectricalRj45ConfigurationTx( FilterPortNumber portNumber );
        IBaseObject GetElectricalRj45ConfigurationTx( FilterTestNumber testNumber );
        IBaseObject GetElectricalRj45ConfigurationTx();
        #endregion
        #region ElectricalRj45Injection
        /// <summary>
        /// RJ45 injection with the same trio. Together with the configuration accessor, it
        /// completes the RJ45 group.
        /// </summary>
        IBaseObject GetElectricalRj45Injection( FilterPortNumber portNumber );
        IBaseObject GetElectricalRj45Injection( FilterTestNumber testNumber );
        IBaseObject GetElectricalRj45Injection();
        #endregion
        #region ElectricalConnectorConfigurationRx
        /// <summary>
        /// The ElectricalConnector accessors go back to the Ds1 style: five port-filtered methods
        /// first, then their parameterless twins, then a parameterless-only signal auto-detect
        /// accessor.
        /// </summary>
        IBaseObject GetElectricalConnectorConfigurationRx( FilterPortNumber portNumber );
        #endregion
        #region ElectricalConnectorConfigurationTx
        /// <summary>
        /// Port form of the electrical connector Tx configuration.
        /// </summary>
        IBaseObject GetElectricalConnectorConfigurationTx( FilterPortNumber portNumber );
        #endregion
        #region ElectricalConnectorInjection
        /// <summary>
        /// Port form of the electrical connector injection.
        /// </summary>
        IBaseObject GetElectricalConnectorInjection( FilterPortNumber portNumber );
        #endregion
        #region ElectricalConnectorStatisticRx
        /// <summary>
        /// Port form of the electrical connector Rx statistic.
        /// </summary>
        IBaseObject GetElectricalConnectorStatisticRx( FilterPortNumber portNumber );
        #endregion
        #region ElectricalConnectorStatisticTx
        /// <summary>
        /// Port form of the electrical connector Tx statistic, the last port-filtered member of the
        /// group.
        /// </summary>
        IBaseObject GetElectricalConnectorStatisticTx( FilterPortNumber portNumber );
        #endregion
        #region ElectricalConnectorConfigurationRx
        /// <summary>
        /// Parameterless electrical connector overloads begin here, matching the five above one for
        /// one.
        /// </summary>
        IBaseObject GetElectricalConnectorConfigurationRx();
        #endregion
        #region ElectricalConnectorConfigurationTx
        /// <summary>
        /// Parameterless Tx configuration.
        /// </summary>
        IBaseObject GetElectricalConnectorConfigurationTx();
        #endregion
        #region ElectricalConnectorInjection
        /// <summary>
        /// Parameterless connector injection.
        /// </summary>
        IBaseObject GetElectricalConnectorInjection();
        #endregion
        #region ElectricalConnectorStatisticRx
        /// <summary>
        /// Parameterless connector Rx statistic.
        /// </summary>
        IBaseObject GetElectricalConnectorStatisticRx();
        #endregion
        #region ElectricalConnectorStatisticTx
        /// <summary>
        /// Parameterless connector Tx statistic.
        /// </summary>
        IBaseObject GetElectricalConnectorStatisticTx();
        #endregion
        #region ElectricalConnectorSignalAutoDetectStatisticRx
        /// <summary>
        /// Declared only without parameters, like the Ds1 and Ds3 signal auto-detect statistics.
        /// </summary>
        IBaseObject GetElectricalConnectorSignalAutoDetectStatisticRx();
        #endregion
        #region EniuADCConfiguration
        /// <summary>
        /// The parameter is named eniuPortNumber but typed FilterPortNumber, so any port filter
        /// value binds here. Only this port overload exists for the ADC configuration.
        /// </summary>
        IBaseObject GetEniuADCConfiguration( FilterPortNumber eniuPortNumber );
        #endregion
        #region EniuADCStatisticRx
        /// <summary>
        /// The ADC Rx statistic also has only a FilterPortNumber overload, with the same
        /// eniuPortNumber parameter name as the configuration accessor.
        /// </summary>
        IBaseObject GetEniuADCStatisticRx( FilterPortNumber eniuPortNumber );
        #endregion
        #region OamConfiguration
        /// <summary>
        /// OamConfiguration takes its FilterPortNumber under the name oamPortNumber. No
        /// parameterless or test-number overload is declared.
        /// </summary>
        IBaseObject GetOamConfiguration( FilterPortNumber oamPortNumber );
        #endregion
        #region OamInfoStatistic
        /// <summary>
        /// OamInfoStatistic likewise has a single port-filtered overload.
        /// </summary>
        IBaseObject GetOamInfoStatistic( FilterPortNumber oamPortNumber );
        #endregion
        #region EthernetPortStatistic
        /// <summary>
        /// EthernetPortStatistic has the full trio of plain, Query and Datapath families, each with
        /// port, test and none overloads.
        /// </summary>
        IBaseObject GetEthernetPortStatistic( FilterPortNumber portNumber );
        IBaseObject GetEthernetPortStatistic( FilterTestNumber testNumber );
        IBaseObject GetEthernetPortStatistic();
        #endregion
        #region QueryEthernetPortStatistic
        /// <summary>
        /// Query form of the Ethernet port statistic, returning IBaseObject.
        /// </summary>
        IBaseObject GetQueryEthernetPortStatistic( FilterPortNumber portNumber );
        IBaseObject GetQueryEthernetPortStatistic( FilterTestNumber testNumber );
        IBaseObject GetQueryEthernetPortStatistic();
        #endregion
        #region DatapathEthernetPortStatistic
        /// <summary>
        /// Datapath form of the Ethernet port statistic, returning IList&lt;String&gt; with the
        /// same three filter choices.
        /// </summary>
        IList<String> GetDatapathEthernetPortStatistic( FilterPortNumber portNumber );
        IList<String> GetDatapathEthernetPortStatistic( FilterTestNumber testNumber );
        IList<String> GetDatapathEthernetPortStatistic();
        #endregion
        #region EthernetPortConfiguration
        /// <summary>
        /// EthernetPortConfiguration declares its overloads in port, none, test order. This region
        /// also holds GetEthernetSatPortConfiguration, a separately named method.
        /// </summary>
        IBaseObject GetEthernetPortConfiguration( FilterPortNumber portNumber );
        IBaseObject GetEthernetPortConfiguration();
        /// <summary>
        /// Test-number form of the port configuration. It is declared last here, which has no
        /// effect on binding.
        /// </summary>
        IBaseObject GetEthernetPortConfiguration( FilterTestNumber testNumber );
        /// <summary>
        /// GetEthernetSatPortConfiguration is a separate method group with only a port overload, so
        /// it cannot be reached with a test number or no argument.
        /// </summary>
        IBaseObject GetEthernetSatPortConfiguration( FilterPortNumber portNumber );
        #endregion
        #region EthernetPortAutonegConfiguration
        /// <summary>
        /// Autonegotiation configuration follows the standard port, test and none trio with no
        /// Query or Datapath form.
        /// </summary>
        IBaseObject GetEthernetPortAutonegConfiguration( FilterPortNumber portNumber );
        IBaseObject GetEthernetPortAutonegConfiguration( FilterTestNumber testNumber );
        IBaseObject GetEthernetPortAutonegConfiguration();
        #endregion
        #region FcAnalyzerStatisticRx
        /// <summary>
        /// The FcAnalyzer accessors put the parameterless overload first. The set is still the
        /// port, test and none trio.
        /// </summary>
        IBaseObject GetFcAnalyzerStatisticRx();
        IBaseObject GetFcAnalyzerStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetFcAnalyzerStatisticRx( FilterTestNumber testNumber );
        #endregion
        #region QueryFcAnalyzerStatisticRx
        /// <summary>
        /// Query form of the analyzer Rx statistic. No Datapath form is declared for any FcAnalyzer
        /// kind.
        /// </summary>
        IBaseObject GetQueryFcAnalyzerStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetQueryFcAnalyzerStatisticRx( FilterTestNumber testNumber );
        IBaseObject GetQueryFcAnalyzerStatisticRx();
        #endregion
        #region FcAnalyzerStatisticTx
        /// <summary>
        /// Fc analyzer Tx statistic, again with the parameterless form first.
        /// </summary>
        IBaseObject GetFcAnalyzerStatisticTx();
        IBaseObject GetFcAnalyzerStatisticTx( FilterPortNumber portNumber );
        IBaseObject GetFcAnalyzerStatisticTx( FilterTestNumber testNumber );
        #endregion
        #region QueryFcAnalyzerStatisticTx
        /// <summary>
        /// Query form of the analyzer Tx statistic.
        /// </summary>
        IBaseObject GetQueryFcAnalyzerStatisticTx( FilterPortNumber portNumber );
        IBaseObject GetQueryFcAnalyzerStatisticTx( FilterTestNumber testNumber );
        IBaseObject GetQueryFcAnalyzerStatisticTx();
        #endregion
        #region FcAnalyzerInjection
        /// <summary>
        /// FcAnalyzerInjection is an injection kind that also has a Query form, declared just
        /// below.
        /// </summary>
        IBaseObject GetFcAnalyzerInjection();
        IBaseObject GetFcAnalyzerInjection( FilterPortNumber portNumber );
        IBaseObject GetFcAnalyzerInjection( FilterTestNumber testNumber );
        #endregion
        #region QueryFcAnalyzerInjection
        /// <summary>
        /// Query form of the analyzer injection, with the same three overloads as the plain
        /// accessor.
        /// </summary>
        IBaseObject GetQueryFcAnalyzerInjection();
        IBaseObject GetQueryFcAnalyzerInjection( FilterPortNumber portNumber );
        IBaseObject GetQueryFcAnalyzerInjection( FilterTestNumber testNumber );
        #endregion
        #region FcNetworkStatistic
        /// <summary>
        /// FcNetworkStatistic has all three families: this plain accessor, Query, and Datapath.
        /// </summary>
        IBaseObject GetFcNetworkStatistic( FilterPortNumber portNumber );
        IBaseObject GetFcNetworkStatistic( FilterTestNumber testNumber );
        IBaseObject GetFcNetworkStatistic();
        #endregion
        #region QueryFcNetworkStatistic
        /// <summary>
        /// Query form of the Fc network statistic.
        /// </summary>
        IBaseObject GetQueryFcNetworkStatistic( FilterPortNumber portNumber );
        IBaseObject GetQueryFcNetworkStatistic( FilterTestNumber testNumber );
        IBaseObject GetQueryFcNetworkStatistic();
        #endregion
        #region DatapathFcNetworkStatistic
        /// <summary>
        /// Datapath form of the Fc network statistic, returning IList&lt;String&gt;.
        /// </summary>
        IList<String> GetDatapathFcNetworkStatistic( FilterPortNumber portNumber );
        IList<String> GetDatapathFcNetworkStatistic( FilterTestNumber testNumber );
        IList<String> GetDatapathFcNetworkStatistic();
        #endregion
        #region FcNetworkConfiguration
        /// <summary>
        /// Fc network configuration in port, none, test order. It has only the plain form.
        /// </summary>
        IBaseObject GetFcNetworkConfiguration( FilterPortNumber portNumber );
        IBaseObject GetFcNetworkConfiguration();
        IBaseObject GetFcNetworkConfiguration( FilterTestNumber testNumber );
        #endregion
        #region FcPortConfiguration
        /// <summary>
        /// Fc port configuration, parameterless first, plain form only.
        /// </summary>
        IBaseObject GetFcPortConfiguration();
        IBaseObject GetFcPortConfiguration( FilterPortNumber portNumber );
        IBaseObject GetFcPortConfiguration( FilterTestNumber testNumber );
        #endregion
        #region FcPortStatistic
        /// <summary>
        /// FcPortStatistic has a Query form below but no Datapath form.
        /// </summary>
        IBaseObject GetFcPortStatistic( FilterPortNumber portNumber );
        IBaseObject GetFcPortStatistic( FilterTestNumber testNumber );
        IBaseObject GetFcPortStatistic();
        #endregion
        #region QueryFcPortStatistic
        /// <summary>
        /// Query form of the Fc port statistic.
        /// </summary>
        IBaseObject GetQueryFcPortStatistic( FilterPortNumber portNumber );
        IBaseObject GetQueryFcPortStatistic( FilterTestNumber testNumber );
        IBaseObject GetQueryFcPortStatistic();
        #endregion
        #region FcPortLiveStatistic
        /// <summary>
        /// FcPortLiveStatistic is a separate kind from FcPortStatistic, with its own plain and
        /// Query accessors and again no Datapath form.
        /// </summary>
        IBaseObject GetFcPortLiveStatistic( FilterPortNumber portNumber );
        IBaseObject GetFcPortLiveStatistic( FilterTestNumber testNumber );
        IBaseObject GetFcPortLiveStatistic();
        #endregion
        #region QueryFcPortLiveStatistic
        /// <summary>
        /// Query form of the live port statistic.
        /// </summary>
        IBaseObject GetQueryFcPortLiveStatistic( FilterPortNumber portNumber );
        IBaseObject GetQueryFcPortLiveStatistic( FilterTestNumber testNumber );
        IBaseObject GetQueryFcPortLiveStatistic();
        #endregion
        #region FcPortInjection
        /// <summary>
        /// Fc port injection with the trio of overloads, plain form only.
        /// </summary>
        IBaseObject GetFcPortInjection();
        IBaseObject GetFcPortInjection( FilterPortNumber portNumber );
        IBaseObject GetFcPortInjection( FilterTestNumber testNumber );
        #endregion
        #region FcLatencyStatistic
        /// <summary>
        /// FcLatencyStatistic is the Fc kind with the full three-family set, each family with its
        /// parameterless overload declared first.
        /// </summary>
        IBaseObject GetFcLatencyStatistic();
        IBaseObject GetFcLatencyStatistic( FilterPortNumber portNumber );
        IBaseObject GetFcLatencyStatistic( FilterTestNumber testNumber );
        #endregion
        #region QueryFcLatencyStatistic
        /// <summary>
        /// Query form of the Fc latency statistic.
        /// </summary>
        IBaseObject GetQueryFcLatencyStatistic();
        IBaseObject GetQueryFcLatencyStatistic( FilterPortNumber portNumber );
        IBaseObject GetQueryFcLatencyStatistic( FilterTestNumber testNumber );
        #endregion
        #region DatapathFcLatencyStatistic
        /// <summary>
        /// Datapath form of the Fc latency statistic.
        /// </summary>
        IList<String> GetDatapathFcLatencyStatistic();
        IList<String> GetDatapathFcLatencyStatistic( FilterPortNumber portNumber );
        IList<String> GetDatapathFcLatencyStatistic( FilterTestNumber testNumber );
        #endregion
        #region FcLatencyConfiguration
        /// <summary>
        /// Fc latency configuration, plain form with three overloads.
        /// </summary>
        IBaseObject GetFcLatencyConfiguration();
        IBaseObject GetFcLatencyConfiguration( FilterPortNumber portNumber );
        IBaseObject GetFcLatencyConfiguration( FilterTestNumber testNumber );
        #endregion
        #region FcStreamConfiguration
        /// <summary>
        /// Fc stream configuration, plain form with three overloads. Despite the name, it has no
        /// FilterStreamNumber overload.
        /// </summary>
        IBaseObject GetFcStreamConfiguration();
        IBaseObject GetFcStreamConfiguration( FilterPortNumber portNumber );
        IBaseObject GetFcStreamConfiguration( FilterTestNumber testNumber );
        #endregion
        #region ExpertModeInjection
        /// <summary>
        /// ExpertModeInjection offers only the parameterless and test-number forms, with no port
        /// overload.
        /// </summary>
        IBaseObject GetExpertModeInjection();
        IBaseObject GetExpertModeInjection( FilterTestNumber testNumber );
        #endregion
        #region ExpertModeStatistic
        /// <summary>
        /// ExpertModeStatistic mirrors the injection accessor's two overloads.
        /// </summary>
        IBaseObject GetExpertModeStatistic();
        IBaseObject GetExpertModeStatistic( FilterTestNumber testNumber );
        #endregion
        #region ExternalEthernetConfigurationRx
        /// <summary>
        /// The four ExternalEthernet accessors are all parameterless, so their signatures carry no
        /// port or test selection.
        /// </summary>
        IBaseObject GetExternalEthernetConfigurationRx();
        #endregion
        #region ExternalEthernetConfigurationTx
        /// <summary>
        /// Parameterless external Ethernet Tx configuration.
        /// </summary>
        IBaseObject GetExternalEthernetConfigurationTx();
        #endregion
        #region ExternalEthernetStatisticTx
        /// <summary>
        /// Parameterless external Ethernet Tx statistic.
        /// </summary>
        IBaseObject GetExternalEthernetStatisticTx();
        #endregion
        #region ExternalEthernetStatisticRx
        /// <summary>
        /// Parameterless external Ethernet Rx statistic.
        /// </summary>
        IBaseObject GetExternalEthernetStatisticRx();
        #endregion
        #region ExternalTimingStatisticRx
        /// <summary>
        /// The four ExternalTiming accessors are likewise parameterless only.
        /// </summary>
        IBaseObject GetExternalTimingStatisticRx();
        #endregion
        #region ExternalTimingStatisticTx
        IBaseObject GetExternalTimingStatisticTx();
        #endregion
        #region ExternalTimingConfigurationRx
        /// <summary>
        /// Parameterless external timing Rx configuration.
        /// </summary>
        IBaseObject GetExternalTimingConfigurationRx();
        #endregion
        #region ExternalTimingConfigurationTx
        IBaseObject GetExternalTimingConfigurationTx();
        #endregion
        #region FaultMonitoringStatistic
        /// <summary>
        /// FaultMonitoringStatistic takes no filter.
        /// </summary>
        IBaseObject GetFaultMonitoringStatistic();
        #endregion
        #region SoftwareStatus
        /// <summary>
        /// SoftwareStatus takes no filter.
        /// </summary>
        IBaseObject GetSoftwareStatus();
        #endregion
        #region FecConfigurationRx
        /// <summary>
        /// The four Fec accessors are all parameterless, with no port, test or layer filter.
        /// </summary>
        IBaseObject GetFecConfigurationRx();
        #endregion
        #region FecConfigurationTx
        IBaseObject GetFecConfigurationTx();
        #endregion
        #region FecInjection
        /// <summary>
        /// Parameterless FEC injection.
        /// </summary>
        IBaseObject GetFecInjection();
        #endregion
        #region FecStatisticRx
        IBaseObject GetFecStatisticRx();
        #endregion
        #region HighOrderOhInjection
        /// <summary>
        /// HighOrderOhInjection has three overloads: port, a pair of position indexes, and nothing.
        /// </summary>
        IBaseObject GetHighOrderOhInjection( FilterPortNumber portNumber );
        /// <summary>
        /// The two-index overload takes FilterBPositionIndex before FilterAPositionIndex. Arguments
        /// must be given in B-then-A order to match this signature, since no overload declares them
        /// the other way round.
        /// </summary>
        IBaseObject GetHighOrderOhInjection( FilterBPositionIndex hopBPositionIndex, FilterAPositionIndex hopAPositionIndex );
        /// <summary>
        /// Parameterless high-order OH injection.
        /// </summary>
        IBaseObject GetHighOrderOhInjection();
        #endregion
        #region HighOrderOhStatisticRx
        /// <summary>
        /// The high-order OH Rx statistic has port and parameterless forms, without the
        /// position-index overload its injection sibling has.
        /// </summary>
        IBaseObject GetHighOrderOhStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetHighOrderOhStatisticRx();
        #endregion
        #region HopInjection
        /// <summary>
        /// The Hop accessors use the port-or-nothing pattern.
        /// </summary>
        IBaseObject GetHopInjection( FilterPortNumber portNumber );
        IBaseObject GetHopInjection();
        #endregion
        #region HopInjectionRx
        /// <summary>
        /// Hop Rx injection, port and parameterless.
        /// </summary>
        IBaseObject GetHopInjectionRx( FilterPortNumber portNumber );
        IBaseObject GetHopInjectionRx();
        #endregion
        #region HopStatisticRx
        /// <summary>
        /// Hop Rx statistic, port and parameterless.
        /// </summary>
        IBaseObject GetHopStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetHopStatisticRx();
        #endregion
        #region HopOhGroupInjection
        /// <summary>
        /// HopOhGroupInjection is declared only without parameters.
        /// </summary>
        IBaseObject GetHopOhGroupInjection();
        #endregion
        #region IpTvAutoDiscoveryConfiguration
        /// <summary>
        /// No IpTv accessor in this interface takes a FilterTestNumber; each is port-filtered,
        /// stream-filtered or parameterless.
        /// </summary>
        IBaseObject GetIpTvAutoDiscoveryConfiguration( FilterPortNumber portNumber );
        IBaseObject GetIpTvAutoDiscoveryConfiguration();
        #endregion
        #region IpTvControllerConfigurationRx
        /// <summary>
        /// IpTv controller Rx configuration, port and parameterless, plain form only.
        /// </summary>
        IBaseObject GetIpTvControllerConfigurationRx( FilterPortNumber portNumber );
        IBaseObject GetIpTvControllerConfigurationRx();
        #endregion
        #region IpTvControllerStatisticRx
        /// <summary>
        /// The IpTv controller Rx statistic has all three families, each with a port and a
        /// parameterless overload.
        /// </summary>
        IBaseObject GetIpTvControllerStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetIpTvControllerStatisticRx();
        #endregion
        #region DatapathIpTvControllerStatisticRx
        /// <summary>
        /// Datapath form of the controller statistic. It declares the parameterless overload first,
        /// the reverse of the plain accessor, which has no effect.
        /// </summary>
        IList<String> GetDatapathIpTvControllerStatisticRx();
        IList<String> GetDatapathIpTvControllerStatisticRx( FilterPortNumber portNumber );
        #endregion
        #region QueryIpTvControllerStatisticRx
        /// <summary>
        /// Query form of the controller statistic.
        /// </summary>
        IBaseObject GetQueryIpTvControllerStatisticRx();
        IBaseObject GetQueryIpTvControllerStatisticRx( FilterPortNumber portNumber );
        #endregion
        #region IpTvControllerThresholdInjectionRx
        /// <summary>
        /// Controller threshold injection, plain form only.
        /// </summary>
        IBaseObject GetIpTvControllerThresholdInjectionRx( FilterPortNumber portNumber );
        IBaseObject GetIpTvControllerThresholdInjectionRx();
        #endregion
        #region IpTvMonitoredStreamListHolder
        /// <summary>
        /// The monitored stream list holder has plain, Datapath and Query families, each offering
        /// only the parameterless and port overloads.
        /// </summary>
        IBaseObject GetIpTvMonitoredStreamListHolder();
        IBaseObject GetIpTvMonitoredStreamListHolder( FilterPortNumber portNumber );
        #endregion
        #region DatapathIpTvMonitoredStreamListHolder
        /// <summary>
        /// Datapath form of the monitored stream list holder.
        /// </summary>
        IList<String> GetDatapathIpTvMonitoredStreamListHolder();
        IList<String> GetDatapathIpTvMonitoredStreamListHolder( FilterPortNumber portNumber );
        #endregion
        #region QueryIpTvMonitoredStreamListHolder
        /// <summary>
        /// Query form of the monitored stream list holder.
        /// </summary>
        IBaseObject GetQueryIpTvMonitoredStreamListHolder();
        IBaseObject GetQueryIpTvMonitoredStreamListHolder( FilterPortNumber portNumber );
        #endregion
        #region IpTvDiscoveredStreamListHolder
        /// <summary>
        /// The discovered stream list holder has the same three families and two overloads as the
        /// monitored one.
        /// </summary>
        IBaseObject GetIpTvDiscoveredStreamListHolder();
        IBaseObject GetIpTvDiscoveredStreamListHolder( FilterPortNumber portNumber );
        #endregion
        #region DatapathIpTvDiscoveredStreamListHolder
        /// <summary>
        /// Datapath form of the discovered stream list holder.
        /// </summary>
        IList<String> GetDatapathIpTvDiscoveredStreamListHolder();
        IList<String> GetDatapathIpTvDiscoveredStreamListHolder( FilterPortNumber portNumber );
        #endregion
        #region QueryIpTvDiscoveredStreamListHolder
        /// <summary>
        /// Query form of the discovered stream list holder.
        /// </summary>
        IBaseObject GetQueryIpTvDiscoveredStreamListHolder();
        IBaseObject GetQueryIpTvDiscoveredStreamListHolder( FilterPortNumber portNumber );
        #endregion
        #region IpTvDiscoveredStreamListChangesHolder
        /// <summary>
        /// The discovered stream list changes holder is a separate kind from the list holder, with
        /// its own three families.
        /// </summary>
        IBaseObject GetIpTvDiscoveredStreamListChangesHolder( FilterPortNumber portNumber );
        IBaseObject GetIpTvDiscoveredStreamListChangesHolder();
        #endregion
        #region DatapathIpTvDiscoveredStreamListChangesHolder
        /// <summary>
        /// Datapath form of the discovered list changes holder.
        /// </summary>
        IList<String> GetDatapathIpTvDiscoveredStreamListChangesHolder();
        IList<String> GetDatapathIpTvDiscoveredStreamListChangesHolder( FilterPortNumber portNumber );
        #endregion
        #region QueryIpTvDiscoveredStreamListChangesHolder
        /// <summary>
        /// Query form of the discovered list changes holder.
        /// </summary>
        IBaseObject GetQueryIpTvDiscoveredStreamListChangesHolder();
        IBaseObject GetQueryIpTvDiscoveredStreamListChangesHolder( FilterPortNumber portNumber );
        #endregion
        #region IpTvDiscoveredStreamVersionedListPublisher
        /// <summary>
        /// The versioned list publishers have only the plain form, with no Query or Datapath
        /// variant, unlike the holders around them.
        /// </summary>
        IBaseObject GetIpTvDiscoveredStreamVersionedListPublisher( FilterPortNumber portNumber );
        IBaseObject GetIpTvDiscoveredStreamVersionedListPublisher();
        #endregion
        #region IpTvMonitoredStreamVersionedListPublisher
        /// <summary>
        /// The monitored stream versioned publisher, also plain form only.
        /// </summary>
        IBaseObject GetIpTvMonitoredStreamVersionedListPublisher( FilterPortNumber portNumber );
        IBaseObject GetIpTvMonitoredStreamVersionedListPublisher();
        #endregion
        #region IpTvMonitoredStreamListChangesHolder
        /// <summary>
        /// The monitored stream list changes holder has the full three-family set.
        /// </summary>
        IBaseObject GetIpTvMonitoredStreamListChangesHolder( FilterPortNumber portNumber );
        IBaseObject GetIpTvMonitoredStreamListChangesHolder();
        #endregion
        #region DatapathIpTvMonitoredStreamListChangesHolder
        /// <summary>
        /// Datapath form of the monitored list changes holder.
        /// </summary>
        IList<String> GetDatapathIpTvMonitoredStreamListChangesHolder();
        IList<String> GetDatapathIpTvMonitoredStreamListChangesHolder( FilterPortNumber portNumber );
        #endregion
        #region QueryIpTvMonitoredStreamListChangesHolder
        /// <summary>
        /// Query form of the monitored list changes holder.
        /// </summary>
        IBaseObject GetQueryIpTvMonitoredStreamListChangesHolder();
        IBaseObject GetQueryIpTvMonitoredStreamListChangesHolder( FilterPortNumber portNumber );
        #endregion
        #region IpTvStreamStatisticRx
        /// <summary>
        /// Every IpTvStreamStatisticRx overload requires a FilterIptvStreamNumber, so there is no
        /// parameterless or port-only way to reach this kind. The port, when given, comes first.
        /// </summary>
        IBaseObject GetIpTvStreamStatisticRx( FilterPortNumber portNumber, FilterIptvStreamNumber ipTvStreamStatNumber );
        /// <summary>
        /// Stream-only overload. It coexists with the two-argument form because the two differ in
        /// arity.
        /// </summary>
        IBaseObject GetIpTvStreamStatisticRx( FilterIptvStreamNumber ipTvStreamStatNumber );
        #endregion
        #region DatapathIpTvStreamStatisticRx
        /// <summary>
        /// The Datapath form declares the stream-only overload first and then port plus stream, the
        /// reverse of the plain accessor.
        /// </summary>
        IList<String> GetDatapathIpTvStreamStatisticRx( FilterIptvStreamNumber ipTvStreamStatNumber );
        IList<String> GetDatapathIpTvStreamStatisticRx( FilterPortNumber portNumber, FilterIptvStreamNumber ipTvStreamStatNumber );
        #endregion
        #region QueryIpTvStreamStatisticRx
        /// <summary>
        /// Query form of the stream statistic, with the same two overloads.
        /// </summary>
        IBaseObject GetQueryIpTvStreamStatisticRx( FilterIptvStreamNumber ipTvStreamStatNumber );
        IBaseObject GetQueryIpTvStreamStatisticRx( FilterPortNumber portNumber, FilterIptvStreamNumber ipTvStreamStatNumber );
        #endregion
        #region IgmpMonitoredGroupConfiguration
        /// <summary>
        /// IgmpMonitoredGroupConfiguration has port and parameterless overloads, plain form only.
        /// </summary>
        IBaseObject GetIgmpMonitoredGroupConfiguration( FilterPortNumber portNumber );
        IBaseObject GetIgmpMonitoredGroupConfiguration();
        #endregion
        #region IgmpMonitoredGroupListHolder
        /// <summary>
        /// The IGMP monitored group list holder has all three families, each parameterless or
        /// port-filtered.
        /// </summary>
        IBaseObject GetIgmpMonitoredGroupListHolder();
        IBaseObject GetIgmpMonitoredGroupListHolder( FilterPortNumber portNumber );
        #endregion
        #region DatapathIgmpMonitoredGroupListHolder
        /// <summary>
        /// Datapath form of the monitored group list holder.
        /// </summary>
        IList<String> GetDatapathIgmpMonitoredGroupListHolder();
        IList<String> GetDatapathIgmpMonitoredGroupListHolder( FilterPortNumber portNumber );
        #endregion
        #region QueryIgmpMonitoredGroupListHolder
        /// <summary>
        /// Query form of the monitored group list holder.
        /// </summary>
        IBaseObject GetQueryIgmpMonitoredGroupListHolder();
        IBaseObject GetQueryIgmpMonitoredGroupListHolder( FilterPortNumber portNumber );
        #endregion
        #region IgmpMonitoredGroupVersionedListPublisher
        /// <summary>
        /// As with the IpTv publishers, the IGMP versioned list publisher has only the plain form.
        /// </summary>
        IBaseObject GetIgmpMonitoredGroupVersionedListPublisher( FilterPortNumber portNumber );
        IBaseObject GetIgmpMonitoredGroupVersionedListPublisher();
        #endregion
        #region IgmpMonitoredGroupListChangesHolder
        /// <summary>
        /// The IGMP monitored group list changes holder has all three families.
        /// </summary>
        IBaseObject GetIgmpMonitoredGroupListChangesHolder( FilterPortNumber portNumber );
        IBaseObject GetIgmpMonitoredGroupListChangesHolder();
        #endregion
        #region DatapathIgmpMonitoredGroupListChangesHolder
        /// <summary>
        /// Datapath form of the IGMP list changes holder.
        /// </summary>
        IList<String> GetDatapathIgmpMonitoredGroupListChangesHolder();
        IList<String> GetDatapathIgmpMonitoredGroupListChangesHolder( FilterPortNumber portNumber );
        #endregion
        #region QueryIgmpMonitoredGroupListChangesHolder
        /// <summary>
        /// Query form of the IGMP list changes holder.
        /// </summary>
        IBaseObject GetQueryIgmpMonitoredGroupListChangesHolder();
        IBaseObject GetQueryIgmpMonitoredGroupListChangesHolder( FilterPortNumber portNumber );
        #endregion
        #region IgmpConfiguration
        /// <summary>
        /// IgmpConfiguration is a configuration kind that also has Datapath and Query families,
        /// each with the port, test and none overloads.
        /// </summary>
        IBaseObject GetIgmpConfiguration( FilterPortNumber portNumber );
        IBaseObject GetIgmpConfiguration( FilterTestNumber testNumber );
        IBaseObject GetIgmpConfiguration();
        #endregion
        #region DatapathIgmpConfiguration
        /// <summary>
        /// Datapath form of the IGMP configuration.
        /// </summary>
        IList<String> GetDatapathIgmpConfiguration( FilterPortNumber portNumber );
        IList<String> GetDatapathIgmpConfiguration( FilterTestNumber testNumber );
        IList<String> GetDatapathIgmpConfiguration();
        #endregion
        #region QueryIgmpConfiguration
        /// <summary>
        /// Query form of the IGMP configuration.
        /// </summary>
        IBaseObject GetQueryIgmpConfiguration( FilterPortNumber portNumber );
        IBaseObject GetQueryIgmpConfiguration( FilterTestNumber testNumber );
        IBaseObject GetQueryIgmpConfiguration();
        #endregion
        #region IgmpInjection
        /// <summary>
        /// IgmpInjection also has Datapath and Query families, with the same three overloads as the
        /// configuration.
        /// </summary>
        IBaseObject GetIgmpInjection( FilterPortNumber portNumber );
        IBaseObject GetIgmpInjection( FilterTestNumber testNumber );
        IBaseObject GetIgmpInjection();
        #endregion
        #region DatapathIgmpInjection
        /// <summary>
        /// Datapath form of the IGMP injection.
        /// </summary>
        IList<String> GetDatapathIgmpInjection( FilterPortNumber portNumber );
        IList<String> GetDatapathIgmpInjection( FilterTestNumber testNumber );
        IList<String> GetDatapathIgmpInjection();
        #endregion
        #region QueryIgmpInjection
        /// <summary>
        /// Query form of the IGMP injection.
        /// </summary>
        IBaseObject GetQueryIgmpInjection( FilterPortNumber portNumber );
        IBaseObject GetQueryIgmpInjection( FilterTestNumber testNumber );
        IBaseObject GetQueryIgmpInjection();
        #endregion
        #region IgmpGroupOverviewStatistic
        /// <summary>
        /// The IGMP group overview statistic has only port and parameterless overloads in all three
        /// families, with no test-number form.
        /// </summary>
        IBaseObject GetIgmpGroupOverviewStatistic( FilterPortNumber portNumber );
        IBaseObject GetIgmpGroupOverviewStatistic();
        #endregion
        #region DatapathIgmpGroupOverviewStatistic
        /// <summary>
        /// Datapath form of the group overview statistic.
        /// </summary>
        IList<String> GetDatapathIgmpGroupOverviewStatistic();
        IList<String> GetDatapathIgmpGroupOverviewStatistic( FilterPortNumber portNumber );
        #endregion
        #region QueryIgmpGroupOverviewStatistic
        /// <summary>
        /// Query form of the group overview statistic.
        /// </summary>
        IBaseObject GetQueryIgmpGroupOverviewStatistic();
        IBaseObject GetQueryIgmpGroupOverviewStatistic( FilterPortNumber portNumber );
        #endregion
        #region IgmpGroupStatistic
        /// <summary>
        /// IgmpGroupStatistic has five overloads: the port, test and none trio, plus a
        /// FilterIgmpGroupNumber alone or after a port.
        /// </summary>
        IBaseObject GetIgmpGroupStatistic( FilterPortNumber portNumber );
        IBaseObject GetIgmpGroupStatistic( FilterTestNumber testNumber );
        IBaseObject GetIgmpGroupStatistic();
        /// <summary>
        /// Port then group number. No overload pairs a test number with a group number.
        /// </summary>
        IBaseObject GetIgmpGroupStatistic( FilterPortNumber portNumber, FilterIgmpGroupNumber igmpGroupStatNumber );
        /// <summary>
        /// Group-number-only overload. Its distinct type keeps it apart from the port and test
        /// one-argument overloads.
        /// </summary>
        IBaseObject GetIgmpGroupStatistic( FilterIgmpGroupNumber igmpGroupStatNumber );
        #endregion
        #region DatapathIgmpGroupStatistic
        /// <summary>
        /// The Datapath form has the same five overloads, declared with group-only before port plus
        /// group.
        /// </summary>
        IList<String> GetDatapathIgmpGroupStatistic( FilterPortNumber portNumber );
        IList<String> GetDatapathIgmpGroupStatistic( FilterTestNumber testNumber );
        IList<String> GetDatapathIgmpGroupStatistic();
        /// <summary>
        /// Group-only Datapath overload, returning IList&lt;String&gt;.
        /// </summary>
        IList<String> GetDatapathIgmpGroupStatistic( FilterIgmpGroupNumber igmpGroupStatNumber );
        IList<String> GetDatapathIgmpGroupStatistic( FilterPortNumber portNumber, FilterIgmpGroupNumber igmpGroupStatNumber );
        #endregion
        #region QueryIgmpGroupStatistic
        /// <summary>
        /// The Query form has the same five overloads, in the Datapath order.
        /// </summary>
        IBaseObject GetQueryIgmpGroupStatistic( FilterPortNumber portNumber );
        IBaseObject GetQueryIgmpGroupStatistic( FilterTestNumber testNumber );
        IBaseObject GetQueryIgmpGroupStatistic();
        IBaseObject GetQueryIgmpGroupStatistic( FilterIgmpGroupNumber igmpGroupStatNumber );
        IBaseObject GetQueryIgmpGroupStatistic( FilterPortNumber portNumber, FilterIgmpGroupNumber igmpGroupStatNumber );
        #endregion
        #region IgmpGlobalStatistic
        /// <summary>
        /// The IGMP global statistic uses the port, test and none trio in all three families.
        /// </summary>
        IBaseObject GetIgmpGlobalStatistic( FilterPortNumber portNumber );
        IBaseObject GetIgmpGlobalStatistic( FilterTestNumber testNumber );
        IBaseObject GetIgmpGlobalStatistic();
        #endregion
        #region DatapathIgmpGlobalStatistic
        /// <summary>
        /// Datapath form of the IGMP global statistic.
        /// </summary>
        IList<String> GetDatapathIgmpGlobalStatistic( FilterPortNumber portNumber );
        IList<String> GetDatapathIgmpGlobalStatistic( FilterTestNumber testNumber );
        IList<String> GetDatapathIgmpGlobalStatistic();
        #endregion
        #region QueryIgmpGlobalStatistic
        /// <summary>
        /// Query form of the IGMP global statistic.
        /// </summary>
        IBaseObject GetQueryIgmpGlobalStatistic( FilterPortNumber portNumber );
        IBaseObject GetQueryIgmpGlobalStatistic( FilterTestNumber testNumber );
        IBaseObject GetQueryIgmpGlobalStatistic();
        #endregion
        #region Ipv4StatisticRx
        /// <summary>
        /// Ipv4StatisticRx has the full triad, with port, test and none in each family.
        /// </summary>
        IBaseObject GetIpv4StatisticRx( FilterPortNumber portNumber );
        IBaseObject GetIpv4StatisticRx( FilterTestNumber testNumber );
        IBaseObject GetIpv4StatisticRx();
        #endregion
        #region DatapathIpv4StatisticRx
        /// <summary>
        /// Datapath form of the IPv4 Rx statistic.
        /// </summary>
        IList<String> GetDatapathIpv4StatisticRx( FilterPortNumber portNumber );
        IList<String> GetDatapathIpv4StatisticRx( FilterTestNumber testNumber );
        IList<String> GetDatapathIpv4StatisticRx();
        #endregion
        #region QueryIpv4StatisticRx
        /// <summary>
        /// Query form of the IPv4 Rx statistic.
        /// </summary>
        IBaseObject GetQueryIpv4StatisticRx( FilterPortNumber portNumber );
        IBaseObject GetQueryIpv4StatisticRx( FilterTestNumber testNumber );
        IBaseObject GetQueryIpv4StatisticRx();
        #endregion
        #region LopInjection
        /// <summary>
        /// The Lop accessors return to the port-or-nothing pattern without test numbers.
        /// </summary>
        IBaseObject GetLopInjection( FilterPortNumber portNumber );
        IBaseObject GetLopInjection();
        #endregion
        #region LopInjectionRx
        /// <summary>
        /// Lop Rx injection, port and parameterless.
        /// </summary>
        IBaseObject GetLopInjectionRx( FilterPortNumber portNumber );
        IBaseObject GetLopInjectionRx();
        #endregion
        #region LopStatisticRx
        /// <summary>
        /// Lop Rx statistic, port and parameterless.
        /// </summary>
        IBaseObject GetLopStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetLopStatisticRx();
        #endregion
        #region LowOrderOhInjection
        /// <summary>
        /// Low-order OH injection, port and parameterless, with no position-index overload such as
        /// the high-order injection has.
        /// </summary>
        IBaseObject GetLowOrderOhInjection( FilterPortNumber portNumber );
        IBaseObject GetLowOrderOhInjection();
        #endregion
        #region LowOrderOhStatisticRx
        /// <summary>
        /// Low-order OH Rx statistic, port and parameterless.
        /// </summary>
        IBaseObject GetLowOrderOhStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetLowOrderOhStatisticRx();
        #endregion
        #region MacConfigurationRx
        /// <summary>
        /// MacConfigurationRx has all three families, each with port, none and test overloads.
        /// </summary>
        IBaseObject GetMacConfigurationRx( FilterPortNumber portNumber );
        IBaseObject GetMacConfigurationRx();
        IBaseObject GetMacConfigurationRx( FilterTestNumber testNumber );
        #endregion
        #region DatapathMacConfigurationRx
        /// <summary>
        /// Datapath form of the MAC Rx configuration.
        /// </summary>
        IList<String> GetDatapathMacConfigurationRx();
        IList<String> GetDatapathMacConfigurationRx( FilterPortNumber portNumber );
        IList<String> GetDatapathMacConfigurationRx( FilterTestNumber testNumber );
        #endregion
        #region QueryMacConfigurationRx
        /// <summary>
        /// Query form of the MAC Rx configuration.
        /// </summary>
        IBaseObject GetQueryMacConfigurationRx();
        IBaseObject GetQueryMacConfigurationRx( FilterPortNumber portNumber );
        IBaseObject GetQueryMacConfigurationRx( FilterTestNumber testNumber );
        #endregion
        #region MacStatisticRx
        /// <summary>
        /// MacStatisticRx has four overloads: the usual trio plus a test-and-stream form.
        /// </summary>
        IBaseObject GetMacStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetMacStatisticRx();
        IBaseObject GetMacStatisticRx( FilterTestNumber testNumber );
        /// <summary>
        /// Test number then stream number. There is no stream-only or port-plus-stream overload for
        /// this kind.
        /// </summary>
        IBaseObject GetMacStatisticRx( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        #endregion
        #region DatapathMacStatisticRx
        /// <summary>
        /// The Datapath form stops at the port, test and none trio and has no test-plus-stream
        /// overload.
        /// </summary>
        IList<String> GetDatapathMacStatisticRx();
        IList<String> GetDatapathMacStatisticRx( FilterPortNumber portNumber );
        IList<String> GetDatapathMacStatisticRx( FilterTestNumber testNumber );
        #endregion
        #region QueryMacStatisticRx
        /// <summary>
        /// The Query form likewise offers only the three single-filter overloads.
        /// </summary>
        IBaseObject GetQueryMacStatisticRx();
        IBaseObject GetQueryMacStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetQueryMacStatisticRx( FilterTestNumber testNumber );
        #endregion
        #region MacStatisticTx
        /// <summary>
        /// MacStatisticTx has the same four-overload shape as its Rx counterpart.
        /// </summary>
        IBaseObject GetMacStatisticTx( FilterPortNumber portNumber );
        IBaseObject GetMacStatisticTx();
        IBaseObject GetMacStatisticTx( FilterTestNumber testNumber );
        /// <summary>
        /// Test-plus-stream form of the MAC Tx statistic, in the same argument order as on the Rx
        /// side.
        /// </summary>
        IBaseObject GetMacStatisticTx( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        #endregion
        #region DatapathMacStatisticTx
        /// <summary>
        /// The Datapath MAC Tx statistic has three overloads with no stream filter.
        /// </summary>
        IList<String> GetDatapathMacStatisticTx();
        IList<String> GetDatapathMacStatisticTx( FilterPortNumber portNumber );
        IList<String> GetDatapathMacStatisticTx( FilterTestNumber testNumber );
        #endregion
        #region QueryMacStatisticTx
        /// <summary>
        /// The Query MAC Tx statistic has three overloads with no stream filter.
        /// </summary>
        IBaseObject GetQueryMacStatisticTx();
        IBaseObject GetQueryMacStatisticTx( FilterPortNumber portNumber );
        IBaseObject GetQueryMacStatisticTx( FilterTestNumber testNumber );
        #endregion
        #region MacInjection
        /// <summary>
        /// MacInjection has the trio and the plain form only.
        /// </summary>
        IBaseObject GetMacInjection( FilterPortNumber portNumber );
        IBaseObject GetMacInjection();
        IBaseObject GetMacInjection( FilterTestNumber testNumber );
        #endregion
        #region MacThresholdInjection
        /// <summary>
        /// MAC threshold injection with the trio, plain form only.
        /// </summary>
        IBaseObject GetMacThresholdInjection( FilterPortNumber portNumber );
        IBaseObject GetMacThresholdInjection( FilterTestNumber testNumber );
        IBaseObject GetMacThresholdInjection();
        #endregion
        #region MacThresholdStatistic
        /// <summary>
        /// MAC threshold statistic with the trio, plain form only.
        /// </summary>
        IBaseObject GetMacThresholdStatistic( FilterPortNumber portNumber );
        IBaseObject GetMacThresholdStatistic( FilterTestNumber testNumber );
        IBaseObject GetMacThresholdStatistic();
        #endregion
        #region MacUtilizationSamples
        /// <summary>
        /// MacUtilizationSamples uses the port, test and none trio.
        /// </summary>
        IBaseObject GetMacUtilizationSamples( FilterPortNumber portNumber );
        IBaseObject GetMacUtilizationSamples( FilterTestNumber testNumber );
        IBaseObject GetMacUtilizationSamples();
        #endregion
        #region MacInMacStatisticRx
        /// <summary>
        /// MacInMacStatisticRx has the full triad, each family with three overloads.
        /// </summary>
        IBaseObject GetMacInMacStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetMacInMacStatisticRx();
        IBaseObject GetMacInMacStatisticRx( FilterTestNumber testNumber );
        #endregion
        #region DatapathMacInMacStatisticRx
        /// <summary>
        /// Datapath form of the MAC-in-MAC Rx statistic.
        /// </summary>
        IList<String> GetDatapathMacInMacStatisticRx();
        IList<String> GetDatapathMacInMacStatisticRx( FilterPortNumber portNumber );
        IList<String> GetDatapathMacInMacStatisticRx( FilterTestNumber testNumber );
        #endregion
        #region QueryMacInMacStatisticRx
        /// <summary>
        /// Query form of the MAC-in-MAC Rx statistic.
        /// </summary>
        IBaseObject GetQueryMacInMacStatisticRx();
        IBaseObject GetQueryMacInMacStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetQueryMacInMacStatisticRx( FilterTestNumber testNumber );
        #endregion
        #region MacInMacStatisticTx
        /// <summary>
        /// MacInMacStatisticTx has the same triad as the Rx side.
        /// </summary>
        IBaseObject GetMacInMacStatisticTx( FilterPortNumber portNumber );
        IBaseObject GetMacInMacStatisticTx();
        IBaseObject GetMacInMacStatisticTx( FilterTestNumber testNumber );
        #endregion
        #region DatapathMacInMacStatisticTx
        /// <summary>
        /// Datapath form of the MAC-in-MAC Tx statistic.
        /// </summary>
        IList<String> GetDatapathMacInMacStatisticTx();
        IList<String> GetDatapathMacInMacStatisticTx( FilterPortNumber portNumber );
        IList<String> GetDatapathMacInMacStatisticTx( FilterTestNumber testNumber );
        #endregion
        #region QueryMacInMacStatisticTx
        /// <summary>
        /// Query form of the MAC-in-MAC Tx statistic.
        /// </summary>
        IBaseObject GetQueryMacInMacStatisticTx();
        IBaseObject GetQueryMacInMacStatisticTx( FilterPortNumber portNumber );
        IBaseObject GetQueryMacInMacStatisticTx( FilterTestNumber testNumber );
        #endregion
        #region MplsStatisticTx
        /// <summary>
        /// MplsStatisticTx has the full triad with the port, test and none overloads.
        /// </summary>
        IBaseObject GetMplsStatisticTx( FilterPortNumber portNumber );
        IBaseObject GetMplsStatisticTx( FilterTestNumber testNumber );
        IBaseObject GetMplsStatisticTx();
        #endregion
        #region DatapathMplsStatisticTx
        /// <summary>
        /// Datapath form of the MPLS Tx statistic.
        /// </summary>
        IList<String> GetDatapathMplsStatisticTx( FilterPortNumber portNumber );
        IList<String> GetDatapathMplsStatisticTx( FilterTestNumber testNumber );
        IList<String> GetDatapathMplsStatisticTx();
        #endregion
        #region QueryMplsStatisticTx
        /// <summary>
        /// Query form of the MPLS Tx statistic.
        /// </summary>
        IBaseObject GetQueryMplsStatisticTx( FilterPortNumber portNumber );
        IBaseObject GetQueryMplsStatisticTx( FilterTestNumber testNumber );
        IBaseObject GetQueryMplsStatisticTx();
        #endregion
        #region MplsStatisticRx
        /// <summary>
        /// MplsStatisticRx mirrors the Tx triad.
        /// </summary>
        IBaseObject GetMplsStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetMplsStatisticRx( FilterTestNumber testNumber );
        IBaseObject GetMplsStatisticRx();
        #endregion
        #region DatapathMplsStatisticRx
        /// <summary>
        /// Datapath form of the MPLS Rx statistic.
        /// </summary>
        IList<String> GetDatapathMplsStatisticRx( FilterPortNumber portNumber );
        IList<String> GetDatapathMplsStatisticRx( FilterTestNumber testNumber );
        IList<String> GetDatapathMplsStatisticRx();
        #endregion
        #region QueryMplsStatisticRx
        /// <summary>
        /// Query form of the MPLS Rx statistic.
        /// </summary>
        IBaseObject GetQueryMplsStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetQueryMplsStatisticRx( FilterTestNumber testNumber );
        IBaseObject GetQueryMplsStatisticRx();
        #endregion
        #region ModuleInventory
        /// <summary>
        /// ModuleInventory takes no filter.
        /// </summary>
        IBaseObject GetModuleInventory();
        #endregion
        #region MultiplexSectionInjection
        /// <summary>
        /// Multiplex section injection has parameterless and port overloads.
        /// </summary>
        IBaseObject GetMultiplexSectionInjection();
        IBaseObject GetMultiplexSectionInjection( FilterPortNumber portNumber );
        #endregion
        #region MultiplexSectionOhInjection
        /// <summary>
        /// Both MultiplexSectionOhInjection overloads require a FilterTimeslot. The port, when
        /// present, comes first, and there is no parameterless form.
        /// </summary>
        IBaseObject GetMultiplexSectionOhInjection( FilterTimeslot timeslotNumber );
        /// <summary>
        /// Port then timeslot. This is the only way to combine both filters for this kind.
        /// </summary>
        IBaseObject GetMultiplexSectionOhInjection( FilterPortNumber portNumber, FilterTimeslot timeslotNumber );
        #endregion
        #region MultiplexSectionInjectionRx
        /// <summary>
        /// Multiplex section Rx injection is parameterless only, with no port overload, unlike the
        /// Tx-side injection above.
        /// </summary>
        IBaseObject GetMultiplexSectionInjectionRx();
        #endregion
        #region MultiplexSectionOhInjectionRx
        /// <summary>
        /// Multiplex section OH Rx injection has parameterless and port forms, with no timeslot
        /// filter.
        /// </summary>
        IBaseObject GetMultiplexSectionOhInjectionRx();
        IBaseObject GetMultiplexSectionOhInjectionRx( FilterPortNumber portNumber );
        #endregion
        #region MultiplexSectionOhStatisticRx
        /// <summary>
        /// The OH Rx statistic, like OH injection, requires a timeslot in both overloads.
        /// </summary>
        IBaseObject GetMultiplexSectionOhStatisticRx( FilterTimeslot timeslotNumber );
        IBaseObject GetMultiplexSectionOhStatisticRx( FilterPortNumber portNumber, FilterTimeslot timeslotNumber );
        #endregion
        #region MultiplexSectionStatisticRx
        /// <summary>
        /// Multiplex section Rx statistic, parameterless and port.
        /// </summary>
        IBaseObject GetMultiplexSectionStatisticRx();
        IBaseObject GetMultiplexSectionStatisticRx( FilterPortNumber portNumber );
        #endregion
        #region NetworkConfiguration
        /// <summary>
        /// NetworkConfiguration uses the none, port, test trio, plain form only.
        /// </summary>
        IBaseObject GetNetworkConfiguration();
        IBaseObject GetNetworkConfiguration( FilterPortNumber portNumber );
        IBaseObject GetNetworkConfiguration( FilterTestNumber testNumber );
        #endregion
        #region NetworkStatistic
        /// <summary>
        /// NetworkStatistic uses the same trio, plain form only.
        /// </summary>
        IBaseObject GetNetworkStatistic();
        IBaseObject GetNetworkStatistic( FilterPortNumber portNumber );
        IBaseObject GetNetworkStatistic( FilterTestNumber testNumber );
        #endregion
        #region ObjectDeliveryConfiguration
        /// <summary>
        /// ObjectDeliveryConfiguration has plain, Datapath and Query families, all parameterless.
        /// </summary>
        IBaseObject GetObjectDeliveryConfiguration();
        #endregion
        #region DatapathObjectDeliveryConfiguration
        /// <summary>
        /// Datapath form of the object delivery configuration, returning IList&lt;String&gt;.
        /// </summary>
        IList<String> GetDatapathObjectDeliveryConfiguration();
        #endregion
        #region QueryObjectDeliveryConfiguration
        /// <summary>
        /// Query form of the object delivery configuration.
        /// </summary>
        IBaseObject GetQueryObjectDeliveryConfiguration();
        #endregion
        #region ObjectDeliveryStatistic
        /// <summary>
        /// Every ObjectDeliveryStatistic family requires a FilterObjectDeliveryClientId, so this
        /// kind cannot be requested without a client.
        /// </summary>
        IBaseObject GetObjectDeliveryStatistic( FilterObjectDeliveryClientId idClient );
        #endregion
        #region DatapathObjectDeliveryStatistic
        /// <summary>
        /// Datapath form keyed by the same client id.
        /// </summary>
        IList<String> GetDatapathObjectDeliveryStatistic( FilterObjectDeliveryClientId idClient );
        #endregion
        #region QueryObjectDeliveryStatistic
        /// <summary>
        /// Query form keyed by the same client id.
        /// </summary>
        IBaseObject GetQueryObjectDeliveryStatistic( FilterObjectDeliveryClientId idClient );
        #endregion
        #region OduConfigurationRx
        /// <summary>
        /// The Odu accessors all take a FilterOduLayer, with no port or test filter.
        /// </summary>
        IBaseObject GetOduConfigurationRx( FilterOduLayer oduLayer );
        #endregion
        #region OduConfigurationTx
        /// <summary>
        /// ODU Tx configuration keyed by layer.
        /// </summary>
        IBaseObject GetOduConfigurationTx( FilterOduLayer oduLayer );
        #endregion
        #region OduInjection
        /// <summary>
        /// ODU injection keyed by layer.
        /// </summary>
        IBaseObject GetOduInjection( FilterOduLayer oduLayer );
        #endregion
        #region OduStatisticRx
        /// <summary>
        /// ODU Rx statistic keyed by layer.
        /// </summary>
        IBaseObject GetOduStatisticRx( FilterOduLayer oduLayer );
        #endregion
        #region OduTcmConfigurationRx
        /// <summary>
        /// The OduTcm accessors take a layer followed by a FilterTcmNumber, in that argument order.
        /// </summary>
        IBaseObject GetOduTcmConfigurationRx( FilterOduLayer oduLayer, FilterTcmNumber tcmNumber );
        #endregion
        #region OduTcmConfigurationTx
        /// <summary>
        /// TCM Tx configuration, layer then TCM number.
        /// </summary>
        IBaseObject GetOduTcmConfigurationTx( FilterOduLayer oduLayer, FilterTcmNumber tcmNumber );
        #endregion
        #region OduTcmInjection
        /// <summary>
        /// Layer plus TCM number form of the TCM injection.
        /// </summary>
        IBaseObject GetOduTcmInjection( FilterOduLayer oduLayer, FilterTcmNumber tcmNumber );
        /// <summary>
        /// GetOduTcmInjection is the only ODU or TCM accessor here with a parameterless overload.
        /// </summary>
        IBaseObject GetOduTcmInjection();
        #endregion
        #region OduTcmStatisticRx
        /// <summary>
        /// TCM Rx statistic, layer then TCM number, with no parameterless form.
        /// </summary>
        IBaseObject GetOduTcmStatisticRx( FilterOduLayer oduLayer, FilterTcmNumber tcmNumber );
        #endregion
        #region OduTcmInjectionRx
        /// <summary>
        /// TCM Rx injection, layer then TCM number.
        /// </summary>
        IBaseObject GetOduTcmInjectionRx( FilterOduLayer oduLayer, FilterTcmNumber tcmNumber );
        #endregion
        #region OduInjectionRx
        /// <summary>
        /// ODU Rx injection keyed by layer only, unlike the TCM variants.
        /// </summary>
        IBaseObject GetOduInjectionRx( FilterOduLayer oduLayer );
        #endregion
        #region OpticalConnectorThresholdStatistic
        /// <summary>
        /// OpticalConnectorThresholdStatistic has the port, none and test overloads, plain form
        /// only.
        /// </summary>
        IBaseObject GetOpticalConnectorThresholdStatistic( FilterPortNumber portNumber );
        IBaseObject GetOpticalConnectorThresholdStatistic();
        IBaseObject GetOpticalConnectorThresholdStatistic( FilterTestNumber testNumber );
        #endregion
        #region OpticalConnectorThresholdInjection
        /// <summary>
        /// Optical connector threshold injection with the same three overloads.
        /// </summary>
        IBaseObject GetOpticalConnectorThresholdInjection( FilterPortNumber portNumber );
        IBaseObject GetOpticalConnectorThresholdInjection();
        IBaseObject GetOpticalConnectorThresholdInjection( FilterTestNumber testNumber );
        #endregion
        #region OpticalConnectorStatisticTx
        /// <summary>
        /// OpticalConnectorStatisticTx has the full triad.
        /// </summary>
        IBaseObject GetOpticalConnectorStatisticTx( FilterPortNumber portNumber );
        IBaseObject GetOpticalConnectorStatisticTx();
        IBaseObject GetOpticalConnectorStatisticTx( FilterTestNumber testNumber );
        #endregion
        #region QueryOpticalConnectorStatisticTx
        /// <summary>
        /// Query form of the optical Tx statistic.
        /// </summary>
        IBaseObject GetQueryOpticalConnectorStatisticTx();
        IBaseObject GetQueryOpticalConnectorStatisticTx( FilterPortNumber portNumber );
        IBaseObject GetQueryOpticalConnectorStatisticTx( FilterTestNumber testNumber );
        #endregion
        #region DatapathOpticalConnectorStatisticTx
        /// <summary>
        /// Datapath form of the optical Tx statistic.
        /// </summary>
        IList<String> GetDatapathOpticalConnectorStatisticTx();
        IList<String> GetDatapathOpticalConnectorStatisticTx( FilterPortNumber portNumber );
        IList<String> GetDatapathOpticalConnectorStatisticTx( FilterTestNumber testNumber );
        #endregion
        #region OpticalConnectorStatisticRx
        /// <summary>
        /// OpticalConnectorStatisticRx mirrors the Tx triad.
        /// </summary>
        IBaseObject GetOpticalConnectorStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetOpticalConnectorStatisticRx();
        IBaseObject GetOpticalConnectorStatisticRx( FilterTestNumber testNumber );
        #endregion
        #region QueryOpticalConnectorStatisticRx
        /// <summary>
        /// Query form of the optical Rx statistic.
        /// </summary>
        IBaseObject GetQueryOpticalConnectorStatisticRx();
        IBaseObject GetQueryOpticalConnectorStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetQueryOpticalConnectorStatisticRx( FilterTestNumber testNumber );
        #endregion
        #region DatapathOpticalConnectorStatisticRx
        /// <summary>
        /// Datapath form of the optical Rx statistic.
        /// </summary>
        IList<String> GetDatapathOpticalConnectorStatisticRx();
        IList<String> GetDatapathOpticalConnectorStatisticRx( FilterPortNumber portNumber );
        IList<String> GetDatapathOpticalConnectorStatisticRx( FilterTestNumber testNumber );
        #endregion
        #region OpticalConnectorInjection
        /// <summary>
        /// Optical connector injection with the trio, plain form only.
        /// </summary>
        IBaseObject GetOpticalConnectorInjection( FilterPortNumber portNumber );
        IBaseObject GetOpticalConnectorInjection();
        IBaseObject GetOpticalConnectorInjection( FilterTestNumber testNumber );
        #endregion
        #region OpticalConnectorConfigurationTx
        /// <summary>
        /// Optical connector Tx configuration with the trio.
        /// </summary>
        IBaseObject GetOpticalConnectorConfigurationTx( FilterPortNumber portNumber );
        IBaseObject GetOpticalConnectorConfigurationTx();
        IBaseObject GetOpticalConnectorConfigurationTx( FilterTestNumber testNumber );
        #endregion
        #region OpticalConnectorConfigurationRx
        /// <summary>
        /// Optical connector Rx configuration with the trio.
        /// </summary>
        IBaseObject GetOpticalConnectorConfigurationRx( FilterPortNumber portNumber );
        IBaseObject GetOpticalConnectorConfigurationRx();
        IBaseObject GetOpticalConnectorConfigurationRx( FilterTestNumber testNumber );
        #endregion
        #region OpuInjectionTx
        /// <summary>
        /// The Opu accessors take a FilterOduLayer, the same filter type as the Odu accessors,
        /// rather than a separate OPU filter.
        /// </summary>
        IBaseObject GetOpuInjectionTx( FilterOduLayer oduLayer );
        #endregion
        #region OpuInjectionRx
        /// <summary>
        /// OPU Rx injection keyed by ODU layer.
        /// </summary>
        IBaseObject GetOpuInjectionRx( FilterOduLayer oduLayer );
        #endregion
        #region OpuStatisticRx
        /// <summary>
        /// OPU Rx statistic keyed by ODU layer.
        /// </summary>
        IBaseObject GetOpuStatisticRx( FilterOduLayer oduLayer );
        #endregion
        #region OtuConfigurationTx
        /// <summary>
        /// The five Otu accessors are all parameterless.
        /// </summary>
        IBaseObject GetOtuConfigurationTx();
        #endregion
        #region OtuConfigurationRx
        /// <summary>
        /// Parameterless OTU Rx configuration.
        /// </summary>
        IBaseObject GetOtuConfigurationRx();
        #endregion
        #region OtuInjection
        /// <summary>
        /// Parameterless OTU injection.
        /// </summary>
        IBaseObject GetOtuInjection();
        #endregion
        #region OtuStatisticRx
        /// <summary>
        /// Parameterless OTU Rx statistic.
        /// </summary>
        IBaseObject GetOtuStatisticRx();
        #endregion
        #region OtuInjectionRx
        /// <summary>
        /// Parameterless OTU Rx injection.
        /// </summary>
        IBaseObject GetOtuInjectionRx();
        #endregion
        #region PatternConfigurationRx
        /// <summary>
        /// Each Pattern accessor has a port overload and a parameterless overload, with no
        /// test-number form.
        /// </summary>
        IBaseObject GetPatternConfigurationRx( FilterPortNumber portNumber );
        IBaseObject GetPatternConfigurationRx();
        #endregion
        #region PatternConfigurationTx
        /// <summary>
        /// Pattern Tx configuration, port and parameterless.
        /// </summary>
        IBaseObject GetPatternConfigurationTx( FilterPortNumber portNumber );
        IBaseObject GetPatternConfigurationTx();
        #endregion
        #region PatternInjection
        /// <summary>
        /// Pattern injection, port and parameterless.
        /// </summary>
        IBaseObject GetPatternInjection( FilterPortNumber portNumber );
        IBaseObject GetPatternInjection();
        #endregion
        #region PatternStatisticRx
        /// <summary>
        /// Pattern Rx statistic, port and parameterless.
        /// </summary>
        IBaseObject GetPatternStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetPatternStatisticRx();
        #endregion
        #region PatternSignalAutoDetectStatisticRx
        /// <summary>
        /// Unlike the Ds1, Ds3 and connector signal auto-detect statistics, the pattern one also
        /// has a port overload.
        /// </summary>
        IBaseObject GetPatternSignalAutoDetectStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetPatternSignalAutoDetectStatisticRx();
        #endregion
        #region PatternThresholdInjection
        /// <summary>
        /// Pattern threshold injection, port and parameterless.
        /// </summary>
        IBaseObject GetPatternThresholdInjection( FilterPortNumber portNumber );
        IBaseObject GetPatternThresholdInjection();
        #endregion
        #region PatternThresholdStatistic
        /// <summary>
        /// Pattern threshold statistic, port and parameterless.
        /// </summary>
        IBaseObject GetPatternThresholdStatistic( FilterPortNumber portNumber );
        IBaseObject GetPatternThresholdStatistic();
        #endregion
        #region PcsThresholdStatistic
        /// <summary>
        /// PcsThresholdStatistic has the port, test and none trio.
        /// </summary>
        IBaseObject GetPcsThresholdStatistic( FilterPortNumber portNumber );
        IBaseObject GetPcsThresholdStatistic( FilterTestNumber testNumber );
        IBaseObject GetPcsThresholdStatistic();
        #endregion
        #region PcsThresholdInjection
        /// <summary>
        /// PCS threshold injection with the same trio.
        /// </summary>
        IBaseObject GetPcsThresholdInjection( FilterPortNumber portNumber );
        IBaseObject GetPcsThresholdInjection( FilterTestNumber testNumber );
        IBaseObject GetPcsThresholdInjection();
        #endregion
        #region PcsStatisticRx
        /// <summary>
        /// PcsStatisticRx has the full triad.
        /// </summary>
        IBaseObject GetPcsStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetPcsStatisticRx();
        IBaseObject GetPcsStatisticRx( FilterTestNumber testNumber );
        #endregion
        #region DatapathPcsStatisticRx
        /// <summary>
        /// Datapath form of the PCS Rx statistic.
        /// </summary>
        IList<String> GetDatapathPcsStatisticRx();
        IList<String> GetDatapathPcsStatisticRx( FilterPortNumber portNumber );
        IList<String> GetDatapathPcsStatisticRx( FilterTestNumber testNumber );
        #endregion
        #region QueryPcsStatisticRx
        /// <summary>
        /// Query form of the PCS Rx statistic.
        /// </summary>
        IBaseObject GetQueryPcsStatisticRx();
        IBaseObject GetQueryPcsStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetQueryPcsStatisticRx( FilterTestNumber testNumber );
        #endregion
        #region PcsInjection
        /// <summary>
        /// PCS injection with the trio, plain form only.
        /// </summary>
        IBaseObject GetPcsInjection( FilterPortNumber portNumber );
        IBaseObject GetPcsInjection();
        IBaseObject GetPcsInjection( FilterTestNumber testNumber );
        #endregion
        #region PcsConfigurationTx
        /// <summary>
        /// PCS Tx configuration with the trio, plain form only.
        /// </summary>
        IBaseObject GetPcsConfigurationTx( FilterPortNumber portNumber );
        IBaseObject GetPcsConfigurationTx();
        IBaseObject GetPcsConfigurationTx( FilterTestNumber testNumber );
        #endregion
        #region EpmsStatisticRx
        /// <summary>
        /// Every EpmsStatisticRx overload ends with a FilterEpmsStandard then a FilterEpmsEnd. They
        /// differ only in the optional leading filter: a port, an EPMS layer, or none.
        /// </summary>
        IBaseObject GetEpmsStatisticRx( FilterPortNumber portNumber, FilterEpmsStandard standard, FilterEpmsEnd end );
        /// <summary>
        /// Layer-led overload. FilterEpmsLayer and FilterPortNumber are distinct types, so these
        /// two three-argument overloads do not clash.
        /// </summary>
        IBaseObject GetEpmsStatisticRx( FilterEpmsLayer epmsLayer, FilterEpmsStandard standard, FilterEpmsEnd end );
        /// <summary>
        /// Two-argument form with standard and end only. There is no overload without these two
        /// filters.
        /// </summary>
        IBaseObject GetEpmsStatisticRx( FilterEpmsStandard standard, FilterEpmsEnd end );
        #endregion
        #region PingInjection
        /// <summary>
        /// The parameter is named pingNumber but typed FilterPortNumber, so any port filter value
        /// binds here.
        /// </summary>
        IBaseObject GetPingInjection( FilterPortNumber pingNumber );
        IBaseObject GetPingInjection( FilterTestNumber testNumber );
        IBaseObject GetPingInjection();
        #endregion
        #region PingStatistic
        /// <summary>
        /// Ping statistic, with the same pingNumber, test and none overloads as ping injection.
        /// </summary>
        IBaseObject GetPingStatistic( FilterPortNumber pingNumber );
        IBaseObject GetPingStatistic( FilterTestNumber testNumber );
        IBaseObject GetPingStatistic();
        #endregion
        #region PointerAdjustmentInjection
        /// <summary>
        /// Every PointerAdjustment accessor requires a FilterPathLayer first, with an optional
        /// FilterPortNumber after it.
        /// </summary>
        IBaseObject GetPointerAdjustmentInjection( FilterPathLayer layer, FilterPortNumber portNumber );
        /// <summary>
        /// Layer-only overload.
        /// </summary>
        IBaseObject GetPointerAdjustmentInjection( FilterPathLayer layer );
        #endregion
        #region PointerAdjustmentStatisticRx
        /// <summary>
        /// Pointer adjustment Rx statistic, with the layer required and the port optional.
        /// </summary>
        IBaseObject GetPointerAdjustmentStatisticRx( FilterPathLayer layer, FilterPortNumber portNumber );
        IBaseObject GetPointerAdjustmentStatisticRx( FilterPathLayer layer );
        #endregion
        #region PointerAdjustmentStatisticTx
        /// <summary>
        /// Pointer adjustment Tx statistic, with the same two overloads.
        /// </summary>
        IBaseObject GetPointerAdjustmentStatisticTx( FilterPathLayer layer, FilterPortNumber portNumber );
        IBaseObject GetPointerAdjustmentStatisticTx( FilterPathLayer layer );
        #endregion
        #region RegeneratorSectionInjection
        /// <summary>
        /// Regenerator section injection, parameterless and port.
        /// </summary>
        IBaseObject GetRegeneratorSectionInjection();
        IBaseObject GetRegeneratorSectionInjection( FilterPortNumber portNumber );
        #endregion
        #region RegeneratorSectionInjectionRx
        /// <summary>
        /// Unlike the multiplex section Rx injection, the regenerator section Rx injection also has
        /// a port overload.
        /// </summary>
        IBaseObject GetRegeneratorSectionInjectionRx();
        IBaseObject GetRegeneratorSectionInjectionRx( FilterPortNumber portNumber );
        #endregion
        #region RegeneratorSectionOhInjection
        /// <summary>
        /// RegeneratorSectionOhInjection requires a FilterTimeslot in both overloads, like the
        /// multiplex section OH accessors.
        /// </summary>
        IBaseObject GetRegeneratorSectionOhInjection( FilterTimeslot timeslotNumber );
        IBaseObject GetRegeneratorSectionOhInjection( FilterPortNumber portNumber, FilterTimeslot timeslotNumber );
        #endregion
        #region RegeneratorSectionOhStatisticRx
        /// <summary>
        /// Regenerator section OH Rx statistic, timeslot required and port optional and first.
        /// </summary>
        IBaseObject GetRegeneratorSectionOhStatisticRx( FilterTimeslot timeslotNumber );
        IBaseObject GetRegeneratorSectionOhStatisticRx( FilterPortNumber portNumber, FilterTimeslot timeslotNumber );
        #endregion
        #region RegeneratorSectionStatisticRx
        /// <summary>
        /// Regenerator section Rx statistic, parameterless and port.
        /// </summary>
        IBaseObject GetRegeneratorSectionStatisticRx();
        IBaseObject GetRegeneratorSectionStatisticRx( FilterPortNumber portNumber );
        #endregion
        #region RscViewStatistic
        /// <summary>
        /// RscViewStatistic, parameterless and port.
        /// </summary>
        IBaseObject GetRscViewStatistic();
        IBaseObject GetRscViewStatistic( FilterPortNumber portNumber );
        #endregion
        #region RscViewConfiguration
        /// <summary>
        /// RscViewConfiguration, parameterless and port.
        /// </summary>
        IBaseObject GetRscViewConfiguration();
        IBaseObject GetRscViewConfiguration( FilterPortNumber portNumber );
        #endregion
        #region RemoteLoopbackConfiguration
        /// <summary>
        /// RemoteLoopbackConfiguration, parameterless and port.
        /// </summary>
        IBaseObject GetRemoteLoopbackConfiguration();
        IBaseObject GetRemoteLoopbackConfiguration( FilterPortNumber portNumber );
        #endregion
        #region TestEquipmentTimeZone
        /// <summary>
        /// TestEquipmentTimeZone takes no filter.
        /// </summary>
        IBaseObject GetTestEquipmentTimeZone();
        #endregion
        #region RtdInjection
        /// <summary>
        /// Rtd injection, port and parameterless.
        /// </summary>
        IBaseObject GetRtdInjection( FilterPortNumber portNumber );
        IBaseObject GetRtdInjection();
        #endregion
        #region RtdStatisticRx
        /// <summary>
        /// Rtd Rx statistic, port and parameterless.
        /// </summary>
        IBaseObject GetRtdStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetRtdStatisticRx();
        #endregion
        #region RtuAlarmInjection
        /// <summary>
        /// RtuAlarmInjection has plain, Datapath and Query families, all parameterless.
        /// </summary>
        IBaseObject GetRtuAlarmInjection();
        #endregion
        #region DatapathRtuAlarmInjection
        /// <summary>
        /// Datapath form of the RTU alarm injection.
        /// </summary>
        IList<String> GetDatapathRtuAlarmInjection();
        #endregion
        #region QueryRtuAlarmInjection
        /// <summary>
        /// Query form of the RTU alarm injection.
        /// </summary>
        IBaseObject GetQueryRtuAlarmInjection();
        #endregion
        #region RtuAlarmConfigAdapter
        /// <summary>
        /// RtuAlarmConfigAdapter has plain and Datapath forms but no Query form.
        /// </summary>
        IBaseObject GetRtuAlarmConfigAdapter();
        #endregion
        #region DatapathRtuAlarmConfigAdapter
        /// <summary>
        /// Datapath form of the config adapter.
        /// </summary>
        IList<String> GetDatapathRtuAlarmConfigAdapter();
        #endregion
        #region RtuAlarmSummaryListHolder
        /// <summary>
        /// Every RtuAlarmSummary accessor requires a FilterAlarmSummaryType. The list holder, list
        /// changes holder and versioned list publisher each have all three families here, unlike
        /// the IpTv and IGMP publishers.
        /// </summary>
        IBaseObject GetRtuAlarmSummaryListHolder( FilterAlarmSummaryType summaryType );
        #endregion
        #region DatapathRtuAlarmSummaryListHolder
        /// <summary>
        /// Datapath form of the summary list holder, keyed by summary type.
        /// </summary>
        IList<String> GetDatapathRtuAlarmSummaryListHolder( FilterAlarmSummaryType summaryType );
        #endregion
        #region QueryRtuAlarmSummaryListHolder
        /// <summary>
        /// Query form of the summary list holder.
        /// </summary>
        IBaseObject GetQueryRtuAlarmSummaryListHolder( FilterAlarmSummaryType summaryType );
        #endregion
        #region RtuAlarmSummaryListChangesHolder
        /// <summary>
        /// The summary list changes holder, also keyed by summary type.
        /// </summary>
        IBaseObject GetRtuAlarmSummaryListChangesHolder( FilterAlarmSummaryType summaryType );
        #endregion
        #region DatapathRtuAlarmSummaryListChangesHolder
        /// <summary>
        /// Datapath form of the summary list changes holder.
        /// </summary>
        IList<String> GetDatapathRtuAlarmSummaryListChangesHolder( FilterAlarmSummaryType summaryType );
        #endregion
        #region QueryRtuAlarmSummaryListChangesHolder
        /// <summary>
        /// Query form of the summary list changes holder.
        /// </summary>
        IBaseObject GetQueryRtuAlarmSummaryListChangesHolder( FilterAlarmSummaryType summaryType );
        #endregion
        #region RtuAlarmSummaryVersionedListPublisher
        /// <summary>
        /// The summary versioned list publisher, which here has Datapath and Query siblings.
        /// </summary>
        IBaseObject GetRtuAlarmSummaryVersionedListPublisher( FilterAlarmSummaryType summaryType );
        #endregion
        #region DatapathRtuAlarmSummaryVersionedListPublisher
        /// <summary>
        /// Datapath form of the summary publisher.
        /// </summary>
        IList<String> GetDatapathRtuAlarmSummaryVersionedListPublisher( FilterAlarmSummaryType summaryType );
        #endregion
        #region QueryRtuAlarmSummaryVersionedListPublisher
        /// <summary>
        /// Query form of the summary publisher.
        /// </summary>
        IBaseObject GetQueryRtuAlarmSummaryVersionedListPublisher( FilterAlarmSummaryType summaryType );
        #endregion
        #region RtuAlarmDataListHolder
        /// <summary>
        /// The RtuAlarmData holder, changes holder and publisher are all parameterless, each with
        /// the full three-family set.
        /// </summary>
        IBaseObject GetRtuAlarmDataListHolder();
        #endregion
        #region DatapathRtuAlarmDataListHolder
        /// <summary>
        /// Datapath form of the alarm data list holder.
        /// </summary>
        IList<String> GetDatapathRtuAlarmDataListHolder();
        #endregion
        #region QueryRtuAlarmDataListHolder
        /// <summary>
        /// Query form of the alarm data list holder.
        /// </summary>
        IBaseObject GetQueryRtuAlarmDataListHolder();
        #endregion
        #region RtuAlarmDataListChangesHolder
        /// <summary>
        /// Alarm data list changes holder, parameterless.
        /// </summary>
        IBaseObject GetRtuAlarmDataListChangesHolder();
        #endregion
        #region DatapathRtuAlarmDataListChangesHolder
        /// <summary>
        /// Datapath form of the alarm data changes holder.
        /// </summary>
        IList<String> GetDatapathRtuAlarmDataListChangesHolder();
        #endregion
        #region QueryRtuAlarmDataListChangesHolder
        /// <summary>
        /// Query form of the alarm data changes holder.
        /// </summary>
        IBaseObject GetQueryRtuAlarmDataListChangesHolder();
        #endregion
        #region RtuAlarmDataVersionedListPublisher
        /// <summary>
        /// Alarm data versioned list publisher, parameterless.
        /// </summary>
        IBaseObject GetRtuAlarmDataVersionedListPublisher();
        #endregion
        #region DatapathRtuAlarmDataVersionedListPublisher
        /// <summary>
        /// Datapath form of the alarm data publisher.
        /// </summary>
        IList<String> GetDatapathRtuAlarmDataVersionedListPublisher();
        #endregion
        #region QueryRtuAlarmDataVersionedListPublisher
        /// <summary>
        /// Query form of the alarm data publisher.
        /// </summary>
        IBaseObject GetQueryRtuAlarmDataVersionedListPublisher();
        #endregion
        #region RtuAlarmConfigDataListHolder
        /// <summary>
        /// RtuAlarmConfigData repeats the holder, changes holder and publisher triad, all
        /// parameterless.
        /// </summary>
        IBaseObject GetRtuAlarmConfigDataListHolder();
        #endregion
        #region DatapathRtuAlarmConfigDataListHolder
        /// <summary>
        /// Datapath form of the config data list holder.
        /// </summary>
        IList<String> GetDatapathRtuAlarmConfigDataListHolder();
        #endregion
        #region QueryRtuAlarmConfigDataListHolder
        /// <summary>
        /// Query form of the config data list holder.
        /// </summary>
        IBaseObject GetQueryRtuAlarmConfigDataListHolder();
        #endregion
        #region RtuAlarmConfigDataListChangesHolder
        /// <summary>
        /// Config data list changes holder.
        /// </summary>
        IBaseObject GetRtuAlarmConfigDataListChangesHolder();
        #endregion
        #region DatapathRtuAlarmConfigDataListChangesHolder
        /// <summary>
        /// Datapath form of the config data changes holder.
        /// </summary>
        IList<String> GetDatapathRtuAlarmConfigDataListChangesHolder();
        #endregion
        #region QueryRtuAlarmConfigDataListChangesHolder
        /// <summary>
        /// Query form of the config data changes holder.
        /// </summary>
        IBaseObject GetQueryRtuAlarmConfigDataListChangesHolder();
        #endregion
        #region RtuAlarmConfigDataVersionedListPublisher
        /// <summary>
        /// Config data versioned list publisher.
        /// </summary>
        IBaseObject GetRtuAlarmConfigDataVersionedListPublisher();
        #endregion
        #region DatapathRtuAlarmConfigDataVersionedListPublisher
        /// <summary>
        /// Datapath form of the config data publisher.
        /// </summary>
        IList<String> GetDatapathRtuAlarmConfigDataVersionedListPublisher();
        #endregion
        #region QueryRtuAlarmConfigDataVersionedListPublisher
        /// <summary>
        /// Query form of the config data publisher.
        /// </summary>
        IBaseObject GetQueryRtuAlarmConfigDataVersionedListPublisher();
        #endregion
        #region RtuGroupAlarmConfigDataListHolder
        /// <summary>
        /// RtuGroupAlarmConfigData is a separate set with the same nine parameterless members as
        /// RtuAlarmConfigData.
        /// </summary>
        IBaseObject GetRtuGroupAlarmConfigDataListHolder();
        #endregion
        #region DatapathRtuGroupAlarmConfigDataListHolder
        /// <summary>
        /// Datapath form of the group config data list holder.
        /// </summary>
        IList<String> GetDatapathRtuGroupAlarmConfigDataListHolder();
        #endregion
        #region QueryRtuGroupAlarmConfigDataListHolder
        /// <summary>
        /// Query form of the group config data list holder.
        /// </summary>
        IBaseObject GetQueryRtuGroupAlarmConfigDataListHolder();
        #endregion
        #region RtuGroupAlarmConfigDataListChangesHolder
        /// <summary>
        /// Group config data list changes holder.
        /// </summary>
        IBaseObject GetRtuGroupAlarmConfigDataListChangesHolder();
        #endregion
        #region DatapathRtuGroupAlarmConfigDataListChangesHolder
        /// <summary>
        /// Datapath form of the group config data changes holder.
        /// </summary>
        IList<String> GetDatapathRtuGroupAlarmConfigDataListChangesHolder();
        #endregion
        #region QueryRtuGroupAlarmConfigDataListChangesHolder
        /// <summary>
        /// Query form of the group config data changes holder.
        /// </summary>
        IBaseObject GetQueryRtuGroupAlarmConfigDataListChangesHolder();
        #endregion
        #region RtuGroupAlarmConfigDataVersionedListPublisher
        /// <summary>
        /// Group config data versioned list publisher.
        /// </summary>
        IBaseObject GetRtuGroupAlarmConfigDataVersionedListPublisher();
        #endregion
        #region DatapathRtuGroupAlarmConfigDataVersionedListPublisher
        /// <summary>
        /// Datapath form of the group config data publisher.
        /// </summary>
        IList<String> GetDatapathRtuGroupAlarmConfigDataVersionedListPublisher();
        #endregion
        #region QueryRtuGroupAlarmConfigDataVersionedListPublisher
        /// <summary>
        /// Query form of the group config data publisher, the last RTU accessor.
        /// </summary>
        IBaseObject GetQueryRtuGroupAlarmConfigDataVersionedListPublisher();
        #endregion
        #region SdtStatisticRx
        /// <summary>
        /// Each Sdt accessor has port and parameterless overloads, with no test-number form.
        /// </summary>
        IBaseObject GetSdtStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetSdtStatisticRx();
        #endregion
        #region SdtInjectionRx
        /// <summary>
        /// Sdt Rx injection, port and parameterless.
        /// </summary>
        IBaseObject GetSdtInjectionRx( FilterPortNumber portNumber );
        IBaseObject GetSdtInjectionRx();
        #endregion
        #region SdtConfigurationRx
        /// <summary>
        /// Sdt Rx configuration, port and parameterless.
        /// </summary>
        IBaseObject GetSdtConfigurationRx( FilterPortNumber portNumber );
        IBaseObject GetSdtConfigurationRx();
        #endregion
        #region SdtThresholdInjectionRx
        /// <summary>
        /// Sdt threshold Rx injection, port and parameterless.
        /// </summary>
        IBaseObject GetSdtThresholdInjectionRx( FilterPortNumber portNumber );
        IBaseObject GetSdtThresholdInjectionRx();
        #endregion
        #region SdtThresholdStatisticRx
        /// <summary>
        /// Sdt threshold Rx statistic, port and parameterless.
        /// </summary>
        IBaseObject GetSdtThresholdStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetSdtThresholdStatisticRx();
        #endregion
        #region SimplifiedTestConfiguration
        /// <summary>
        /// SimplifiedTestConfiguration has port, none and test overloads.
        /// </summary>
        IBaseObject GetSimplifiedTestConfiguration( FilterPortNumber portNumber );
        IBaseObject GetSimplifiedTestConfiguration();
        IBaseObject GetSimplifiedTestConfiguration( FilterTestNumber testNumber );
        #endregion
        #region ShelfManagerConfiguration
        /// <summary>
        /// ShelfManagerConfiguration has only a test-number overload, with no parameterless or port
        /// form.
        /// </summary>
        IBaseObject GetShelfManagerConfiguration( FilterTestNumber testNumber );
        #endregion
        #region SignalAutoDetectInjection
        /// <summary>
        /// SignalAutoDetectInjection takes no filter.
        /// </summary>
        IBaseObject GetSignalAutoDetectInjection();
        #endregion
        #region SignalAutoDetectStatisticRx
        /// <summary>
        /// SignalAutoDetectStatisticRx takes no filter. It is distinct from the layer-specific
        /// signal auto-detect statistics above.
        /// </summary>
        IBaseObject GetSignalAutoDetectStatisticRx();
        #endregion
        #region SimplifiedTestSetup
        /// <summary>
        /// SimplifiedTestSetup has parameterless and test overloads.
        /// </summary>
        IBaseObject GetSimplifiedTestSetup();
        IBaseObject GetSimplifiedTestSetup( FilterTestNumber testNumber );
        #endregion
        #region SimplifiedTestSetupResult
        /// <summary>
        /// SimplifiedTestSetupResult has parameterless and test overloads.
        /// </summary>
        IBaseObject GetSimplifiedTestSetupResult();
        IBaseObject GetSimplifiedTestSetupResult( FilterTestNumber testNumber );
        #endregion
        #region SmartModeConfiguration
        /// <summary>
        /// All seven SmartMode accessors are parameterless.
        /// </summary>
        IBaseObject GetSmartModeConfiguration();
        #endregion
        #region SmartModeHoStatistic
        /// <summary>
        /// Parameterless SmartMode HO statistic.
        /// </summary>
        IBaseObject GetSmartModeHoStatistic();
        #endregion
        #region SmartModeLoStatistic
        /// <summary>
        /// Parameterless SmartMode LO statistic.
        /// </summary>
        IBaseObject GetSmartModeLoStatistic();
        #endregion
        #region SmartModeHoSummary
        /// <summary>
        /// Parameterless SmartMode HO summary.
        /// </summary>
        IBaseObject GetSmartModeHoSummary();
        #endregion
        #region SmartModeLoSummary
        /// <summary>
        /// Parameterless SmartMode LO summary.
        /// </summary>
        IBaseObject GetSmartModeLoSummary();
        #endregion
        #region SmartModePortRsMsStatistic
        /// <summary>
        /// Parameterless SmartMode port RS/MS statistic.
        /// </summary>
        IBaseObject GetSmartModePortRsMsStatistic();
        #endregion
        #region SmartModeStatus
        /// <summary>
        /// Parameterless SmartMode status.
        /// </summary>
        IBaseObject GetSmartModeStatus();
        #endregion
        #region StreamControllerInjection
        /// <summary>
        /// StreamControllerInjection has four overloads: test, port, test plus stream, and none.
        /// The stream number appears only together with a test number.
        /// </summary>
        IBaseObject GetStreamControllerInjection( FilterTestNumber testNumber );
        IBaseObject GetStreamControllerInjection( FilterPortNumber portNumber );
        /// <summary>
        /// Test then stream. There is no port-plus-stream overload for the stream controller
        /// injection.
        /// </summary>
        IBaseObject GetStreamControllerInjection( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        IBaseObject GetStreamControllerInjection();
        #endregion
        #region StreamControllerStatisticRx
        /// <summary>
        /// StreamControllerStatisticRx has the same four overloads as the injection.
        /// </summary>
        IBaseObject GetStreamControllerStatisticRx( FilterTestNumber testNumber );
        IBaseObject GetStreamControllerStatisticRx( FilterPortNumber portNumber );
        /// <summary>
        /// Test-plus-stream form of the Rx statistic.
        /// </summary>
        IBaseObject GetStreamControllerStatisticRx( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        IBaseObject GetStreamControllerStatisticRx();
        #endregion
        #region StreamControllerStatisticTx
        /// <summary>
        /// StreamControllerStatisticTx has the same four overloads but no Query or Datapath family.
        /// </summary>
        IBaseObject GetStreamControllerStatisticTx( FilterTestNumber testNumber );
        IBaseObject GetStreamControllerStatisticTx( FilterPortNumber portNumber );
        /// <summary>
        /// Test-plus-stream form of the Tx statistic.
        /// </summary>
        IBaseObject GetStreamControllerStatisticTx( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        IBaseObject GetStreamControllerStatisticTx();
        #endregion
        #region QueryStreamControllerStatisticRx
        /// <summary>
        /// The Query Rx statistic has the three single-filter overloads and no test-plus-stream
        /// form.
        /// </summary>
        IBaseObject GetQueryStreamControllerStatisticRx( FilterTestNumber testNumber );
        IBaseObject GetQueryStreamControllerStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetQueryStreamControllerStatisticRx();
        #endregion
        #region DatapathStreamControllerStatisticRx
        /// <summary>
        /// The Datapath Rx statistic likewise has three overloads, with the parameterless one
        /// first.
        /// </summary>
        IList<String> GetDatapathStreamControllerStatisticRx();
        IList<String> GetDatapathStreamControllerStatisticRx( FilterPortNumber portNumber );
        IList<String> GetDatapathStreamControllerStatisticRx( FilterTestNumber testNumber );
        #endregion
        #region StreamControllerOverviewStatisticRx
        /// <summary>
        /// The stream controller overview Rx statistic has only a port overload.
        /// </summary>
        IBaseObject GetStreamControllerOverviewStatisticRx( FilterPortNumber portNumber );
        #endregion
        #region SatOverviewOfSatSingleServiceTestStatisticBinaryMerged
        /// <summary>
        /// This merged SAT overview accessor has only a port overload.
        /// </summary>
        IBaseObject GetSatOverviewOfSatSingleServiceTestStatisticBinaryMerged(FilterPortNumber portNumber);
        #endregion
        #region StreamControllerThresholdInjection
        /// <summary>
        /// StreamControllerThresholdInjection has no parameterless overload. The stream number can
        /// appear alone, after a port, or after a test.
        /// </summary>
        IBaseObject GetStreamControllerThresholdInjection( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetStreamControllerThresholdInjection( FilterTestNumber testNumber );
        /// <summary>
        /// Stream-only overload.
        /// </summary>
        IBaseObject GetStreamControllerThresholdInjection( FilterStreamNumber streamNumber );
        IBaseObject GetStreamControllerThresholdInjection( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        #endregion
        #region StreamControllerThresholdStatistic
        /// <summary>
        /// StreamControllerThresholdStatistic has the same four overloads as the threshold
        /// injection.
        /// </summary>
        IBaseObject GetStreamControllerThresholdStatistic( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetStreamControllerThresholdStatistic( FilterTestNumber testNumber );
        /// <summary>
        /// Stream-only threshold statistic.
        /// </summary>
        IBaseObject GetStreamControllerThresholdStatistic( FilterStreamNumber streamNumber );
        IBaseObject GetStreamControllerThresholdStatistic( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        #endregion
        #region TcmConfigurationRx
        /// <summary>
        /// Every Tcm accessor requires a FilterPathLayer first, with an optional port after it.
        /// These are separate method groups from the OduTcm accessors above.
        /// </summary>
        IBaseObject GetTcmConfigurationRx( FilterPathLayer layer, FilterPortNumber portNumber );
        IBaseObject GetTcmConfigurationRx( FilterPathLayer layer );
        #endregion
        #region TcmConfigurationTx
        /// <summary>
        /// TCM Tx configuration, with the layer required and the port optional.
        /// </summary>
        IBaseObject GetTcmConfigurationTx( FilterPathLayer layer, FilterPortNumber portNumber );
        IBaseObject GetTcmConfigurationTx( FilterPathLayer layer );
        #endregion
        #region TcmInjectionRx
        /// <summary>
        /// TCM Rx injection, with the layer required and the port optional.
        /// </summary>
        IBaseObject GetTcmInjectionRx( FilterPathLayer layer, FilterPortNumber portNumber );
        IBaseObject GetTcmInjectionRx( FilterPathLayer layer );
        #endregion
        #region TcmInjectionTx
        /// <summary>
        /// TCM Tx injection, with the layer required and the port optional.
        /// </summary>
        IBaseObject GetTcmInjectionTx( FilterPathLayer layer, FilterPortNumber portNumber );
        IBaseObject GetTcmInjectionTx( FilterPathLayer layer );
        #endregion
        #region TcmStatisticRx
        /// <summary>
        /// TCM Rx statistic, with the layer required and the port optional.
        /// </summary>
        IBaseObject GetTcmStatisticRx( FilterPathLayer layer, FilterPortNumber portNumber );
        IBaseObject GetTcmStatisticRx( FilterPathLayer layer );
        #endregion
        #region TcpStatisticRx
        /// <summary>
        /// TcpStatisticRx has the port, test and none trio.
        /// </summary>
        IBaseObject GetTcpStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetTcpStatisticRx( FilterTestNumber testNumber );
        IBaseObject GetTcpStatisticRx();
        #endregion
        #region TcpThroughputConfiguration
        /// <summary>
        /// The TcpThroughput accessors have only port and parameterless overloads.
        /// </summary>
        IBaseObject GetTcpThroughputConfiguration( FilterPortNumber portNumber );
        IBaseObject GetTcpThroughputConfiguration();
        #endregion
        #region TcpThroughputConnectionStatistic
        /// <summary>
        /// TCP throughput connection statistic, port and parameterless.
        /// </summary>
        IBaseObject GetTcpThroughputConnectionStatistic( FilterPortNumber portNumber );
        IBaseObject GetTcpThroughputConnectionStatistic();
        #endregion
        #region TcpThroughputStatistic
        /// <summary>
        /// TCP throughput statistic, port and parameterless.
        /// </summary>
        IBaseObject GetTcpThroughputStatistic( FilterPortNumber portNumber );
        IBaseObject GetTcpThroughputStatistic();
        #endregion
        #region TestConfiguration
        /// <summary>
        /// The Test-level accessors have parameterless and test-number overloads, with no port
        /// filter.
        /// </summary>
        IBaseObject GetTestConfiguration();
        IBaseObject GetTestConfiguration( FilterTestNumber testNumber );
        #endregion
        #region TestInjection
        /// <summary>
        /// Test injection, parameterless and test.
        /// </summary>
        IBaseObject GetTestInjection();
        IBaseObject GetTestInjection( FilterTestNumber testNumber );
        #endregion
        #region TestStatistic
        /// <summary>
        /// TestStatistic has Datapath and Query siblings below.
        /// </summary>
        IBaseObject GetTestStatistic();
        IBaseObject GetTestStatistic( FilterTestNumber testNumber );
        #endregion
        #region TestState
        /// <summary>
        /// TestState also has Datapath and Query siblings.
        /// </summary>
        IBaseObject GetTestState();
        IBaseObject GetTestState( FilterTestNumber testNumber );
        #endregion
        #region TestMessageService
        /// <summary>
        /// TestMessageService, parameterless and test.
        /// </summary>
        IBaseObject GetTestMessageService();
        IBaseObject GetTestMessageService( FilterTestNumber testNumber );
        #endregion
        #region DatapathTestStatistic
        /// <summary>
        /// Datapath form of the test statistic.
        /// </summary>
        IList<String> GetDatapathTestStatistic();
        IList<String> GetDatapathTestStatistic( FilterTestNumber testNumber );
        #endregion
        #region DatapathTestState
        /// <summary>
        /// Datapath form of the test state.
        /// </summary>
        IList<String> GetDatapathTestState();
        IList<String> GetDatapathTestState( FilterTestNumber testNumber );
        #endregion
        #region TestConditionStatistic
        /// <summary>
        /// Test condition statistic, plain form only.
        /// </summary>
        IBaseObject GetTestConditionStatistic();
        IBaseObject GetTestConditionStatistic( FilterTestNumber testNumber );
        #endregion
        #region QueryTestStatistic
        /// <summary>
        /// Query form of the test statistic.
        /// </summary>
        IBaseObject GetQueryTestStatistic();
        IBaseObject GetQueryTestStatistic( FilterTestNumber testNumber );
        #endregion
        #region QueryTestState
        /// <summary>
        /// Query form of the test state.
        /// </summary>
        IBaseObject GetQueryTestState();
        IBaseObject GetQueryTestState( FilterTestNumber testNumber );
        #endregion
        #region TestConfigEthernet
        /// <summary>
        /// TestConfigEthernet has a Query form below but no Datapath form.
        /// </summary>
        IBaseObject GetTestConfigEthernet();
        IBaseObject GetTestConfigEthernet( FilterTestNumber testNumber );
        #endregion
        #region QueryTestConfigEthernet
        /// <summary>
        /// Query form of the Ethernet test configuration.
        /// </summary>
        IBaseObject GetQueryTestConfigEthernet();
        IBaseObject GetQueryTestConfigEthernet( FilterTestNumber testNumber );
        #endregion
        #region TestLogger
        /// <summary>
        /// TestLogger, parameterless and test.
        /// </summary>
        IBaseObject GetTestLogger();
        IBaseObject GetTestLogger( FilterTestNumber testNumber );
        #endregion
        #region TestTimerInjection
        /// <summary>
        /// Test timer injection, parameterless and test.
        /// </summary>
        IBaseObject GetTestTimerInjection();
        IBaseObject GetTestTimerInjection( FilterTestNumber testNumber );
        #endregion
        #region TestTimerStatistic
        /// <summary>
        /// Test timer statistic, parameterless and test.
        /// </summary>
        IBaseObject GetTestTimerStatistic();
        IBaseObject GetTestTimerStatistic( FilterTestNumber testNumber );
        #endregion
        #region DefaultTestPreferences
        /// <summary>
        /// DefaultTestPreferences and TestPreferences are separate method groups with identical
        /// parameterless and test overloads.
        /// </summary>
        IBaseObject GetDefaultTestPreferences();
        IBaseObject GetDefaultTestPreferences( FilterTestNumber testNumber );
        #endregion
        #region TestPreferences
        /// <summary>
        /// TestPreferences, parameterless and test.
        /// </summary>
        IBaseObject GetTestPreferences();
        IBaseObject GetTestPreferences( FilterTestNumber testNumber );
        #endregion
        #region DefaultTestPreferencesFibreChannel
        /// <summary>
        /// A Fibre Channel variant of the default preferences with the same two overloads.
        /// </summary>
        IBaseObject GetDefaultTestPreferencesFibreChannel();
        IBaseObject GetDefaultTestPreferencesFibreChannel(FilterTestNumber testNumber);
        #endregion
        #region TraceRouteInjection
        /// <summary>
        /// The parameter is named traceRouteNumber but typed FilterPortNumber, the same pattern as
        /// the ping accessors.
        /// </summary>
        IBaseObject GetTraceRouteInjection( FilterPortNumber traceRouteNumber );
        IBaseObject GetTraceRouteInjection( FilterTestNumber testNumber );
        IBaseObject GetTraceRouteInjection();
        #endregion
        #region TraceRouteStatistic
        /// <summary>
        /// Trace route statistic, with the same three overloads as trace route injection.
        /// </summary>
        IBaseObject GetTraceRouteStatistic( FilterPortNumber traceRouteNumber );
        IBaseObject GetTraceRouteStatistic( FilterTestNumber testNumber );
        IBaseObject GetTraceRouteStatistic();
        #endregion
        #region TrafficFilterConfigurationRx
        /// <summary>
        /// TrafficFilterConfigurationRx requires a FilterTrafficFilterNumber. A port, when given,
        /// comes first.
        /// </summary>
        IBaseObject GetTrafficFilterConfigurationRx( FilterPortNumber portNumber, FilterTrafficFilterNumber trafficFilterNumber );
        /// <summary>
        /// Single traffic filter number overload.
        /// </summary>
        IBaseObject GetTrafficFilterConfigurationRx( FilterTrafficFilterNumber trafficFilterNumber );
        #endregion
        #region TrafficFilterStatisticRx
        /// <summary>
        /// Traffic filter Rx statistic, with the traffic filter number required and the port
        /// optional.
        /// </summary>
        IBaseObject GetTrafficFilterStatisticRx( FilterPortNumber portNumber, FilterTrafficFilterNumber trafficFilterNumber );
        IBaseObject GetTrafficFilterStatisticRx( FilterTrafficFilterNumber trafficFilterNumber );
        #endregion
        #region TrafficFilterGroupInjectionRx
        /// <summary>
        /// Traffic filter group Rx injection, with the traffic filter number required and the port
        /// optional.
        /// </summary>
        IBaseObject GetTrafficFilterGroupInjectionRx( FilterPortNumber portNumber, FilterTrafficFilterNumber trafficFilterNumber );
        IBaseObject GetTrafficFilterGroupInjectionRx( FilterTrafficFilterNumber trafficFilterNumber );
        #endregion
        #region TrafficFilterConfigurationRx
        /// <summary>
        /// These two-filter overloads join the same GetTrafficFilterConfigurationRx group declared
        /// above. Both filter parameters share one type, so swapping them still compiles; naming
        /// the arguments makes the roles explicit.
        /// </summary>
        IBaseObject GetTrafficFilterConfigurationRx( FilterPortNumber portNumber, FilterTrafficFilterNumber trafficFilterNumber, FilterTrafficFilterNumber trafficFilterNumber2 );
        /// <summary>
        /// Two traffic filter numbers without a port. Arity and types keep this apart from the port
        /// plus one filter overload.
        /// </summary>
        IBaseObject GetTrafficFilterConfigurationRx( FilterTrafficFilterNumber trafficFilterNumber, FilterTrafficFilterNumber trafficFilterNumber2 );
        #endregion
        #region TrafficStreamInjection
        /// <summary>
        /// GetTrafficStreamInjection has these four overloads plus a port-plus-service overload
        /// declared much later, at the end of the traffic stream regions.
        /// </summary>
        IBaseObject GetTrafficStreamInjection( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamInjection( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamInjection( FilterTestNumber testNumber );
        IBaseObject GetTrafficStreamInjection( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        #endregion
        #region TrafficStreamInjectionRx
        /// <summary>
        /// Traffic stream Rx injection with the same four overloads, and no service-number form.
        /// </summary>
        IBaseObject GetTrafficStreamInjectionRx( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamInjectionRx( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamInjectionRx( FilterTestNumber testNumber );
        IBaseObject GetTrafficStreamInjectionRx( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        #endregion
        #region TrafficStreamUdpInjection
        /// <summary>
        /// The UDP stream injection adds a port-plus-service overload. FilterServiceNumber and
        /// FilterStreamNumber are distinct types, so the two port-first overloads can coexist.
        /// </summary>
        IBaseObject GetTrafficStreamUdpInjection( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamUdpInjection( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamUdpInjection( FilterTestNumber testNumber );
        IBaseObject GetTrafficStreamUdpInjection( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        /// <summary>
        /// Port-plus-service form of the UDP stream injection.
        /// </summary>
        IBaseObject GetTrafficStreamUdpInjection( FilterPortNumber portNumber, FilterServiceNumber serviceNumber );
        #endregion
        #region TrafficStreamTcpInjection
        /// <summary>
        /// The TCP stream injection has three overloads, with no test-plus-stream or service form.
        /// </summary>
        IBaseObject GetTrafficStreamTcpInjection( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamTcpInjection( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamTcpInjection( FilterTestNumber testNumber );
        #endregion
        #region TrafficStreamIpv4Injection
        /// <summary>
        /// The IPv4 stream injection has five overloads, including port plus service.
        /// </summary>
        IBaseObject GetTrafficStreamIpv4Injection( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamIpv4Injection( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamIpv4Injection( FilterTestNumber testNumber );
        IBaseObject GetTrafficStreamIpv4Injection( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamIpv4Injection( FilterPortNumber portNumber, FilterServiceNumber serviceNumber );
        #endregion
        #region TrafficStreamJitterStatisticRx
        /// <summary>
        /// The jitter Rx statistic has four overloads and no service form.
        /// </summary>
        IBaseObject GetTrafficStreamJitterStatisticRx( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamJitterStatisticRx( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamJitterStatisticRx( FilterTestNumber testNumber );
        IBaseObject GetTrafficStreamJitterStatisticRx( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        #endregion
        #region TrafficStreamIpv6Injection
        /// <summary>
        /// The IPv6 stream injection has the same five overloads as IPv4.
        /// </summary>
        IBaseObject GetTrafficStreamIpv6Injection( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamIpv6Injection( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamIpv6Injection( FilterTestNumber testNumber );
        IBaseObject GetTrafficStreamIpv6Injection( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamIpv6Injection( FilterPortNumber portNumber, FilterServiceNumber serviceNumber );
        #endregion
        #region TrafficStreamIpTrafficClassInjection
        /// <summary>
        /// The IP traffic class injection has three overloads.
        /// </summary>
        IBaseObject GetTrafficStreamIpTrafficClassInjection( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamIpTrafficClassInjection( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamIpTrafficClassInjection( FilterTestNumber testNumber );
        #endregion
        #region TrafficStreamIpv6StatisticTx
        /// <summary>
        /// The IPv6 Tx statistic has five overloads, with the test-only form declared before
        /// stream-only.
        /// </summary>
        IBaseObject GetTrafficStreamIpv6StatisticTx( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamIpv6StatisticTx( FilterTestNumber testNumber );
        IBaseObject GetTrafficStreamIpv6StatisticTx( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamIpv6StatisticTx( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        /// <summary>
        /// Port-plus-service form of the IPv6 Tx statistic.
        /// </summary>
        IBaseObject GetTrafficStreamIpv6StatisticTx( FilterPortNumber portNumber, FilterServiceNumber serviceNumber );
        #endregion
        #region QueryTrafficStreamJitterStatisticRx
        /// <summary>
        /// The Query jitter statistic has the same four overloads as the plain accessor.
        /// </summary>
        IBaseObject GetQueryTrafficStreamJitterStatisticRx( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetQueryTrafficStreamJitterStatisticRx( FilterStreamNumber streamNumber );
        IBaseObject GetQueryTrafficStreamJitterStatisticRx( FilterTestNumber testNumber );
        IBaseObject GetQueryTrafficStreamJitterStatisticRx( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        #endregion
        #region TrafficStreamMacInMacInjection
        /// <summary>
        /// The MAC-in-MAC stream injection has three overloads.
        /// </summary>
        IBaseObject GetTrafficStreamMacInMacInjection( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamMacInMacInjection( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamMacInMacInjection( FilterTestNumber testNumber );
        #endregion
        #region TrafficStreamMplsInjection
        /// <summary>
        /// The MPLS stream injection has three overloads.
        /// </summary>
        IBaseObject GetTrafficStreamMplsInjection( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamMplsInjection( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamMplsInjection( FilterTestNumber testNumber );
        #endregion
        #region DatapathTrafficStreamJitterStatisticRx
        /// <summary>
        /// The Datapath jitter statistic has three overloads, lacking the test-plus-stream form
        /// that the plain and Query forms have.
        /// </summary>
        IList<String> GetDatapathTrafficStreamJitterStatisticRx( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IList<String> GetDatapathTrafficStreamJitterStatisticRx( FilterStreamNumber streamNumber );
        IList<String> GetDatapathTrafficStreamJitterStatisticRx( FilterTestNumber testNumber );
        #endregion
        #region TrafficStreamMacStatisticTx
        /// <summary>
        /// The traffic stream MAC Tx statistic has five overloads, including port plus service.
        /// </summary>
        IBaseObject GetTrafficStreamMacStatisticTx( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamMacStatisticTx( FilterTestNumber testNumber );
        IBaseObject GetTrafficStreamMacStatisticTx( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamMacStatisticTx( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamMacStatisticTx( FilterPortNumber portNumber, FilterServiceNumber serviceNumber );
        #endregion
        #region TrafficStreamMacInjection
        /// <summary>
        /// The traffic stream MAC injection has four overloads and no service form.
        /// </summary>
        IBaseObject GetTrafficStreamMacInjection( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamMacInjection( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamMacInjection( FilterTestNumber testNumber );
        IBaseObject GetTrafficStreamMacInjection( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        #endregion
        #region TrafficStreamThresholdInjection
        /// <summary>
        /// GetTrafficStreamThresholdInjection has three overloads here. A test-plus-stream form and
        /// a port-plus-service form are declared in two later regions, giving five in total.
        /// </summary>
        IBaseObject GetTrafficStreamThresholdInjection( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamThresholdInjection( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamThresholdInjection( FilterTestNumber testNumber );
        #endregion
        #region StreamThresholdStatistic
        /// <summary>
        /// StreamThresholdStatistic has four overloads and is separate from
        /// TrafficStreamThresholdStatistic below.
        /// </summary>
        IBaseObject GetStreamThresholdStatistic( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetStreamThresholdStatistic( FilterTestNumber testNumber );
        IBaseObject GetStreamThresholdStatistic( FilterStreamNumber streamNumber );
        IBaseObject GetStreamThresholdStatistic( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        #endregion
        #region TrafficStreamPayloadInjection
        /// <summary>
        /// The payload injection has four overloads.
        /// </summary>
        IBaseObject GetTrafficStreamPayloadInjection( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamPayloadInjection( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamPayloadInjection( FilterTestNumber testNumber );
        IBaseObject GetTrafficStreamPayloadInjection( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        #endregion
        #region TrafficStreamStatisticTx
        /// <summary>
        /// TrafficStreamStatisticTx has four overloads.
        /// </summary>
        IBaseObject GetTrafficStreamStatisticTx( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamStatisticTx( FilterTestNumber testNumber );
        IBaseObject GetTrafficStreamStatisticTx( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamStatisticTx( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        #endregion
        #region TrafficStreamSummaryStatistic
        /// <summary>
        /// The summary statistic has four overloads.
        /// </summary>
        IBaseObject GetTrafficStreamSummaryStatistic( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamSummaryStatistic( FilterTestNumber testNumber );
        IBaseObject GetTrafficStreamSummaryStatistic( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamSummaryStatistic( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        #endregion
        #region TrafficStreamThroughputStatisticRx
        /// <summary>
        /// The throughput Rx statistic has only the port-plus-stream and stream-only overloads.
        /// </summary>
        IBaseObject GetTrafficStreamThroughputStatisticRx( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamThroughputStatisticRx( FilterStreamNumber streamNumber );
        #endregion
        #region StreamThresholdInjection
        /// <summary>
        /// This declaration extends the GetTrafficStreamThresholdInjection overload group, not
        /// GetStreamThresholdInjection, because a member's group is set by its name and not by the
        /// region it sits in.
        /// </summary>
        IBaseObject GetTrafficStreamThresholdInjection( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        /// <summary>
        /// GetStreamThresholdInjection has four overloads, starting here.
        /// </summary>
        IBaseObject GetStreamThresholdInjection( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetStreamThresholdInjection( FilterStreamNumber streamNumber );
        IBaseObject GetStreamThresholdInjection( FilterTestNumber testNumber );
        IBaseObject GetStreamThresholdInjection( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        #endregion
        #region TrafficStreamLatencyStatisticRx
        /// <summary>
        /// The latency Rx statistic has two overloads.
        /// </summary>
        IBaseObject GetTrafficStreamLatencyStatisticRx( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamLatencyStatisticRx( FilterStreamNumber streamNumber );
        #endregion
        #region TrafficStreamStatisticRx
        /// <summary>
        /// TrafficStreamStatisticRx has four overloads.
        /// </summary>
        IBaseObject GetTrafficStreamStatisticRx( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamStatisticRx( FilterTestNumber testNumber );
        IBaseObject GetTrafficStreamStatisticRx( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamStatisticRx( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        #endregion
        #region TrafficStreamSequenceStatisticRx
        /// <summary>
        /// The sequence Rx statistic has two overloads.
        /// </summary>
        IBaseObject GetTrafficStreamSequenceStatisticRx( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamSequenceStatisticRx( FilterStreamNumber streamNumber );
        #endregion
        #region MultiStreamStatisticRx
        /// <summary>
        /// MultiStreamStatisticRx has port and test overloads but no parameterless form.
        /// </summary>
        IBaseObject GetMultiStreamStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetMultiStreamStatisticRx( FilterTestNumber testNumber );
        #endregion
        #region TrafficStreamThresholdStatistic
        /// <summary>
        /// TrafficStreamThresholdStatistic has five overloads, including port plus service.
        /// </summary>
        IBaseObject GetTrafficStreamThresholdStatistic( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamThresholdStatistic( FilterTestNumber testNumber );
        IBaseObject GetTrafficStreamThresholdStatistic( FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamThresholdStatistic( FilterTestNumber testNumber, FilterStreamNumber streamNumber );
        /// <summary>
        /// Port-plus-service form of the threshold statistic.
        /// </summary>
        IBaseObject GetTrafficStreamThresholdStatistic(FilterPortNumber portNumber, FilterServiceNumber serviceNumber);
        #endregion
        #region TrafficStreamOverviewStatisticRx
        /// <summary>
        /// The overview Rx statistic has two overloads.
        /// </summary>
        IBaseObject GetTrafficStreamOverviewStatisticRx( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        IBaseObject GetTrafficStreamOverviewStatisticRx( FilterStreamNumber streamNumber );
        #endregion
        #region TrafficStreamThresholdInjection
        /// <summary>
        /// Port-plus-service member of the GetTrafficStreamThresholdInjection group.
        /// </summary>
        IBaseObject GetTrafficStreamThresholdInjection( FilterPortNumber portNumber, FilterServiceNumber serviceNumber );
        /// <summary>
        /// Port-plus-service member of the GetTrafficStreamInjection group, whose other four
        /// overloads are near the start of the traffic stream regions.
        /// </summary>
        IBaseObject GetTrafficStreamInjection( FilterPortNumber portNumber, FilterServiceNumber serviceNumber );
        #endregion
        #region Tu3Injection
        /// <summary>
        /// The five Tu3 accessors are all parameterless.
        /// </summary>
        IBaseObject GetTu3Injection();
        #endregion
        #region Tu3InjectionRx
        /// <summary>
        /// Parameterless Tu3 Rx injection.
        /// </summary>
        IBaseObject GetTu3InjectionRx();
        #endregion
        #region Tu3OhInjection
        /// <summary>
        /// Parameterless Tu3 OH injection.
        /// </summary>
        IBaseObject GetTu3OhInjection();
        #endregion
        #region Tu3OhStatisticRx
        /// <summary>
        /// Parameterless Tu3 OH Rx statistic.
        /// </summary>
        IBaseObject GetTu3OhStatisticRx();
        #endregion
        #region Tu3StatisticRx
        /// <summary>
        /// Parameterless Tu3 Rx statistic.
        /// </summary>
        IBaseObject GetTu3StatisticRx();
        #endregion
        #region UdpStatisticRx
        /// <summary>
        /// UdpStatisticRx has the full triad, each family with port, test and none overloads.
        /// </summary>
        IBaseObject GetUdpStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetUdpStatisticRx( FilterTestNumber testNumber );
        IBaseObject GetUdpStatisticRx();
        #endregion
        #region DatapathUdpStatisticRx
        /// <summary>
        /// Datapath form of the UDP Rx statistic.
        /// </summary>
        IList<String> GetDatapathUdpStatisticRx( FilterPortNumber portNumber );
        IList<String> GetDatapathUdpStatisticRx( FilterTestNumber testNumber );
        IList<String> GetDatapathUdpStatisticRx();
        #endregion
        #region QueryUdpStatisticRx
        /// <summary>
        /// Query form of the UDP Rx statistic.
        /// </summary>
        IBaseObject GetQueryUdpStatisticRx( FilterPortNumber portNumber );
        IBaseObject GetQueryUdpStatisticRx( FilterTestNumber testNumber );
        IBaseObject GetQueryUdpStatisticRx();
        #endregion
        #region UserPatternConfiguration
        /// <summary>
        /// UserPatternConfiguration takes no filter.
        /// </summary>
        IBaseObject GetUserPatternConfiguration();
        #endregion
        #region WisInjection
        /// <summary>
        /// The five Wis accessors are all parameterless.
        /// </summary>
        IBaseObject GetWisInjection();
        #endregion
        #region WisInjectionRx
        /// <summary>
        /// Parameterless WIS Rx injection.
        /// </summary>
        IBaseObject GetWisInjectionRx();
        #endregion
        #region WisOhInjection
        /// <summary>
        /// Parameterless WIS OH injection.
        /// </summary>
        IBaseObject GetWisOhInjection();
        #endregion
        #region WisStatisticRx
        /// <summary>
        /// Parameterless WIS Rx statistic.
        /// </summary>
        IBaseObject GetWisStatisticRx();
        #endregion
        #region WisOhStatisticRx
        /// <summary>
        /// Parameterless WIS OH Rx statistic.
        /// </summary>
        IBaseObject GetWisOhStatisticRx();
        #endregion
        #region Rfc2544BackToBackStatistic
        /// <summary>
        /// Every back-to-back statistic overload requires a FilterFrameSize. A FilterFlowNumber,
        /// when given, comes first.
        /// </summary>
        IBaseObject GetRfc2544BackToBackStatistic( FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber );
        /// <summary>
        /// Frame-size-only overload.
        /// </summary>
        IBaseObject GetRfc2544BackToBackStatistic( FilterFrameSize frameSizeNumber );
        #endregion
        #region Rfc2544BackToBackTestConfiguration
        /// <summary>
        /// The back-to-back test configuration is parameterless.
        /// </summary>
        IBaseObject GetRfc2544BackToBackTestConfiguration();
        #endregion
        #region Rfc2544BackToBackTestStatistic
        /// <summary>
        /// The back-to-back test statistic is parameterless.
        /// </summary>
        IBaseObject GetRfc2544BackToBackTestStatistic();
        #endregion
        #region Rfc2544BackToBackTestThresholdInjection
        /// <summary>
        /// The test-level threshold injection has parameterless and flow overloads, with no frame
        /// size.
        /// </summary>
        IBaseObject GetRfc2544BackToBackTestThresholdInjection();
        /// <summary>
        /// Flow-only overload.
        /// </summary>
        IBaseObject GetRfc2544BackToBackTestThresholdInjection( FilterFlowNumber flowNumber );
        #endregion
        #region Rfc2544BackToBackThresholdInjection
        /// <summary>
        /// The per-size threshold injection requires a frame size, with the flow optional and
        /// first.
        /// </summary>
        IBaseObject GetRfc2544BackToBackThresholdInjection( FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber );
        IBaseObject GetRfc2544BackToBackThresholdInjection( FilterFrameSize frameSizeNumber );
        #endregion
        #region Rfc2544BackToBackThresholdStatistic
        /// <summary>
        /// The per-size threshold statistic follows the same shape.
        /// </summary>
        IBaseObject GetRfc2544BackToBackThresholdStatistic( FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber );
        IBaseObject GetRfc2544BackToBackThresholdStatistic( FilterFrameSize frameSizeNumber );
        #endregion
        #region Rfc2544Configuration
        /// <summary>
        /// Rfc2544Configuration takes no filter.
        /// </summary>
        IBaseObject GetRfc2544Configuration();
        #endregion
        #region Rfc2544DtsConfiguration
        /// <summary>
        /// C# names are case-sensitive, so callers must write GetRFC2544DTSConfiguration with this
        /// casing, which differs from the Rfc2544 prefix used by its neighbours.
        /// </summary>
        IBaseObject GetRFC2544DTSConfiguration();
        /// <summary>
        /// Port overload of the DTS configuration.
        /// </summary>
        IBaseObject GetRFC2544DTSConfiguration( FilterPortNumber portNumber );
        #endregion
        #region SatConfiguration
        /// <summary>
        /// SatConfiguration takes no filter.
        /// </summary>
        IBaseObject GetSatConfiguration();
        #endregion
        #region SatDtsConfiguration
        /// <summary>
        /// GetSatDTSConfiguration uses the same uppercase DTS spelling, with parameterless and port
        /// overloads.
        /// </summary>
        IBaseObject GetSatDTSConfiguration();
        IBaseObject GetSatDTSConfiguration( FilterPortNumber portNumber );
        #endregion
        #region Rfc2544FlowStatistic
        /// <summary>
        /// Rfc2544FlowStatistic requires a FilterRfc2544TestType, with the flow optional and after
        /// it.
        /// </summary>
        IBaseObject GetRfc2544FlowStatistic( FilterRfc2544TestType testType, FilterFlowNumber flowNumber );
        /// <summary>
        /// Test-type-only overload.
        /// </summary>
        IBaseObject GetRfc2544FlowStatistic( FilterRfc2544TestType testType );
        #endregion
        #region Rfc2544FrameLossConfiguration
        /// <summary>
        /// The frame loss configuration has flow and parameterless overloads.
        /// </summary>
        IBaseObject GetRfc2544FrameLossConfiguration( FilterFlowNumber flowNumber );
        IBaseObject GetRfc2544FrameLossConfiguration();
        #endregion
        #region Rfc2544FrameLossStatistic
        /// <summary>
        /// This frame loss statistic overload needs flow, frame size and step, in that order. The
        /// list variants below are a separately named method group.
        /// </summary>
        IBaseObject GetRfc2544FrameLossStatistic( FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber, FilterStepNumber stepNumber );
        /// <summary>
        /// GetRfc2544FrameLossStatisticList is its own method group and returns IBaseObject, like
        /// the single-step accessor.
        /// </summary>
        IBaseObject GetRfc2544FrameLossStatisticList( FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber );
        /// <summary>
        /// Frame-size-only list overload.
        /// </summary>
        IBaseObject GetRfc2544FrameLossStatisticList( FilterFrameSize frameSizeNumber );
        #endregion
        #region Rfc2544FrameLossTestConfiguration
        /// <summary>
        /// The frame loss test configuration is parameterless.
        /// </summary>
        IBaseObject GetRfc2544FrameLossTestConfiguration();
        #endregion
        #region Rfc2544FrameLossTestStatistic
        /// <summary>
        /// The frame loss test statistic is parameterless.
        /// </summary>
        IBaseObject GetRfc2544FrameLossTestStatistic();
        #endregion
        #region Rfc2544FrameLossTestThresholdInjection
        /// <summary>
        /// The frame loss test threshold injection is parameterless, with no flow overload, unlike
        /// the back-to-back one.
        /// </summary>
        IBaseObject GetRfc2544FrameLossTestThresholdInjection();
        #endregion
        #region Rfc2544FrameLossThresholdInjection
        /// <summary>
        /// The per-size frame loss threshold injection requires a frame size, with the flow
        /// optional.
        /// </summary>
        IBaseObject GetRfc2544FrameLossThresholdInjection( FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber );
        IBaseObject GetRfc2544FrameLossThresholdInjection( FilterFrameSize frameSizeNumber );
        #endregion
        #region Rfc2544FrameLossThresholdStatistic
        /// <summary>
        /// The per-size frame loss threshold statistic follows the same shape.
        /// </summary>
        IBaseObject GetRfc2544FrameLossThresholdStatistic( FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber );
        IBaseObject GetRfc2544FrameLossThresholdStatistic( FilterFrameSize frameSizeNumber );
        #endregion
        #region Rfc2544LatencyConfiguration
        /// <summary>
        /// The latency configuration requires a frame size, with the flow optional. Unlike the
        /// frame loss and throughput configurations, it has no parameterless form.
        /// </summary>
        IBaseObject GetRfc2544LatencyConfiguration( FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber );
        IBaseObject GetRfc2544LatencyConfiguration( FilterFrameSize frameSizeNumber );
        #endregion
        #region Rfc2544LatencyStatistic
        /// <summary>
        /// The latency statistic requires a frame size, with the flow optional.
        /// </summary>
        IBaseObject GetRfc2544LatencyStatistic( FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber );
        IBaseObject GetRfc2544LatencyStatistic( FilterFrameSize frameSizeNumber );
        #endregion
        #region Rfc2544LatencyTestConfiguration
        /// <summary>
        /// The latency test configuration has parameterless and flow overloads.
        /// </summary>
        IBaseObject GetRfc2544LatencyTestConfiguration();
        IBaseObject GetRfc2544LatencyTestConfiguration( FilterFlowNumber flowNumber );
        #endregion
        #region Rfc2544LatencyTestStatistic
        /// <summary>
        /// The latency test statistic is parameterless.
        /// </summary>
        IBaseObject GetRfc2544LatencyTestStatistic();
        #endregion
        #region Rfc2544LatencyTestThresholdInjection
        /// <summary>
        /// The latency test threshold injection is parameterless.
        /// </summary>
        IBaseObject GetRfc2544LatencyTestThresholdInjection();
        #endregion
        #region Rfc2544LatencyThresholdInjection
        /// <summary>
        /// The per-size latency threshold injection requires a frame size.
        /// </summary>
        IBaseObject GetRfc2544LatencyThresholdInjection( FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber );
        IBaseObject GetRfc2544LatencyThresholdInjection( FilterFrameSize frameSizeNumber );
        #endregion
        #region Rfc2544LatencyThresholdStatistic
        /// <summary>
        /// The per-size latency threshold statistic requires a frame size.
        /// </summary>
        IBaseObject GetRfc2544LatencyThresholdStatistic( FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber );
        IBaseObject GetRfc2544LatencyThresholdStatistic( FilterFrameSize frameSizeNumber );
        #endregion
        #region Rfc2544Statistic
        /// <summary>
        /// Rfc2544Statistic takes no filter.
        /// </summary>
        IBaseObject GetRfc2544Statistic();
        #endregion
        #region Rfc2544ThroughputConfiguration
        /// <summary>
        /// The throughput configuration has flow and parameterless overloads.
        /// </summary>
        IBaseObject GetRfc2544ThroughputConfiguration( FilterFlowNumber flowNumber );
        IBaseObject GetRfc2544ThroughputConfiguration();
        #endregion
        #region Rfc2544ThroughputStatistic
        /// <summary>
        /// The throughput statistic requires a frame size, with the flow optional.
        /// </summary>
        IBaseObject GetRfc2544ThroughputStatistic( FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber );
        IBaseObject GetRfc2544ThroughputStatistic( FilterFrameSize frameSizeNumber );
        #endregion
        #region Rfc2544ThroughputTestConfiguration
        /// <summary>
        /// The throughput test configuration is parameterless.
        /// </summary>
        IBaseObject GetRfc2544ThroughputTestConfiguration();
        #endregion
        #region Rfc2544ThroughputTestStatistic
        /// <summary>
        /// The throughput test statistic is parameterless.
        /// </summary>
        IBaseObject GetRfc2544ThroughputTestStatistic();
        #endregion
        #region Rfc2544ThroughputTestThresholdInjection
        /// <summary>
        /// The throughput test threshold injection has parameterless and flow overloads.
        /// </summary>
        IBaseObject GetRfc2544ThroughputTestThresholdInjection();
        IBaseObject GetRfc2544ThroughputTestThresholdInjection( FilterFlowNumber flowNumber );
        #endregion
        #region Rfc2544ThroughputThresholdInjection
        /// <summary>
        /// The per-size throughput threshold injection requires a frame size.
        /// </summary>
        IBaseObject GetRfc2544ThroughputThresholdInjection( FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber );
        IBaseObject GetRfc2544ThroughputThresholdInjection( FilterFrameSize frameSizeNumber );
        #endregion
        #region Rfc2544ThroughputThresholdStatistic
        /// <summary>
        /// The per-size throughput threshold statistic requires a frame size.
        /// </summary>
        IBaseObject GetRfc2544ThroughputThresholdStatistic( FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber );
        IBaseObject GetRfc2544ThroughputThresholdStatistic( FilterFrameSize frameSizeNumber );
        #endregion
        #region SoftwareOptionConfiguration
        /// <summary>
        /// The software option configuration takes no filter.
        /// </summary>
        IBaseObject GetSoftwareOptionConfiguration();
        #endregion
        #region SoftwareOptionStatistic
        /// <summary>
        /// The software option statistic takes no filter.
        /// </summary>
        IBaseObject GetSoftwareOptionStatistic();
        #endregion
        #region CurrentTimeStatistic
        /// <summary>
        /// CurrentTimeStatistic and CurrentTimeConfiguration each have plain, Datapath and Query
        /// forms, all parameterless.
        /// </summary>
        IBaseObject GetCurrentTimeStatistic();
        #endregion
        #region CurrentTimeConfiguration
        /// <summary>
        /// Plain current time configuration.
        /// </summary>
        IBaseObject GetCurrentTimeConfiguration();
        #endregion
        #region DatapathCurrentTimeStatistic
        /// <summary>
        /// Datapath form of the current time statistic.
        /// </summary>
        IList<String> GetDatapathCurrentTimeStatistic();
        #endregion
        #region DatapathCurrentTimeConfiguration
        /// <summary>
        /// Datapath form of the current time configuration.
        /// </summary>
        IList<String> GetDatapathCurrentTimeConfiguration();
        #endregion
        #region QueryCurrentTimeStatistic
        /// <summary>
        /// Query form of the current time statistic.
        /// </summary>
        IBaseObject GetQueryCurrentTimeStatistic();
        #endregion
        #region QueryCurrentTimeConfiguration
        /// <summary>
        /// Query form of the current time configuration.
        /// </summary>
        IBaseObject GetQueryCurrentTimeConfiguration();
        #endregion
        #region OhGroupInjection
        /// <summary>
        /// The OH group injection takes only a FilterPathLayer, with no port overload.
        /// </summary>
        IBaseObject GetOhGroupInjection( FilterPathLayer layer );
        #endregion
        #region OhGroupStatisticTx
        /// <summary>
        /// The OH group Tx statistic takes only a FilterPathLayer.
        /// </summary>
        IBaseObject GetOhGroupStatisticTx( FilterPathLayer layer );
        #endregion
        #region GmpStatisticRx
        /// <summary>
        /// The Gmp Rx statistic is parameterless.
        /// </summary>
        IBaseObject GetGmpStatisticRx();
        #endregion
        #region GmpStatisticTx
        /// <summary>
        /// The Gmp Tx statistic is parameterless.
        /// </summary>
        IBaseObject GetGmpStatisticTx();
        #endregion
        #region TrafficStreamProfileControllerInjection
        /// <summary>
        /// The profile controller, video and voice injections each require both a port and a
        /// stream.
        /// </summary>
        IBaseObject GetTrafficStreamProfileControllerInjection( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        #endregion
        #region TrafficStreamVideoProfileInjection
        /// <summary>
        /// The video profile injection takes port then stream.
        /// </summary>
        IBaseObject GetTrafficStreamVideoProfileInjection( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        #endregion
        #region TrafficStreamVoiceProfileInjection
        /// <summary>
        /// The voice profile injection takes port then stream.
        /// </summary>
        IBaseObject GetTrafficStreamVoiceProfileInjection( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        #endregion
        #region SatAllServicesAllPortsConfiguration
        /// <summary>
        /// The all-services, all-ports SAT configuration takes no filter.
        /// </summary>
        IBaseObject GetSatAllServicesAllPortsConfiguration();
        #endregion
        #region SatBandwidthsStatistic
        /// <summary>
        /// The SAT bandwidths statistic has only a port overload.
        /// </summary>
        IBaseObject GetSatBandwidthsStatistic( FilterPortNumber portNumber );
        #endregion
        #region SatGlobalConfiguration
        /// <summary>
        /// The SAT global configuration is parameterless.
        /// </summary>
        IBaseObject GetSatGlobalConfiguration();
        #endregion
        #region SatGlobalStatisticRx
        /// <summary>
        /// The SAT global Rx statistic takes a port, while its Tx sibling below takes nothing.
        /// </summary>
        IBaseObject GetSatGlobalStatisticRx( FilterPortNumber portNumber );
        #endregion
        #region SatGlobalStatisticTx
        /// <summary>
        /// The SAT global Tx statistic is parameterless.
        /// </summary>
        IBaseObject GetSatGlobalStatisticTx();
        #endregion
        #region SatMultiServiceConfiguration
        /// <summary>
        /// The SAT multi-service configuration is parameterless.
        /// </summary>
        IBaseObject GetSatMultiServiceConfiguration();
        #endregion
        #region SatPerServiceAllPortsConfiguration
        /// <summary>
        /// The per-service, all-ports configuration takes only a FilterServiceNumber.
        /// </summary>
        IBaseObject GetSatPerServiceAllPortsConfiguration( FilterServiceNumber serviceNumber );
        #endregion
        #region SatPerServicePerPortConfiguration
        /// <summary>
        /// The per-service, per-port configuration takes port then service, or service alone.
        /// </summary>
        IBaseObject GetSatPerServicePerPortConfiguration( FilterPortNumber portNumber, FilterServiceNumber serviceNumber );
        IBaseObject GetSatPerServicePerPortConfiguration( FilterServiceNumber serviceNumber );
        #endregion
        #region SatSingleServiceTestStatistic
        /// <summary>
        /// The single service test statistic requires port then service, with an optional step as a
        /// third argument.
        /// </summary>
        IBaseObject GetSatSingleServiceTestStatistic( FilterPortNumber portNumber, FilterServiceNumber serviceNumber );
        /// <summary>
        /// Three-argument form with a FilterStepNumber last.
        /// </summary>
        IBaseObject GetSatSingleServiceTestStatistic( FilterPortNumber portNumber, FilterServiceNumber serviceNumber, FilterStepNumber stepNumber );
        #endregion
        #region SatStepOfSatSingleServiceTestStatisticBinaryMerged
        /// <summary>
        /// This merged step accessor requires port then service.
        /// </summary>
        IBaseObject GetSatStepOfSatSingleServiceTestStatisticBinaryMerged(FilterPortNumber portNumber, FilterServiceNumber serviceNumber);
        #endregion
        #region SatThresholdInjection
        /// <summary>
        /// The SAT threshold injection takes port then service, or service alone.
        /// </summary>
        IBaseObject GetSatThresholdInjection( FilterPortNumber portNumber, FilterServiceNumber serviceNumber );
        IBaseObject GetSatThresholdInjection( FilterServiceNumber serviceNumber );
        #endregion
        #region SatStreamControllerOverviewStatisticRx
        /// <summary>
        /// The SAT stream controller overview statistic has only a port overload.
        /// </summary>
        IBaseObject GetSatStreamControllerOverviewStatisticRx( FilterPortNumber portNumber );
        #endregion
        #region SatTrafficStreamOverviewStatisticRx
        /// <summary>
        /// The SAT traffic stream accessors from here on each take port then service, with no other
        /// overloads.
        /// </summary>
        IBaseObject GetSatTrafficStreamOverviewStatisticRx( FilterPortNumber portNumber, FilterServiceNumber serviceNumber );
        #endregion
        #region SatTrafficStreamThresholdStatistic
        /// <summary>
        /// SAT threshold statistic, port then service.
        /// </summary>
        IBaseObject GetSatTrafficStreamThresholdStatistic( FilterPortNumber portNumber, FilterServiceNumber serviceNumber );
        #endregion
        #region SatTrafficStreamJitterStatisticRx
        /// <summary>
        /// SAT jitter Rx statistic, port then service.
        /// </summary>
        IBaseObject GetSatTrafficStreamJitterStatisticRx( FilterPortNumber portNumber, FilterServiceNumber serviceNumber );
        #endregion
        #region SatTrafficStreamLatencyStatisticRx
        /// <summary>
        /// SAT latency Rx statistic, port then service.
        /// </summary>
        IBaseObject GetSatTrafficStreamLatencyStatisticRx( FilterPortNumber portNumber, FilterServiceNumber serviceNumber );
        #endregion
        #region SatTrafficStreamSequenceStatisticRx
        /// <summary>
        /// SAT sequence Rx statistic, port then service.
        /// </summary>
        IBaseObject GetSatTrafficStreamSequenceStatisticRx( FilterPortNumber portNumber, FilterServiceNumber serviceNumber );
        #endregion
        #region SatTrafficStreamThroughputStatisticRx
        /// <summary>
        /// SAT throughput Rx statistic, port then service.
        /// </summary>
        IBaseObject GetSatTrafficStreamThroughputStatisticRx( FilterPortNumber portNumber, FilterServiceNumber serviceNumber );
        #endregion
        #region SatTrafficStreamInjectionn
        /// <summary>
        /// SAT traffic stream injection, port then service.
        /// </summary>
        IBaseObject GetSatTrafficStreamInjection( FilterPortNumber portNumber, FilterServiceNumber serviceNumber );
        #endregion
        #region SatTrafficStreamMacInjection
        /// <summary>
        /// SAT MAC injection, port then service.
        /// </summary>
        IBaseObject GetSatTrafficStreamMacInjection( FilterPortNumber portNumber, FilterServiceNumber serviceNumber );
        #endregion
        #region DataCaptureExportConfigurationRx
        /// <summary>
        /// The data capture accessors each have only a port overload.
        /// </summary>
        IBaseObject GetDataCaptureExportConfigurationRx( FilterPortNumber portNumber );
        #endregion
        #region DataCaptureInjectionRx
        /// <summary>
        /// Data capture Rx injection, port only.
        /// </summary>
        IBaseObject GetDataCaptureInjectionRx( FilterPortNumber portNumber );
        #endregion
        #region DataCaptureStatisticRx
        /// <summary>
        /// Data capture Rx statistic, port only.
        /// </summary>
        IBaseObject GetDataCaptureStatisticRx( FilterPortNumber portNumber );
        #endregion
        #region RscThirdPartyStatistic
        /// <summary>
        /// The RSC third-party statistic has parameterless and port overloads.
        /// </summary>
        IBaseObject GetRscThirdPartyStatistic();
        IBaseObject GetRscThirdPartyStatistic( FilterPortNumber portNumber );
        #endregion
        #region TemplateTestAppDorlerexConfigurationTx
        /// <summary>
        /// Port and stream are both required for every TemplateTestAppDorlerex accessor.
        /// </summary>
        IBaseObject GetTemplateTestAppDorlerexConfigurationTx( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        #endregion
        #region TemplateTestAppDorlerexInjection
        /// <summary>
        /// Apart from the configuration accessor above, the injection is the only non-statistic
        /// member of this group, and it has no Query form.
        /// </summary>
        IBaseObject GetTemplateTestAppDorlerexInjection( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        #endregion
        #region QueryTemplateTestAppDorlerexStatisticRx
        /// <summary>
        /// Query forms exist only for the Rx and Tx statistics in this group, and no Datapath form
        /// is declared for it.
        /// </summary>
        IBaseObject GetQueryTemplateTestAppDorlerexStatisticRx( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        #endregion
        #region TemplateTestAppDorlerexStatisticRx
        /// <summary>
        /// The plain Rx statistic has the same signature as its Query form above.
        /// </summary>
        IBaseObject GetTemplateTestAppDorlerexStatisticRx( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        #endregion
        #region QueryTemplateTestAppDorlerexStatisticTx
        /// <summary>
        /// The Query Tx statistic takes port then stream.
        /// </summary>
        IBaseObject GetQueryTemplateTestAppDorlerexStatisticTx( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        #endregion
        #region TemplateTestAppDorlerexStatisticTx
        /// <summary>
        /// The plain Tx statistic is the last accessor in the interface.
        /// </summary>
        IBaseObject GetTemplateTestAppDorlerexStatisticTx( FilterPortNumber portNumber, FilterStreamNumber streamNumber );
        #endregion
        #endregion
        #endregion
    }
}
