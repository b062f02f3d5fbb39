/*
 * Holds the connector–interface pairing in two lookup maps: one keyed by interface type that lists
 * connector types, and one keyed by connector type that lists interface types. Code holding the
 * concrete class reads them through the Dictionary properties, while users of
 * IDbConnectorInterfaceInterconnect get them through AsReadOnly. Neither map is built from the
 * other, so whoever fills them must keep both directions in agreement.
 */
#define LOG_DATA_CHANGED_STATES

using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
	[Serializable]
	public class DbConnectorInterfaceInterconnect :
		DbObject, IDbConnectorInterfaceInterconnect
	{
		#region private data fields
		/// <summary>
		/// Keyed by interface type, and each value lists the connector types that pair with that
		/// interface.
		/// </summary>
		private DictionaryList<InterfaceType, ConnectorType> m_connnectorsForInterface;
		/// <summary>
		/// This is the reverse direction, and it starts as its own empty-constructed instance that
		/// is not linked to m_connnectorsForInterface.
		/// </summary>
		private DictionaryList<ConnectorType, InterfaceType> m_interfacesForConnector;
		#endregion //private data fields


		#region constructor
		public DbConnectorInterfaceInterconnect()
		{
			m_connnectorsForInterface = new DictionaryList<InterfaceType, ConnectorType>();
			m_interfacesForConnector = new DictionaryList<ConnectorType, InterfaceType>();
		}
		#endregion //constructor


		#region Dictionary<InterfaceType, List<ConnectorType>> Properties
		public Dictionary<InterfaceType, List<ConnectorType>> ConnnectorsForInterface
		{
			get { return m_connnectorsForInterface; }
		}

		public Dictionary<ConnectorType, List<InterfaceType>> InterfacesForConnector
		{
			get { return m_interfacesForConnector; }
		}

		#endregion //Dictionary<*> Properties

		#region *Interface Implementations

		#region IDbConnectorInterfaceInterconnect
		IDictionary<InterfaceType, IList<ConnectorType>> IDbConnectorInterfaceInterconnect.ConnnectorsForInterface
		{
			get { return m_connnectorsForInterface.AsReadOnly(); }
		}
		IDictionary<ConnectorType, IList<InterfaceType>> IDbConnectorInterfaceInterconnect.InterfacesForConnector
		{
			get { return m_interfacesForConnector.AsReadOnly(); }
		}
		#endregion //IDbConnectorInterfaceInterconnect

		#endregion //*Interface Implementations
	}
}
