/*
 * Builds the rows of the services test result summary table from a binary blob held by the
 * stream-controller overview receive statistic object. The constructor creates the table element,
 * OnInitialize gives it GetServicesTestSummaryResult as its row callback, and OnConnect registers
 * the loader's statistic object with the base model. Each row request decodes the blob again into
 * a map of per-stream statistics keyed by stream number, then turns every map entry into one row
 * of jitter, latency, average bandwidth, frame loss and verdict cells, each with its display
 * state.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument.ObjectDelivery;
using Ralsanex.Protocol.Design.UI;
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
  class EtheSamServicesTestResultSummaryPageModel : InstrumentPageModel<IEtheSamServicesTestResultSummaryStringLoader, IEtheSamServicesTestResultSummaryInterfaceLoader>
  {
    /// <summary>
    /// Reused for every decode; each decode passes it the newest byte array through SetBlob.
    /// </summary>
    private readonly ObjectDeliveryReaderBlob m_blobReader = new ObjectDeliveryReaderBlob();
    private byte[] m_byteArray;
    /// <summary>
    /// Keeps the last decoded results between row requests and is cleared only when a new non-empty
    /// blob is read, so an empty blob or another object state leaves the previous rows in place;
    /// keyed by stream id, so two records with the same id keep only the later one.
    /// </summary>
    private Dictionary<FilterStreamNumber, TrafficStreamControllerOverviewStatisticsData> m_trafficStreamOverviewStatisticRxMap =
        new Dictionary<FilterStreamNumber, TrafficStreamControllerOverviewStatisticsData>();
    private ServiceResultTableModelElement servicesTestResultTable;

    public EtheSamServicesTestResultSummaryPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IEtheSamServicesTestResultSummaryStringLoader stringLoader, IConfigurationLoader<EtheSamServicesTestResultSummaryPageModel, ProtocolInstrument> configurationLoader, IEtheSamServicesTestResultSummaryInterfaceLoader interfaceLoader)
      : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
    {
      servicesTestResultTable = new ServiceResultTableModelElement(base.m_cloneAccessKey);
    }

    public IServiceResultTableModelElement ServicesTestResultTable
    {
      get { return servicesTestResultTable; }
    }

    #region Accessors

    /// <summary>
    /// Prefers the clone that GetCloneForWrapper returns for the loader's statistic object and
    /// falls back to the loader's own instance when that call gives null.
    /// </summary>
    private IStreamControllerOverviewStatisticRx GetStreamControllerOverviewStatisticRxClone()
    {
      IStreamControllerOverviewStatisticRx cloneIfExisting = GetCloneForWrapper<IStreamControllerOverviewStatisticRx>(InterfaceLoader.StreamControllerOverviewStatisticRxInstance);

      if (cloneIfExisting != null)
      {
        return cloneIfExisting;
      }
      else
      {
        return InterfaceLoader.StreamControllerOverviewStatisticRxInstance;
      }
    }

    #endregion Accessors

    #region Implementation

    public void DeserialiseByteArray()
    {
      EObjectState objectState = GetStreamControllerOverviewStatisticRxClone().GetObjectState();

      // Only the pending and read-only states are decoded; for any other state the method returns
      // without touching the map.
      if ((objectState == EObjectState.ObjectStatePending) || (objectState == EObjectState.ObjectStateReadOnly))
      {
        m_byteArray = GetStreamControllerOverviewStatisticRxClone().GetByteArray();

        if (m_byteArray.Length > 0)
        {
          m_blobReader.SetBlob(m_byteArray);

          // Blob layout is a UInt32 version, a UInt32 record count, then for each record an Int32
          // byte size followed by that many bytes of record data; for example version 1 with count
          // 2 is followed by two size-prefixed records.
          UInt32 version = m_blobReader.ReadUInt32();
          const uint VERSION_1 = 1;

          UInt32 numberOfResults = m_blobReader.ReadUInt32();

          // The count is read before the version check, so an unknown version still consumes eight
          // bytes before the exception; version 1 is the only layout accepted.
          if (version != VERSION_1)
          {
            throw new Exception("We don't understand this version of the Blob !!!");
          }

          if (m_trafficStreamOverviewStatisticRxMap.Count > 0)
          {
            m_trafficStreamOverviewStatisticRxMap.Clear();
          }

          for (UInt32 i = 0; i < numberOfResults; i++)
          {
            int sizeInBytes = m_blobReader.ReadInt32();
            TrafficStreamControllerOverviewStatisticsData data = new TrafficStreamControllerOverviewStatisticsData();
            // The marker is set after the size field, so the check below compares only the
            // record's own bytes with sizeInBytes; a mismatch throws and leaves the map partly
            // refilled.
            m_blobReader.SetMarker();
            data.Deserialize(m_blobReader, i);

            if (m_blobReader.GetNumberOfBytesReadSinceMarker() != sizeInBytes)
            {
              throw new Exception("Didn't read correct amount of bytes while deserializing!");
            }

            m_trafficStreamOverviewStatisticRxMap[new FilterStreamNumber(data.StreamId)] = data;
          }
        }
      }
    }

    protected override void OnInitialize()
    {
      base.OnInitialize();

      // Rows are pulled through this callback, so every refresh of the table reads and decodes the
      // blob again.
      servicesTestResultTable.RowsCallback = new GetDoubleResultRowsCallback(GetServicesTestSummaryResult);
    }
    protected override void OnConnect()
    {
      base.OnConnect();

      RegisterWrapperInstance(InterfaceLoader.StreamControllerOverviewStatisticRxInstance);
    }

        private ReadOnlyCollection<Ralsanex.Protocol.Design.Presentation.ServiceResultTableElement> GetServicesTestSummaryResult()
    {
      List<ServiceResultTableElement> servicesTestSummary = new List<ServiceResultTableElement>();
      ServiceResultTableElement testSummaryRow = null;

      DeserialiseByteArray();

      foreach (KeyValuePair<FilterStreamNumber, TrafficStreamControllerOverviewStatisticsData> kvp in m_trafficStreamOverviewStatisticRxMap)
      {
        // Jitter and latency are multiplied by 1000 for display, so 0.0025 shows as 2.5, while
        // bandwidth and frame loss pass through unscaled; each cell's display state comes from
        // GetMemberState with the member name, cast to the UI DisplayState.
        ResultDoubleElement jitter = new ResultDoubleElement(kvp.Value.MaximumJitter*1000.0, (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(kvp.Value.GetMemberState("MaximumJitter")), kvp.Value.MaximumJitterVerdict, (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(kvp.Value.GetMemberState("MaximumJitterVerdict")));
        ResultDoubleElement latency = new ResultDoubleElement(kvp.Value.MaximumLatency * 1000.0, (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(kvp.Value.GetMemberState("MaximumLatency")), kvp.Value.MaximumLatencyVerdict, (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(kvp.Value.GetMemberState("MaximumLatencyVerdict")));
        ResultDoubleElement averageBandWidth = new ResultDoubleElement(kvp.Value.AverageBandwidth, (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(kvp.Value.GetMemberState("AverageBandwidth")), kvp.Value.AverageBandwidthVerdict, (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(kvp.Value.GetMemberState("AverageBandwidthVerdict")));
        ResultDoubleElement frameLossPercentage = new ResultDoubleElement(kvp.Value.FrameLossPercentage, (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(kvp.Value.GetMemberState("FrameLossPercentage")), kvp.Value.FrameLossPercentageVerdict, (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(kvp.Value.GetMemberState("FrameLossPercentageVerdict")));
        ResultVerdictElement streamVerdict = new ResultVerdictElement(kvp.Value.StreamVerdict, (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(kvp.Value.GetMemberState("StreamVerdict")));
        

        testSummaryRow = new ServiceResultTableElement((int)kvp.Value.StreamId, jitter, latency, averageBandWidth, frameLossPercentage, streamVerdict);

        servicesTestSummary.Add(testSummaryRow);
      }

      return new System.Collections.ObjectModel.ReadOnlyCollection<ServiceResultTableElement>(servicesTestSummary);
    }
    #endregion Implementation
  }
}
