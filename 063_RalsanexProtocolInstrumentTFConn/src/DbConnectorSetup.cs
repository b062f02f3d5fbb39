/*
 * Gathers the connector setup, which is the chosen connector, the chosen lane configuration and
 * the chosen remote connector, plus a two-way map between connector types and lane configurations.
 * The selection items are DbDataValidList fields. The public properties and the IDbConnectorSetup
 * properties return the same object for each, so a change made through either view is seen by
 * both. The maps are handed to concrete-class callers directly and to interface users through
 * AsReadOnly.
 */
#define LOG_DATA_CHANGED_STATES

using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
	[Serializable]
	public class DbConnectorSetup :  
		DbObject,  IDbConnectorSetup
	{
		#region private data fields
		private DbDataValidList<ConnectorType> m_connectorSelection;
		private DbDataValidList<ConnectorLaneConfiguration> m_laneConfiguration;
		/// <summary>
		/// This map and m_connectorForLaneConfigs are separate objects. A
		/// connector-to-lane-configuration pair has to be entered in both for lookups in each
		/// direction to give matching answers.
		/// </summary>
		private DictionaryList<ConnectorType, ConnectorLaneConfiguration> m_laneConfigsForConnector;
		private DictionaryList<ConnectorLaneConfiguration, ConnectorType> m_connectorForLaneConfigs;
		private DbDataValidList<ConnectorType> m_remoteConnectorSelection;
		#endregion //private data fields

		#region constructor
		public DbConnectorSetup()
		{
			m_connectorSelection = new DbDataValidList<ConnectorType>();
			m_laneConfiguration = new DbDataValidList<ConnectorLaneConfiguration>();
			m_laneConfigsForConnector = new DictionaryList<ConnectorType, ConnectorLaneConfiguration>();
			m_connectorForLaneConfigs = new DictionaryList<ConnectorLaneConfiguration, ConnectorType>();
			m_remoteConnectorSelection = new DbDataValidList<ConnectorType>();
		}
		#endregion //constructor
		#region IDbDataItem as public properties
		public DbDataValidList<ConnectorType> ConnectorSelection
		{
			get { return m_connectorSelection; }
		}
		public DbDataValidList<ConnectorLaneConfiguration> LaneConfiguration
		{
			get { return m_laneConfiguration; }
		}
		#endregion //IDbDataItem as public properties

		#region Dictionary<*> Properties
		public Dictionary<ConnectorType, List<ConnectorLaneConfiguration>> LaneConfigsForConnector
		{
			get { return m_laneConfigsForConnector; }
		}

		public Dictionary<ConnectorLaneConfiguration, List<ConnectorType>> ConnectorForLaneConfigs
		{
			get { return m_connectorForLaneConfigs; }
		}

		/// <summary>
		/// This property sits in the dictionary region but is a selection list like
		/// ConnectorSelection. It is returned as the field itself, with no read-only wrapper.
		/// </summary>
		public DbDataValidList<ConnectorType> RemoteConnectorSelection
		{
			get { return m_remoteConnectorSelection; }
		}
		#endregion //Dictionary<*> Properties

		#region *Interface Implementations

		#region IDbConnectorSetup
		IDbDataValidList<ConnectorType> IDbConnectorSetup.ConnectorSelection
		{
			get { return m_connectorSelection; }
		}
		IDbDataValidList<ConnectorLaneConfiguration> IDbConnectorSetup.LaneConfiguration
		{
			get { return m_laneConfiguration; }
		}
		/// <summary>
		/// Interface users get the result of AsReadOnly instead of the map that the public
		/// LaneConfigsForConnector property returns.
		/// </summary>
		IDictionary<ConnectorType, IList<ConnectorLaneConfiguration>> IDbConnectorSetup.LaneConfigsForConnector
		{
			get { return m_laneConfigsForConnector.AsReadOnly(); }
		}
		IDictionary<ConnectorLaneConfiguration, IList<ConnectorType>> IDbConnectorSetup.ConnectorForLaneConfigs
		{
			get { return m_connectorForLaneConfigs.AsReadOnly(); }
		}
		IDbDataValidList<ConnectorType> IDbConnectorSetup.RemoteConnectorSelection
		{
			get { return m_remoteConnectorSelection; }
		}
		#endregion //IDbConnectorSetup

		#endregion //*Interface Implementations
	}
}
