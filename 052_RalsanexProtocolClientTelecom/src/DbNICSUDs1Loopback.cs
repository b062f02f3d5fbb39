/*
 * Holds the DS1 loopback settings and status as a DbObject made of eight field containers: four
 * DbDataValidList fields and four DbData fields. The constructor creates each container once, and
 * no member replaces it afterwards. The public properties and the explicit IDbNICSUDs1Loopback
 * members return the same instances. The binary and text formatters in this document fill and read
 * those containers in place through the public properties.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// No property has a setter, so callers change values inside the containers and never swap a
    /// container for another.
    /// </summary>
    [Serializable]
    public class DbNICSUDs1Loopback : DbObject, IDbNICSUDs1Loopback
    {
        #region member variables

        /// <summary>
        /// Mode, type, active flag and loopcode id use DbDataValidList. The two code strings and
        /// the two status flags use plain DbData.
        /// </summary>
        DbDataValidList<Ds1LoopbackMode> m_ds1LoopbackMode;
        DbDataValidList<Ds1LoopbackType> m_ds1LoopbackType;
        DbDataValidList<bool> m_loopbackActive;
        DbDataValidList<LoopcodeId> m_ds1LoopcodeId;
        DbData<string> m_ds1DownCode;
        DbData<string> m_ds1UpCode;
        DbData<bool> m_loopbackActiveStatus;
        DbData<bool> m_loopcodeReceivedStatus;
        #endregion member variables

        /// <summary>
        /// Every container is created here, so no property returns null. Deserialization writes
        /// into these existing objects rather than assigning new ones.
        /// </summary>
        public DbNICSUDs1Loopback()
        {
            m_ds1LoopbackMode = new DbDataValidList<Ds1LoopbackMode>();
            m_ds1LoopbackType = new DbDataValidList<Ds1LoopbackType>();
            m_loopbackActive = new DbDataValidList<bool>();
            m_ds1LoopcodeId = new DbDataValidList<LoopcodeId>();
            m_ds1DownCode = new DbData<string>();
            m_ds1UpCode = new DbData<string>();
            m_loopbackActiveStatus = new DbData<bool>();
            m_loopcodeReceivedStatus = new DbData<bool>();
            
        }
        public DbDataValidList<Ds1LoopbackMode> Ds1LoopbackMode
        {
            get { return m_ds1LoopbackMode; }
        }
        public DbDataValidList<Ds1LoopbackType> Ds1LoopbackType
        {
            get { return m_ds1LoopbackType; }
        }
        public DbDataValidList<bool> LoopbackActive
        {
            get { return m_loopbackActive; }
        }
        public DbDataValidList<LoopcodeId> Ds1LoopcodeId
        {
            get { return m_ds1LoopcodeId; }
        }
        public DbData<string> Ds1DownCode
        {
            get { return m_ds1DownCode; }
        }
        public DbData<string> Ds1UpCode
        {
            get { return m_ds1UpCode; }
        }
        public DbData<bool> LoopbackActiveStatus
        {
            get { return m_loopbackActiveStatus; }
        }
        public DbData<bool> LoopcodeReceivedStatus
        {
            get { return m_loopcodeReceivedStatus; }
        }
        

        #region IDbNICSUDs1Loopback members

        /// <summary>
        /// These explicit members expose the interface view of the same fields. A change made
        /// through either view is seen through the other.
        /// </summary>
        IDbDataValidList<Ds1LoopbackMode> IDbNICSUDs1Loopback.Ds1LoopbackMode
        {
            get { return m_ds1LoopbackMode; }
        }

        IDbDataValidList<Ds1LoopbackType> IDbNICSUDs1Loopback.Ds1LoopbackType
        {
            get { return m_ds1LoopbackType; }
        }

        IDbDataValidList<bool> IDbNICSUDs1Loopback.LoopbackActive
        {
            get { return m_loopbackActive; }
        }

        IDbDataValidList<LoopcodeId> IDbNICSUDs1Loopback.Ds1LoopcodeId
        {
            get { return m_ds1LoopcodeId; }
        }

        IDbData<string> IDbNICSUDs1Loopback.Ds1DownCode
        {
            get { return m_ds1DownCode; }
        }

        IDbData<string> IDbNICSUDs1Loopback.Ds1UpCode
        {
            get { return m_ds1UpCode; }
        }

        IDbData<bool> IDbNICSUDs1Loopback.LoopbackActiveStatus
        {
            get { return m_loopbackActiveStatus; }
        }

        IDbData<bool> IDbNICSUDs1Loopback.LoopcodeReceivedStatus
        {
            get { return m_loopcodeReceivedStatus; }
        }

        #endregion
    }
}
