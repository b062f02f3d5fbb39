using System;
using System.Collections;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Instrument;

namespace Ralsanex.Protocol.Design.Instrument
{
    /// <summary>
    /// Instrument object for .Net Remoting use.  Class uses the factory design pattern to create
    /// an instrument object that can interface with the remote COM object.
    /// </summary>
    /// <seealso>
    /// <a href="#ralsanex_protocol_instrument_designs_pattern_architecture_details_factorymethoddesignpattern_header">Factory Method Design Pattern</a> 
    /// </seealso>
    public abstract partial class InterfaceFactory : MarshalByRefObject, IDisposable, IInterfaceFactory
    {
        #region Delegates

        /// <summary>
        /// Signatures for datapath filter callbacks. The variants differ only in how many index
        /// values they take (none, one, two or three) and whether a layer or node name comes first.
        /// Each receives the inner filter, the key and the unfiltered datapath list, and returns
        /// the list that remains.
        /// </summary>
        protected delegate IList<string> FilterForDoubleIndexDelegate (object firstIndexValue, object secondIndexValue, DatapathFilter interiorFilter, DatapathKey key, IList<string> originalDatapathList);
        protected delegate IList<string> FilterForDoubleIndexDelegateWithLayer (object layer, object indexValue1, object indexValue2, DatapathFilter interiorFilter, DatapathKey key, IList<string> originalDatapathList);
        protected delegate IList<string> FilterForDoubleIndexDelegateWithNodeName (string nodeName, object firstIndexValue, object secondIndexValue, DatapathFilter interiorFilter, DatapathKey key, IList<string> originalDatapathList);
        protected delegate IList<string> FilterForSingleIndexDelegate (object indexValue, DatapathFilter interiorFilter, DatapathKey key, IList<string> originalDatapathList);
        protected delegate IList<string> FilterForSingleIndexDelegateWithNodeName (string nodeName, object indexValue, DatapathFilter interiorFilter, DatapathKey key, IList<string> originalDatapathList);
        protected delegate IList<string> FilterForTripleIndexDelegate (object firstIndexValue, object secondIndexValue, object thirdIndexValue, DatapathFilter interiorFilter, DatapathKey key, IList<string> originalDatapathList);
        protected delegate IList<string> FilterForTripleIndexDelegateWithNodeName (string nodeName, object firstIndexValue, object secondIndexValue, object thirdIndexValue, DatapathFilter interiorFilter, DatapathKey key, IList<string> originalDatapathList);
        protected delegate IList<string> FilterWithoutIndexDelegate (DatapathFilter interiorFilter, DatapathKey key, IList<string> originalDatapathList);

        #endregion Delegates

        #region Properties and Methods

