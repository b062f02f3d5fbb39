/*
 * Shows the service name and a table of per-step results for one service. The table's row callback
 * pulls a byte blob from the merged statistic object and decodes it into a map of statistic
 * records keyed by step number. Each record then becomes a row of jitter, latency, throughput,
 * frame loss and SLA verdict cells. Reads go through getters that prefer a clone from the base
 * page model and fall back to the interface loader's instance. OnConnect registers those instances
 * and OnInitialize wires the callbacks, so the blob is decoded again each time the table asks for
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Instrument.ObjectDelivery;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Sat.Instrument;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Instrument;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    internal class EtherSamResultsNetworkConfigurationTestPageModel : InstrumentPageModel<IEtherSamStringLoader, IEtherSamResultsNetworkConfigurationTestInterfaceLoader>
    {
        #region fields
        /// <summary>
        /// One reader is reused for every decode; SetBlob points it at the newest array before any
        /// field is read.
        /// </summary>
        private readonly ObjectDeliveryReaderBlob m_blobReader = new ObjectDeliveryReaderBlob();

        private ValueModelElement<string> m_serviceName;
        /// <summary>
        /// Holds the last array fetched and is replaced on every decode.
        /// </summary>
        private byte[] m_byteArray;
        private NetworkConfigurationResultTableModelElement networkConfigTestResultTable;

        //result dictionary
        private Dictionary<FilterStepNumber, SatSingleServiceTestStatisticClass> m_satSingleStepTestStatisticMap = new Dictionary<FilterStepNumber, SatSingleServiceTestStatisticClass>();
        #endregion

        #region constructor
        /// <summary>
        /// EtherSamResultsNetworkConfigurationTestPageModel constructor
        /// </summary>
        /// <param name="exceptionObserver">exception observer instance</param>
        /// <param name="pageModelID">PageModel identifier</param>
        /// <param name="stringLoader">string loader instance</param>
        /// <param name="configurationLoader">configuration loader instance</param>
        /// <param name="interfaceLoader">interface loader instance</param>
        public EtherSamResultsNetworkConfigurationTestPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IEtherSamStringLoader
                                                                stringLoader, IConfigurationLoader<EtherSamResultsNetworkConfigurationTestPageModel, ProtocolInstrument>
                                                                configurationLoader, IEtherSamResultsNetworkConfigurationTestInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Created before the configuration loader runs, so a loader can already reach
            // ServiceName; its getter callbacks are set only in OnInitialize.
            m_serviceName = new ValueModelElement<string>(true, m_cloneAccessKey);

            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }

            // Built after LoadConfiguration, so during loading NetworkConfigTestResultTable still
            // returns null.
            networkConfigTestResultTable = new NetworkConfigurationResultTableModelElement(m_cloneAccessKey);
        }

        /// <summary>
        /// Network configuration test result table
        /// </summary>
        public INetworkCongigurationResultTableModelElement NetworkConfigTestResultTable
        {
            get { return networkConfigTestResultTable; }
        }

        /// <summary>
        /// Service name value
        /// </summary>
        public IValueModelElement<string> ServiceName
        {
            get { return m_serviceName; }
        }

        /// <summary>
        /// Get SatAllServicesAllPortsConfiguration clone
        /// </summary>
        /// <returns>ISatAllServicesAllPortsConfiguration reference</returns>
        private ISatAllServicesAllPortsConfiguration GetSatAllServicesAllPortsConfigurationClone()
        {
            //Get a clone for the wrapper instance used by the merged results on PortNumber1, if it exists
            ISatAllServicesAllPortsConfiguration clone = GetCloneForWrapper<ISatAllServicesAllPortsConfiguration>(InterfaceLoader.SatAllServicesAllPortsConfigurationInstance);
            if (clone != null)
            {
                return clone;
            }

            //Use the wrapper instance
            return InterfaceLoader.SatAllServicesAllPortsConfigurationInstance;
        }

        /// <summary>
        /// Get TrafficStreamInjection clone
        /// </summary>
        /// <returns>ITrafficStreamInjection reference</returns>
        private ITrafficStreamInjection GetTrafficStreamInjectionClone()
        {
            //Get a clone for the wrapper instance used by the merged results on PortNumber1, if it exists
            ITrafficStreamInjection clone = GetCloneForWrapper<ITrafficStreamInjection>(InterfaceLoader.TrafficStreamInjectionInstance);
            if (clone != null)
            {
                return clone;
            }

            //Use the wrapper instance
            return InterfaceLoader.TrafficStreamInjectionInstance;
        }

        /// <summary>
        /// Get SatStepOfSatSingleServiceTestStatisticBinaryMerged clone
        /// </summary>
        /// <returns>ISatStepOfSatSingleServiceTestStatisticBinaryMerged reference</returns>
        private ISatStepOfSatSingleServiceTestStatisticBinaryMerged GetSatOverviewOfSatSingleServiceTestStatisticBinaryMergedClone()
        {
            //Get a clone for the wrapper instance used by the merged results on PortNumber1, if it exists
            ISatStepOfSatSingleServiceTestStatisticBinaryMerged clone = GetCloneForWrapper<ISatStepOfSatSingleServiceTestStatisticBinaryMerged>(InterfaceLoader.SatStepOfSatSingleServiceTestStatisticBinaryMergedInstance);
            if (clone != null)
            {
                return clone;
            }

            //Use the wrapper instance
            return InterfaceLoader.SatStepOfSatSingleServiceTestStatisticBinaryMergedInstance;
        }

        /// <summary>
        /// Deserialise the byte array received from wrapper for determ
        /// </summary>
        public void DeserialiseByteArray()
        {
            // The byte array comes from the clone when one exists, otherwise from the loader's
            // live instance.
            m_byteArray = GetSatOverviewOfSatSingleServiceTestStatisticBinaryMergedClone().GetByteArray();
            // An empty array leaves the map as it was, so the table keeps showing the rows from
            // the last successful decode.
            if(m_byteArray.Length > 0)
            {
                m_blobReader.SetBlob(m_byteArray);

                // The blob header is a UInt32 format version followed by a UInt32 element count.
                UInt32 byteArrayVersion = m_blobReader.ReadUInt32();
                UInt32 numberOfElement = m_blobReader.ReadUInt32();

                // Only format 1 is accepted. The check comes before the map is cleared, so a
                // mismatch throws with the earlier results still in place.
                if (byteArrayVersion != 1)
                {
                    throw new Exception("We don't understand this version of the Blob !!!");
                }

                //If in case the continuous mode option is enabled we need to remove the previous values
                if (m_satSingleStepTestStatisticMap.Count > 0)
                {
                    m_satSingleStepTestStatisticMap.Clear();
                }

                // Each element is an Int32 followed by one serialized statistic record, and the
                // header count sets how many elements are read.
                for (UInt32 i = 0; i < numberOfElement; i++)
                {
                    
                    // Reading this value moves the reader past it, so the statistic deserializes
                    // from the right offset.
                    int linkID = m_blobReader.ReadInt32();

                    SatSingleServiceTestStatisticClass satSingleServiceTestStatistic = new SatSingleServiceTestStatisticClass();

                    // The marker lets the reader report how many bytes the record's own
                    // Deserialize consumed.
                    m_blobReader.SetMarker();
                    satSingleServiceTestStatistic.Deserialize(m_blobReader);
                    int bytesRead = m_blobReader.GetNumberOfBytesReadSinceMarker();

                    // Keyed by the record's step, so a later record for the same step replaces an
                    // earlier one; with steps 1, 2, 2 the map ends with two entries, and step 2
                    // holds the third record.
                    m_satSingleStepTestStatisticMap[new FilterStepNumber((UInt32)satSingleServiceTestStatistic.Step)] = satSingleServiceTestStatistic;
                }
            }
        }

        /// <summary>
        /// The initialise override
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The table's rows come from GetNetworkConfigTestSummaryResult, which decodes the blob
            // again on every call.
            networkConfigTestResultTable.RowsCallback = new GetNetworkDoubleResultRowsCallback(GetNetworkConfigTestSummaryResult);
            // Both the display state and the value of the service name come from the traffic
            // stream injection's Name member.
            m_serviceName.DisplayStateCallback = new GetDisplayStateCallback(GetServiceNameDisplayState);
            m_serviceName.ValueGetterCallback = new GetValueCallback<string>(GetServiceName);
        }

        protected override void OnConnect()
        {
            base.OnConnect();
            // The clone getters pass these same three instances to GetCloneForWrapper.
            RegisterWrapperInstance(InterfaceLoader.SatAllServicesAllPortsConfigurationInstance);
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamInjectionInstance);
            RegisterWrapperInstance(InterfaceLoader.SatStepOfSatSingleServiceTestStatisticBinaryMergedInstance);
        }

        ReadOnlyCollection<NetworkConfigurationResultTableElement> GetNetworkConfigTestSummaryResult()
        {
            List<NetworkConfigurationResultTableElement> rowList = new List<NetworkConfigurationResultTableElement>();

            // Refreshes the map from the latest blob before building rows; a version error
            // propagates out of this callback.
            DeserialiseByteArray();

            foreach(var item in m_satSingleStepTestStatisticMap)
            {
                // Each cell pairs a value with its display state, a verdict and the verdict's
                // display state, with the states read by member name and cast to DisplayState.
                // Jitter and latency are multiplied by 1000, so 0.0025 shows as 2.5, while
                // throughput and frame loss pass through unchanged.
                ResultDoubleElement averageJitterResult = new ResultDoubleElement(item.Value.MaximumJitter*1000, (DisplayState)(item.Value.GetMemberState("MaximumJitter")), item.Value.MaximumJitterVerdict, (DisplayState)(item.Value.GetMemberState("MaximumJitterVerdict")));
                ResultDoubleElement averageLatencyResult = new ResultDoubleElement(item.Value.MaximumLatency*1000, (DisplayState)(item.Value.GetMemberState("MaximumLatency")), item.Value.MaximumLatencyVerdict, (DisplayState)(item.Value.GetMemberState("MaximumLatencyVerdict")));
                ResultDoubleElement averageThroughputResult = new ResultDoubleElement(item.Value.AverageThroughput, (DisplayState)(item.Value.GetMemberState("AverageThroughput")), item.Value.AverageThroughputVerdict, (DisplayState)(item.Value.GetMemberState("AverageThroughputVerdict")));
                ResultDoubleElement maximumThroughputResult = new ResultDoubleElement(item.Value.MaximumThroughput, (DisplayState)(item.Value.GetMemberState("MaximumThroughput")), item.Value.MaximumThroughputVerdict, (DisplayState)(item.Value.GetMemberState("MaximumThroughputVerdict")));
                ResultDoubleElement frameLossPercentageResult = new ResultDoubleElement(item.Value.FrameLossPercentage, (DisplayState)(item.Value.GetMemberState("FrameLossPercentage")), item.Value.FrameLossPercentageVerdict, (DisplayState)(item.Value.GetMemberState("FrameLossPercentageVerdict")));
                // The SLA verdict cell carries only a verdict and its state, with no numeric
                // value.
                ResultVerdictElement satVerdictResult = new ResultVerdictElement(item.Value.SlaVerdict, (DisplayState)(item.Value.GetMemberState("SlaVerdict")));

                // The row's first column is the step number taken from the record itself.
                NetworkConfigurationResultTableElement row = new NetworkConfigurationResultTableElement(item.Value.Step, averageJitterResult, averageLatencyResult, averageThroughputResult, maximumThroughputResult, frameLossPercentageResult, satVerdictResult);
                rowList.Add(row);
            }

            // Wrapped read-only so the table cannot alter the list it receives.
            return new ReadOnlyCollection<NetworkConfigurationResultTableElement>(rowList);
        }

        DisplayState GetServiceNameDisplayState()
        {
            // Reads the state of the Name member from the clone, or from the live injection if no
            // clone exists.
            DisplayState state = (DisplayState)(GetTrafficStreamInjectionClone().GetMemberState("Name"));
            return state;
        }

        /// <summary>
        /// Get the service name
        /// </summary>
        /// <returns>The service name</returns>
        private string GetServiceName()
        {
            // Returns the name from the same source as the state above, the clone when one is
            // available.
            return GetTrafficStreamInjectionClone().Name;
        }

        #endregion
    }
}
