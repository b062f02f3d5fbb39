/*
 * Builds and hands out the instrument interface objects for traffic-generator streams. The
 * constructor sizes one array per per-stream interface kind to 10 slots when background streams
 * are supported, or 1 otherwise. OnGetInterfaces fills those arrays, plus a set of single,
 * stream-independent interfaces, from the base instrument, and binds all of them to the same test
 * number. The accessors return these objects by ETrafficStreamIdentifier cast to an array index,
 * after CheckIfBackGroundStream rejects any stream above the first when only one exists.
 * OnReleaseInterfaces passes every instance to BaseObject.ReleaseInstance and clears the array
 * slots.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Stream.Instrument;
using System;

namespace Ralsanex.Protocol.Stream.Presentation
{
    /// <summary>
    /// Stream configuration interface loader class.
    /// </summary>
    public class TrafficGenMultiStreamConfigInterfaceLoader : Ralsanex.Protocol.Ethernet.Framework.ProtocolInstrumentInterfaceLoader, ITrafficGenMultiStreamConfigInterfaceLoader
    {
        #region Field(s)

        /// <summary>
        /// Every interface created by OnGetInterfaces is bound to this one test number, so changing
        /// it moves all of them together.
        /// </summary>
        private readonly FilterTestNumber m_testNumber = FilterTestNumber.TestNumber1;
        /// <summary>
        /// Count of per-stream slots, fixed at construction to 10 or 1. It sets the length of every
        /// per-stream array and the bound of the creation loop.
        /// </summary>
        private readonly int m_numberOfStream;

        // Reference of the instrument interface.
        private IStreamControllerInjection m_streamControllerInjectionInstance;
        /// <summary>
        /// The single-instance fields stay null until OnGetInterfaces assigns them, so their
        /// accessors return null before that.
        /// </summary>
        private IStreamControllerStatisticTx m_streamControllerStatisticTxInstance;
        /// <summary>
        /// Bound to FilterStreamNumber.StreamNumber1 in OnGetInterfaces rather than to a per-stream
        /// index, as are the threshold injection and Rx instances.
        /// </summary>
        private ITrafficStreamStatisticTx m_trafficStreamStatisticTxInstance;
        private IStreamThresholdInjection m_streamThresholdInjectionInstance;
        private IStreamControllerThresholdInjection m_streamControllerThresholdInjectionInstance;
        private IExpertModeInjection m_expertModeInjectionInstance;
        private ITrafficStreamInjectionRx m_trafficStreamInjectionRxInstance;
        /// <summary>
        /// Indexed by the integer value of ETrafficStreamIdentifier, and slot 0 backs the Main
        /// accessors. Slots hold null until OnGetInterfaces runs and again after
        /// OnReleaseInterfaces.
        /// </summary>
        private readonly TrafficStreamInjection[] m_trafficStreamInjectionStreamList;

        //Added for Traffic Gen Multistream
        private readonly TrafficStreamPayloadInjection[] m_trafficStreamPayloadInjectionStreamList;
        private readonly TrafficStreamMacInjection[] m_trafficStreamMacInjectionStreamList;
        private readonly TrafficStreamIpv4Injection[] m_trafficStreamIpv4InjectionStreamList;
        private readonly TrafficStreamMacStatisticTx[] m_trafficStreamMacStatisticTxStreamList;
        private readonly TrafficStreamUdpInjection[] m_trafficStreamUdpInjectionStreamList;
        private readonly TrafficStreamIpv6Injection[] m_trafficStreamIpv6InjectionStreamList;
        private readonly TrafficStreamIpv6StatisticTx[] m_trafficStreamIpv6StatisticTxStreamList;

        /// <summary>
        /// When false, CheckIfBackGroundStream rejects every identifier greater than zero.
        /// </summary>
        private readonly bool m_isTrafficGenBackgroundStreamSupported;

        #endregion

        #region Constructor(s)

        public TrafficGenMultiStreamConfigInterfaceLoader(bool multiStreamSupported)
        {
            this.m_isTrafficGenBackgroundStreamSupported = multiStreamSupported;
            // Example: true gives 10 slots for identifiers 0 to 9, and false gives 1 slot for
            // identifier 0 only.
            m_numberOfStream = m_isTrafficGenBackgroundStreamSupported ? 10 : 1;

            // Only the arrays are allocated here and their elements stay null until
            // OnGetInterfaces fills them. Being readonly, the array references never change, only
            // their contents.
            m_trafficStreamInjectionStreamList = new TrafficStreamInjection[m_numberOfStream];
            m_trafficStreamPayloadInjectionStreamList = new TrafficStreamPayloadInjection[m_numberOfStream];
            m_trafficStreamMacInjectionStreamList = new TrafficStreamMacInjection[m_numberOfStream];
            m_trafficStreamIpv4InjectionStreamList = new TrafficStreamIpv4Injection[m_numberOfStream];
            m_trafficStreamMacStatisticTxStreamList = new TrafficStreamMacStatisticTx[m_numberOfStream];
            m_trafficStreamUdpInjectionStreamList = new TrafficStreamUdpInjection[m_numberOfStream];

            m_trafficStreamIpv6InjectionStreamList = new TrafficStreamIpv6Injection[m_numberOfStream];
            m_trafficStreamIpv6StatisticTxStreamList = new TrafficStreamIpv6StatisticTx[m_numberOfStream];
        }

        #endregion

        #region ITrafficGenMultiStreamConfigInterfaceLoader Members

        /// <summary>
        /// Method that get the Stream Controller Injection Instance.
        /// </summary>
        public IStreamControllerInjection StreamControllerInjectionInstance
        {
            get
            {
                return m_streamControllerInjectionInstance;
            }
        }

        /// <summary>
        /// Created once per loader and not per stream, so no stream identifier is involved.
        /// </summary>
        public IStreamControllerStatisticTx StreamControllerStatisticTxInstance
        {
            get
            {
                return m_streamControllerStatisticTxInstance;
            }
        }

        /// <summary>
        /// Method that get the Stream Statistic Tx Instance.
        /// </summary>
        public ITrafficStreamStatisticTx TrafficStreamStatisticTxInstance
        {
            get
            {
                return m_trafficStreamStatisticTxInstance;
            }
        }

        /// <summary>
        /// Method that get the Stream Threshold Injection Instance.
        /// </summary>
        public IStreamThresholdInjection StreamThresholdInjectionInstance
        {
            get
            {
                return m_streamThresholdInjectionInstance;
            }
        }

        public IStreamControllerThresholdInjection StreamControllerThresholdInjectionInstance
        {
            get
            {
                return m_streamControllerThresholdInjectionInstance;
            }
        }

        /// <summary>
        /// Method that retrieves the instance of the expert mode injection after it has been initialized.
        /// </summary>
        public IExpertModeInjection ExpertModeInjectionInstance
        {
            get
            {
                return m_expertModeInjectionInstance;
            }
        }

        /// <summary>
        /// Method that get the Stream Injection RX Instance.
        /// </summary>
        public ITrafficStreamInjectionRx TrafficStreamInjectionRxInstance
        {
            get
            {
                return m_trafficStreamInjectionRxInstance;
            }
        }

        /// <summary>
        /// Method that get the Stream Injection Instance.
        /// </summary>
        public ITrafficStreamInjection TrafficStreamInjectionMainInstance
        {
            get
            {
                // Index 0 exists in both modes, so no background-stream check is needed. It
                // returns the same object as TrafficStreamInjectionInstance for identifier 0.
                return m_trafficStreamInjectionStreamList[0];
            }
        }

        /// <summary>
        /// Method that returns the appropriate service interface based on the stream being requested.
        /// </summary>
        /// <param name="streamNumber">Unique identifier for the 
        /// stream being accessed.</param>
        /// <returns>the service interface requested.</returns>
        public ITrafficStreamInjection TrafficStreamInjectionInstance(ETrafficStreamIdentifier streamNumber)
        {
            // The check runs before indexing so that, with a single stream, a higher identifier
            // raises NotSupportedException instead of an index error.
            CheckIfBackGroundStream(streamNumber);

            // With 10 streams, an identifier whose value lies outside 0 to 9 passes the check and
            // throws IndexOutOfRangeException here instead.
            return m_trafficStreamInjectionStreamList[(int)streamNumber];
        }

        public ITrafficStreamPayloadInjection TrafficStreamPayloadInjectionMainInstance
        {
            get
            {
                // Like the injection main instance, slot 0 is present whatever the stream count.
                return m_trafficStreamPayloadInjectionStreamList[0];
            }
        }

        public ITrafficStreamPayloadInjection TrafficStreamPayloadInjectionInstance(ETrafficStreamIdentifier streamNumber)
        {
            CheckIfBackGroundStream(streamNumber);

            return m_trafficStreamPayloadInjectionStreamList[(int)streamNumber];
        }

        public ITrafficStreamMacInjection TrafficStreamMacInjectionInstance(ETrafficStreamIdentifier streamNumber)
        {
            CheckIfBackGroundStream(streamNumber);

            // Same check-then-index pattern as TrafficStreamInjectionInstance, against the MAC
            // injection array.
            return m_trafficStreamMacInjectionStreamList[(int)streamNumber];
        }

        public ITrafficStreamUdpInjection TrafficStreamUdpInjectionInstance(ETrafficStreamIdentifier streamNumber)
        {
            CheckIfBackGroundStream(streamNumber);

            return m_trafficStreamUdpInjectionStreamList[(int)streamNumber];
        }

        public ITrafficStreamIpv4Injection TrafficStreamIpv4InjectionInstance(ETrafficStreamIdentifier streamNumber)
        {
            CheckIfBackGroundStream(streamNumber);

            return m_trafficStreamIpv4InjectionStreamList[(int)streamNumber];
        }

        public ITrafficStreamMacStatisticTx TrafficStreamMacStatisticTxInstance(ETrafficStreamIdentifier streamNumber)
        {
            CheckIfBackGroundStream(streamNumber);

            // Returns the per-stream MAC Tx statistics object, which is separate from the single
            // stream-one TrafficStreamStatisticTxInstance.
            return m_trafficStreamMacStatisticTxStreamList[(int)streamNumber];
        }

        //IPV6--
        public ITrafficStreamIpv6Injection TrafficStreamIpv6InjectionInstance(ETrafficStreamIdentifier streamNumber)
        {
            CheckIfBackGroundStream(streamNumber);

            return m_trafficStreamIpv6InjectionStreamList[(int)streamNumber];
        }

        public ITrafficStreamIpv6StatisticTx TrafficStreamIpv6StatisticTxInstance(ETrafficStreamIdentifier streamNumber)
        {
            CheckIfBackGroundStream(streamNumber);
            // The identifier indexes the IPv6 statistics array exactly as it does the injection
            // arrays, since all are filled in the same loop.
            return m_trafficStreamIpv6StatisticTxStreamList[(int)streamNumber];
        }

        public int NumberOfStream
        {
            get
            {
                // Callers can loop from 0 to NumberOfStream - 1 and cast each index to
                // ETrafficStreamIdentifier, as OnGetInterfaces does.
                return m_numberOfStream;
            }
        }

        #endregion

        #region Override Methods for Initialization (OnGetInterfaces)
        
        /// <summary>
        /// Method that creates the instruments interface instances.
        /// </summary>
        protected override void OnGetInterfaces()
        {
            // base.Instrument supplies the instrument that every interface below is created
            // against.
            ProtocolInstrument protocolInstrument = base.Instrument;
            // Stream-independent interfaces take only the test number and the instrument.
            m_streamControllerInjectionInstance = StreamControllerInjection.GetInstance(m_testNumber, protocolInstrument);

            m_streamControllerStatisticTxInstance = StreamControllerStatisticTx.GetInstance(m_testNumber, protocolInstrument);
            m_expertModeInjectionInstance = ExpertModeInjection.GetInstance(m_testNumber, protocolInstrument);
            m_streamControllerThresholdInjectionInstance = StreamControllerThresholdInjection.GetInstance(m_testNumber, protocolInstrument);
            // These three are stream-scoped types but are fixed to stream one regardless of how
            // many streams exist.
            m_trafficStreamStatisticTxInstance = TrafficStreamStatisticTx.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, protocolInstrument);

            m_streamThresholdInjectionInstance = StreamThresholdInjection.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, protocolInstrument);
            m_trafficStreamInjectionRxInstance = TrafficStreamInjectionRx.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, protocolInstrument);

            // The loop index is both the stream identifier and the array slot, which keeps the
            // accessors' (int)streamNumber aligned with the stored object. Example with 10
            // streams: i = 3 creates every per-stream object for identifier 3 and stores it in
            // slot 3.
            for (int i = 0; i < NumberOfStream; i++)
            {
                // A new FilterStreamNumber is built from the same identifier for each GetInstance
                // call.
                m_trafficStreamInjectionStreamList[i] = TrafficStreamInjection.GetInstance(m_testNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), protocolInstrument);
                m_trafficStreamPayloadInjectionStreamList[i] = TrafficStreamPayloadInjection.GetInstance(m_testNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), protocolInstrument);
                m_trafficStreamMacInjectionStreamList[i] = TrafficStreamMacInjection.GetInstance(m_testNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), protocolInstrument);
                m_trafficStreamIpv4InjectionStreamList[i] = TrafficStreamIpv4Injection.GetInstance(m_testNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), protocolInstrument);
                m_trafficStreamMacStatisticTxStreamList[i] = TrafficStreamMacStatisticTx.GetInstance(m_testNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), protocolInstrument);
                m_trafficStreamUdpInjectionStreamList[i] = TrafficStreamUdpInjection.GetInstance(m_testNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), protocolInstrument);
                m_trafficStreamUdpInjectionStreamList[i] = TrafficStreamUdpInjection.GetInstance(m_testNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), protocolInstrument);
                m_trafficStreamIpv6InjectionStreamList[i] = TrafficStreamIpv6Injection.GetInstance(m_testNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), protocolInstrument);
                m_trafficStreamIpv6StatisticTxStreamList[i] = TrafficStreamIpv6StatisticTx.GetInstance(m_testNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), protocolInstrument);
            }
        }

        #endregion
        #region Override Methods for Release (OnReleaseInterfaces)

        /// <summary>
        /// Method that releases all interfaces instances.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            // The IBaseObject overload wraps each single field in a temporary one-element array,
            // so these fields keep their references after release.
            ReleaseInterfaceInstance(m_streamControllerInjectionInstance);
            ReleaseInterfaceInstance(m_streamControllerStatisticTxInstance);
            ReleaseInterfaceInstance(m_expertModeInjectionInstance);
            ReleaseInterfaceInstance(m_streamControllerThresholdInjectionInstance);
            ReleaseInterfaceInstance(m_trafficStreamStatisticTxInstance);
            ReleaseInterfaceInstance(m_streamThresholdInjectionInstance);
            ReleaseInterfaceInstance(m_trafficStreamInjectionRxInstance);
            // Each per-stream array is passed directly as BaseObject[] through array covariance,
            // so the nulling inside the release loop clears the loader's own slots.
            ReleaseInterfaceInstance(m_trafficStreamInjectionStreamList);
            ReleaseInterfaceInstance(m_trafficStreamPayloadInjectionStreamList);
            ReleaseInterfaceInstance(m_trafficStreamMacInjectionStreamList);
            ReleaseInterfaceInstance(m_trafficStreamIpv4InjectionStreamList);
            ReleaseInterfaceInstance(m_trafficStreamMacStatisticTxStreamList);
            ReleaseInterfaceInstance(m_trafficStreamUdpInjectionStreamList);
            ReleaseInterfaceInstance(m_trafficStreamIpv6InjectionStreamList);
            ReleaseInterfaceInstance(m_trafficStreamIpv6StatisticTxStreamList);
        }

        #endregion

        #region Private Methods

        private void CheckIfBackGroundStream(ETrafficStreamIdentifier streamNumber)
        {
            // The comparison uses the enum's underlying value, so only identifier 0 passes when
            // background streams are unsupported. A negative value also passes and then fails at
            // indexing.
            if (!m_isTrafficGenBackgroundStreamSupported && streamNumber > 0)
            {
                throw new NotSupportedException("Selected ETrafficStreamIdentifier not supported.");
            }
        }

        /// <summary>
        /// Method that release interface instance of type IBaseObject.
        /// </summary>
        /// <param name="baseObject">Instance of the interface to release.</param>
        private static void ReleaseInterfaceInstance(IBaseObject baseObject)
        {
            // Null instances, such as fields OnGetInterfaces has not assigned, are skipped. The
            // cast to BaseObject happens here, outside the try block of the array overload.
            if (baseObject != null)
            {
                ReleaseInterfaceInstance(new BaseObject[] { (BaseObject)baseObject });
            }
        }

        /// <summary>
        /// Method that release interface instance of type BaseObject.
        /// </summary>
        /// <param name="baseObjects">Instance of the interface to release.</param>
        private static void ReleaseInterfaceInstance(BaseObject[] baseObjects)
        {
            // Null or empty arrays have nothing to release.
            if (baseObjects == null)
            {
                return;
            }

            if (baseObjects.Length <= 0)
            {
                return;
            }

            // An exception from any release ends the loop and is not passed on to the caller, so
            // later slots keep their references.
            try
            {
                for (int index = 0; index < baseObjects.Length; index++)
                {
                    // Null slots are skipped, so a second release call does not release an array
                    // entry again.
                    if (baseObjects[index] != null)
                    {
                        BaseObject.ReleaseInstance(baseObjects[index]);
                        // Clearing the slot after release stops per-stream accessors and later
                        // release calls from reaching the released object.
                        baseObjects[index] = null;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
