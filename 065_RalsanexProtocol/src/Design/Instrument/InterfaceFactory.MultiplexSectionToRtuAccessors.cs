/*
 * Supplies the fallback body for the InterfaceFactory accessors listed here, grouped by area:
 * multiplex and regenerator section, network, object delivery, ODU, OPU, OTU, optical connector,
 * payload pattern, PCS, EPMS, ping, pointer adjustment, RSC-View, remote loopback, time, RTD and
 * RTU alarm. Each method is virtual, and its whole body throws a System.Exception with the message
 * "Not supported!" without reading any argument or touching any state. A concrete factory derived
 * from this abstract class enables an accessor by overriding that exact overload. Any overload it
 * leaves alone compiles normally but fails at call time. The return types fixed here are
 * IBaseObject, or IList<string> for the Datapath-prefixed accessors, and every override has to
 * keep them.
 */
using Ralsanex.Protocol.Instrument.Interop;
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Design.Instrument
{
    #region Derived base class
    public abstract partial class InterfaceFactory
        : MarshalByRefObject
        , IDisposable
        , IInterfaceFactory
    {
        #region Default implementation

        #region Multiplex section functionalities

        /// <summary>
        /// Default for the timeslot-filtered multiplex section Oh injection accessor. It throws
        /// before looking at timeslotNumber, so every timeslot value, in range or not, gives the
        /// same "Not supported!" exception until a derived factory overrides this overload.
        /// </summary>
        public virtual IBaseObject GetMultiplexSectionOhInjection(
            FilterTimeslot timeslotNumber)
        {
            // The thrown type is System.Exception itself, not a subclass. A catch block for a
            // narrower type such as NotSupportedException will not intercept it; only a catch of
            // Exception or an unfiltered catch sees it, and the message text is the one thing that
            // marks it as the unsupported case.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// This is a separate virtual slot from the timeslot-only overload above, and overriding
        /// one does not override the other. A factory that supports both the single-port and the
        /// all-ports form must override both; otherwise calls that pass a port filter still land
        /// here and throw.
        /// </summary>
        public virtual IBaseObject GetMultiplexSectionOhInjection(
            FilterPortNumber portNumber
            , FilterTimeslot timeslotNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Parameterless form with no filter. It throws on the first call and on every later call,
        /// because nothing is cached, counted or remembered between calls.
        /// </summary>
        public virtual IBaseObject GetMultiplexSectionInjectionRx()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The compiler chooses between this and the port-filtered overload below by argument count
        /// and static types. Which default throws therefore depends only on the call site, never on
        /// a runtime value.
        /// </summary>
        public virtual IBaseObject GetMultiplexSectionOhInjectionRx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetMultiplexSectionOhInjectionRx(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Receive-side Oh statistic accessor, filtered by timeslot. Like its injection
        /// counterpart, the default throws before the filter is read, so no statistic object is
        /// built or partly built.
        /// </summary>
        public virtual IBaseObject GetMultiplexSectionOhStatisticRx(
            FilterTimeslot timeslotNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The port-and-timeslot pair binds here only when both arguments are passed. An override
        /// of the single-argument timeslot overload leaves this one throwing.
        /// </summary>
        public virtual IBaseObject GetMultiplexSectionOhStatisticRx(
            FilterPortNumber portNumber
            , FilterTimeslot timeslotNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The multiplex section receive statistic comes in an unfiltered form and a port-filtered
        /// form. Each one throws until it is overridden on its own.
        /// </summary>
        public virtual IBaseObject GetMultiplexSectionStatisticRx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetMultiplexSectionStatisticRx(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region Network layer functionalities

        /// <summary>
        /// The four GetNetworkConfiguration overloads share one name and differ only in their
        /// filters. The factory derives from MarshalByRefObject, so a call made through a remoting
        /// proxy runs on the object's side, and this exception is carried back to the caller's
        /// side.
        /// </summary>
        public virtual IBaseObject GetNetworkConfiguration()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetNetworkConfiguration(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The test-number overload differs from the port-number one only in the filter type.
        /// Passing a FilterTestNumber always binds here, even when a derived factory has overridden
        /// only the port form.
        /// </summary>
        public virtual IBaseObject GetNetworkConfiguration(
           FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Example: GetNetworkConfiguration(t, s) with any test number t and stream number s reads
        /// neither argument. Control goes straight to the throw, so no partial configuration exists
        /// afterwards and the factory needs no cleanup.
        /// </summary>
        public virtual IBaseObject GetNetworkConfiguration(
          FilterTestNumber testNumber
          , FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The network statistic accessors follow the same three-way split as the configuration
        /// ones: no filter, port filter or test filter. Each is its own virtual slot.
        /// </summary>
        public virtual IBaseObject GetNetworkStatistic()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetNetworkStatistic(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetNetworkStatistic(
            FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region Object Delivery functionalities

        /// <summary>
        /// Delivery configuration is reachable three ways. The plain and the Query-prefixed
        /// accessors return IBaseObject, and the Datapath-prefixed one returns IList&lt;string&gt;.
        /// A derived factory must keep these return types when it overrides them.
        /// </summary>
        public virtual IBaseObject GetObjectDeliveryConfiguration()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The default throws instead of returning null or an empty list. A caller therefore cannot
        /// read an empty or null result from here as a sign that the accessor is unsupported.
        /// </summary>
        public virtual IList<string> GetDatapathObjectDeliveryConfiguration()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetQueryObjectDeliveryConfiguration()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Delivery statistics are filtered by a client id. The id is never examined by the
        /// default, so an unknown or repeated client id is not reported as such; it only triggers
        /// the same unsupported exception.
        /// </summary>
        public virtual IBaseObject GetObjectDeliveryStatistic(
            FilterObjectDeliveryClientId idClient)
        {
            throw new Exception("Not supported!");
        }

        public virtual IList<string> GetDatapathObjectDeliveryStatistic(
            FilterObjectDeliveryClientId idClient)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetQueryObjectDeliveryStatistic(
            FilterObjectDeliveryClientId idClient)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region ODU layer functionalities

        /// <summary>
        /// Every ODU accessor here except the parameterless GetOduTcmInjection takes an ODU layer
        /// filter. None of them checks that filter, so an out-of-range layer surfaces only as "Not
        /// supported!".
        /// </summary>
        public virtual IBaseObject GetOduConfigurationRx(
            FilterOduLayer oduLayer)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetOduConfigurationTx(
            FilterOduLayer oduLayer)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetOduInjection(
            FilterOduLayer oduLayer)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetOduStatisticRx(
            FilterOduLayer oduLayer)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The TCM accessors take the ODU layer first and the TCM number second. Swapping argument
        /// order at a call site cannot compile, because the two filters are distinct types.
        /// </summary>
        public virtual IBaseObject GetOduTcmConfigurationRx(
            FilterOduLayer oduLayer
            , FilterTcmNumber tcmNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetOduTcmConfigurationTx(
            FilterOduLayer oduLayer
            , FilterTcmNumber tcmNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetOduTcmInjection(
            FilterOduLayer oduLayer
            , FilterTcmNumber tcmNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Parameterless sibling of the layer-and-TCM overload above. The compiler picks it for a
        /// call with no arguments, and it fails the same way until overridden separately.
        /// </summary>
        public virtual IBaseObject GetOduTcmInjection()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetOduTcmStatisticRx(
            FilterOduLayer oduLayer
            , FilterTcmNumber tcmNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The receive-side injection accessors for ODU and ODU TCM mirror the transmit-side ones.
        /// They take the same filter shapes and must be overridden independently.
        /// </summary>
        public virtual IBaseObject GetOduInjectionRx(
          FilterOduLayer oduLayer)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetOduTcmInjectionRx(
            FilterOduLayer oduLayer
            , FilterTcmNumber tcmNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region Optical connector layer functionalities

        /// <summary>
        /// Optical connector accessors come in triples: no filter, a port filter, or a test filter.
        /// FilterPortNumber and FilterTestNumber are distinct types, so a call passing a test
        /// filter binds to the test overload and throws here, even if only the port overload has
        /// been overridden.
        /// </summary>
        public virtual IBaseObject
            GetOpticalConnectorThresholdStatistic()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
            GetOpticalConnectorThresholdStatistic(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
            GetOpticalConnectorThresholdStatistic(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Threshold injection uses the same three-overload pattern as threshold statistics.
        /// Enabling one signature leaves the other two defaults in place.
        /// </summary>
        public virtual IBaseObject
            GetOpticalConnectorThresholdInjection()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
          GetOpticalConnectorThresholdInjection(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
          GetOpticalConnectorThresholdInjection(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Transmit statistics are exposed in three parallel styles: plain, Query-prefixed and
        /// Datapath-prefixed. Each style has its own triple of overloads, which makes nine separate
        /// virtual methods for this one area.
        /// </summary>
        public virtual IBaseObject
            GetOpticalConnectorStatisticTx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
            GetOpticalConnectorStatisticTx(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
            GetOpticalConnectorStatisticTx(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The Query-prefixed forms return IBaseObject, like the plain forms. Having the same
        /// return type does not link them, so overriding the plain accessor does not enable this
        /// one.
        /// </summary>
        public virtual IBaseObject
         GetQueryOpticalConnectorStatisticTx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
          GetQueryOpticalConnectorStatisticTx(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
          GetQueryOpticalConnectorStatisticTx(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The Datapath-prefixed forms are the only optical connector accessors typed
        /// IList&lt;string&gt;. Their defaults throw rather than return an empty list.
        /// </summary>
        public virtual IList<string> GetDatapathOpticalConnectorStatisticTx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IList<string> GetDatapathOpticalConnectorStatisticTx(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IList<string> GetDatapathOpticalConnectorStatisticTx(
            FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Receive statistics repeat the transmit layout, with plain, Query and Datapath styles
        /// each in no-filter, port and test overloads. The same one-slot-per-signature rule
        /// applies.
        /// </summary>
        public virtual IBaseObject
          GetOpticalConnectorStatisticRx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
          GetOpticalConnectorStatisticRx(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
          GetOpticalConnectorStatisticRx(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
         GetQueryOpticalConnectorStatisticRx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
         GetQueryOpticalConnectorStatisticRx(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
         GetQueryOpticalConnectorStatisticRx(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IList<string> GetDatapathOpticalConnectorStatisticRx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IList<string> GetDatapathOpticalConnectorStatisticRx(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IList<string> GetDatapathOpticalConnectorStatisticRx(
            FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Injection for the optical connector, in the usual no-filter, port and test overloads.
        /// </summary>
        public virtual IBaseObject
            GetOpticalConnectorInjection()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
            GetOpticalConnectorInjection(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
            GetOpticalConnectorInjection(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The transmit and receive configuration accessors are separate names. Supporting only one
        /// direction in a derived factory leaves the other direction throwing.
        /// </summary>
        public virtual IBaseObject 
            GetOpticalConnectorConfigurationTx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
            GetOpticalConnectorConfigurationTx(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
            GetOpticalConnectorConfigurationTx(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
           GetOpticalConnectorConfigurationRx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
            GetOpticalConnectorConfigurationRx(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
            GetOpticalConnectorConfigurationRx(FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region OPU layer functionalities

        /// <summary>
        /// The OPU accessors are filtered by FilterOduLayer, the same filter type the ODU accessors
        /// use. One layer value from a caller can be handed to either family, and each family's
        /// defaults throw the same way.
        /// </summary>
        public virtual IBaseObject GetOpuInjectionTx(
            FilterOduLayer oduLayer)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetOpuInjectionRx(
            FilterOduLayer oduLayer)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetOpuStatisticRx(
            FilterOduLayer oduLayer)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region OTU layer functionalities

        /// <summary>
        /// The OTU accessors take no filter, so each name has exactly one virtual slot. A single
        /// override per name is enough to enable it.
        /// </summary>
        public virtual IBaseObject GetOtuConfigurationTx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetOtuConfigurationRx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetOtuInjection()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetOtuInjectionRx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetOtuStatisticRx()
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region Payload pattern functionalities

        /// <summary>
        /// Pattern accessors pair a port-filtered overload with a parameterless one, listed
        /// port-first. The order in the file has no effect, because overloads bind by signature,
        /// not by position.
        /// </summary>
        public virtual IBaseObject GetPatternConfigurationRx(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPatternConfigurationRx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPatternConfigurationTx(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPatternConfigurationTx()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Pattern injection follows the same port or no-port pairing. A call with a port filter
        /// never falls through to the parameterless override.
        /// </summary>
        public virtual IBaseObject GetPatternInjection(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPatternInjection()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPatternStatisticRx(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPatternStatisticRx()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The signal auto-detect statistic is a distinct accessor from GetPatternStatisticRx.
        /// Overriding the general pattern statistic does not make auto-detect results available.
        /// </summary>
        public virtual IBaseObject GetPatternSignalAutoDetectStatisticRx(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPatternSignalAutoDetectStatisticRx()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The pattern threshold accessors use the same port or no-port pairing as the rest of the
        /// pattern group.
        /// </summary>
        public virtual IBaseObject GetPatternThresholdInjection(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPatternThresholdInjection()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPatternThresholdStatistic(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPatternThresholdStatistic()
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region Physical coding sublayer functionalities

        /// <summary>
        /// The PCS threshold statistic overloads are ordered port, test and then none, but they
        /// bind by filter type. Any of the three can be overridden alone, and the rest keep
        /// throwing.
        /// </summary>
        public virtual IBaseObject GetPcsThresholdStatistic(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPcsThresholdStatistic(
            FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPcsThresholdStatistic()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPcsThresholdInjection(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPcsThresholdInjection(
           FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPcsThresholdInjection()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// PCS receive statistics, like the optical connector ones, have plain, Datapath and Query
        /// styles, each in no-filter, port and test forms.
        /// </summary>
        public virtual IBaseObject GetPcsStatisticRx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPcsStatisticRx(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPcsStatisticRx(
            FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The Datapath PCS accessors return IList&lt;string&gt;. The default throws, so a caller
        /// that iterates the result never reaches the loop.
        /// </summary>
        public virtual IList<string> GetDatapathPcsStatisticRx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IList<string> GetDatapathPcsStatisticRx(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IList<string> GetDatapathPcsStatisticRx(
            FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Query-style PCS receive statistics. Their IBaseObject return keeps them apart from the
        /// Datapath forms, but not from the plain forms, which share that return type.
        /// </summary>
        public virtual IBaseObject GetQueryPcsStatisticRx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetQueryPcsStatisticRx(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetQueryPcsStatisticRx(
            FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// PCS injection in its three overloads. No argument is validated before the throw.
        /// </summary>
        public virtual IBaseObject GetPcsInjection()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPcsInjection(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPcsInjection(
            FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Only the transmit direction of PCS configuration is exposed in this group. Its three
        /// overloads throw independently.
        /// </summary>
        public virtual IBaseObject GetPcsConfigurationTx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPcsConfigurationTx(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPcsConfigurationTx(
          FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region Transport path monitoring layer functionalities

        /// <summary>
        /// The three GetEpmsStatisticRx overloads all end with a standard filter and an end filter,
        /// and differ only in the leading argument: a port number, an EPMS layer, or nothing.
        /// Overriding one leaves the other two throwing.
        /// </summary>
        public virtual IBaseObject GetEpmsStatisticRx(
            FilterPortNumber portNumber,
            FilterEpmsStandard standard,
            FilterEpmsEnd end)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetEpmsStatisticRx(
            FilterEpmsLayer epmsLayer,
            FilterEpmsStandard standard,
            FilterEpmsEnd end)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The two-argument form has no port or layer. A call that passes only standard and end
        /// binds here, whatever override exists for the three-argument forms.
        /// </summary>
        public virtual IBaseObject GetEpmsStatisticRx(
            FilterEpmsStandard standard,
            FilterEpmsEnd end)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region Ping Service functionalities

        /// <summary>
        /// The parameter is named pingNumber but typed FilterPortNumber. Overload resolution treats
        /// it exactly like any other port filter, and a FilterTestNumber argument goes to the next
        /// overload instead.
        /// </summary>
        public virtual IBaseObject GetPingInjection(
            FilterPortNumber pingNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPingInjection(
            FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPingInjection()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Ping statistics mirror ping injection, with port, test and no-filter overloads that each
        /// throw until they are overridden.
        /// </summary>
        public virtual IBaseObject GetPingStatistic(
            FilterPortNumber pingNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPingStatistic(
            FilterTestNumber testNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPingStatistic()
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region Pointer adjustment functionalities

        /// <summary>
        /// Pointer adjustment accessors take a path layer filter first, optionally followed by a
        /// port filter. The two-argument form is a separate slot from the layer-only form.
        /// </summary>
        public virtual IBaseObject GetPointerAdjustmentInjection(
            FilterPathLayer layer
            , FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPointerAdjustmentInjection(
            FilterPathLayer layer)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPointerAdjustmentStatisticRx(
            FilterPathLayer layer
            , FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPointerAdjustmentStatisticRx(
            FilterPathLayer layer)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The transmit-side statistic uses the same layer and optional-port shapes as the
        /// receive-side one, and is enabled independently of it.
        /// </summary>
        public virtual IBaseObject GetPointerAdjustmentStatisticTx(
            FilterPathLayer layer
            , FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetPointerAdjustmentStatisticTx(
            FilterPathLayer layer)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region Regenerator section functionalities

        /// <summary>
        /// Regenerator section accessors repeat the multiplex section layout: injection, receive
        /// injection, timeslot-filtered Oh injection and statistics, and plain statistics. Each has
        /// optional port filters.
        /// </summary>
        public virtual IBaseObject GetRegeneratorSectionInjection()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetRegeneratorSectionInjection(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetRegeneratorSectionInjectionRx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetRegeneratorSectionInjectionRx(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Timeslot-filtered Oh injection for the regenerator section. The timeslot is not read, so
        /// every value gives the same exception.
        /// </summary>
        public virtual IBaseObject GetRegeneratorSectionOhInjection(
            FilterTimeslot timeslotNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetRegeneratorSectionOhInjection(
            FilterPortNumber portNumber
            , FilterTimeslot timeslotNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The Oh receive statistic overloads are timeslot alone, or port and timeslot. Supporting
        /// both requires two overrides.
        /// </summary>
        public virtual IBaseObject GetRegeneratorSectionOhStatisticRx(
            FilterTimeslot timeslotNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetRegeneratorSectionOhStatisticRx(
            FilterPortNumber portNumber
            , FilterTimeslot timeslotNumber)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The plain regenerator section receive statistic comes in an unfiltered form and a
        /// port-filtered form, each with its own default.
        /// </summary>
        public virtual IBaseObject GetRegeneratorSectionStatisticRx()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetRegeneratorSectionStatisticRx(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region RSC-View functionalities

        /// <summary>
        /// RSC-View statistic and configuration each come in no-filter and port-filtered forms. The
        /// four methods are independent virtual slots.
        /// </summary>
        public virtual IBaseObject GetRscViewStatistic()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetRscViewStatistic(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetRscViewConfiguration()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetRscViewConfiguration(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region Remote loopback functionalities

        /// <summary>
        /// Remote loopback configuration in no-filter and port-filtered forms. The default leaves
        /// any loopback state the caller expects unexamined, because it throws before doing
        /// anything.
        /// </summary>
        public virtual IBaseObject GetRemoteLoopbackConfiguration()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetRemoteLoopbackConfiguration(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region Time functionalities

        /// <summary>
        /// A single parameterless accessor. One override enables it completely.
        /// </summary>
        public virtual IBaseObject GetTestEquipmentTimeZone()
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region Test Signal Transmission and Delay measurement functionalities

        /// <summary>
        /// RTD accessors pair a port-filtered overload with a parameterless one for both injection
        /// and receive statistics.
        /// </summary>
        public virtual IBaseObject GetRtdInjection(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetRtdInjection()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetRtdStatisticRx(
            FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetRtdStatisticRx()
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #region Remote Test Unit(RTU) Alarm Monitoring functionalities

        /// <summary>
        /// RTU alarm accessors mostly come in threes that share one suffix: plain,
        /// Datapath-prefixed returning IList&lt;string&gt;, and Query-prefixed. Each of the three
        /// is its own virtual method, so enabling the plain form enables neither the Datapath nor
        /// the Query form.
        /// </summary>
        public virtual IBaseObject GetRtuAlarmInjection()
        {
            throw new Exception("Not supported!");
        }

        public virtual IList<string> GetDatapathRtuAlarmInjection()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetQueryRtuAlarmInjection()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The config adapter accessor has a plain form and a Datapath form.
        /// </summary>
        public virtual IBaseObject GetRtuAlarmConfigAdapter()
        {
            throw new Exception("Not supported!");
        }

        public virtual IList<string> GetDatapathRtuAlarmConfigAdapter()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// All nine summary accessors here take a FilterAlarmSummaryType: ListHolder,
        /// ListChangesHolder and VersionedListPublisher, each in plain, Datapath and Query form.
        /// Every one throws without reading that filter.
        /// </summary>
        public virtual IBaseObject GetRtuAlarmSummaryListHolder(
            FilterAlarmSummaryType summaryType)
        {
            throw new Exception("Not supported!");
        }

        public virtual IList<string> GetDatapathRtuAlarmSummaryListHolder(
            FilterAlarmSummaryType summaryType)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject GetQueryRtuAlarmSummaryListHolder(
            FilterAlarmSummaryType summaryType)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The changes-holder trio for alarm summaries is separate from the list-holder trio. A
        /// factory that exposes the list does not automatically expose its changes.
        /// </summary>
        public virtual IBaseObject GetRtuAlarmSummaryListChangesHolder(
            FilterAlarmSummaryType summaryType)
        {
            throw new Exception("Not supported!");
        }

        public virtual IList<string> 
            GetDatapathRtuAlarmSummaryListChangesHolder(
            FilterAlarmSummaryType summaryType)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
            GetQueryRtuAlarmSummaryListChangesHolder(
            FilterAlarmSummaryType summaryType)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The versioned list publisher trio for alarm summaries also needs its own overrides.
        /// </summary>
        public virtual IBaseObject 
            GetRtuAlarmSummaryVersionedListPublisher(
            FilterAlarmSummaryType summaryType)
        {
            throw new Exception("Not supported!");
        }

        public virtual IList<string>
            GetDatapathRtuAlarmSummaryVersionedListPublisher(
            FilterAlarmSummaryType summaryType)
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
            GetQueryRtuAlarmSummaryVersionedListPublisher(
            FilterAlarmSummaryType summaryType)
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The alarm data accessors take no filter, so each name in the data list, changes and
        /// versioned-publisher trios has a single slot.
        /// </summary>
        public virtual IBaseObject
            GetRtuAlarmDataListHolder()
        {
            throw new Exception("Not supported!");
        }

        public virtual IList<string>
            GetDatapathRtuAlarmDataListHolder()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
            GetQueryRtuAlarmDataListHolder()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
            GetRtuAlarmDataListChangesHolder()
        {
            throw new Exception("Not supported!");
        }

        public virtual IList<string>
            GetDatapathRtuAlarmDataListChangesHolder()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
            GetQueryRtuAlarmDataListChangesHolder()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The versioned publisher for alarm data comes in plain, Datapath and Query forms, each
        /// independently overridable.
        /// </summary>
        public virtual IBaseObject
            GetRtuAlarmDataVersionedListPublisher()
        {
            throw new Exception("Not supported!");
        }

        public virtual IList<string>
            GetDatapathRtuAlarmDataVersionedListPublisher()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
            GetQueryRtuAlarmDataVersionedListPublisher()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// The config data list holder trio.
        /// </summary>
        public virtual IBaseObject
            GetRtuAlarmConfigDataListHolder()
        {
            throw new Exception("Not supported!");
        }

        public virtual IList<string>
            GetDatapathRtuAlarmConfigDataListHolder()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
            GetQueryRtuAlarmConfigDataListHolder()
        {
            throw new Exception("Not supported!");
        }

        public virtual IBaseObject
            GetRtuAlarmConfigDataListChangesHolder()
        {
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Last default in the RTU alarm group. Like every accessor here, its only statement is the
        /// throw, so the declared IList&lt;string&gt; return is met only by an override.
        /// </summary>
        public virtual IList<string>
            GetDatapathRtuAlarmConfigDataListChangesHolder()
        {
            throw new Exception("Not supported!");
        }
        #endregion

        #endregion
    }
    #endregion
}
