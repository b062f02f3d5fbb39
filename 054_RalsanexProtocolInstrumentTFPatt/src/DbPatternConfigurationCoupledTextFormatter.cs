/*
 * Converts a coupled pattern configuration to and from an attribute-based text form. Serialize
 * writes one named section per item, each bracketed by a header carrying that item's formatter
 * version and by a footer. It starts with a Parent section that holds the base database-object
 * data. Deserialize looks up the same names under the given section and fills the existing object
 * in place. Both methods build their per-field formatters from the primitive factory on every
 * call, so names and value kinds must match between the two. The Rx and Tx text formatters nest
 * this one as their Parent section.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
	public class DbPatternConfigurationCoupledTextFormatter : IDbObjectTextFormatter<DbPatternConfigurationCoupled>
    {
        #region Fields

        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #endregion

		#region Construction/Destruction

		public DbPatternConfigurationCoupledTextFormatter( IPrimitiveTextFormatterFactory primitiveFormatterFactory )
        {
            // The factory is required because every per-field formatter is built from it on each
            // Serialize and Deserialize call.
            Guard.ThrowIfParamNull( primitiveFormatterFactory, "primitiveFormatterFactory" );
           
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

		#endregion

        /// <summary>
        /// All three creation methods return a fresh default object, which Deserialize then fills.
        /// CreateObject ignores the reader, so nothing is read at creation time.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbPatternConfigurationCoupled();
        }

        DbPatternConfigurationCoupled IDbObjectFormatter<DbPatternConfigurationCoupled>.CreateDbObject()
        {
            return new DbPatternConfigurationCoupled();
        }

        object IDbTextFormatter.CreateObject( AttributeReader reader, AttributeReader.SerializerInfo serializerInfo )
        {
            return new DbPatternConfigurationCoupled();
        }

        void IDbTextFormatter.Deserialize( object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
        {

            // An object of another type is rejected with an InvalidCastException raised through
            // Guard.Throw.
            DbPatternConfigurationCoupled dbObject = obj as DbPatternConfigurationCoupled;
            if( null == dbObject )
            {
                Guard.Throw( new System.InvalidCastException( string.Format( "Could not cast {0} into DbPatternConfigurationCoupled", obj.GetType() ) ) );
            }

            // Deserialize Parent
            AttributeReader.SerializerInfo serializerInfoParent;
            // The base data lives in its own Parent section and is read by the plain
            // database-object formatter. If that section is absent, the base fields keep their
            // defaults.
            IDbTextFormatter dbFormatterParent = new DbObjectTextFormatter( m_primitiveFormatterFactory );
            if( true == reader.FindSerializer( "Parent", serializerInfo, out serializerInfoParent ) )
            {
                dbFormatterParent.Deserialize( obj, reader, serializerInfoParent, serializationConfiguration, polymorphicFormatter );
            }


            // Deserialize Pattern
            IPrimitiveTextFormatter<PatternID> _formatter_Pattern = m_primitiveFormatterFactory.CreateEnumTextFormatter<PatternID>();

            // Pattern is read through a valid-list formatter wrapped around an enum formatter, the
            // same kind Serialize writes with. The member object is passed in and filled in place
            // rather than replaced.
            IDbTextFormatter dbFormatter_Pattern = new DbDataValidListTextFormatter<PatternID>( m_primitiveFormatterFactory, _formatter_Pattern );

            AttributeReader.SerializerInfo serializerInfo_Pattern;
            // FindSerializer looks the name up relative to serializerInfo. When it returns false,
            // the item is skipped and the member keeps the value the new object was created with.
            if( true == reader.FindSerializer( "Pattern", serializerInfo, out serializerInfo_Pattern ) )
            {
                dbFormatter_Pattern.Deserialize( dbObject.Pattern, reader, serializerInfo_Pattern, serializationConfiguration, polymorphicFormatter );
            }

            // Deserialize InvertedPatternStatus
            IPrimitiveTextFormatter<bool> _formatter_InvertedPatternStatus = m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            IDbTextFormatter dbFormatter_InvertedPatternStatus = new DbDataTextFormatter<bool>( m_primitiveFormatterFactory, _formatter_InvertedPatternStatus );

            AttributeReader.SerializerInfo serializerInfo_InvertedPatternStatus;
            if( true == reader.FindSerializer( "InvertedPatternStatus", serializerInfo, out serializerInfo_InvertedPatternStatus ) )
            {
                dbFormatter_InvertedPatternStatus.Deserialize( dbObject.InvertedPatternStatus, reader, serializerInfo_InvertedPatternStatus, serializationConfiguration, polymorphicFormatter );
            }

            // Deserialize CurrentUserPatternValue
            IPrimitiveTextFormatter<uint> _formatter_CurrentUserPatternValue = m_primitiveFormatterFactory.CreateUInt32TextFormatter();

            // CurrentUserPatternValue goes through a valid-range formatter for uint, unlike the
            // list formatters used for Pattern and SquareWaveLength.
            IDbTextFormatter dbFormatter_CurrentUserPatternValue = new DbDataValidRangeTextFormatter<uint>( m_primitiveFormatterFactory, _formatter_CurrentUserPatternValue );

            AttributeReader.SerializerInfo serializerInfo_CurrentUserPatternValue;
            if( true == reader.FindSerializer( "CurrentUserPatternValue", serializerInfo, out serializerInfo_CurrentUserPatternValue ) )
            {
                dbFormatter_CurrentUserPatternValue.Deserialize( dbObject.CurrentUserPatternValue, reader, serializerInfo_CurrentUserPatternValue, serializationConfiguration, polymorphicFormatter );
            }

            // Deserialize CoupledStatus


            AttributeReader.SerializerInfo serializerInfo_CoupledStatus;
            // CoupledStatus has no formatter of its own. It is read with the same boolean
            // formatter built for InvertedPatternStatus, just as Serialize writes it.
            if( true == reader.FindSerializer( "CoupledStatus", serializerInfo, out serializerInfo_CoupledStatus ) )
            {
                dbFormatter_InvertedPatternStatus.Deserialize( dbObject.CoupledStatus, reader, serializerInfo_CoupledStatus, serializationConfiguration, polymorphicFormatter );
            }

            // Deserialize SquareWaveLength
            IPrimitiveTextFormatter<byte> _formatter_SquareWaveLength = m_primitiveFormatterFactory.CreateByteTextFormatter();

            // SquareWaveLength is a byte read through a valid-list formatter. It is the last
            // section read, matching its place as the last section written.
            IDbTextFormatter dbFormatter_SquareWaveLength = new DbDataValidListTextFormatter<byte>( m_primitiveFormatterFactory, _formatter_SquareWaveLength );

            AttributeReader.SerializerInfo serializerInfo_SquareWaveLength;
            if( true == reader.FindSerializer( "SquareWaveLength", serializerInfo, out serializerInfo_SquareWaveLength ) )
            {
                dbFormatter_SquareWaveLength.Deserialize( dbObject.SquareWaveLength, reader, serializerInfo_SquareWaveLength, serializationConfiguration, polymorphicFormatter );
            }
        }

        /// <summary>
        /// Writes the sections in a fixed order: Parent, Pattern, InvertedPatternStatus,
        /// CurrentUserPatternValue, CoupledStatus, SquareWaveLength. Deserialize finds them by
        /// name, so each name here must stay identical to the one it looks up.
        /// </summary>
        void IDbTextFormatter.Serialize( object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
        {
            DbPatternConfigurationCoupled dbObject = obj as DbPatternConfigurationCoupled;
            if( null == dbObject )
            {
                Guard.Throw( new System.InvalidCastException( string.Format( "Could not cast {0} into DbPatternConfigurationCoupled", obj.GetType() ) ) );
            }

            // Parent Formatter
            IDbTextFormatter dbFormatterParent = new DbObjectTextFormatter( m_primitiveFormatterFactory );
            
            // A header, the body and a footer together form one section. The header records the
            // formatter's Version alongside the section name.
            writer.AddSerializerHeader( "Parent", dbFormatterParent.Version );
            dbFormatterParent.Serialize( obj, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();
            

            // Pattern Formatter
            IPrimitiveTextFormatter<PatternID> _formatter_Pattern = m_primitiveFormatterFactory.CreateEnumTextFormatter<PatternID>();

            IDbTextFormatter dbFormatter_Pattern = new DbDataValidListTextFormatter<PatternID>( m_primitiveFormatterFactory, _formatter_Pattern );

            writer.AddSerializerHeader( "Pattern", dbFormatter_Pattern.Version );
            // The member object itself is handed to the formatter, which writes its contents under
            // the Pattern section.
            dbFormatter_Pattern.Serialize( dbObject.Pattern, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();

            // InvertedPatternStatus Formatter
            IPrimitiveTextFormatter<bool> _formatter_InvertedPatternStatus = m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            IDbTextFormatter dbFormatter_InvertedPatternStatus = new DbDataTextFormatter<bool>( m_primitiveFormatterFactory, _formatter_InvertedPatternStatus );

            writer.AddSerializerHeader( "InvertedPatternStatus", dbFormatter_InvertedPatternStatus.Version );
            dbFormatter_InvertedPatternStatus.Serialize( dbObject.InvertedPatternStatus, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();

            // CurrentUserPatternValue Formatter
            IPrimitiveTextFormatter<uint> _formatter_CurrentUserPatternValue = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            
            IDbTextFormatter dbFormatter_CurrentUserPatternValue = new DbDataValidRangeTextFormatter<uint>( m_primitiveFormatterFactory, _formatter_CurrentUserPatternValue );
            
            writer.AddSerializerHeader( "CurrentUserPatternValue", dbFormatter_CurrentUserPatternValue.Version );
            dbFormatter_CurrentUserPatternValue.Serialize( dbObject.CurrentUserPatternValue, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();

            // CoupledStatus Formatter
            writer.AddSerializerHeader( "CoupledStatus", dbFormatter_InvertedPatternStatus.Version );
            // The CoupledStatus header takes its version from the InvertedPatternStatus formatter,
            // because that one boolean formatter instance writes both values.
            dbFormatter_InvertedPatternStatus.Serialize( dbObject.CoupledStatus, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();

            // SquareWaveLength Formatter
            IPrimitiveTextFormatter<byte> _formatter_SquareWaveLength = m_primitiveFormatterFactory.CreateByteTextFormatter();
            
            IDbTextFormatter dbFormatter_SquareWaveLength = new DbDataValidListTextFormatter<byte>( m_primitiveFormatterFactory, _formatter_SquareWaveLength );

            writer.AddSerializerHeader( "SquareWaveLength", dbFormatter_SquareWaveLength.Version );
            dbFormatter_SquareWaveLength.Serialize( dbObject.SquareWaveLength, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Version of this layout. The Rx and Tx formatters write it into the header of their
        /// Parent section.
        /// </summary>
        public uint Version { get { return 1; } }
    }
}
