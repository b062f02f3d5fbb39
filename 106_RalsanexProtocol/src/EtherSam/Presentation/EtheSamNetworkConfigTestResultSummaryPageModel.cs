/*
 * Page model for the network-configuration test result summary table. It reads a binary blob from
 * the merged SAT statistics object supplied by the interface loader, decodes the blob into one
 * SatSingleServiceTestStatisticData per service, and turns each record into a table row. The table
 * pulls its rows through a callback set in OnInitialize. Every callback decodes the blob again, so
 * the rows follow the object's current bytes. OnConnect registers the loader's instance with the
 * base class, and reads go through a clone of that instance when the base class supplies one.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using System.Collections.ObjectModel;
using Ralsanex.Protocol.Design.Instrument.ObjectDelivery;
using Ralsanex.Protocol.Sat.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using System.Collections.Generic;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    internal class EtheSamNetworkConfigTestResultSummaryPageModel : InstrumentPageModel<IEtheSamServicesTestResultSummaryStringLoader, IEtheSamNetworkConfigTestResultSummaryInterfaceLoader>
    {        
		public EtheSamNetworkConfigTestResultSummaryPageModel(
			IExceptionObserver exceptionObserver,
			PageModelID pageModelID,
			IEtheSamServicesTestResultSummaryStringLoader stringLoader,
			IConfigurationLoader<EtheSamNetworkConfigTestResultSummaryPageModel, ProtocolInstrument> configurationLoader,
			IEtheSamNetworkConfigTestResultSummaryInterfaceLoader interfaceLoader
		)
            : base(
                exceptionObserver,
                pageModelID,
                stringLoader,
                interfaceLoader)
        {
            // The table is built once here and lives as long as the page model; its row source is
            // attached later in OnInitialize.
            networkConfigTestResultTable = new ServiceResultTableModelElement(m_cloneAccessKey);
        }

        #region Public Properties
        public IServiceResultTableModelElement NetworkConfigTestResultTable
        {
			get { return networkConfigTestResultTable; }
        }
        #endregion

        #region Private Attributes
        private ServiceResultTableModelElement networkConfigTestResultTable = null;
        private readonly ObjectDeliveryReaderBlob m_blobReader = new ObjectDeliveryReaderBlob();
        /// <summary>
        /// Holds the blob most recently fetched; it is replaced on each decode and read only inside
        /// DeserialiseByteArray.
        /// </summary>
        private byte[] m_byteArray = null;
        /// <summary>
        /// Decoded records keyed by service number. A later record with the same service number
        /// replaces an earlier one. The map keeps its previous contents when a decode finds no
        /// readable blob.
        /// </summary>
        private Dictionary<FilterServiceNumber, SatSingleServiceTestStatisticData> m_satSingleServiceTestStatisticDataMap = new Dictionary<FilterServiceNumber, SatSingleServiceTestStatisticData>();
        #endregion

        #region Private Methods

        /// <summary>
        /// Prefers the clone that the base class returns for the loader's instance and falls back
        /// to the instance itself when GetCloneForWrapper gives null.
        /// </summary>
        private ISatOverviewOfSatSingleServiceTestStatisticBinaryMerged GetSatOverviewOfSatSingleServiceTestStatisticBinaryMergedClone()
        {
            ISatOverviewOfSatSingleServiceTestStatisticBinaryMerged returnValue = this.GetCloneForWrapper<ISatOverviewOfSatSingleServiceTestStatisticBinaryMerged>(InterfaceLoader.SatOverviewOfSatSingleServiceTestStatisticBinaryMergedInstance);
            if (returnValue != null)
                return returnValue;
            else
                return InterfaceLoader.SatOverviewOfSatSingleServiceTestStatisticBinaryMergedInstance;

        }
        
        public void DeserialiseByteArray()
        {
            // Bytes are read only from read-only or editable objects; in any other state the
            // method returns without touching the map, so the table keeps showing the previous
            // rows.
            EObjectState objectState = GetSatOverviewOfSatSingleServiceTestStatisticBinaryMergedClone().GetObjectState();
            if (objectState == EObjectState.ObjectStateReadOnly || objectState == EObjectState.ObjectStateEditable)
            {
                m_byteArray = GetSatOverviewOfSatSingleServiceTestStatisticBinaryMergedClone().GetByteArray();
                if (m_byteArray.Length > 0)
                {
                    // Blob layout: a UInt32 version, a UInt32 record count, then for each record
                    // an Int32 byte size followed by that many bytes of one serialized statistic
                    // record.
                    m_blobReader.SetBlob(m_byteArray);
                    UInt32 version = m_blobReader.ReadUInt32();
                    UInt32 numOfElement = m_blobReader.ReadUInt32();

                    // Only version 1 is accepted. The count has already been read at this point,
                    // but the map is still untouched when this throws.
                    if (version != 1)
                    {
                        throw new System.Exception("We don't understand this version of the Blob !!!");
                    }

                    // Clearing happens only after the header is accepted; if a record below fails
                    // its size check, the map is left holding just the records decoded before it.
                    if (m_satSingleServiceTestStatisticDataMap.Count > 0)
                        m_satSingleServiceTestStatisticDataMap.Clear();

                    for (uint i = 0; i < numOfElement; i++)
                    {
                        Int32 size = m_blobReader.ReadInt32();
                        SatSingleServiceTestStatisticData data = new SatSingleServiceTestStatisticData();
                        // The marker lets the reader count exactly the bytes one record consumed;
                        // e.g. a size prefix of 48 with 44 bytes consumed raises the exception
                        // below instead of reading the next record from a shifted position.
                        m_blobReader.SetMarker();
                        data.Deserialize(m_blobReader);
                        if (m_blobReader.GetNumberOfBytesReadSinceMarker() != size)
                        {
                            throw new System.Exception("Didn't read correct amount of bytes while deserializing!");
                        }
                        // Keyed by the record's own Service field, not by its place in the blob,
                        // so the number of rows equals the number of distinct service numbers
                        // seen.
                        m_satSingleServiceTestStatisticDataMap[new FilterServiceNumber((UInt32)data.Service)] = data;
                    }
                }
            }
        }
        #endregion

        #region InstrumentPageModel implementation
        /// <summary>
        /// Initialises the page model.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Wiring the callback here means the table produces rows only after initialization has
            // run.
            networkConfigTestResultTable.RowsCallback = GetNetworkConfigTestSummaryResult;
        }

        protected override void OnConnect()
        {
            base.OnConnect();
            // Registers the same instance that
            // GetSatOverviewOfSatSingleServiceTestStatisticBinaryMergedClone later passes to
            // GetCloneForWrapper.
            RegisterWrapperInstance(InterfaceLoader.SatOverviewOfSatSingleServiceTestStatisticBinaryMergedInstance);
        }

        private ReadOnlyCollection<ServiceResultTableElement> GetNetworkConfigTestSummaryResult()
        {
            List<ServiceResultTableElement> elementList = new List<ServiceResultTableElement>();
            // Decodes afresh on every call, so each request for rows reads the current blob; an
            // unknown version or a size mismatch propagates out of this callback.
            DeserialiseByteArray();

            ServiceResultTableElement serviceTest;
            ResultDoubleElement maximumJitter, maximumLatency, maximumThroughput, frameLossPercentage;
            ResultVerdictElement slaVerdict;

            // Row order follows the dictionary's enumeration order, which .NET does not promise to
            // match service-number order.
            foreach (var s in m_satSingleServiceTestStatisticDataMap)
            {
                // Jitter and latency are scaled by 1000 before display (0.0025 becomes 2.5), while
                // throughput and frame loss pass through unchanged. Each value and its verdict
                // carry their own display state, cast from the record's member states.
                maximumJitter = new ResultDoubleElement(s.Value.MaximumJitter * 1000.0f, (Ralsanex.Protocol.Services.UI.Controls.DisplayState)(s.Value.GetMemberState(SatSingleServiceTestStatisticData.SatSingleServiceTestStatisticDataMaximumJitterMember)), s.Value.MaximumJitterVerdict, (Ralsanex.Protocol.Services.UI.Controls.DisplayState)(s.Value.GetMemberState(SatSingleServiceTestStatisticData.SatSingleServiceTestStatisticDataMaximumJitterVerdictMember)));
                maximumLatency = new ResultDoubleElement(s.Value.MaximumLatency * 1000.0f, (Ralsanex.Protocol.Services.UI.Controls.DisplayState)(s.Value.GetMemberState(SatSingleServiceTestStatisticData.SatSingleServiceTestStatisticDataMaximumLatencyMember)), s.Value.MaximumLatencyVerdict, (Ralsanex.Protocol.Services.UI.Controls.DisplayState)(s.Value.GetMemberState(SatSingleServiceTestStatisticData.SatSingleServiceTestStatisticDataMaximumLatencyVerdictMember)));
                maximumThroughput = new ResultDoubleElement(s.Value.MaximumThroughput, (Ralsanex.Protocol.Services.UI.Controls.DisplayState)(s.Value.GetMemberState(SatSingleServiceTestStatisticData.SatSingleServiceTestStatisticDataMaximumThroughputMember)), s.Value.MaximumThroughputVerdict, (Ralsanex.Protocol.Services.UI.Controls.DisplayState)(s.Value.GetMemberState(SatSingleServiceTestStatisticData.SatSingleServiceTestStatisticDataMaximumThroughputVerdictMember)));
                frameLossPercentage = new ResultDoubleElement(s.Value.FrameLossPercentage, (Ralsanex.Protocol.Services.UI.Controls.DisplayState)(s.Value.GetMemberState(SatSingleServiceTestStatisticData.SatSingleServiceTestStatisticDataFrameLossPercentageMember)), s.Value.FrameLossPercentageVerdict, (Ralsanex.Protocol.Services.UI.Controls.DisplayState)(s.Value.GetMemberState(SatSingleServiceTestStatisticData.SatSingleServiceTestStatisticDataFrameLossPercentageVerdictMember)));
                slaVerdict = new ResultVerdictElement(s.Value.SlaVerdict, (Ralsanex.Protocol.Services.UI.Controls.DisplayState)(s.Value.GetMemberState(SatSingleServiceTestStatisticData.SatSingleServiceTestStatisticDataSlaVerdictMember)));
                // One row per service: jitter, latency, throughput, frame loss and the overall SLA
                // verdict.
                serviceTest = new ServiceResultTableElement(s.Value.Service, maximumJitter, maximumLatency, maximumThroughput, frameLossPercentage, slaVerdict);
                elementList.Add(serviceTest);
            }

            // Wrapped read-only so the table cannot change the list it is given.
            return new ReadOnlyCollection<ServiceResultTableElement>(elementList);
        }

        #endregion
    }
}
