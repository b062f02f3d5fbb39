/*
 * Converts DbExternalTimingConfigurationRx to and from the attribute-based text format. Serialize
 * writes two named sections, Parent for the fields handled by
 * DbExternalTimingConfigurationCoupledTextFormatter and then TerminationMode. Each section opens
 * with a header carrying that section formatter's Version and closes with a footer. Deserialize
 * looks each section up by the same names within the caller's serializerInfo, so the names in both
 * methods must stay identical. A missing section is skipped, and its fields keep whatever values
 * the object already had.
 */
namespace Ralsanex.Protocol.Instrument.TFClockSync
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFClockSyncTypes;

	public class DbExternalTimingConfigurationRxTextFormatter : IDbObjectTextFormatter<DbExternalTimingConfigurationRx>
	{
		public DbExternalTimingConfigurationRxTextFormatter( IPrimitiveTextFormatterFactory primitiveFormatterFactory )	
		{
			Guard.ThrowIfParamNull( primitiveFormatterFactory, "primitiveFormatterFactory" );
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

		object IDbTextFormatter.CreateObject( AttributeReader reader, AttributeReader.SerializerInfo serializerInfo )
		{
 			return new DbExternalTimingConfigurationRx();
		}

		void IDbTextFormatter.Deserialize( object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
		{
			// This placeholder is replaced by each FindSerializer call through its out parameter.
			AttributeReader.SerializerInfo localSerializerInfo = new AttributeReader.SerializerInfo();

			// obj must be a DbExternalTimingConfigurationRx, such as the one CreateObject returns,
			// or Guard throws InvalidCastException.
			DbExternalTimingConfigurationRx dbObj = obj as DbExternalTimingConfigurationRx;

			if ( dbObj == null )
			{
                Guard.Throw( new System.InvalidCastException( string.Format( "Could not cast {0} into DbExternalTimingConfigurationRx", obj.GetType() ) ) );
            }

			IDbTextFormatter parentFormatter = new DbExternalTimingConfigurationCoupledTextFormatter( m_primitiveFormatterFactory );		
			// Without a Parent section the inherited fields are left untouched rather than reset.
			if ( reader.FindSerializer( "Parent", serializerInfo, out localSerializerInfo ) )
			{
				parentFormatter.Deserialize( obj, reader, localSerializerInfo, serializationConfiguration, polymorphicFormatter );	
			}

			// Both formatters are built before the lookup, so they exist even when the
			// TerminationMode section is missing; the enum is read as text inside a valid-list
			// formatter.
			IPrimitiveTextFormatter<ClockTermination> simpleFormatter_TerminationMode = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockTermination>();
			IDbTextFormatter formatter_TerminationMode = new DbDataValidListTextFormatter<ClockTermination>( m_primitiveFormatterFactory, simpleFormatter_TerminationMode );
			if ( reader.FindSerializer( "TerminationMode", serializerInfo, out localSerializerInfo ) )
			{
				formatter_TerminationMode.Deserialize( dbObj.TerminationMode, reader, localSerializerInfo, serializationConfiguration, polymorphicFormatter );	
			}
		}

		void IDbTextFormatter.Serialize( object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
		{
			DbExternalTimingConfigurationRx dbObj = obj as DbExternalTimingConfigurationRx;

			if ( dbObj == null )
			{
                Guard.Throw( new System.InvalidCastException( string.Format( "Could not cast {0} into DbExternalTimingConfigurationRx", obj.GetType() ) ) );
            }

			IDbTextFormatter parentFormatter = new DbExternalTimingConfigurationCoupledTextFormatter( m_primitiveFormatterFactory );		
			// Header and footer bracket the parent's output so Deserialize can find it under the
			// name Parent; the header records the parent formatter's Version with the data.
			writer.AddSerializerHeader( "Parent", parentFormatter.Version );
			parentFormatter.Serialize( obj, writer, serializationConfiguration, polymorphicFormatter );	
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<ClockTermination> simpleFormatter_TerminationMode = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockTermination>();
			IDbTextFormatter formatter_TerminationMode = new DbDataValidListTextFormatter<ClockTermination>( m_primitiveFormatterFactory, simpleFormatter_TerminationMode );
			// The TerminationMode section follows Parent and is built with the same formatter pair
			// Deserialize uses, so text written here can be read back.
			writer.AddSerializerHeader( "TerminationMode", formatter_TerminationMode.Version );
			formatter_TerminationMode.Serialize( dbObj.TerminationMode, writer, serializationConfiguration, polymorphicFormatter );	
			writer.AddSerializerFooter();
		}

		//*** Public Data Member ***
		public uint  Version { get { return 1; } }

		//*** Private Data Member ***
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
   }
}
