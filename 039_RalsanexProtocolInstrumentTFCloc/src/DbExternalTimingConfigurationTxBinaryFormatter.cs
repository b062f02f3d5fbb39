/*
 * Reads and writes DbExternalTimingConfigurationTx objects as binary and builds the commands that
 * change their clock settings. Serialize and Deserialize first hand the object to a new
 * DbExternalTimingConfigurationCoupledBinaryFormatter for the shared coupled fields. They then
 * process ClockMode, Lbo and ClockOutDivider in that order, each through a valid-list formatter
 * wrapping a byte-sized enum formatter. Deserialize looks nothing up by name, so both methods must
 * keep that order identical or later fields are read from the wrong position. Each of the three
 * command builders combines the constructor's object ID, its own code from
 * DbExternalTimingConfigurationTxCmds and a one-byte payload.
 */
namespace Ralsanex.Protocol.Instrument.TFClockSync
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
    using Ralsanex.Protocol.Instrument.TFClockSyncTypes;

	/// <summary>
	/// Implements the database formatter and IDbExternalTimingConfigurationTxCommand, the command
	/// factory that DbExternalTimingConfigurationTxCtrl creates for itself.
	/// </summary>
	public class DbExternalTimingConfigurationTxBinaryFormatter : IDbObjectBinaryFormatter<DbExternalTimingConfigurationTx>, IDbExternalTimingConfigurationTxCommand
	{
		/// <summary>
		/// Both arguments are required; Guard throws for a null one, checking the object ID first.
		/// </summary>
		public DbExternalTimingConfigurationTxBinaryFormatter( IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID )
		{
			Guard.ThrowIfParamNull( objectID, "objectID" );
			Guard.ThrowIfParamNull( primitiveFormatterFactory, "primitiveFormatterFactory" );

			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbExternalTimingConfigurationTx();
		}

		DbExternalTimingConfigurationTx IDbObjectFormatter<DbExternalTimingConfigurationTx>.CreateDbObject()
		{
			return new DbExternalTimingConfigurationTx();
		}

		object IDbBinaryFormatter.CreateObject( IDbBinaryReader reader)
		{
			return new DbExternalTimingConfigurationTx();
		}

		/// <summary>
		/// Fills an existing object; obj must be a DbExternalTimingConfigurationTx, such as the one
		/// CreateObject returns, or Guard throws InvalidCastException.
		/// </summary>
		void IDbBinaryFormatter.Deserialize( object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
		{
			DbExternalTimingConfigurationTx binObj = obj as DbExternalTimingConfigurationTx;

			if ( binObj == null )
			{
                Guard.Throw( new System.InvalidCastException( string.Format( "Could not cast {0} into DbExternalTimingConfigurationTx", obj.GetType() ) ) );
            }

			// The parent's fields are read first, matching Serialize, so the three Tx fields
			// follow them in the stream.
			IDbBinaryFormatter parentFormatter = new DbExternalTimingConfigurationCoupledBinaryFormatter( m_primitiveFormatterFactory, m_dbObjectID );		
			parentFormatter.Deserialize( obj, reader, serializationConfiguration, polymorphicFormatter );	

			// Each field is deserialized into the instance the object already holds instead of
			// being replaced.
			IPrimitiveBinaryFormatter<TestClockMode> simpleFormatter_ClockMode = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TestClockMode>();
			IDbBinaryFormatter formatter_ClockMode = new DbDataValidListBinaryFormatter<TestClockMode>( m_primitiveFormatterFactory, simpleFormatter_ClockMode );
			formatter_ClockMode.Deserialize( binObj.ClockMode, reader, serializationConfiguration, polymorphicFormatter );	

			IPrimitiveBinaryFormatter<ClockLineBuildOut> simpleFormatter_Lbo = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ClockLineBuildOut>();
			IDbBinaryFormatter formatter_Lbo = new DbDataValidListBinaryFormatter<ClockLineBuildOut>( m_primitiveFormatterFactory, simpleFormatter_Lbo );
			formatter_Lbo.Deserialize( binObj.Lbo, reader, serializationConfiguration, polymorphicFormatter );	

			IPrimitiveBinaryFormatter<ClockOutDivider> simpleFormatter_ClockOutDivider = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ClockOutDivider>();
			IDbBinaryFormatter formatter_ClockOutDivider = new DbDataValidListBinaryFormatter<ClockOutDivider>( m_primitiveFormatterFactory, simpleFormatter_ClockOutDivider );
			formatter_ClockOutDivider.Deserialize( binObj.ClockOutDivider, reader, serializationConfiguration, polymorphicFormatter );	
		}

		/// <summary>
		/// Writes the parent fields, then ClockMode, Lbo and ClockOutDivider; adding or moving a
		/// field here needs the same change in Deserialize.
		/// </summary>
		void IDbBinaryFormatter.Serialize( object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
		{
			DbExternalTimingConfigurationTx binObj = obj as DbExternalTimingConfigurationTx;

			if ( binObj == null )
			{
                Guard.Throw( new System.InvalidCastException( string.Format( "Could not cast {0} into DbExternalTimingConfigurationTx", obj.GetType() ) ) );
            }

			IDbBinaryFormatter parentFormatter = new DbExternalTimingConfigurationCoupledBinaryFormatter( m_primitiveFormatterFactory, m_dbObjectID );		
			parentFormatter.Serialize( obj, writer, serializationConfiguration, polymorphicFormatter );	

			IPrimitiveBinaryFormatter<TestClockMode> simpleFormatter_ClockMode = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TestClockMode>();
			IDbBinaryFormatter formatter_ClockMode = new DbDataValidListBinaryFormatter<TestClockMode>( m_primitiveFormatterFactory, simpleFormatter_ClockMode );
			formatter_ClockMode.Serialize( binObj.ClockMode, writer, serializationConfiguration, polymorphicFormatter );	

			IPrimitiveBinaryFormatter<ClockLineBuildOut> simpleFormatter_Lbo = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ClockLineBuildOut>();
			IDbBinaryFormatter formatter_Lbo = new DbDataValidListBinaryFormatter<ClockLineBuildOut>( m_primitiveFormatterFactory, simpleFormatter_Lbo );
			formatter_Lbo.Serialize( binObj.Lbo, writer, serializationConfiguration, polymorphicFormatter );	

			IPrimitiveBinaryFormatter<ClockOutDivider> simpleFormatter_ClockOutDivider = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ClockOutDivider>();
			IDbBinaryFormatter formatter_ClockOutDivider = new DbDataValidListBinaryFormatter<ClockOutDivider>( m_primitiveFormatterFactory, simpleFormatter_ClockOutDivider );
			formatter_ClockOutDivider.Serialize( binObj.ClockOutDivider, writer, serializationConfiguration, polymorphicFormatter );	
		}


		/// <summary>
		/// Returns a command for cmdClockMode whose payload is the mode narrowed to one byte;
		/// sending it is left to the caller, as DbExternalTimingConfigurationTxCtrl does.
		/// </summary>
		public ISerializedCommand CreateClockModeCommand( TestClockMode clockMode )
		{
			DbCommandBinaryWriter dbCommand = new DbCommandBinaryWriter( m_dbObjectID, (uint) DbExternalTimingConfigurationTxCmds.cmdClockMode );
       		dbCommand.Write( (byte) clockMode  );
       		return dbCommand.Command;

       	}


		/// <summary>
		/// Same shape as CreateClockModeCommand, with the cmdLbo code and the line build-out value
		/// as the single byte.
		/// </summary>
		public ISerializedCommand CreateLboCommand( ClockLineBuildOut lbo )
		{
			DbCommandBinaryWriter dbCommand = new DbCommandBinaryWriter( m_dbObjectID, (uint) DbExternalTimingConfigurationTxCmds.cmdLbo );
       		dbCommand.Write( (byte) lbo  );
       		return dbCommand.Command;

       	}


		/// <summary>
		/// Uses the cmdClockOutDivider code, with the divider enum narrowed to one byte.
		/// </summary>
		public ISerializedCommand CreateClockOutDividerCommand( ClockOutDivider clockOutDivider )
		{
			DbCommandBinaryWriter dbCommand = new DbCommandBinaryWriter( m_dbObjectID, (uint) DbExternalTimingConfigurationTxCmds.cmdClockOutDivider );
       		dbCommand.Write( (byte) clockOutDivider  );
       		return dbCommand.Command;

       	}



		//*** Private Data Member ***
		private readonly IDbObjectID m_dbObjectID;
		/// <summary>
		/// Passed to each formatter pair; the pairs are created anew on every Serialize and
		/// Deserialize call rather than cached.
		/// </summary>
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
    }
}
