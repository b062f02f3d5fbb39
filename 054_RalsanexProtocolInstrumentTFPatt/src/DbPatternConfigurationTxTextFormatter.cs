/*
 * Converts a transmit pattern configuration to and from the attribute text form, with no items of
 * its own beyond the coupled configuration. Serialize wraps the whole coupled output inside a
 * single Parent section. That output itself holds a nested Parent section for the base object
 * data. Deserialize reads the section back in place if it is present.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
	public class DbPatternConfigurationTxTextFormatter : IDbObjectTextFormatter<DbPatternConfigurationTx>
    {
        #region Fields

        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #endregion

		#region Construction/Destruction

		public DbPatternConfigurationTxTextFormatter( IPrimitiveTextFormatterFactory primitiveFormatterFactory )
        {
            // Used only to build the nested coupled formatter on each Serialize and Deserialize
            // call.
            Guard.ThrowIfParamNull( primitiveFormatterFactory, "primitiveFormatterFactory" );
           
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

		#endregion

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbPatternConfigurationTx();
        }

        DbPatternConfigurationTx IDbObjectFormatter<DbPatternConfigurationTx>.CreateDbObject()
        {
            return new DbPatternConfigurationTx();
        }

        /// <summary>
        /// Returns a fresh default object without reading anything. Deserialize fills it afterward.
        /// </summary>
        object IDbTextFormatter.CreateObject( AttributeReader reader, AttributeReader.SerializerInfo serializerInfo )
        {
            return new DbPatternConfigurationTx();
        }

        void IDbTextFormatter.Deserialize( object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
        {

            DbPatternConfigurationTx dbObject = obj as DbPatternConfigurationTx;
            if( null == dbObject )
            {
                // An object of another type ends in an InvalidCastException raised through
                // Guard.Throw.
                Guard.Throw( new System.InvalidCastException( string.Format( "Could not cast {0} into DbPatternConfigurationTx", obj.GetType() ) ) );
            }

            // Deserialize Parent
            AttributeReader.SerializerInfo serializerInfoParent;
            IDbTextFormatter dbFormatterParent = new DbPatternConfigurationCoupledTextFormatter( m_primitiveFormatterFactory );
            // When no Parent section exists, nothing is read and every inherited member keeps the
            // default of the created object.
            if( true == reader.FindSerializer( "Parent", serializerInfo, out serializerInfoParent ) )
            {
                dbFormatterParent.Deserialize( obj, reader, serializerInfoParent, serializationConfiguration, polymorphicFormatter );
            }
        }

        void IDbTextFormatter.Serialize( object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
        {
            DbPatternConfigurationTx dbObject = obj as DbPatternConfigurationTx;
            if( null == dbObject )
            {
                Guard.Throw( new System.InvalidCastException( string.Format( "Could not cast {0} into DbPatternConfigurationTx", obj.GetType() ) ) );
            }

            // Parent Formatter
            IDbTextFormatter dbFormatterParent = new DbPatternConfigurationCoupledTextFormatter( m_primitiveFormatterFactory );
            
            // The Parent name written here must match what Deserialize looks for, or the stored
            // values are skipped when read back.
            writer.AddSerializerHeader( "Parent", dbFormatterParent.Version );
            dbFormatterParent.Serialize( obj, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();
            
        }

        /// <summary>
        /// Version reported for this formatter's layout, recorded in the header of any section that
        /// wraps it.
        /// </summary>
        public uint Version { get { return 1; } }
    }
}
