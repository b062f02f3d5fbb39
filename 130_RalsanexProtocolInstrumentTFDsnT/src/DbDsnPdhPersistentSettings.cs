/*
 * Holds DSN PDH settings: a background traffic choice in a DbDataValidList and loop codes in a
 * dictionary container keyed by LoopcodeIdPersistent. Both cells are built in the constructor and
 * never reassigned, and each is returned as the same object through the public properties and
 * through IDbDsnPdhPersistentSettings.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Setup type for DSN PDH tests
    /// </summary>
    [Serializable]
    public class DbDsnPdhPersistentSettings : DbObject, IDbDsnPdhPersistentSettings
    {
        private readonly DbDataValidList<DsnPdhBackgroundTraffic> m_dsnPdhBackgroundTraffic;
        private readonly DbDataDictionaryContainer<LoopcodeIdPersistent,LoopCodeContainer,ILoopCodeContainer> m_loopcodes;

        /// <summary>
        /// Creates a new <see cref="DbDsnPdhPersistentSettings" /> instance.
        /// </summary>
        public DbDsnPdhPersistentSettings()
        {
            m_dsnPdhBackgroundTraffic = new DbDataValidList<DsnPdhBackgroundTraffic>();
            // One DbDataDictionaryContainer object serves two views. The public Loopcodes property
            // returns it as a DbData of Dictionary with concrete LoopCodeContainer values. The
            // interface member returns it unchanged as an IDbData of IDictionary with
            // ILoopCodeContainer values, so interface callers get the same object, not a read-only
            // wrapper.
            m_loopcodes = new DbDataDictionaryContainer<LoopcodeIdPersistent,LoopCodeContainer,ILoopCodeContainer>();
        }


        public DbDataValidList<DsnPdhBackgroundTraffic> DsnPdhBackgroundTraffic
        {
            get
            {
                return m_dsnPdhBackgroundTraffic;
            }
        }

        public DbData<Dictionary<LoopcodeIdPersistent,LoopCodeContainer>> Loopcodes
        {
            get
            {
                return m_loopcodes;
            }
        }

        #region IDbDsnPdhPersistentSettings Members

        IDbDataValidList<DsnPdhBackgroundTraffic> IDbDsnPdhPersistentSettings.DsnPdhBackgroundTraffic
        {
            get
            {
                return m_dsnPdhBackgroundTraffic;
            }
        }

        IDbData<IDictionary<LoopcodeIdPersistent,ILoopCodeContainer>> IDbDsnPdhPersistentSettings.Loopcodes
        {
            get
            {
                return m_loopcodes;
            }
        }

        #endregion
    }
}
