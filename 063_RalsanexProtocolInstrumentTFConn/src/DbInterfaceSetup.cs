/*
 * Holds the interface type selection as one DbDataValidList item. It is created in the
 * constructor, and the public property and IDbInterfaceSetup return that same object, so a choice
 * made through one is visible through the other.
 */
#define LOG_DATA_CHANGED_STATES

using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
	[Serializable]
	public class DbInterfaceSetup :  
		DbObject,  IDbInterfaceSetup
	{
		#region private data fields
		private DbDataValidList<InterfaceType> m_interfaceSelection;
		#endregion //private data fields


		#region constructor
		public DbInterfaceSetup()
		{
			m_interfaceSelection = new DbDataValidList<InterfaceType>();
		}
		#endregion //constructor


		#region IDbDataItem as public properties
		public DbDataValidList<InterfaceType> InterfaceSelection
		{
			get { return m_interfaceSelection; }
		}
		#endregion //IDbDataItem as public properties
		

		#region *Interface Implementations

		#region IDbInterfaceSetup
		IDbDataValidList<InterfaceType> IDbInterfaceSetup.InterfaceSelection
		{
			get { return m_interfaceSelection; }
		}
		#endregion //IDbInterfaceSetup

		#endregion //*Interface Implementations
	}
}
