using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Design.Instrument
{
    /// <summary>
    /// Base class for all implementations of a protocol interface factory.
    /// </summary>
    public abstract partial class InterfaceFactory : MarshalByRefObject, IDisposable, IInterfaceFactory
    {

        #region GetElectricalRj45ThresholdInjectionRx

        /// <summary>
        /// Retrieves the value of the specified electricalRj45ThresholdInjectionRx. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The electricalRj45ThresholdInjectionRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalRj45ThresholdInjectionRx(FilterTestNumber testNumber)
        {
            // The base class has no instrument state, so every accessor throws until a concrete
            // factory overrides it. Callers can only tell a supported accessor from an unsupported
            // one by catching System.Exception, because no narrower type is thrown here.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified electricalRj45ThresholdInjectionRx. 
        /// </summary>
        /// <returns>The electricalRj45ThresholdInjectionRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalRj45ThresholdInjectionRx()
        {
            // The parameterless overload is a separate virtual member. Overriding the test-number
            // form leaves this one throwing, so each overload a caller may use has to be
            // overridden on its own.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetElectricalRj45StatisticTx

        /// <summary>
        /// Retrieves the value of the specified electricalRj45StatisticTx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The electricalRj45StatisticTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalRj45StatisticTx(FilterPortNumber portNumber)
        {
            // The factory derives from MarshalByRefObject, so a remote client reaches this through
            // a proxy. System.Exception is serializable, so the throw comes back to that client as
            // an exception and not as a null result.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified electricalRj45StatisticTx. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The electricalRj45StatisticTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalRj45StatisticTx(FilterTestNumber testNumber)
        {
            // The test-number overload is resolved at compile time from the FilterTestNumber
            // argument type. A derived factory that handles only ports still throws here for
            // test-scoped callers.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified electricalRj45StatisticTx. 
        /// </summary>
        /// <returns>The electricalRj45StatisticTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalRj45StatisticTx()
        {
            // With no filter argument there is no port or test to select, so an override decides
            // the scope itself. The base default gives no scope and only throws.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetElectricalRj45StatisticRx

        /// <summary>
        /// Retrieves the value of the specified electricalRj45StatisticRx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The electricalRj45StatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalRj45StatisticRx(FilterPortNumber portNumber)
        {
            // Rx and Tx statistics are separate accessors with separate defaults. Overriding the
            // Tx set does not enable this one.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified electricalRj45StatisticRx. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The electricalRj45StatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalRj45StatisticRx(FilterTestNumber testNumber)
        {
            // The port and test overloads of this statistic are independent virtuals. An
            // instrument may support one scope and leave the other reporting unsupported.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified electricalRj45StatisticRx. 
        /// </summary>
        /// <returns>The electricalRj45StatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalRj45StatisticRx()
        {
            // This default never returns a value. Callers that need to fall back must catch the
            // exception and cannot test for null.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetElectricalRj45ConfigurationTx

        /// <summary>
        /// Retrieves the value of the specified electricalRj45ConfigurationTx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The electricalRj45ConfigurationTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalRj45ConfigurationTx(FilterPortNumber portNumber)
        {
            // Configuration accessors follow the same three-overload pattern as statistics: port,
            // test and no filter. Each keeps this throwing default until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified electricalRj45ConfigurationTx. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The electricalRj45ConfigurationTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalRj45ConfigurationTx(FilterTestNumber testNumber)
        {
            // The test-number scope for transmit configuration throws unless a concrete factory
            // overrides this exact signature.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified electricalRj45ConfigurationTx. 
        /// </summary>
        /// <returns>The electricalRj45ConfigurationTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalRj45ConfigurationTx()
        {
            // This is the unfiltered transmit configuration accessor. It throws by default, like
            // its filtered siblings.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetElectricalRj45Injection

        /// <summary>
        /// Retrieves the value of the specified electricalRj45Injection. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The electricalRj45Injection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalRj45Injection(FilterPortNumber portNumber)
        {
            // Injection accessors are virtual like the others. This default means the port-scoped
            // injection is unsupported on this factory.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified electricalRj45Injection. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The electricalRj45Injection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalRj45Injection(FilterTestNumber testNumber)
        {
            // The test-scoped injection overload has its own default and is not routed to the port
            // overload.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified electricalRj45Injection. 
        /// </summary>
        /// <returns>The electricalRj45Injection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalRj45Injection()
        {
            // The unfiltered injection overload throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetElectricalConnectorConfigurationRx

        /// <summary>
        /// Retrieves the value of the specified electricalConnectorConfigurationRx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The electricalConnectorConfigurationRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalConnectorConfigurationRx(FilterPortNumber portNumber)
        {
            // The connector accessors have only port and unfiltered overloads, with no test-number
            // form. A caller holding a FilterTestNumber cannot reach connector receive
            // configuration through this factory.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified electricalConnectorConfigurationRx. 
        /// </summary>
        /// <returns>The electricalConnectorConfigurationRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalConnectorConfigurationRx()
        {
            // The unfiltered connector receive configuration throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetElectricalConnectorConfigurationTx

        /// <summary>
        /// Retrieves the value of the specified electricalConnectorConfigurationTx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The electricalConnectorConfigurationTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalConnectorConfigurationTx(FilterPortNumber portNumber)
        {
            // This is the port-scoped connector transmit configuration. Overriding the receive
            // side does not change this default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified electricalConnectorConfigurationTx. 
        /// </summary>
        /// <returns>The electricalConnectorConfigurationTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalConnectorConfigurationTx()
        {
            // The unfiltered connector transmit configuration throws until a concrete factory
            // overrides it.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetElectricalConnectorInjection

        /// <summary>
        /// Retrieves the value of the specified electricalConnectorInjection. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The electricalConnectorInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalConnectorInjection(FilterPortNumber portNumber)
        {
            // Connector injection has no test-number overload. This port form is one of its only
            // two entry points.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified electricalConnectorInjection. 
        /// </summary>
        /// <returns>The electricalConnectorInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalConnectorInjection()
        {
            // The unfiltered connector injection throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetElectricalConnectorStatisticRx

        /// <summary>
        /// Retrieves the value of the specified electricalConnectorStatisticRx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The electricalConnectorStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalConnectorStatisticRx(FilterPortNumber portNumber)
        {
            // This is the port-scoped connector receive statistic. It throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified electricalConnectorStatisticRx. 
        /// </summary>
        /// <returns>The electricalConnectorStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalConnectorStatisticRx()
        {
            // The unfiltered connector receive statistic throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetElectricalConnectorStatisticTx

        /// <summary>
        /// Retrieves the value of the specified electricalConnectorStatisticTx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The electricalConnectorStatisticTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalConnectorStatisticTx(FilterPortNumber portNumber)
        {
            // This is the port-scoped connector transmit statistic. It throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified electricalConnectorStatisticTx. 
        /// </summary>
        /// <returns>The electricalConnectorStatisticTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalConnectorStatisticTx()
        {
            // The unfiltered connector transmit statistic throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetElectricalConnectorSignalAutoDetectStatisticRx

        /// <summary>
        /// Retrieves the value of the specified electricalConnectorSignalAutoDetectStatisticRx. 
        /// </summary>
        /// <returns>The electricalConnectorSignalAutoDetectStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetElectricalConnectorSignalAutoDetectStatisticRx()
        {
            // This accessor has a single parameterless signature, so there is no per-port or
            // per-test auto-detect statistic at this level.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetQueryElectricalRj45StatisticRx

        /// <summary>
        /// Retrieves the value of the specified queryElectricalRj45StatisticRx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The queryElectricalRj45StatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryElectricalRj45StatisticRx(FilterPortNumber portNumber)
        {
            // Query accessors are distinct virtuals from the plain statistic accessors of the same
            // name. Overriding GetElectricalRj45StatisticRx does not make this one work.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryElectricalRj45StatisticRx. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The queryElectricalRj45StatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryElectricalRj45StatisticRx(FilterTestNumber testNumber)
        {
            // The test-scoped query overload throws independently of the port-scoped one.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryElectricalRj45StatisticRx. 
        /// </summary>
        /// <returns>The queryElectricalRj45StatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryElectricalRj45StatisticRx()
        {
            // The unfiltered query overload throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified datapathElectricalRj45StatisticRx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The datapathElectricalRj45StatisticRx object</returns>
        public virtual IList<string> GetDatapathElectricalRj45StatisticRx(FilterPortNumber portNumber)
        {
            // Datapath accessors return IList<string> and not IBaseObject. An override must return
            // a list, and the base gives neither a list nor an empty list; it only throws.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified datapathElectricalRj45StatisticRx. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The datapathElectricalRj45StatisticRx object</returns>
        public virtual IList<string> GetDatapathElectricalRj45StatisticRx(FilterTestNumber testNumber)
        {
            // The test-scoped datapath overload throws unless overridden, even when the
            // port-scoped one is implemented.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified datapathElectricalRj45StatisticRx. 
        /// </summary>
        /// <returns>The datapathElectricalRj45StatisticRx object</returns>
        public virtual IList<string> GetDatapathElectricalRj45StatisticRx()
        {
            // The unfiltered datapath accessor throws by default. Callers get no empty list as a
            // fallback.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetEniuADCConfiguration

        /// <summary>
        /// Retrieves the value of the specified eniuADCConfiguration. 
        /// </summary>
        /// <param name="eniuPortNumber"></param>
        /// <returns>The eniuADCConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetEniuADCConfiguration(FilterPortNumber eniuPortNumber)
        {
            // Only a port-filtered form exists here. The parameter is named eniuPortNumber, but it
            // is still a FilterPortNumber like the other port overloads.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetEniuADCStatisticRx
        
        /// <summary>
        /// Retrieves the value of the specified eniuADCStatisticRx. 
        /// </summary>
        /// <param name="eniuPortNumber"></param>
        /// <returns>The eniuADCStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetEniuADCStatisticRx(FilterPortNumber eniuPortNumber)
        {
            // This is the single port-filtered receive statistic for this function. It throws by
            // default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetOamConfiguration

        /// <summary>
        /// Retrieves the value of the specified oamConfiguration. 
        /// </summary>
        /// <param name="oamPortNumber"></param>
        /// <returns>The oamConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetOamConfiguration(FilterPortNumber oamPortNumber)
        {
            // Only a port-filtered form exists for this configuration. There is no test-number or
            // parameterless overload to fall back to.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetOamInfoStatistic

        /// <summary>
        /// Retrieves the value of the specified oamInfoStatistic. 
        /// </summary>
        /// <param name="oamPortNumber"></param>
        /// <returns>The oamInfoStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetOamInfoStatistic(FilterPortNumber oamPortNumber)
        {
            // This is the single port-filtered info statistic. It throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetEthernetPortStatistic

        /// <summary>
        /// Retrieves the value of the specified ethernetPortStatistic. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The ethernetPortStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetEthernetPortStatistic(FilterPortNumber portNumber)
        {
            // This is the port-scoped Ethernet port statistic. It throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified ethernetPortStatistic. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The ethernetPortStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetEthernetPortStatistic(FilterTestNumber testNumber)
        {
            // The test-scoped Ethernet port statistic throws independently of the port overload.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified ethernetPortStatistic. 
        /// </summary>
        /// <returns>The ethernetPortStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetEthernetPortStatistic()
        {
            // The unfiltered Ethernet port statistic throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetEthernetPortConfiguration

        /// <summary>
        /// Retrieves the value of the specified ethernetPortConfiguration. 
        /// </summary>
        /// <returns>The ethernetPortConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetEthernetPortConfiguration()
        {
            // The Ethernet port configuration overloads are split across this region. This
            // parameterless one is independent of the filtered ones below.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified ethernetSatPortConfiguration. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The ethernetPortConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetEthernetSatPortConfiguration(FilterPortNumber portNumber)
        {
            // This member has its own name, GetEthernetSatPortConfiguration, so it is not an
            // overload of GetEthernetPortConfiguration. Overriding either one leaves the other
            // throwing.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified ethernetPortConfiguration. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The ethernetPortConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetEthernetPortConfiguration(FilterPortNumber portNumber)
        {
            // This is the port-scoped Ethernet port configuration. It throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified ethernetPortConfiguration. 
        /// </summary>
        /// <returns>The ethernetPortConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetEthernetPortConfiguration(FilterTestNumber testNumber)
        {
            // The test-number overload takes a parameter that the summary does not list. It throws
            // by default like the rest.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetEthernetPortAutonegConfiguration

        /// <summary>
        /// Retrieves the value of the specified ethernetPortAutonegConfiguration. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The ethernetPortAutonegConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetEthernetPortAutonegConfiguration(FilterPortNumber portNumber)
        {
            // This port overload sits in its own region, apart from the test and parameterless
            // autoneg overloads below. All three are independent virtuals.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetEthernetPortAutonegConfiguration

        /// <summary>
        /// Retrieves the value of the specified ethernetPortAutonegConfiguration. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The ethernetPortAutonegConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetEthernetPortAutonegConfiguration(FilterTestNumber testNumber)
        {
            // This is the test-scoped autoneg configuration. It throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified ethernetPortAutonegConfiguration. 
        /// </summary>
        /// <returns>The ethernetPortAutonegConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetEthernetPortAutonegConfiguration()
        {
            // The unfiltered autoneg configuration throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetQueryEthernetPortStatistic

        /// <summary>
        /// Retrieves the value of the specified queryEthernetPortStatistic. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The queryEthernetPortStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryEthernetPortStatistic(FilterPortNumber portNumber)
        {
            // Query and plain accessors for the Ethernet port statistic are separate. This
            // port-scoped query throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryEthernetPortStatistic. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The queryEthernetPortStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryEthernetPortStatistic(FilterTestNumber testNumber)
        {
            // The test-scoped Ethernet statistic query throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryEthernetPortStatistic. 
        /// </summary>
        /// <returns>The queryEthernetPortStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryEthernetPortStatistic()
        {
            // The unfiltered Ethernet statistic query throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified datapathEthernetPortStatistic. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The datapathEthernetPortStatistic object</returns>
        public virtual IList<string> GetDatapathEthernetPortStatistic(FilterPortNumber portNumber)
        {
            // This datapath accessor must return IList<string> when overridden. The base throws
            // and gives no empty list.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified datapathEthernetPortStatistic. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The datapathEthernetPortStatistic object</returns>
        public virtual IList<string> GetDatapathEthernetPortStatistic(FilterTestNumber testNumber)
        {
            // The test-scoped Ethernet datapath throws independently of the port-scoped one.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified datapathEthernetPortStatistic. 
        /// </summary>
        /// <returns>The datapathEthernetPortStatistic object</returns>
        public virtual IList<string> GetDatapathEthernetPortStatistic()
        {
            // The unfiltered Ethernet datapath throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetFcAnalyzerStatisticRx

        /// <summary>
        /// Retrieves the value of the specified fcAnalyzerStatisticRx. 
        /// </summary>
        /// <returns>The fcAnalyzerStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcAnalyzerStatisticRx()
        {
            // In the Fibre Channel regions the parameterless overload is declared first, but
            // declaration order has no effect on overload resolution. All three forms throw by
            // default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcAnalyzerStatisticRx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The fcAnalyzerStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcAnalyzerStatisticRx(FilterPortNumber portNumber)
        {
            // This is the port-scoped Fibre Channel analyzer receive statistic. It throws until
            // overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcAnalyzerStatisticRx. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The fcAnalyzerStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcAnalyzerStatisticRx(FilterTestNumber testNumber)
        {
            // This is the test-scoped Fibre Channel analyzer receive statistic. It throws until
            // overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetQueryFcAnalyzerStatisticRx

        /// <summary>
        /// Retrieves the value of the specified queryFcAnalyzerStatisticRx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The queryFcAnalyzerStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcAnalyzerStatisticRx(FilterPortNumber portNumber)
        {
            // This is the port-scoped query form. It is a separate virtual from
            // GetFcAnalyzerStatisticRx.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryFcAnalyzerStatisticRx. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The queryFcAnalyzerStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcAnalyzerStatisticRx(FilterTestNumber testNumber)
        {
            // The test-scoped analyzer receive query throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryFcAnalyzerStatisticRx. 
        /// </summary>
        /// <returns>The queryFcAnalyzerStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcAnalyzerStatisticRx()
        {
            // The unfiltered analyzer receive query throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetFcAnalyzerStatisticTx

        /// <summary>
        /// Retrieves the value of the specified fcAnalyzerStatisticTx. 
        /// </summary>
        /// <returns>The fcAnalyzerStatisticTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcAnalyzerStatisticTx()
        {
            // The unfiltered analyzer transmit statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcAnalyzerStatisticTx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The fcAnalyzerStatisticTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcAnalyzerStatisticTx(FilterPortNumber portNumber)
        {
            // The port-scoped analyzer transmit statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcAnalyzerStatisticTx. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The fcAnalyzerStatisticTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcAnalyzerStatisticTx(FilterTestNumber testNumber)
        {
            // The test-scoped analyzer transmit statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetQueryFcAnalyzerStatisticTx

        /// <summary>
        /// Retrieves the value of the specified queryFcAnalyzerStatisticTx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The queryFcAnalyzerStatisticTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcAnalyzerStatisticTx(FilterPortNumber portNumber)
        {
            // The port-scoped analyzer transmit query throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryFcAnalyzerStatisticTx. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The queryFcAnalyzerStatisticTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcAnalyzerStatisticTx(FilterTestNumber testNumber)
        {
            // The test-scoped analyzer transmit query throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryFcAnalyzerStatisticTx. 
        /// </summary>
        /// <returns>The queryFcAnalyzerStatisticTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcAnalyzerStatisticTx()
        {
            // The unfiltered analyzer transmit query throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetFcAnalyzerInjection

        /// <summary>
        /// Retrieves the value of the specified fcAnalyzerInjection. 
        /// </summary>
        /// <returns>The fcAnalyzerInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcAnalyzerInjection()
        {
            // The unfiltered Fibre Channel analyzer injection throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcAnalyzerInjection. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The fcAnalyzerInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcAnalyzerInjection(FilterPortNumber portNumber)
        {
            // The port-scoped analyzer injection throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcAnalyzerInjection. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The fcAnalyzerInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcAnalyzerInjection(FilterTestNumber testNumber)
        {
            // The test-scoped analyzer injection throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetQueryFcAnalyzerInjection

        /// <summary>
        /// Retrieves the value of the specified queryFcAnalyzerInjection. 
        /// </summary>
        /// <returns>The queryFcAnalyzerInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcAnalyzerInjection()
        {
            // The query form of analyzer injection is independent of GetFcAnalyzerInjection. Its
            // unfiltered overload throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryFcAnalyzerInjection. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The queryFcAnalyzerInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcAnalyzerInjection(FilterPortNumber portNumber)
        {
            // The port-scoped analyzer injection query throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryFcAnalyzerInjection. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The queryFcAnalyzerInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcAnalyzerInjection(FilterTestNumber testNumber)
        {
            // The test-scoped analyzer injection query throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetFcLatencyStatistic

        /// <summary>
        /// Retrieves the value of the specified fcLatencyStatistic. 
        /// </summary>
        /// <returns>The fcLatencyStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcLatencyStatistic()
        {
            // The unfiltered latency statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcLatencyStatistic. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The fcLatencyStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcLatencyStatistic(FilterPortNumber portNumber)
        {
            // The port-scoped latency statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcLatencyStatistic. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The fcLatencyStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcLatencyStatistic(FilterTestNumber testNumber)
        {
            // The test-scoped latency statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetQueryFcLatencyStatistic

        /// <summary>
        /// Retrieves the value of the specified queryFcLatencyStatistic. 
        /// </summary>
        /// <returns>The queryFcLatencyStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcLatencyStatistic()
        {
            // The unfiltered latency query throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryFcLatencyStatistic. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The queryFcLatencyStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcLatencyStatistic(FilterPortNumber portNumber)
        {
            // The port-scoped latency query throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryFcLatencyStatistic. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The queryFcLatencyStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcLatencyStatistic(FilterTestNumber testNumber)
        {
            // The test-scoped latency query throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetDatapathFcLatencyStatistic

        /// <summary>
        /// Retrieves the value of the specified datapathFcLatencyStatistic. 
        /// </summary>
        /// <returns>The datapathFcLatencyStatistic object</returns>
        public virtual IList<string> GetDatapathFcLatencyStatistic()
        {
            // The latency datapath returns IList<string> when overridden. The base default throws
            // and gives no empty list.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified datapathFcLatencyStatistic. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The datapathFcLatencyStatistic object</returns>
        public virtual IList<string> GetDatapathFcLatencyStatistic(FilterPortNumber portNumber)
        {
            // The port-scoped latency datapath throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified datapathFcLatencyStatistic. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The datapathFcLatencyStatistic object</returns>
        public virtual IList<string> GetDatapathFcLatencyStatistic(FilterTestNumber testNumber)
        {
            // The test-scoped latency datapath throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetFcLatencyConfiguration

        /// <summary>
        /// Retrieves the value of the specified fcLatencyConfiguration. 
        /// </summary>
        /// <returns>The fcLatencyConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcLatencyConfiguration()
        {
            // The unfiltered latency configuration throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcLatencyConfiguration. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The fcLatencyConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcLatencyConfiguration(FilterPortNumber portNumber)
        {
            // The port-scoped latency configuration throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcLatencyConfiguration. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The fcLatencyConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcLatencyConfiguration(FilterTestNumber testNumber)
        {
            // The test-scoped latency configuration throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetFcNetworkStatistic

        /// <summary>
        /// Retrieves the value of the specified fcNetworkStatistic. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The fcNetworkStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcNetworkStatistic(FilterPortNumber portNumber)
        {
            // The port-scoped network statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcNetworkStatistic. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The fcNetworkStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcNetworkStatistic(FilterTestNumber testNumber)
        {
            // The test-scoped network statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcNetworkStatistic. 
        /// </summary>
        /// <returns>The fcNetworkStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcNetworkStatistic()
        {
            // The unfiltered network statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetQueryFcNetworkStatistic

        /// <summary>
        /// Retrieves the value of the specified queryFcNetworkStatistic. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The queryFcNetworkStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcNetworkStatistic(FilterPortNumber portNumber)
        {
            // The port-scoped network statistic query throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryFcNetworkStatistic. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The queryFcNetworkStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcNetworkStatistic(FilterTestNumber testNumber)
        {
            // The test-scoped network statistic query throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryFcNetworkStatistic. 
        /// </summary>
        /// <returns>The queryFcNetworkStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcNetworkStatistic()
        {
            // The unfiltered network statistic query throws by default.
            throw new Exception("Not supported!");
        }
        #endregion

        #region GetDatapathFcNetworkStatistic

        /// <summary>
        /// Retrieves the value of the specified datapathFcNetworkStatistic. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The datapathFcNetworkStatistic object</returns>
        public virtual IList<string> GetDatapathFcNetworkStatistic(FilterPortNumber portNumber)
        {
            // The network datapath must return IList<string> when overridden. The base throws.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified datapathFcNetworkStatistic. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The datapathFcNetworkStatistic object</returns>
        public virtual IList<string> GetDatapathFcNetworkStatistic(FilterTestNumber testNumber)
        {
            // The test-scoped network datapath throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified datapathFcNetworkStatistic. 
        /// </summary>
        /// <returns>The datapathFcNetworkStatistic object</returns>
        public virtual IList<string> GetDatapathFcNetworkStatistic()
        {
            // The unfiltered network datapath throws by default.
            throw new Exception("Not supported!");
        }
        #endregion

        #region GetFcNetworkConfiguration

        /// <summary>
        /// Retrieves the value of the specified fcNetworkConfiguration. 
        /// </summary>
        /// <returns>The fcNetworkConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcNetworkConfiguration()
        {
            // The unfiltered network configuration throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcNetworkConfiguration. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The fcNetworkConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcNetworkConfiguration(FilterPortNumber portNumber)
        {
            // The port-scoped network configuration throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcNetworkConfiguration. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The fcNetworkConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcNetworkConfiguration(FilterTestNumber testNumber)
        {
            // The test-scoped network configuration throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetFcPortConfiguration

        /// <summary>
        /// Retrieves the value of the specified fcPortConfiguration. 
        /// </summary>
        /// <returns>The fcPortConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcPortConfiguration()
        {
            // The unfiltered Fibre Channel port configuration throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcPortConfiguration. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The fcPortConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcPortConfiguration(FilterPortNumber portNumber)
        {
            // The port-scoped Fibre Channel port configuration throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcPortConfiguration. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The fcPortConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcPortConfiguration(FilterTestNumber testNumber)
        {
            // The test-scoped Fibre Channel port configuration throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetFcPortStatistic

        /// <summary>
        /// Retrieves the value of the specified fcPortStatistic. 
        /// </summary>
        /// <returns>The fcPortStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcPortStatistic()
        {
            // The unfiltered Fibre Channel port statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcPortStatistic. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The fcPortStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcPortStatistic(FilterPortNumber portNumber)
        {
            // The port-scoped Fibre Channel port statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcPortStatistic. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The fcPortStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcPortStatistic(FilterTestNumber testNumber)
        {
            // The test-scoped Fibre Channel port statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetQueryFcPortStatistic

        /// <summary>
        /// Retrieves the value of the specified queryFcPortStatistic. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The queryFcPortStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcPortStatistic(FilterPortNumber portNumber)
        {
            // The port-scoped port statistic query throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryFcPortStatistic. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The queryFcPortStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcPortStatistic(FilterTestNumber testNumber)
        {
            // The test-scoped port statistic query throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryFcPortStatistic. 
        /// </summary>
        /// <returns>The queryFcPortStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcPortStatistic()
        {
            // The unfiltered port statistic query throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetFcPortLiveStatistic

        /// <summary>
        /// Retrieves the value of the specified fcPortLiveStatistic. 
        /// </summary>
        /// <returns>The fcPortLiveStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcPortLiveStatistic()
        {
            // The live statistic is a separate accessor from GetFcPortStatistic. Its unfiltered
            // form throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcPortLiveStatistic. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The fcPortLiveStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcPortLiveStatistic(FilterPortNumber portNumber)
        {
            // The port-scoped live statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcPortLiveStatistic. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The fcPortLiveStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcPortLiveStatistic(FilterTestNumber testNumber)
        {
            // The test-scoped live statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetQueryFcPortLiveStatistic

        /// <summary>
        /// Retrieves the value of the specified queryFcPortLiveStatistic. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The queryFcPortLiveStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcPortLiveStatistic(FilterPortNumber portNumber)
        {
            // The port-scoped live statistic query throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryFcPortLiveStatistic. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The queryFcPortLiveStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcPortLiveStatistic(FilterTestNumber testNumber)
        {
            // The test-scoped live statistic query throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryFcPortLiveStatistic. 
        /// </summary>
        /// <returns>The queryFcPortLiveStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryFcPortLiveStatistic()
        {
            // The unfiltered live statistic query throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetFcPortInjection

        /// <summary>
        /// Retrieves the value of the specified fcPortInjection. 
        /// </summary>
        /// <returns>The fcPortInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcPortInjection()
        {
            // The unfiltered Fibre Channel port injection throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcPortInjection. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The fcPortInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcPortInjection(FilterPortNumber portNumber)
        {
            // The port-scoped Fibre Channel port injection throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcPortInjection. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The fcPortInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcPortInjection(FilterTestNumber testNumber)
        {
            // The test-scoped Fibre Channel port injection throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetFcStreamConfiguration

        /// <summary>
        /// Retrieves the value of the specified fcStreamConfiguration. 
        /// </summary>
        /// <returns>The fcStreamConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcStreamConfiguration()
        {
            // The unfiltered stream configuration throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcStreamConfiguration. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The fcStreamConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcStreamConfiguration(FilterPortNumber portNumber)
        {
            // The port-scoped stream configuration throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified fcStreamConfiguration. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The fcStreamConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFcStreamConfiguration(FilterTestNumber testNumber)
        {
            // The test-scoped stream configuration throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetExpertModeInjection

        /// <summary>
        /// Retrieves the value of the specified expertModeInjection. 
        /// </summary>
        /// <returns>The expertModeInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetExpertModeInjection()
        {
            // Expert mode has no port overload, only unfiltered and test-scoped forms. This one
            // throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified expertModeInjection. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The expertModeInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetExpertModeInjection(FilterTestNumber testNumber)
        {
            // The test-scoped expert mode injection throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetExpertModeStatistic

        /// <summary>
        /// Retrieves the value of the specified expertModeStatistic. 
        /// </summary>
        /// <returns>The expertModeStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetExpertModeStatistic()
        {
            // The unfiltered expert mode statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified expertModeStatistic. 
        /// </summary>
        /// <param name="testNumber"></param>
        /// <returns>The expertModeStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetExpertModeStatistic(FilterTestNumber testNumber)
        {
            // The test-scoped expert mode statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetExternalEthernetConfigurationRx

        /// <summary>
        /// Retrieves the value of the specified ExternalEthernetConfigurationRx. 
        /// </summary>
        /// <returns>The ExternalEthernetConfigurationRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetExternalEthernetConfigurationRx()
        {
            // The external accessors take no filter at all, so there is one default per function
            // and it always throws here.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetExternalEthernetConfigurationTx

        /// <summary>
        /// Retrieves the value of the specified ExternalEthernetConfigurationTx. 
        /// </summary>
        /// <returns>GetExternalEthernetConfigurationTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetExternalEthernetConfigurationTx()
        {
            // The external Ethernet transmit configuration has a single parameterless signature
            // that throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetExternalEthernetStatisticTx

        /// <summary>
        /// Retrieves the value of the specified ExternalEthernetStatisticTx. 
        /// </summary>
        /// <returns>ExternalEthernetStatisticTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetExternalEthernetStatisticTx()
        {
            // The external Ethernet transmit statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetExternalEthernetStatisticRx

        /// <summary>
        /// Retrieves the value of the specified ExternalEthernetStatisticRx. 
        /// </summary>
        /// <returns>ExternalEthernetStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetExternalEthernetStatisticRx()
        {
            // The external Ethernet receive statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetExternalTimingStatisticRx

        /// <summary>
        /// Retrieves the value of the specified ExternalTimingStatisticRx. 
        /// </summary>
        /// <returns>ExternalTimingStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetExternalTimingStatisticRx()
        {
            // The external timing receive statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetExternalTimingStatisticTx

        /// <summary>
        /// Retrieves the value of the specified ExternalTimingStatisticTx. 
        /// </summary>
        /// <returns>ExternalTimingStatisticTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetExternalTimingStatisticTx()
        {
            // The external timing transmit statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetExternalTimingConfigurationRx

        /// <summary>
        /// Retrieves the value of the specified ExternalTimingConfigurationRx. 
        /// </summary>
        /// <returns>ExternalTimingConfigurationRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetExternalTimingConfigurationRx()
        {
            // The external timing receive configuration throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetExternalTimingConfigurationTx

        /// <summary>
        /// Retrieves the value of the specified ExternalTimingConfigurationTx. 
        /// </summary>
        /// <returns>ExternalTimingConfigurationTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetExternalTimingConfigurationTx()
        {
            // The external timing transmit configuration throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetFaultMonitoringStatistic

        /// <summary>
        /// Retrieves the value of the specified FaultMonitoringStatistic. 
        /// </summary>
        /// <returns>FaultMonitoringStatistic object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFaultMonitoringStatistic()
        {
            // The fault monitoring statistic has one parameterless form that throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetSoftwareStatus

        /// <summary>
        /// Retrieves the value of the specified SoftwareStatus. 
        /// </summary>
        /// <returns>SoftwareStatus object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetSoftwareStatus()
        {
            // The software status throws unless a concrete factory overrides it. Callers cannot
            // read status from the base class.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetFecConfigurationRx

        /// <summary>
        /// Retrieves the value of the specified FecConfigurationRx. 
        /// </summary>
        /// <returns>FecConfigurationRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFecConfigurationRx()
        {
            // The FEC accessors take no filter. This receive configuration throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetFecConfigurationTx

        /// <summary>
        /// Retrieves the value of the specified FecConfigurationTx. 
        /// </summary>
        /// <returns>FecConfigurationTx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFecConfigurationTx()
        {
            // The FEC transmit configuration throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetFecStatisticRx

        /// <summary>
        /// Retrieves the value of the specified FecStatisticRx. 
        /// </summary>
        /// <returns>FecStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFecStatisticRx()
        {
            // The FEC receive statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetFecInjection

        /// <summary>
        /// Retrieves the value of the specified FecInjection.
        /// </summary>
        /// <returns>FecInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetFecInjection()
        {
            // The FEC injection throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetHighOrderOhInjection

        /// <summary>
        /// Retrieves the value of the specified HighOrderOhInjection. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>HighOrderOhInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetHighOrderOhInjection(FilterPortNumber portNumber)
        {
            // This is the port-scoped high order overhead injection. It throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified HighOrderOhInjection. 
        /// </summary>
        /// <param name="hopBPositionIndex"></param>
        /// <param name="hopAPositionIndex"></param>
        /// <returns>HighOrderOhInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetHighOrderOhInjection(FilterBPositionIndex hopBPositionIndex, FilterAPositionIndex hopAPositionIndex)
        {
            // This overload is selected by a FilterBPositionIndex followed by a
            // FilterAPositionIndex, B before A. Swapping the argument types matches no overload.
            // It throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified HighOrderOhInjection. 
        /// </summary>
        /// <returns>HighOrderOhInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetHighOrderOhInjection()
        {
            // The unfiltered high order overhead injection throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetHighOrderOhStatisticRx

        /// <summary>
        /// Retrieves the value of the specified HighOrderOhStatisticRx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>HighOrderOhStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetHighOrderOhStatisticRx(FilterPortNumber portNumber)
        {
            // The port-scoped high order overhead receive statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified HighOrderOhStatisticRx. 
        /// </summary>
        /// <returns>HighOrderOhStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetHighOrderOhStatisticRx()
        {
            // The unfiltered high order overhead receive statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetHopInjection

        /// <summary>
        /// Retrieves the value of the specified HopInjection. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>HopInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetHopInjection(FilterPortNumber portNumber)
        {
            // The port-scoped HopInjection throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified HopInjection. 
        /// </summary>
        /// <returns>HopInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetHopInjection()
        {
            // The unfiltered HopInjection throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetHopInjectionRx

        /// <summary>
        /// Retrieves the value of the specified HopInjectionRx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>HopInjectionRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetHopInjectionRx(FilterPortNumber portNumber)
        {
            // HopInjectionRx is a separate accessor from HopInjection. Its port form throws by
            // default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified HopInjectionRx. 
        /// </summary>
        /// <returns>HopInjectionRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetHopInjectionRx()
        {
            // The unfiltered HopInjectionRx throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetHopStatisticRx

        /// <summary>
        /// Retrieves the value of the specified HopStatisticRx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>HopStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetHopStatisticRx(FilterPortNumber portNumber)
        {
            // The port-scoped HopStatisticRx throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified HopStatisticRx. 
        /// </summary>
        /// <returns>HopStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetHopStatisticRx()
        {
            // The unfiltered HopStatisticRx throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetHopOhGroupInjection

        /// <summary>
        /// Retrieves the value of the specified HopOhGroupInjection. 
        /// </summary>
        /// <returns>HopOhGroupInjection object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetHopOhGroupInjection()
        {
            // HopOhGroupInjection has only a parameterless form, which throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetIpTvAutoDiscoveryConfiguration

        /// <summary>
        /// Retrieves the value of the specified IpTvAutoDiscoveryConfiguration.
        /// </summary>
        /// <returns>IpTvAutoDiscoveryConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetIpTvAutoDiscoveryConfiguration()
        {
            // The IPTV accessors offer unfiltered and port forms but no test-number form. This
            // unfiltered one throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified IpTvAutoDiscoveryConfiguration.
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>IpTvAutoDiscoveryConfiguration object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetIpTvAutoDiscoveryConfiguration(FilterPortNumber portNumber)
        {
            // The port-scoped IPTV auto-discovery configuration throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetIpTvControllerConfigurationRx

        /// <summary>
        /// Retrieves the value of the specified IpTvControllerConfigurationRx. 
        /// </summary>
        /// <returns>IpTvControllerConfigurationRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetIpTvControllerConfigurationRx()
        {
            // The unfiltered IPTV controller receive configuration throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified IpTvControllerConfigurationRx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>IpTvControllerConfigurationRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetIpTvControllerConfigurationRx(FilterPortNumber portNumber)
        {
            // The port-scoped IPTV controller receive configuration throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetIpTvControllerStatisticRx

        /// <summary>
        /// Retrieves the value of the specified IpTvControllerStatisticRx. 
        /// </summary>
        /// <returns>IpTvControllerStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetIpTvControllerStatisticRx()
        {
            // The unfiltered IPTV controller receive statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified IpTvControllerStatisticRx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>IpTvControllerStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetIpTvControllerStatisticRx(FilterPortNumber portNumber)
        {
            // The port-scoped IPTV controller receive statistic throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetDatapathIpTvControllerStatisticRx

        /// <summary>
        /// Retrieves the value of the specified datapathIpTvControllerStatisticRx. 
        /// </summary>
        /// <returns>The datapathIpTvControllerStatisticRx object</returns>
        public virtual IList<string> GetDatapathIpTvControllerStatisticRx()
        {
            // The IPTV datapath returns IList<string> when overridden. The base throws and gives
            // no empty list.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified datapathIpTvControllerStatisticRx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The datapathIpTvControllerStatisticRx object</returns>
        public virtual IList<string> GetDatapathIpTvControllerStatisticRx(FilterPortNumber portNumber)
        {
            // The port-scoped IPTV controller datapath throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetQueryIpTvControllerStatisticRx

        /// <summary>
        /// Retrieves the value of the specified queryIpTvControllerStatisticRx. 
        /// </summary>
        /// <returns>The queryIpTvControllerStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryIpTvControllerStatisticRx()
        {
            // The unfiltered IPTV controller query throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryIpTvControllerStatisticRx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The queryIpTvControllerStatisticRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryIpTvControllerStatisticRx(FilterPortNumber portNumber)
        {
            // The port-scoped IPTV controller query throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetIpTvControllerThresholdInjectionRx

        /// <summary>
        /// Retrieves the value of the specified IpTvControllerThresholdInjectionRx. 
        /// </summary>
        /// <returns>IpTvControllerThresholdInjectionRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetIpTvControllerThresholdInjectionRx()
        {
            // The unfiltered IPTV controller threshold injection throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified IpTvControllerThresholdInjectionRx. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>IpTvControllerThresholdInjectionRx object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetIpTvControllerThresholdInjectionRx(FilterPortNumber portNumber)
        {
            // The port-scoped IPTV controller threshold injection throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetIpTvMonitoredStreamListHolder

        /// <summary>
        /// Retrieves the value of the specified ipTvMonitoredStreamListHolder. 
        /// </summary>
        /// <returns>The ipTvMonitoredStreamListHolder object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetIpTvMonitoredStreamListHolder()
        {
            // The unfiltered monitored stream list holder throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified ipTvMonitoredStreamListHolder. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The ipTvMonitoredStreamListHolder object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetIpTvMonitoredStreamListHolder(FilterPortNumber portNumber)
        {
            // The port-scoped monitored stream list holder throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetDatapathIpTvMonitoredStreamListHolder

        /// <summary>
        /// Retrieves the value of the specified datapathIpTvMonitoredStreamListHolder. 
        /// </summary>
        /// <returns>The datapathIpTvMonitoredStreamListHolder object</returns>
        public virtual IList<string> GetDatapathIpTvMonitoredStreamListHolder()
        {
            // The monitored stream list datapath returns IList<string> when overridden. The base
            // throws.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified datapathIpTvMonitoredStreamListHolder. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The datapathIpTvMonitoredStreamListHolder object</returns>
        public virtual IList<string> GetDatapathIpTvMonitoredStreamListHolder(FilterPortNumber portNumber)
        {
            // The port-scoped monitored stream list datapath throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetQueryIpTvMonitoredStreamListHolder

        /// <summary>
        /// Retrieves the value of the specified queryIpTvMonitoredStreamListHolder. 
        /// </summary>
        /// <returns>The queryIpTvMonitoredStreamListHolder object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryIpTvMonitoredStreamListHolder()
        {
            // The unfiltered monitored stream list query throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryIpTvMonitoredStreamListHolder. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The queryIpTvMonitoredStreamListHolder object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryIpTvMonitoredStreamListHolder(FilterPortNumber portNumber)
        {
            // The port-scoped monitored stream list query throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetIpTvDiscoveredStreamListHolder

        /// <summary>
        /// Retrieves the value of the specified ipTvDiscoveredStreamListHolder. 
        /// </summary>
        /// <returns>The ipTvDiscoveredStreamListHolder object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetIpTvDiscoveredStreamListHolder()
        {
            // The unfiltered discovered stream list holder throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified ipTvDiscoveredStreamListHolder. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The ipTvDiscoveredStreamListHolder object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetIpTvDiscoveredStreamListHolder(FilterPortNumber portNumber)
        {
            // The port-scoped discovered stream list holder throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetDatapathIpTvDiscoveredStreamListHolder

        /// <summary>
        /// Retrieves the value of the specified datapathIpTvDiscoveredStreamListHolder. 
        /// </summary>
        /// <returns>The datapathIpTvDiscoveredStreamListHolder object</returns>
        public virtual IList<string> GetDatapathIpTvDiscoveredStreamListHolder()
        {
            // The discovered stream list datapath returns IList<string> when overridden. The base
            // throws.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified datapathIpTvDiscoveredStreamListHolder. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The datapathIpTvDiscoveredStreamListHolder object</returns>
        public virtual IList<string> GetDatapathIpTvDiscoveredStreamListHolder(FilterPortNumber portNumber)
        {
            // The port-scoped discovered stream list datapath throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetQueryIpTvDiscoveredStreamListHolder

        /// <summary>
        /// Retrieves the value of the specified queryIpTvDiscoveredStreamListHolder. 
        /// </summary>
        /// <returns>The queryIpTvDiscoveredStreamListHolder object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryIpTvDiscoveredStreamListHolder()
        {
            // The unfiltered discovered stream list query throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryIpTvDiscoveredStreamListHolder. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The queryIpTvDiscoveredStreamListHolder object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryIpTvDiscoveredStreamListHolder(FilterPortNumber portNumber)
        {
            // The port-scoped discovered stream list query throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetIpTvDiscoveredStreamListChangesHolder

        /// <summary>
        /// Retrieves the value of the specified ipTvDiscoveredStreamListChangesHolder. 
        /// </summary>
        /// <returns>The ipTvDiscoveredStreamListChangesHolder object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetIpTvDiscoveredStreamListChangesHolder()
        {
            // The changes holder is a separate accessor from the discovered stream list holder.
            // Its unfiltered form throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified ipTvDiscoveredStreamListChangesHolder. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The ipTvDiscoveredStreamListChangesHolder object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetIpTvDiscoveredStreamListChangesHolder(FilterPortNumber portNumber)
        {
            // The port-scoped changes holder throws until overridden.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetDatapathIpTvDiscoveredStreamListChangesHolder

        /// <summary>
        /// Retrieves the value of the specified datapathIpTvDiscoveredStreamListChangesHolder. 
        /// </summary>
        /// <returns>The datapathIpTvDiscoveredStreamListChangesHolder object</returns>
        public virtual IList<string> GetDatapathIpTvDiscoveredStreamListChangesHolder()
        {
            // The changes datapath returns IList<string> when overridden. The base throws.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified datapathIpTvDiscoveredStreamListChangesHolder. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The datapathIpTvDiscoveredStreamListChangesHolder object</returns>
        public virtual IList<string> GetDatapathIpTvDiscoveredStreamListChangesHolder(FilterPortNumber portNumber)
        {
            // The port-scoped changes datapath throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetQueryIpTvDiscoveredStreamListChangesHolder

        /// <summary>
        /// Retrieves the value of the specified queryIpTvDiscoveredStreamListChangesHolder. 
        /// </summary>
        /// <returns>The queryIpTvDiscoveredStreamListChangesHolder object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryIpTvDiscoveredStreamListChangesHolder()
        {
            // The unfiltered changes query throws by default.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified queryIpTvDiscoveredStreamListChangesHolder. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The queryIpTvDiscoveredStreamListChangesHolder object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetQueryIpTvDiscoveredStreamListChangesHolder(FilterPortNumber portNumber)
        {
            // The port-scoped changes query throws by default.
            throw new Exception("Not supported!");
        }

        #endregion

        #region GetIpTvDiscoveredStreamVersionedListPublisher

        /// <summary>
        /// Retrieves the value of the specified ipTvDiscoveredStreamVersionedListPublisher. 
        /// </summary>
        /// <returns>The ipTvDiscoveredStreamVersionedListPublisher object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetIpTvDiscoveredStreamVersionedListPublisher()
        {
            // The unfiltered discovered stream versioned list publisher throws until overridden.
            throw new Exception("Not supported!");
        }

        /// <summary>
        /// Retrieves the value of the specified ipTvDiscoveredStreamVersionedListPublisher. 
        /// </summary>
        /// <param name="portNumber"></param>
        /// <returns>The ipTvDiscoveredStreamVersionedListPublisher object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetIpTvDiscoveredStreamVersionedListPublisher(FilterPortNumber portNumber)
        {
            // The port-scoped discovered stream publisher throws until overridden.
            throw new Exception("Not supported!");
        }
        
        #endregion

        #region GetIpTvMonitoredStreamVersionedListPublisher

        /// <summary>
        /// Retrieves the value of the specified ipTvMonitoredStreamVersionedListPublisher. 
        /// </summary>
        /// <returns>The ipTvMonitoredStreamVersionedListPublisher object</returns>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject GetIpTvMonitoredStreamVersionedListPublisher()
        {
            // The monitored stream publisher has only a parameterless form here, with no port
            // overload. It throws by default.
            throw new Exception("Not supported!");
        }
        #endregion
        
    }
}
