/*
 * Converts a receive pattern configuration to and from the attribute text form by layering one
 * boolean item over the coupled configuration. Serialize first writes a Parent section through the
 * coupled text formatter, which nests the base database-object data in its own Parent section. It
 * then writes a ReceiveLiveStatus section. Deserialize reads the same two sections by name and
 * fills the existing object in place. Formatters are rebuilt from the primitive factory on every
 * call.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
	public class DbPatternConfigurationRxTextFormatter : IDbObjectTextFormatter<DbPatternConfigurationRx>
    {
        #region Fields

        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #endregion

		#region Construction/Destruction

		public DbPatternConfigurationRxTextFormatter( IPrimitiveTextFormatterFactory primitiveFormatterFactory )
        {
            // Stored and also handed to the nested coupled formatter, so both levels build their
            // primitive formatters from the same factory.
            Guard.ThrowIfParamNull( primitiveFormatterFactory, "primitiveFormatterFactory" );
           
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

		#endregion

        /// <summary>
        /// Creation returns an empty object. Its values come only from a later Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbPatternConfigurationRx();
        }

        DbPatternConfigurationRx IDbObjectFormatter<DbPatternConfigurationRx>.CreateDbObject()
        {
            return new DbPatternConfigurationRx();
        }

        object IDbTextFormatter.CreateObject( AttributeReader reader, AttributeReader.SerializerInfo serializerInfo )
        {
            return new DbPatternConfigurationRx();
        }

        void IDbTextFormatter.Deserialize( object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
        {

            DbPatternConfigurationRx dbPatternConfigurationRx = obj as DbPatternConfigurationRx;
            if( null == dbPatternConfigurationRx )
            {
                // Any object that is not of the Rx type is rejected with an InvalidCastException
                // through Guard.Throw.
                Guard.Throw( new System.InvalidCastException( string.Format( "Could not cast {0} into DbPatternConfigurationRx", obj.GetType() ) ) );
            }

            // Deserialize Parent
            AttributeReader.SerializerInfo serializerInfoParent;
            // The coupled formatter fills every inherited field. If no Parent section is found,
            // those fields keep their defaults and only ReceiveLiveStatus can be read.
            IDbTextFormatter dbFormatterParent = new DbPatternConfigurationCoupledTextFormatter( m_primitiveFormatterFactory );
            if( true == reader.FindSerializer( "Parent", serializerInfo, out serializerInfoParent ) )
            {
                dbFormatterParent.Deserialize( obj, reader, serializerInfoParent, serializationConfiguration, polymorphicFormatter );
            }


            IPrimitiveTextFormatter<bool> _formatter_ReceiveLiveStatus = m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            IDbTextFormatter dbFormatter_ReceiveLiveStatus = new DbDataTextFormatter<bool>( m_primitiveFormatterFactory, _formatter_ReceiveLiveStatus );

            AttributeReader.SerializerInfo serializerInfo_ReceiveLiveStatus;
            // A missing ReceiveLiveStatus section leaves the member as created. A present one is
            // read into the member in place with the boolean data formatter.
            if( true == reader.FindSerializer( "ReceiveLiveStatus", serializerInfo, out serializerInfo_ReceiveLiveStatus ) )
            {
                dbFormatter_ReceiveLiveStatus.Deserialize( dbPatternConfigurationRx.ReceiveLiveStatus, reader, serializerInfo_ReceiveLiveStatus, serializationConfiguration, polymorphicFormatter );
            }

        }

        void IDbTextFormatter.Serialize( object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
        {
            DbPatternConfigurationRx dbPatternConfigurationRx = obj as DbPatternConfigurationRx;
            if( null == dbPatternConfigurationRx )
            {
                Guard.Throw( new System.InvalidCastException( string.Format( "Could not cast {0} into DbPatternConfigurationRx", obj.GetType() ) ) );
            }

            // Parent Formatter
            IDbTextFormatter dbFormatterParent = new DbPatternConfigurationCoupledTextFormatter( m_primitiveFormatterFactory );
            
            // The Parent header records the coupled formatter's version ahead of its content. It
            // keeps the same name that Deserialize searches for.
            writer.AddSerializerHeader( "Parent", dbFormatterParent.Version );
            dbFormatterParent.Serialize( obj, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();
            

            IPrimitiveTextFormatter<bool> _formatter_ReceiveLiveStatus = m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            IDbTextFormatter dbFormatter_ReceiveLiveStatus = new DbDataTextFormatter<bool>( m_primitiveFormatterFactory, _formatter_ReceiveLiveStatus );

            // ReceiveLiveStatus is written after the Parent section, in the same order that
            // Deserialize reads.
            writer.AddSerializerHeader( "ReceiveLiveStatus", dbFormatter_ReceiveLiveStatus.Version );
            dbFormatter_ReceiveLiveStatus.Serialize( dbPatternConfigurationRx.ReceiveLiveStatus, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Version reported for this formatter's layout.
        /// </summary>
        public uint Version { get { return 1; } }
    }
}
