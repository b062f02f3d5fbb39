/*
 * Supplies the traffic-generator configuration page with handles to instrument interfaces for
 * stream injection, payload, statistics, thresholds, expert mode and the receive side. The
 * interface declares the accessors. The class fills their backing fields in OnGetInterfaces by
 * calling each type's static GetInstance with one fixed test number, the inherited Instrument and,
 * for per-stream types, the stream 1 filter. It also keeps an array of nine stream injections, one
 * per stream identifier. OnReleaseInterfaces hands each handle to BaseObject.ReleaseInstance and
 * clears it, so the property accessors return null before the first OnGetInterfaces and after a
 * release.
 */
using System;

using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Stream.Instrument;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Presentation
{
    public partial interface ITrafficGenConfigInterfaceLoader
    {
        /// <summary>
        /// Return Array Traffic Stream Injection.
        /// </summary>
        ITrafficStreamInjection TrafficStreamInjectionStreamInstance(ETrafficStreamIdentifier streamNumber);

        /// <summary>
        /// Return Traffic Stream Injection.
        /// </summary>
        ITrafficStreamInjection TrafficStreamInjectionInstance { get; }

        /// <summary>
        /// Return Traffic Stream Payload Injection.
        /// </summary>
        ITrafficStreamPayloadInjection TrafficStreamPayloadInjectionInstance { get; }

        /// <summary>
        /// Return Traffic Stream Configuration.
        /// </summary>
        IStreamControllerInjection StreamControllerInjectionInstance { get; }

        /// <summary>
        /// Return Traffic Stream Statistic.
        /// </summary>
        ITrafficStreamStatisticTx TrafficStreamStatisticTxInstance { get; }

        /// <summary>
        /// Return Traffic Stream Controller Statistic.
        /// </summary>
        IStreamControllerStatisticTx StreamControllerStatisticTxInstance { get; }

        /// <summary>
        /// Return Traffic Stream Threshold Configuration.
        /// </summary>
        IStreamThresholdInjection StreamThresholdInjectionInstance { get; }

        /// <summary>
        /// Return Traffic Stream Controller Threshold Configuration.
        /// </summary>
        IStreamControllerThresholdInjection StreamControllerThresholdInjectionInstance { get; }

        /// <summary>
        /// Return Expert Mode Injection.
        /// </summary>
        IExpertModeInjection ExpertModeInjectionInstance { get; }

        /// <summary>
        /// Return Traffic Stream Injection Rx.
        /// </summary>
        ITrafficStreamInjectionRx TrafficStreamInjectionRxInstance { get; }
    }


    /// <summary>
    /// The parameterless constructor does no work, so every handle stays null until the
    /// OnGetInterfaces override runs.
    /// </summary>
    public class TrafficGenConfigInterfaceLoader : ProtocolInstrumentInterfaceLoader, ITrafficGenConfigInterfaceLoader
    {
        public TrafficGenConfigInterfaceLoader ()
        {

        }

        /// <summary>
        /// Every GetInstance call in this class uses this same test number, so all handles refer to
        /// the same test.
        /// </summary>
        private readonly FilterTestNumber m_testNumber = FilterTestNumber.TestNumber1;
        /// <summary>
        /// Sets both the array length and the loop bound in get and release; because the loops cast
        /// i + 1 to ETrafficStreamIdentifier, slot i holds the stream whose identifier value is i +
        /// 1, for values 1 through 9.
        /// </summary>
        private readonly int              m_numberOfStream = 9;

        public int NumberOfStream { get { return m_numberOfStream; } }

        /// <summary>
        /// Stream 1 is served from the separately obtained m_trafficStreamInjection rather than
        /// array slot 0. Any other identifier maps to its value minus one, so an identifier with
        /// value 4 reads slot 3. A value outside 1 to 9 throws IndexOutOfRangeException. A call
        /// before OnGetInterfaces throws NullReferenceException on the unallocated array, and after
        /// a release the slot returns null.
        /// </summary>
        public ITrafficStreamInjection TrafficStreamInjectionStreamInstance (ETrafficStreamIdentifier streamNumber)
        {
            if (streamNumber == ETrafficStreamIdentifier.TrafficStreamIdentifier1)
                return m_trafficStreamInjection;
            return m_trafficStreamInjectionStreamList [(int)streamNumber - 1];
        }
        public ITrafficStreamInjection TrafficStreamInjectionInstance { get { return m_trafficStreamInjection; } }

        public ITrafficStreamPayloadInjection TrafficStreamPayloadInjectionInstance { get { return m_trafficStreamPayloadInjection; } }

        public IStreamControllerInjection StreamControllerInjectionInstance { get { return m_streamControllerInjection; } }

        public ITrafficStreamStatisticTx TrafficStreamStatisticTxInstance { get { return m_trafficStreamStatisticTx; } }

        public IStreamControllerStatisticTx StreamControllerStatisticTxInstance { get { return m_streamControllerStatisticTx; } }

        public IStreamThresholdInjection StreamThresholdInjectionInstance { get { return m_streamThresholdInjection; } }

        public IStreamControllerThresholdInjection StreamControllerThresholdInjectionInstance { get { return m_streamControllerThresholdInjection; } }

        public IExpertModeInjection ExpertModeInjectionInstance { get { return m_expertModeInjection; } }

        public ITrafficStreamInjectionRx TrafficStreamInjectionRxInstance { get { return m_trafficStreamInjectionRx; } }

        protected override void OnGetInterfaces ()
        {
            // The array is allocated only on the first get call and reused afterwards; each call
            // overwrites all of its slots.
            if (m_trafficStreamInjectionStreamList == null)
            {
                m_trafficStreamInjectionStreamList = new TrafficStreamInjection[NumberOfStream];
            }

            for (int i = 0; i < NumberOfStream; ++i)
            {
                // Slot i is bound to the stream filter built from identifier i + 1, so slot 0 is
                // stream 1 and slot 8 is stream 9.
                m_trafficStreamInjectionStreamList[i] = TrafficStreamInjection.GetInstance(m_testNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)(i + 1)), Instrument);
            }

            // stream 1
            m_trafficStreamInjection        = TrafficStreamInjection.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, Instrument);
            // The payload, statistics, threshold and receive handles that take a stream filter are
            // all bound to stream 1; in this class the other streams are reachable only through
            // the injection array.
            m_trafficStreamPayloadInjection = TrafficStreamPayloadInjection.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, Instrument);

            // The controller and expert-mode handles take no stream filter and are bound to the
            // test number alone.
            m_streamControllerInjection     = StreamControllerInjection.GetInstance(m_testNumber, Instrument);
            m_streamControllerStatisticTx   = StreamControllerStatisticTx.GetInstance(m_testNumber, Instrument);
            m_expertModeInjection           = ExpertModeInjection.GetInstance(m_testNumber, Instrument); ;

            m_trafficStreamStatisticTx      = TrafficStreamStatisticTx.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, Instrument);

            m_streamThresholdInjection      = StreamThresholdInjection.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, Instrument);
            m_streamControllerThresholdInjection = StreamControllerThresholdInjection.GetInstance(m_testNumber, Instrument);

            m_trafficStreamInjectionRx               = TrafficStreamInjectionRx.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, Instrument);
        }

        /// <summary>
        /// Expects the array to exist, since the loop indexes it without a null check. Each handle
        /// is passed to BaseObject.ReleaseInstance and then set to null, so a second release call
        /// skips handles already cleared, and the accessors return null until the next get.
        /// </summary>
        protected override void OnReleaseInterfaces ()
        {
            for (int i = 0; i < NumberOfStream; ++i)
            {
                // Slots are null-checked one by one, so a slot cleared by an earlier release is
                // not released twice.
                if (m_trafficStreamInjectionStreamList[i] != null )
                {
                    BaseObject.ReleaseInstance(m_trafficStreamInjectionStreamList[i]);
                    m_trafficStreamInjectionStreamList[i] = null;
                }
            }

            // stream 1
            if (m_trafficStreamInjection != null )
            {
                BaseObject.ReleaseInstance(m_trafficStreamInjection);
                m_trafficStreamInjection = null;
            }

            if (m_trafficStreamPayloadInjection != null )
            {
                BaseObject.ReleaseInstance(m_trafficStreamPayloadInjection);
                m_trafficStreamPayloadInjection = null;
            }

            // stream controller
            if (m_streamControllerInjection != null )
            {
                BaseObject.ReleaseInstance(m_streamControllerInjection);
                m_streamControllerInjection = null;
            }

            if (m_streamControllerStatisticTx != null )
            {
                BaseObject.ReleaseInstance(m_streamControllerStatisticTx);
                m_streamControllerStatisticTx = null;
            }

            if (m_trafficStreamStatisticTx != null)
            {
                BaseObject.ReleaseInstance(m_trafficStreamStatisticTx);
                m_trafficStreamStatisticTx = null;
            }
     
            if (m_streamThresholdInjection != null)
            {
                BaseObject.ReleaseInstance(m_streamThresholdInjection);
                m_streamThresholdInjection = null;
            }

            if (m_streamThresholdInjection != null)
            {
                BaseObject.ReleaseInstance(m_streamThresholdInjection);
                m_streamThresholdInjection = null;
            }

            if (m_streamControllerThresholdInjection != null)
            {
                BaseObject.ReleaseInstance(m_streamControllerThresholdInjection);
                m_streamControllerThresholdInjection = null;
            }

            if (m_expertModeInjection != null)
            {
                BaseObject.ReleaseInstance(m_expertModeInjection);
                m_expertModeInjection = null;
            }

            if (m_streamControllerThresholdInjection != null)
            {
                BaseObject.ReleaseInstance(m_streamControllerThresholdInjection);
                m_streamControllerThresholdInjection = null;
            }

            // The receive-side handle is released last, matching its place as the last handle
            // obtained in OnGetInterfaces.
            if (m_trafficStreamInjectionRx != null)
            {
                BaseObject.ReleaseInstance(m_trafficStreamInjectionRx);
                m_trafficStreamInjectionRx = null;
            }
        }

        /// <summary>
        /// One injection handle per stream, indexed by identifier value minus one; allocated and
        /// filled in OnGetInterfaces.
        /// </summary>
        private TrafficStreamInjection[]            m_trafficStreamInjectionStreamList;

        /// <summary>
        /// The stream 1 injection exposed through TrafficStreamInjectionInstance and returned for
        /// identifier 1. It is held apart from slot 0 of the array, although both come from the
        /// same test number and stream.
        /// </summary>
        private TrafficStreamInjection              m_trafficStreamInjection;
        private TrafficStreamPayloadInjection       m_trafficStreamPayloadInjection;

        private StreamControllerInjection           m_streamControllerInjection;

        private StreamControllerStatisticTx         m_streamControllerStatisticTx;

        private TrafficStreamStatisticTx            m_trafficStreamStatisticTx;

        private ExpertModeInjection                 m_expertModeInjection;

        private StreamThresholdInjection            m_streamThresholdInjection;
        private StreamControllerThresholdInjection  m_streamControllerThresholdInjection;

        private TrafficStreamInjectionRx            m_trafficStreamInjectionRx;
    }
}
