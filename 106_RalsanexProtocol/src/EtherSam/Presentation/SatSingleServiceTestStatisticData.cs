/*
 * Decodes one record of per-service test statistics from an IObjectDeliveryReader and exposes it
 * read-only: throughput, frame loss, jitter and latency values, each paired with a boolean
 * verdict, plus an SLA verdict, a service number and a step. Deserialize is the only code that
 * sets the fields. For each member it reads a state byte and then a value, in a fixed order, and
 * keeps the states in a table keyed by member name. The public constants give callers those key
 * names for GetMemberState. Properties and GetMemberState are only meaningful after Deserialize
 * has run.
 */
using System.Collections;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public class SatSingleServiceTestStatisticData
    {

        // The member names under which Deserialize keeps each state (the keys of GetMemberState).
        public const string SatSingleServiceTestStatisticDataFrameLossPercentageMember = "FrameLossPercentage";
        /// <summary>
        /// Only these members have constants here. Other stored keys, such as "AverageThroughput",
        /// "Service", "Step" and "ValidityFlag", must be given as literals that exactly match the
        /// strings in Deserialize.
        /// </summary>
        public const string SatSingleServiceTestStatisticDataFrameLossPercentageVerdictMember = "FrameLossPercentageVerdict";
        public const string SatSingleServiceTestStatisticDataMaximumJitterMember = "MaximumJitter";
        public const string SatSingleServiceTestStatisticDataMaximumJitterVerdictMember = "MaximumJitterVerdict";
        public const string SatSingleServiceTestStatisticDataMaximumLatencyMember = "MaximumLatency";
        public const string SatSingleServiceTestStatisticDataMaximumLatencyVerdictMember = "MaximumLatencyVerdict";
        public const string SatSingleServiceTestStatisticDataMaximumThroughputMember = "MaximumThroughput";
        public const string SatSingleServiceTestStatisticDataMaximumThroughputVerdictMember = "MaximumThroughputVerdict";
        public const string SatSingleServiceTestStatisticDataSlaVerdictMember = "SlaVerdict";

        #region attributes
        /// <summary>
        /// Each value and verdict field is written only by Deserialize and holds 0 or false until
        /// then.
        /// </summary>
        private double m_frameLossPercentage;
        private bool m_frameLossPercentageVerdict;
        private double m_maximumJitter;
        private bool m_maximumJitterVerdict;
        private double m_maximumLatency;
        private bool m_maximumLatencyVerdict;
        private double m_averageThroughput;
        private bool m_averageThroughputVerdict;
        private double m_maximumThroughput;
        private bool m_maximumThroughputVerdict;
        private int m_service;
        private bool m_slaVerdict;
        private int m_step;
        /// <summary>
        /// Maps each member name to its EObjectState. A new table replaces it on every Deserialize
        /// call, and it stays null until the first call.
        /// </summary>
        private System.Collections.Hashtable m_membersStateList;
        #endregion attributes
        #region constructors
        /// <summary>
        /// Creates an empty object; Deserialize must run before its values or states mean anything.
        /// </summary>
        public SatSingleServiceTestStatisticData()
        {
        }
        #endregion constructors
        #region public properties
        /// <summary>
        /// Returns the last deserialized value whatever its member state is; the state has to be
        /// checked separately through GetMemberState.
        /// </summary>
        public double FrameLossPercentage
        {
            get
            {
                return m_frameLossPercentage;
            }
        }
        public bool FrameLossPercentageVerdict
        {
            get
            {
                return m_frameLossPercentageVerdict;
            }
        }
        public double MaximumJitter
        {
            get
            {
                return m_maximumJitter;
            }
        }
        public bool MaximumJitterVerdict
        {
            get
            {
                return m_maximumJitterVerdict;
            }
        }
        public double MaximumLatency
        {
            get
            {
                return m_maximumLatency;
            }
        }
        public bool MaximumLatencyVerdict
        {
            get
            {
                return m_maximumLatencyVerdict;
            }
        }
        public double AverageThroughput
        {
            get
            {
                return m_averageThroughput;
            }
        }
        public bool AverageThroughputVerdict
        {
            get
            {
                return m_averageThroughputVerdict;
            }
        }
        public double MaximumThroughput
        {
            get
            {
                return m_maximumThroughput;
            }
        }
        public bool MaximumThroughputVerdict
        {
            get
            {
                return m_maximumThroughputVerdict;
            }
        }
        public int Service
        {
            get
            {
                return m_service;
            }
        }
        public bool SlaVerdict
        {
            get
            {
                return m_slaVerdict;
            }
        }
        public int Step
        {
            get
            {
                return m_step;
            }
        }
        #endregion public properties
        #region public methods

        /// <summary>
        /// Reads the record in a single sequential pass. The position of each value depends on the
        /// number and width of the reads before it, so moving, adding or removing any read shifts
        /// every later field. Hashtable.Add cannot hit a duplicate, because each name is added once
        /// to a fresh table.
        /// </summary>
        public void Deserialize(IObjectDeliveryReader objDelReader)
        {
            // A leading byte comes before the first member and is read and dropped.
            objDelReader.ReadByte();
            m_membersStateList = new System.Collections.Hashtable();
            // Each member is a state byte, cast to EObjectState and stored under the member's
            // name, followed by its value. The members come alphabetically from AverageThroughput
            // to Step, not in field-declaration order.
            m_membersStateList.Add("AverageThroughput", (EObjectState)objDelReader.ReadByte());
            m_averageThroughput = (double)objDelReader.ReadDouble();
            m_membersStateList.Add("AverageThroughputVerdict", (EObjectState)objDelReader.ReadByte());
            m_averageThroughputVerdict = (bool)objDelReader.ReadBool();
            m_membersStateList.Add("FrameLossPercentage", (EObjectState)objDelReader.ReadByte());
            m_frameLossPercentage = (double)objDelReader.ReadDouble();
            m_membersStateList.Add("FrameLossPercentageVerdict", (EObjectState)objDelReader.ReadByte());
            m_frameLossPercentageVerdict = (bool)objDelReader.ReadBool();
            m_membersStateList.Add("MaximumJitter", (EObjectState)objDelReader.ReadByte());
            m_maximumJitter = (double)objDelReader.ReadDouble();
            m_membersStateList.Add("MaximumJitterVerdict", (EObjectState)objDelReader.ReadByte());
            m_maximumJitterVerdict = (bool)objDelReader.ReadBool();
            m_membersStateList.Add("MaximumLatency", (EObjectState)objDelReader.ReadByte());
            m_maximumLatency = (double)objDelReader.ReadDouble();
            m_membersStateList.Add("MaximumLatencyVerdict", (EObjectState)objDelReader.ReadByte());
            m_maximumLatencyVerdict = (bool)objDelReader.ReadBool();
            m_membersStateList.Add("MaximumThroughput", (EObjectState)objDelReader.ReadByte());
            m_maximumThroughput = (double)objDelReader.ReadDouble();
            m_membersStateList.Add("MaximumThroughputVerdict", (EObjectState)objDelReader.ReadByte());
            m_maximumThroughputVerdict = (bool)objDelReader.ReadBool();
            m_membersStateList.Add("Service", (EObjectState)objDelReader.ReadByte());
            // Service and Step are read as 32-bit integers. The other kept values are doubles or
            // booleans.
            m_service = (int)objDelReader.ReadInt32();
            m_membersStateList.Add("SlaVerdict", (EObjectState)objDelReader.ReadByte());
            m_slaVerdict = (bool)objDelReader.ReadBool();
            m_membersStateList.Add("Step", (EObjectState)objDelReader.ReadByte());
            m_step = (int)objDelReader.ReadInt32();
            // The three summary alarm values are read only to advance the reader; their states are
            // stored, but the values are not kept.
            m_membersStateList.Add("SummaryAlarm", (EObjectState)objDelReader.ReadByte());
            objDelReader.ReadBool();
            m_membersStateList.Add("SummaryAlarmHistory", (EObjectState)objDelReader.ReadByte());
            objDelReader.ReadBool();
            m_membersStateList.Add("SummaryAlarmMasked", (EObjectState)objDelReader.ReadByte());
            objDelReader.ReadBool();
            // ValidityFlag closes the record: its state is stored and its value byte is dropped,
            // giving 17 stored states in all.
            m_membersStateList.Add("ValidityFlag", (EObjectState)objDelReader.ReadByte());
            objDelReader.ReadByte();
        }

        /// <summary>
        /// For example, GetMemberState(SatSingleServiceTestStatisticDataMaximumJitterMember)
        /// returns the state byte read just before the MaximumJitter double. Key matching is exact
        /// and case-sensitive.
        /// </summary>
        public EObjectState GetMemberState(string memberId)
        {
            // A key that is not in the table gives null from the Hashtable, and unboxing null to
            // EObjectState throws a NullReferenceException. The same exception occurs if this is
            // called before Deserialize, while the table is null.
            return (EObjectState)m_membersStateList[memberId];
        }
        #endregion public methods
    }



}
