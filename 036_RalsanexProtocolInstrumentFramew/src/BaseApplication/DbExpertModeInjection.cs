/*
 * Stores the expert-mode injection settings as database-backed values: one analyzer-wide flag and
 * a map of flags keyed by Criteria. The constructor creates both empty, so neither getter returns
 * null.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
	[Serializable]
	public class DbExpertModeInjection : DbObject, IDbExpertModeInjection, IDbObject
	{
		private DbData<bool> m_analyzerStatus;
		private DictionaryDbData<Criteria, bool> m_baseCriteriaStatusMap;

		public DbExpertModeInjection()
		{
			this.m_analyzerStatus = new DbData<bool>();
			this.m_baseCriteriaStatusMap = new DictionaryDbData<Criteria, bool>();
		}

		public DbData<bool> AnalyzerStatus
		{
			get { return this.m_analyzerStatus; }
		}

		public Dictionary<Criteria, DbData<bool>> BaseCriteriaStatusMap
		{
			get { return this.m_baseCriteriaStatusMap; }
		}

		IDbData<bool> IDbExpertModeInjection.AnalyzerStatus
		{
			get { return this.m_analyzerStatus; }
		}

		/// <summary>
		/// The concrete property returns the map field itself. This interface view instead goes
		/// through AsReadOnly(), so callers through IDbExpertModeInjection get a different object
		/// from the field.
		/// </summary>
		IDictionary<Criteria, IDbData<bool>> IDbExpertModeInjection.BaseCriteriaStatusMap
		{
			get { return this.m_baseCriteriaStatusMap.AsReadOnly(); }
		}
	}
}
