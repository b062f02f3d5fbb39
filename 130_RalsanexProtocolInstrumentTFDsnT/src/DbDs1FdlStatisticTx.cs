/*
 * Holds one counter container, named for Prm, as a framework data holder. Unlike
 * DbDs1FdlStatisticRx, it derives from DbObject rather than DbBaseStatistic.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{   
    using System;

    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
    
    [Serializable]
    public class DbDs1FdlStatisticTx: DbObject, IDbDs1FdlStatisticTx
    {
        /// <summary>
        /// One field backs both PrmCounter views: DbData&lt;CounterContainer&gt; for concrete
        /// callers and IDbData&lt;ICounterContainer&gt; through the interface.
        /// </summary>
        private DbDataContainer<CounterContainer, ICounterContainer> m_prmCounter;

        public DbDs1FdlStatisticTx ()
        {
            // Created here so that both getters return the same non-null container for the
            // object's life.
            m_prmCounter = new DbDataContainer<CounterContainer, ICounterContainer> ();
        }

        #region IDbDs1FdlStatisticTx Members

        public DbData<CounterContainer> PrmCounter
        {
            get
            {
                return m_prmCounter;
            }
        }

        #endregion


        #region IDbDs1FdlStatisticTx Members

        IDbData<ICounterContainer> IDbDs1FdlStatisticTx.PrmCounter
        {
            get
            {
                return m_prmCounter;
            }
        }

        #endregion
    }
}
