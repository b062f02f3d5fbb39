/*
 * Reads and writes DbExternalTimingConfigurationRx objects as binary and builds the command that
 * changes their termination mode. Serialize and Deserialize first hand the object to a new
 * DbExternalTimingConfigurationCoupledBinaryFormatter, which handles the fields shared with the
 * coupled configuration. Both then process TerminationMode, so the two methods must keep the same
 * field order for a stream to round-trip. The object ID given to the constructor goes to that
 * parent formatter and is stamped on every command built here.
 */
namespace Ralsanex.Protocol.Instrument.TFClockSync
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.TFClockSyncTypes;

	/// <summary>
	/// Serves both as the database object formatter and as the command factory that
	/// DbExternalTimingConfigurationRxCtrl creates for itself.
	/// </summary>
	public class DbExternalTimingConfigurationRxBinaryFormatter : IDbObjectBinaryFormatter<DbExternalTimingConfigurationRx>, IDbExternalTimingConfigurationRxCommand
	{
		public DbExternalTimingConfigurationRxBinaryFormatter( IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID )
		{
			Guard.ThrowIfParamNull( objectID, "objectID" );
			Guard.ThrowIfParamNull( primitiveFormatterFactory, "primitiveFormatterFactory" );

			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbExternalTimingConfigurationRx();
		}

		DbExternalTimingConfigurationRx IDbObjectFormatter<DbExternalTimingConfigurationRx>.CreateDbObject()
		{
			return new DbExternalTimingConfigurationRx();
		}

		object IDbBinaryFormatter.CreateObject( IDbBinaryReader reader)
		{
			return new DbExternalTimingConfigurationRx();
		}

		/// <summary>
		/// Fills an existing object rather than creating one; obj must be a
		/// DbExternalTimingConfigurationRx, such as the one CreateObject returns, or Guard throws
		/// InvalidCastException.
		/// </summary>
		void IDbBinaryFormatter.Deserialize( object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
		{
			DbExternalTimingConfigurationRx binObj = obj as DbExternalTimingConfigurationRx;

			if ( binObj == null )
			{
                Guard.Throw( new System.InvalidCastException( string.Format( "Could not cast {0} into DbExternalTimingConfigurationRx", obj.GetType() ) ) );
            }

			// The parent's fields come first in the stream, matching the order in which Serialize
			// writes them.
			IDbBinaryFormatter parentFormatter = new DbExternalTimingConfigurationCoupledBinaryFormatter( m_primitiveFormatterFactory, m_dbObjectID );		
			parentFormatter.Deserialize( obj, reader, serializationConfiguration, polymorphicFormatter );	

			// TerminationMode goes through a valid-list formatter that wraps a byte-sized enum
			// formatter, and is read into the TerminationMode instance the object already holds.
			IPrimitiveBinaryFormatter<ClockTermination> simpleFormatter_TerminationMode = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ClockTermination>();
			IDbBinaryFormatter formatter_TerminationMode = new DbDataValidListBinaryFormatter<ClockTermination>( m_primitiveFormatterFactory, simpleFormatter_TerminationMode );
			formatter_TerminationMode.Deserialize( binObj.TerminationMode, reader, serializationConfiguration, polymorphicFormatter );	
		}

		void IDbBinaryFormatter.Serialize( object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
		{
			DbExternalTimingConfigurationRx binObj = obj as DbExternalTimingConfigurationRx;

			if ( binObj == null )
			{
                Guard.Throw( new System.InvalidCastException( string.Format( "Could not cast {0} into DbExternalTimingConfigurationRx", obj.GetType() ) ) );
            }

			IDbBinaryFormatter parentFormatter = new DbExternalTimingConfigurationCoupledBinaryFormatter( m_primitiveFormatterFactory, m_dbObjectID );		
			parentFormatter.Serialize( obj, writer, serializationConfiguration, polymorphicFormatter );	

			IPrimitiveBinaryFormatter<ClockTermination> simpleFormatter_TerminationMode = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ClockTermination>();
			IDbBinaryFormatter formatter_TerminationMode = new DbDataValidListBinaryFormatter<ClockTermination>( m_primitiveFormatterFactory, simpleFormatter_TerminationMode );
			formatter_TerminationMode.Serialize( binObj.TerminationMode, writer, serializationConfiguration, polymorphicFormatter );	
		}


		/// <summary>
		/// Builds a command addressed to this object ID with the cmdTerminationMode code and a
		/// payload of the enum value narrowed to one byte; nothing is sent here, and the caller
		/// passes the result to a commander.
		/// </summary>
		public ISerializedCommand CreateTerminationModeCommand( ClockTermination terminationMode )
		{
			DbCommandBinaryWriter dbCommand = new DbCommandBinaryWriter( m_dbObjectID, (uint) DbExternalTimingConfigurationRxCmds.cmdTerminationMode );
       		dbCommand.Write( (byte) terminationMode  );
       		return dbCommand.Command;
       	}


		//*** Private Data Member ***
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
    }
}
