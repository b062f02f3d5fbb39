/*
 * Holds expert-mode verdicts as database-backed byte values: one global verdict plus one verdict
 * per Criteria. The object also inherits whatever DbBaseStatistic carries. The constructor creates
 * both members empty, so the getters never hand out null.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
	[Serializable]
	public class DbExpertModeStatistic : DbBaseStatistic, IDbExpertModeStatistic, IDbBaseStatistic, IDbObject
	{
		private DbData<byte> m_globalVerdict;
		/// <summary>
		/// Keyed by Criteria like the injection status map, but it stores byte verdicts instead of
		/// bool flags.
		/// </summary>
		private DictionaryDbData<Criteria, byte> m_baseCriteriaVerdictMap;

		public DbExpertModeStatistic()
		{
			this.m_globalVerdict = new DbData<byte>();
			this.m_baseCriteriaVerdictMap = new DictionaryDbData<Criteria, byte>();
		}

		public DbData<byte> GlobalVerdict 
		{
			get { return this.m_globalVerdict; }
		}

		public Dictionary<Criteria, DbData<byte>> BaseCriteriaVerdictMap
		{
			get { return this.m_baseCriteriaVerdictMap; }
		}

        IDbData<byte> IDbExpertModeStatistic.GlobalVerdict
        {
            get { return this.m_globalVerdict; }
        }

        /// <summary>
        /// The map is exposed through AsReadOnly(), while the single verdict below is returned as
        /// the field itself.
        /// </summary>
        IDictionary<Criteria, IDbData<byte>> IDbExpertModeStatistic.BaseCriteriaVerdictMap
        {
            get { return this.m_baseCriteriaVerdictMap.AsReadOnly(); }
        }
    }
}
