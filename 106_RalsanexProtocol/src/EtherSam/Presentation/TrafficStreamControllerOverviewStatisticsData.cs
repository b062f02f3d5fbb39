/*
 * Holds one traffic stream's overview statistics, filled from an instrument reader by Deserialize,
 * with read-only properties for the bandwidth, frame-loss, sequence, jitter, latency and verdict
 * values. Deserialize reads one fixed binary layout: a leading byte, then for each member a state
 * byte followed by its value. Each state byte goes into a name-keyed table, which GetMemberState
 * looks up, so a caller can see whether a value is valid before showing it. Until Deserialize has
 * run, every value is zero or false and the state table is null.
 */
using System;
using System.Collections;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    /// <summary>
    /// view model class for TrafficStreamControllerOverviewStatistics
    /// </summary>
    public class TrafficStreamControllerOverviewStatisticsData
    {
        #region fields

        /// <summary>
        /// Set from the streamId argument at the start of Deserialize, then set again from the byte
        /// read for the "StreamId" member, so after a call it holds the value read from the reader.
        /// </summary>
        private uint m_streamId;

        #region CurrentBandwidth fields

        private double m_currentBandwidth;

        #endregion

        #region AverageBandwidth fields

        private double m_averageBandwidth;
        /// <summary>
        /// Verdict flags such as this one are read as single booleans, separate from the numeric
        /// result they judge, and each has its own entry in the state table.
        /// </summary>
        private bool m_averageBandwidthVerdict;

        #endregion

        #region FrameLossResults fields

        private long m_frameLossCount;
        private double m_frameLossPercentage;
        private bool m_frameLossPercentageVerdict;

        #endregion

        #region OutOfSequenceCount fields

        private long m_outOfSequenceCount;

        #endregion

        #region JitterResults fields

        private bool m_currentJitterValidity;
        private double m_currentJitter;
        private double m_maximumJitter;
        private bool m_maximumJitterVerdict;

        #endregion

        #region LatencyResults fields

        private bool m_currentLatencyValidity;
        private double m_currentLatency;
        private double m_maximumLatency;
        private bool m_maximumLatencyVerdict;

        #endregion

        #region StatisticResults fields

        private bool m_streamActivityStatus;
        private bool m_streamVerdict;

        #endregion

        #region member state list for all the field members

        /// <summary>
        /// Maps each member name, such as "AverageBandwidth", to the boxed EObjectState read for
        /// it. It is null until the first Deserialize and is replaced by a new table on each call,
        /// so no states from an earlier read remain.
        /// </summary>
        private Hashtable m_membersStateList;

        #endregion

        #endregion

        #region constructor
        /// <summary>
        /// Does nothing, so the object stays empty until Deserialize fills it; GetMemberState must
        /// not be called before then.
        /// </summary>
        public TrafficStreamControllerOverviewStatisticsData()
        {
        
        }
        #endregion

        #region public properties

        #region StreamId

        /// <summary>
        /// Gets the Id of the current stream.
        /// </summary>
        public uint StreamId
        {
            get
            {
                return m_streamId;
            }
        }
        #endregion

        #region CurrentBandwidth

        /// <summary>
        /// Gets the current bandwidth.
        /// </summary>
        public double CurrentBandwidth
        {
            get
            {
                return m_currentBandwidth;
            }
        }

        #endregion

        #region AverageBandwidth

        /// <summary>
        /// Gets the average bandwidth.
        /// </summary>
        public double AverageBandwidth
        {
            get
            {
                return m_averageBandwidth;
            }
        }

        /// <summary>
        /// Gets the average bandwidth verdict.
        /// </summary>
        public bool AverageBandwidthVerdict
        {
            get
            {
                return m_averageBandwidthVerdict;
            }
        }
        #endregion

        #region FrameLossCount

        /// <summary>
        /// Gets the frame loss count, the number of frames not received since the test start.
        /// </summary>
        public long FrameLossCount
        {
            get
            {
                return m_frameLossCount;
            }
        }
        #endregion

        #region FrameLossPercentage

        /// <summary>
        /// Gets in percent the frame loss since the test start.
        /// </summary>
        public double FrameLossPercentage
        {
            get
            {
                return m_frameLossPercentage;
            }
        }

        /// <summary>
        /// Gets the frame loss percentage verdict.
        /// </summary>
        public bool FrameLossPercentageVerdict
        {
            get
            {
                return m_frameLossPercentageVerdict;
            }
        }
        #endregion

        #region OutOfSequenceCount

        /// <summary>
        /// Gets the number of out of sequence frames.
        /// </summary>
        public long OutOfSequenceCount
        {
            get
            {
                return m_outOfSequenceCount;
            }
        }

        #endregion

        #region CurrentJitter
        
        /// <summary>
        /// Gets the validity of the current packet jitter result.
        /// </summary>
        public bool CurrentJitterValidity
        {
            get
            {
                return m_currentJitterValidity;
            }
        }

        /// <summary>
        /// Gets the current packet jitter.
        /// </summary>
        public double CurrentJitter
        {
            get
            {
                return m_currentJitter;
            }
        }

        #endregion

        #region MaximumJitter

        /// <summary>
        /// Gets the maximum packet jitter.
        /// </summary>
        public double MaximumJitter
        {
            get
            {
                return m_maximumJitter;
            }
        }

        /// <summary>
        /// Gets the packet jitter verdict.
        /// </summary>
        public bool MaximumJitterVerdict
        {
            get
            {
                return m_maximumJitterVerdict;
            }
        }
   
        #endregion

        #region CurrentLatency

        /// <summary>
        /// Gets the validity of the current packet latency result.
        /// </summary>
        public bool CurrentLatencyValidity
        {
            get
            {
                return m_currentLatencyValidity;
            }
        }

        /// <summary>
        /// Gets the current packet latency.
        /// </summary>
        public double CurrentLatency
        {
            get
            {
                return m_currentLatency;
            }
        }
        #endregion

        #region MaximumLatency

        /// <summary>
        /// Gets the maximum packet latency.
        /// </summary>
        public double MaximumLatency
        {
            get
            {
                return m_maximumLatency;
            }
        }

        /// <summary>
        /// Gets the curent value of the maximum latency verdict
        /// </summary>
        public bool MaximumLatencyVerdict
        {
            get
            {
                return m_maximumLatencyVerdict;
            }
        }
        #endregion

        #region StreamActivityStatus

        /// <summary>
        /// Gets a value indicating if the stream is currently active.
        /// </summary>
        public bool StreamActivityStatus
        {
            get
            {
                return m_streamActivityStatus;
            }
        }


        #endregion

        #region StreamVerdict

        /// <summary>
        /// Gets the overall stream verdict. Value is either failed or passed.
        /// </summary>
        public bool StreamVerdict
        {
            get
            {
                return m_streamVerdict;
            }
        }

        #endregion
        #endregion

        #region public methods

        #region Deserialize data

        /// <summary>
        /// Deserializes the supplied reader
        /// </summary>
        /// <param name="objDelReader">Reader</param>
        /// <param name="streamId">stream id</param>
        public void Deserialize(IObjectDeliveryReader objDelReader,uint streamId)
        {
            // Assigned first so the object carries the caller's id even if a later read throws
            // partway through.
            m_streamId = streamId;
            // The leading byte is read only to move past it; its value is not kept.
            objDelReader.ReadByte();
            // A new table on every call keeps Hashtable.Add from throwing on the second
            // Deserialize, because each key is added only once per table.
            m_membersStateList = new Hashtable();
            // Each member takes two reads, a state byte and then the value, and the order of the
            // reads must match the sender's layout exactly. For example, moving the
            // CurrentBandwidth pair above AverageBandwidth would read the first double into the
            // wrong field and shift every read after it.
            m_membersStateList.Add("AverageBandwidth", (EObjectState)(objDelReader.ReadByte()));
            m_averageBandwidth = objDelReader.ReadDouble();
            m_membersStateList.Add("AverageBandwidthVerdict", (EObjectState)(objDelReader.ReadByte()));
            m_averageBandwidthVerdict = objDelReader.ReadBool();
            m_membersStateList.Add("CurrentBandwidth", (EObjectState)(objDelReader.ReadByte()));
            m_currentBandwidth = objDelReader.ReadDouble();
            m_membersStateList.Add("CurrentJitter", (EObjectState)(objDelReader.ReadByte()));
            m_currentJitter = objDelReader.ReadDouble();
            m_membersStateList.Add("CurrentJitterValidity", (EObjectState)(objDelReader.ReadByte()));
            m_currentJitterValidity = objDelReader.ReadBool();
            m_membersStateList.Add("CurrentLatency", (EObjectState)(objDelReader.ReadByte()));
            m_currentLatency = objDelReader.ReadDouble();
            m_membersStateList.Add("CurrentLatencyValidity", (EObjectState)(objDelReader.ReadByte()));
            m_currentLatencyValidity = objDelReader.ReadBool();
            m_membersStateList.Add("FrameLossCount", (EObjectState)(objDelReader.ReadByte()));
            // Counts are read as 64-bit integers, while bandwidth, percentage, jitter and latency
            // values are read as doubles.
            m_frameLossCount = objDelReader.ReadInt64();
            m_membersStateList.Add("FrameLossPercentage", (EObjectState)(objDelReader.ReadByte()));
            m_frameLossPercentage = objDelReader.ReadDouble();
            m_membersStateList.Add("FrameLossPercentageVerdict", (EObjectState)(objDelReader.ReadByte()));
            m_frameLossPercentageVerdict = objDelReader.ReadBool();
            m_membersStateList.Add("MaximumJitter", (EObjectState)(objDelReader.ReadByte()));
            m_maximumJitter = objDelReader.ReadDouble();
            m_membersStateList.Add("MaximumJitterVerdict", (EObjectState)(objDelReader.ReadByte()));
            m_maximumJitterVerdict = objDelReader.ReadBool();
            m_membersStateList.Add("MaximumLatency", (EObjectState)(objDelReader.ReadByte()));
            m_maximumLatency = objDelReader.ReadDouble();
            m_membersStateList.Add("MaximumLatencyVerdict", (EObjectState)(objDelReader.ReadByte()));
            m_maximumLatencyVerdict = objDelReader.ReadBool();
            m_membersStateList.Add("OutOfSequenceCount", (EObjectState)(objDelReader.ReadByte()));
            m_outOfSequenceCount = objDelReader.ReadInt64();
            m_membersStateList.Add("StreamActivityStatus", (EObjectState)(objDelReader.ReadByte()));
            m_streamActivityStatus = objDelReader.ReadBool();
            m_membersStateList.Add("StreamId", (EObjectState)(objDelReader.ReadByte()));
            // Here the stream id is read as one byte, which limits it to 0 to 255 even though the
            // field is a uint.
            m_streamId = objDelReader.ReadByte();
            m_membersStateList.Add("StreamVerdict", (EObjectState)(objDelReader.ReadByte()));
            m_streamVerdict = objDelReader.ReadBool();
            // The four summary and validity members that follow record their state but discard
            // their values. Their value reads must stay so the reader ends up past the whole
            // block.
            m_membersStateList.Add("SummaryAlarm", (EObjectState)(objDelReader.ReadByte()));
            objDelReader.ReadByte();
            m_membersStateList.Add("SummaryAlarmHistory", (EObjectState)(objDelReader.ReadByte()));
            objDelReader.ReadByte();
            m_membersStateList.Add("SummaryAlarmMasked", (EObjectState)(objDelReader.ReadByte()));
            objDelReader.ReadBool();
            m_membersStateList.Add("ValidityFlag", (EObjectState)(objDelReader.ReadByte()));
            objDelReader.ReadByte();  
        }
        #endregion

        #region Get Member State

        /// <summary>
        /// Gets the state of a member
        /// </summary>
        /// <param name="memberId">member id</param>
        /// <returns>Object state</returns>
        public EObjectState GetMemberState(string memberId)
        {
            // The state is stored boxed, so a name that was never added returns null from the
            // Hashtable, and unboxing null to EObjectState throws NullReferenceException. Calling
            // this before Deserialize also throws, because the table is still null.
            EObjectState state = (EObjectState)m_membersStateList[memberId];
            return state;
        }
        #endregion  

        #endregion

    }
}
