/*
 * Holds the serializable record of which director, scenario manager and scenario are currently
 * activated, plus two flags for whether a scenario or director change is in progress. Every value
 * sits in its own DbData cell, created once in the constructor and never reassigned. Each cell is
 * exposed twice, as the concrete DbData through public properties and as IDbData through explicit
 * IDbActiveUnitMonitor members. Both views return the same instance.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
	[System.Serializable]
	public class DbActiveUnitMonitor : DbObject, IDbActiveUnitMonitor
	{
		private DbData<OrganizationID> m_currentlyActivatedDirector;
		private DbData<OrganizationID> m_currentlyActivatedScenarioManager;
		private DbData<OrganizationID> m_currentlyActivatedScenario;
		private DbData<bool> m_isScenarioChanging;
		private DbData<bool> m_isDirectorChanging;

		/// <summary>
		/// All five cells are created here so neither property view ever returns null. Their
		/// starting contents depend on DbData's own default constructor.
		/// </summary>
		public DbActiveUnitMonitor()
		{
			m_currentlyActivatedDirector = new DbData<OrganizationID>();
			m_currentlyActivatedScenarioManager = new DbData<OrganizationID>();
			m_currentlyActivatedScenario = new DbData<OrganizationID>();
			m_isScenarioChanging = new DbData<bool>();
			m_isDirectorChanging = new DbData<bool>();
		}

		public DbData<OrganizationID> CurrentlyActivatedDirector
		{
			get { return m_currentlyActivatedDirector; }
		}

		public DbData<OrganizationID> CurrentlyActivatedScenarioManager
		{
			get { return m_currentlyActivatedScenarioManager; }
		}

		public DbData<OrganizationID> CurrentlyActivatedScenario
		{
			get { return m_currentlyActivatedScenario; }
		}

		public DbData<bool> IsScenarioChanging
		{
			get { return m_isScenarioChanging; }
		}

		public DbData<bool> IsDirectorChanging
		{
			get { return m_isDirectorChanging; }
		}

		#region IDbActiveUnitMonitor Members

		/// <summary>
		/// Explicit interface members return the same field as the matching public property, so a
		/// write through either view is seen by the other.
		/// </summary>
		IDbData<OrganizationID> IDbActiveUnitMonitor.CurrentlyActivatedDirector
		{
			get { return m_currentlyActivatedDirector; }
		}

		IDbData<OrganizationID> IDbActiveUnitMonitor.CurrentlyActivatedScenarioManager
		{
			get { return m_currentlyActivatedScenarioManager; }
		}

		IDbData<OrganizationID> IDbActiveUnitMonitor.CurrentlyActivatedScenario
		{
			get { return m_currentlyActivatedScenario; }
		}

		IDbData<bool> IDbActiveUnitMonitor.IsScenarioChanging
		{
			get { return m_isScenarioChanging; }
		}

		IDbData<bool> IDbActiveUnitMonitor.IsDirectorChanging
		{
			get { return m_isDirectorChanging; }
		}

		#endregion
	}
}