        /// <summary>
        /// Gets the rfc2544 throughput threshold statistic.
        /// </summary>
        /// <param name="frameSizeNumber">The frame size number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetRfc2544ThroughputThresholdStatistic (FilterFrameSize frameSizeNumber)
        {
            // Every member of this base factory throws a plain Exception by default, so an
            // instrument type supports a feature only where a derived factory overrides it.
            // Callers cannot catch a narrower exception type to detect an unsupported feature.
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the software option configuration.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSoftwareOptionConfiguration ()
        {
            // Default for instruments without software options; a derived factory must override
            // this to expose the configuration.
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the software option statistic.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSoftwareOptionStatistic ()
        {
            // Throws like the configuration getter above, so overriding one of the pair does not
            // make the other available.
            throw new Exception ("Not supported!");
        }

        #region Analyzer
        /// <summary>
        /// Gets the current time statistic.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetCurrentTimeStatistic ()
        {
            // The Analyzer getters below come in statistic, configuration, datapath and query
            // variants, and each must be overridden on its own.
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the current time configuration.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetCurrentTimeConfiguration ()
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the datapath current time statistic.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IList<string> GetDatapathCurrentTimeStatistic ()
        {
            // The datapath variants return a list of path strings rather than an IBaseObject, so
            // an override must produce the matching return type.
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the datapath current time configuration.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IList<string> GetDatapathCurrentTimeConfiguration ()
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the query current time statistic.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetQueryCurrentTimeStatistic ()
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the query current time configuration.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetQueryCurrentTimeConfiguration ()
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the shelf manager configuration.
        /// </summary>
        /// <param name="testNumber">The test number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetShelfManagerConfiguration (uint testNumber)
        {
            // The test number is passed through unchecked; range rules, if any, belong to the
            // overriding factory.
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the portion of overhead injection that is common to this layer.
        /// </summary>
        /// <param name="layer">The filter path layer to get the overhead injection for.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetOhGroupInjection (FilterPathLayer layer)
        {
            // Overhead group getters are keyed by layer alone, so an override returns the part
            // shared by everything on that layer.
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the portion of transmit overhead statistics that is common to this layer.
        /// </summary>
        /// <param name="layer">The filter path layer to get the statistics for.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetOhGroupStatisticTx (FilterPathLayer layer)
        {
            throw new Exception ("Not supported!");
        }
        #endregion Analyzer

        #region Event
        /// <summary>
        /// Gets the Gmp statistic for receiving data.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetGmpStatisticRx ()
        {
            // Rx and Tx Gmp statistics are separate virtuals, and an instrument may support one
            // direction only.
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the Gmp statistic for transmitting data.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetGmpStatisticTx ()
        {
            throw new Exception ("Not supported!");
        }
        #endregion Event

        #region RealScalableClient
        /// <summary>
        /// Gets the real scalable client third party statistic.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetRscThirdPartyStatistic ()
        {
            // The overload without a port and the port-keyed overload below are independent, so
            // each must be overridden.
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the real scalable client third party statistic.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetRscThirdPartyStatistic (FilterPortNumber portNumber)
        {
            throw new Exception ("Not supported!");
        }
        #endregion RealScalableClient

        #region TrafficStream
        /// <summary>
        /// Gets the configuration ofthe traffic stream for for the specified port.
        /// 
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="streamNumber">The stream number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetTrafficStreamProfileControllerInjection (FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            // The profile controller, video profile and voice profile injections are keyed by port
            // and stream and are overridden separately.
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the traffic stream video profile injection.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="streamNumber">The stream number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetTrafficStreamVideoProfileInjection (FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the traffic stream voice profile injection.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="streamNumber">The stream number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetTrafficStreamVoiceProfileInjection (FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception ("Not supported!");
        }
        #endregion TrafficStream

        #region Sat
        /// <summary>
        /// Gets the global service enabling for case All ports modes.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatAllServicesAllPortsConfiguration ()
        {
            // The Sat getters come in All-ports and per-port forms. An override for one mode does
            // not cover the other.
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the service bandwidth results.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatBandwidthsStatistic (FilterPortNumber portNumber)
        {
            throw new Exception ("Not supported!");
        }

        /// <summary>
        /// Gets the speed&duplex, Mac address, QinQ (Maximum 4) and FEC configuration.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatGlobalConfiguration ()
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the global statistics from rx module.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatGlobalStatisticRx (FilterPortNumber portNumber)
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the global statistics from tx module.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatGlobalStatisticTx ()
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the mode of service activation test.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatMultiServiceConfiguration ()
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the global service parameters for each service for case “All ports modes”.
        /// </summary>
        /// <param name="serviceNumber">The service number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatPerServiceAllPortsConfiguration (FilterServiceNumber serviceNumber)
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the global service parameters for case “per port per service modes”.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="serviceNumber">The service number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatPerServicePerPortConfiguration (FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            // Overloads with and without a port number are separate virtuals, and both throw until
            // overridden.
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the global service parameters for case “per port per service modes”.
        /// </summary>
        /// <param name="serviceNumber">The service number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatPerServicePerPortConfiguration (FilterServiceNumber serviceNumber)
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the single service result statistic.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="serviceNumber">The service number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatSingleServiceTestStatistic (FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the single service result statistic binary merged.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="serviceNumber">The service number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatStepOfSatSingleServiceTestStatisticBinaryMerged (FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            // This binary-merged variant is independent of the plain single-service statistic and
            // its step overload.
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the single service result statistic.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="serviceNumber">The service number.</param>
        /// <param name="stepNumber">The step number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatSingleServiceTestStatistic (FilterPortNumber portNumber, FilterServiceNumber serviceNumber, FilterStepNumber stepNumber)
        {
            // The step-keyed overload adds a third index, and the two-argument overload does not
            // forward to it.
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the service thresholds (SLA) for evaluation SAT tests.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="serviceNumber">The service number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatThresholdInjection (FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            // The port-keyed and service-only threshold injections correspond to the per-port and
            // All-ports modes.
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the service thresholds (SLA) for evaluation SAT tests.
        /// for case All Ports modes.
        /// </summary>
        /// <param name="serviceNumber">The service number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatThresholdInjection (FilterServiceNumber serviceNumber)
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the overview of the SAT rx traffic stream controller.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatStreamControllerOverviewStatisticRx (FilterPortNumber portNumber)
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the overview of the SAT rx traffic stream statistics.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="serviceNumber">The service number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatTrafficStreamOverviewStatisticRx (FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            throw new Exception ("Not supported!");
        }
        #region Traffic Stream
        /// <summary>
        /// Gets the threshold configuration profile for sat tests.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="serviceNumber">The service number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatTrafficStreamThresholdStatistic (FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            // The Sat traffic stream statistics below are all keyed by port and service, and each
            // throws until a derived factory supplies it.
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the SAT rx jitter stream statistics.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="serviceNumber">The service number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatTrafficStreamJitterStatisticRx (FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the SAT rx latency stream statistics.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="serviceNumber">The service number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatTrafficStreamLatencyStatisticRx (FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the SAT rx sequence stream statistics.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="serviceNumber">The service number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatTrafficStreamSequenceStatisticRx (FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the SAT rx throughput stream statistics.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="serviceNumber">The service number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatTrafficStreamThroughputStatisticRx (FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the traffic stream injection.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="serviceNumber">The service number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatTrafficStreamInjection(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            throw new Exception("Not supported!");
        }
        /// <summary>
        /// Gets the sat traffic stream mac injection.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="serviceNumber">The service number.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Not supported!</exception>
        public virtual IBaseObject GetSatTrafficStreamMacInjection(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion Traffic Stream
        #endregion Sat

        #region Data Capture
        /// <summary>
        /// Gets the export configuration.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <returns></returns>
        public virtual IBaseObject GetDataCaptureExportConfigurationRx(FilterPortNumber portNumber)
        {
            // The Data Capture getters carry no exception tag in their summaries but throw the
            // same plain Exception.
            throw new Exception("Not supported!");
        }
        /// <summary>
        /// Gets the DataCaptureInjectionRx for the specificed port.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <returns></returns>
        public virtual IBaseObject GetDataCaptureInjectionRx(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }
        /// <summary>
        /// Gets the data capture statistic.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <returns></returns>
        public virtual IBaseObject GetDataCaptureStatisticRx(FilterPortNumber portNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion Data Capture

        #region Template Test
        /// <summary>
        /// Gets the template test application DORLEREX configuration for the specified port and stream number.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="streamNumber">The stream number.</param>
        /// <returns></returns>
        public virtual IBaseObject GetTemplateTestAppDorlerexConfigurationTx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            // The DORLEREX template test getters are keyed by port and stream, with separate Tx
            // configuration, injection, and query or plain Rx and Tx statistics.
            throw new Exception("Not supported!");
        }
        /// <summary>
        /// Gets the template test application DORLEREX injection for the specified port and stream number.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="streamNumber">The stream number.</param>
        /// <returns></returns>
        public virtual IBaseObject GetTemplateTestAppDorlerexInjection(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }
        /// <summary>
        /// Gets the query template test application DORLEREX statistic receive for the specified port and stream number.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="streamNumber">The stream number.</param>
        /// <returns></returns>
        public virtual IBaseObject GetQueryTemplateTestAppDorlerexStatisticRx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }
        /// <summary>
        /// Gets the template test application DORLEREX statistic Rx, for the specified port and stream number.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="streamNumber">The stream number.</param>
        /// <returns></returns>
        public virtual IBaseObject GetTemplateTestAppDorlerexStatisticRx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }
        /// <summary>
        /// Query variant of the Tx statistic, distinct from the plain Tx statistic below.
        /// </summary>
        public virtual IBaseObject GetQueryTemplateTestAppDorlerexStatisticTx (FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception ("Not supported!");
        }
        /// <summary>
        /// Gets the template test application DORLEREX statistic transmit, for the specified port and stream number.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <param name="streamNumber">The stream number.</param>
        /// <returns></returns>
        public virtual IBaseObject GetTemplateTestAppDorlerexStatisticTx(FilterPortNumber portNumber, FilterStreamNumber streamNumber)
        {
            throw new Exception("Not supported!");
        }
        #endregion Template Test

        #endregion Properties and Methods
    }
}
