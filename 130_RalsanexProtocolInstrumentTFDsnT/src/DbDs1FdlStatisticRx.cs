/*
 * Collects Fdl statistics as framework data holders. They are two dictionaries of counter and Prm
 * containers keyed by Ds1FdlCounterType and Ds1Prm, the Prm circuit, last and previous values for
 * three kinds of Ds1Bom, and five activity flags. The constructor allocates every holder, and each
 * is exposed both as its concrete type and through IDbDs1FdlStatisticRx. Plain holders reach both
 * views as the same instance. The two dictionaries reach interface callers only after passing
 * through AsReadOnly. The class derives from DbBaseStatistic rather than DbObject, unlike the
 * configuration and injection types.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{   
    using System;
    using System.Collections.Generic;

    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
    
    [Serializable]
    public class DbDs1FdlStatisticRx: DbBaseStatistic, IDbDs1FdlStatisticRx
    {
        /// <summary>
        /// Keyed by counter type. The container serves both as a Dictionary of
        /// DbData&lt;CounterContainer&gt; and, through AsReadOnly, as a dictionary of
        /// ICounterContainer views. This class adds no keys itself, so which counters exist depends
        /// on the code that fills it.
        /// </summary>
        private DictionaryDbDataContainer<Ds1FdlCounterType, CounterContainer, ICounterContainer> m_counters;
        /// <summary>
        /// Same arrangement as the counters, keyed by Ds1Prm with PrmContainer values.
        /// </summary>
        private DictionaryDbDataContainer<Ds1Prm, PrmContainer, IPrmContainer> m_prms;
        private DbData<Ds1PrmCircuit> m_prmCircuit;
        /// <summary>
        /// Each Ds1Bom kind keeps two separate holders, last and previous. Nothing in this class
        /// copies one into the other, so keeping the previous value current is left to the code
        /// that writes them.
        /// </summary>
        private DbData<Ds1Bom> m_lastPriorityBom;
        private DbData<Ds1Bom> m_previousPriorityBom;
        private DbData<Ds1Bom> m_lastCommandResponseBom;
        private DbData<Ds1Bom> m_previousCommandResponseBom;
        private DbData<Ds1Bom> m_lastUnassignedBom;
        private DbData<Ds1Bom> m_previousUnassignedBom;
        /// <summary>
        /// Five independent boolean flags, one per activity the names list. The class enforces no
        /// relation among them, so several can be true at the same time.
        /// </summary>
        private DbData<bool> m_idleActivityStatus;
        private DbData<bool> m_priorityBomActivityStatus;
        private DbData<bool> m_commandResponseBomActivityStatus;
        private DbData<bool> m_unassignedBomActivityStatus;
        private DbData<bool> m_prmActivityStatus;

        /// <summary>
        /// Allocates all fourteen holders, so every getter, concrete or interface, returns a
        /// non-null object from the start.
        /// </summary>
        public DbDs1FdlStatisticRx ()
        {
            m_counters = new DictionaryDbDataContainer<Ds1FdlCounterType, CounterContainer, ICounterContainer> ();
            m_prms = new DictionaryDbDataContainer<Ds1Prm, PrmContainer, IPrmContainer> ();
            m_prmCircuit = new DbData<Ds1PrmCircuit> ();
            m_lastPriorityBom = new DbData<Ds1Bom> ();
            m_previousPriorityBom = new DbData<Ds1Bom> ();
            m_lastCommandResponseBom = new DbData<Ds1Bom> ();
            m_previousCommandResponseBom = new DbData<Ds1Bom> ();
            m_lastUnassignedBom = new DbData<Ds1Bom> ();
            m_previousUnassignedBom = new DbData<Ds1Bom> ();   
            m_idleActivityStatus = new DbData<bool> ();
            m_priorityBomActivityStatus = new DbData<bool> ();
            m_commandResponseBomActivityStatus = new DbData<bool> ();
            m_unassignedBomActivityStatus = new DbData<bool> ();
            m_prmActivityStatus = new DbData<bool> ();
        }        

        #region IDbDs1FdlStatisticRx Members

        /// <summary>
        /// Hands out the field typed as a Dictionary, giving concrete callers the full Dictionary
        /// API. The interface view further down goes through AsReadOnly instead.
        /// </summary>
        public Dictionary<Ds1FdlCounterType, DbData<CounterContainer>> Counters
        {
            get
            {
                return m_counters;
            }
        }

        public Dictionary<Ds1Prm, DbData<PrmContainer>> Prms
        {
            get
            {
                return m_prms;
            }
        }

        /// <summary>
        /// Holds a single Ds1PrmCircuit value, unlike DbDs1FdlInjection, which picks its circuit
        /// from a valid list.
        /// </summary>
        public DbData<Ds1PrmCircuit> PrmCircuit
        {
            get
            {
                return m_prmCircuit;
            }
        }

        /// <summary>
        /// Written and read independently of PreviousPriorityBom; reading one never updates the
        /// other.
        /// </summary>
        public DbData<Ds1Bom> LastPriorityBom
        {
            get
            {
                return m_lastPriorityBom;
            }
        }

        public DbData<Ds1Bom> PreviousPriorityBom
        {
            get
            {
                return m_previousPriorityBom;
            }
        }

        public DbData<Ds1Bom> LastCommandResponseBom
        {
            get
            {
                return m_lastCommandResponseBom;
            }
        }

        public DbData<Ds1Bom> PreviousCommandResponseBom
        {
            get
            {
                return m_previousCommandResponseBom;
            }
        }

        public DbData<Ds1Bom> LastUnassignedBom
        {
            get
            {
                return m_lastUnassignedBom;
            }
        }

        public DbData<Ds1Bom> PreviousUnassignedBom
        {
            get
            {
                return m_previousUnassignedBom;
            }
        }

        /// <summary>
        /// The activity flags are plain booleans with no timing attached; how long each stays set
        /// is decided by whatever writes it.
        /// </summary>
        public DbData<bool> IdleActivityStatus
        {
            get
            {
                return m_idleActivityStatus;
            }
        }

        public DbData<bool> PriorityBomActivityStatus
        {
            get
            {
                return m_priorityBomActivityStatus;
            }
        }

        public DbData<bool> CommandResponseBomActivityStatus
        {
            get
            {
                return m_commandResponseBomActivityStatus;
            }
        }

        public DbData<bool> UnassignedBomActivityStatus
        {
            get
            {
                return m_unassignedBomActivityStatus;
            }
        }

        public DbData<bool> PrmActivityStatus
        {
            get
            {
                return m_prmActivityStatus;
            }
        }

        #endregion

        #region IDbDs1FdlStatisticRx Members

        /// <summary>
        /// Calls AsReadOnly on every read rather than caching its result. Its entries are typed
        /// IDbData&lt;ICounterContainer&gt;, so interface callers see only the interface type of
        /// each counter.
        /// </summary>
        IDictionary<Ds1FdlCounterType, IDbData<ICounterContainer>> IDbDs1FdlStatisticRx.Counters
        {
            get
            {
                return m_counters.AsReadOnly ();
            }
        }

        /// <summary>
        /// Works like Counters above, mapping each Ds1Prm to an IDbData&lt;IPrmContainer&gt;.
        /// </summary>
        IDictionary<Ds1Prm, IDbData<IPrmContainer>> IDbDs1FdlStatisticRx.Prms
        {
            get
            {
                return m_prms.AsReadOnly ();
            }
        }

        /// <summary>
        /// From here on, each member returns the same holder as its public counterpart, typed as
        /// IDbData, so values set through either view are shared.
        /// </summary>
        IDbData<Ds1PrmCircuit> IDbDs1FdlStatisticRx.PrmCircuit
        {
            get
            {
                return m_prmCircuit;
            }
        }

        IDbData<Ds1Bom> IDbDs1FdlStatisticRx.LastPriorityBom
        {
            get
            {
                return m_lastPriorityBom;
            }
        }

        IDbData<Ds1Bom> IDbDs1FdlStatisticRx.PreviousPriorityBom
        {
            get
            {
                return m_previousPriorityBom;
            }
        }

        IDbData<Ds1Bom> IDbDs1FdlStatisticRx.LastCommandResponseBom
        {
            get
            {
                return m_lastCommandResponseBom;
            }
        }

        IDbData<Ds1Bom> IDbDs1FdlStatisticRx.PreviousCommandResponseBom
        {
            get
            {
                return m_previousCommandResponseBom;
            }
        }

        IDbData<Ds1Bom> IDbDs1FdlStatisticRx.LastUnassignedBom
        {
            get
            {
                return m_lastUnassignedBom;
            }
        }

        IDbData<Ds1Bom> IDbDs1FdlStatisticRx.PreviousUnassignedBom
        {
            get
            {
                return m_previousUnassignedBom;
            }
        }

        IDbData<bool> IDbDs1FdlStatisticRx.IdleActivityStatus
        {
            get
            {
                return m_idleActivityStatus;
            }
        }

        IDbData<bool> IDbDs1FdlStatisticRx.PriorityBomActivityStatus
        {
            get
            {
                return m_priorityBomActivityStatus;
            }
        }

        IDbData<bool> IDbDs1FdlStatisticRx.CommandResponseBomActivityStatus
        {
            get
            {
                return m_commandResponseBomActivityStatus;
            }
        }

        IDbData<bool> IDbDs1FdlStatisticRx.UnassignedBomActivityStatus
        {
            get
            {
                return m_unassignedBomActivityStatus;
            }
        }

        IDbData<bool> IDbDs1FdlStatisticRx.PrmActivityStatus
        {
            get
            {
                return m_prmActivityStatus;
            }
        }

        #endregion
    }
}
