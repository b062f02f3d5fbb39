/*
 * Reads and writes a DbMsInjection as named text sections through the attribute reader and writer.
 * Fields inherited from the base injection go through a nested DbBaseInjectionTextFormatter under
 * "Parent". Two alarm-type sets and three error-type sets go through list formatters built from
 * enum formatters. Serialize always writes all six sections. Deserialize looks each one up by name
 * and fills only those it finds, so a missing section leaves the matching part of the object
 * untouched.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using AlarmSetType = Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataValidListTextFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhMsLayerAlarmType>;
using ErrorSetType = Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataValidListTextFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhMsLayerErrorType>;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class DbMsInjectionTextFormatter : IDbObjectTextFormatter<DbMsInjection>
    {
        /// <summary>
        /// Supplies the primitive and enum formatters. It is also handed to each nested formatter
        /// created inside Serialize and Deserialize.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbMsInjectionTextFormatter( IPrimitiveTextFormatterFactory primitiveFormatterFactory )
        {
            // A null factory is rejected at construction rather than failing later inside
            // Serialize or Deserialize.
            Guard.ThrowIfParamNull( primitiveFormatterFactory, "primitiveFormatterFactory" );

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// All three creation paths return a new default DbMsInjection that Deserialize then fills
        /// in.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbMsInjection();
        }

        DbMsInjection IDbObjectFormatter<DbMsInjection>.CreateDbObject()
        {
            return new DbMsInjection();
        }

        /// <summary>
        /// The reader and serializer info are ignored, because nothing about the stored data
        /// changes which type gets built.
        /// </summary>
        object IDbTextFormatter.CreateObject( AttributeReader reader, AttributeReader.SerializerInfo serializerInfo )
        {
            return new DbMsInjection();
        }

        void IDbTextFormatter.Deserialize( object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
        {
            var msInj = obj as DbMsInjection;
            // Any object that is not a DbMsInjection is reported as an InvalidCastException
            // through Guard.Throw.
            if ( msInj == null )
            {
                Guard.Throw( new InvalidCastException( string.Format( "Could not cast {0} into DbMsInjection", obj.GetType() ) ) );
            }

            AttributeReader.SerializerInfo serializer;

            // The base formatter fills the same object, so the inherited fields are read before
            // the fields of this type.
            IDbTextFormatter baseInjFmt = new DbBaseInjectionTextFormatter( m_primitiveFormatterFactory );
            // FindSerializer scopes the lookup to the current serializerInfo and returns the child
            // section to hand to the nested formatter.
            if ( reader.FindSerializer( "Parent", serializerInfo, out serializer ) )
            {
                baseInjFmt.Deserialize( obj, reader, serializer, serializationConfiguration, polymorphicFormatter );
            }

            IPrimitiveTextFormatter<SdhMsLayerAlarmType> enumAlarmFmt = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhMsLayerAlarmType>();
            // A single alarm-set formatter is shared by both alarm fields, since they have the
            // same element type.
            IDbTextFormatter alarmFmt = new AlarmSetType( m_primitiveFormatterFactory, enumAlarmFmt );

            if ( reader.FindSerializer( "AlarmType", serializerInfo, out serializer ) )
            {
                // The set already held by msInj is passed in, so the list formatter fills that
                // object in place instead of returning a new one.
                alarmFmt.Deserialize( msInj.AlarmType, reader, serializer, serializationConfiguration, polymorphicFormatter );
            }

            if ( reader.FindSerializer( "AlarmBurstType", serializerInfo, out serializer ) )
            {
                alarmFmt.Deserialize( msInj.AlarmBurstType, reader, serializer, serializationConfiguration, polymorphicFormatter );
            }

            IPrimitiveTextFormatter<SdhMsLayerErrorType> enumErrorFmt = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhMsLayerErrorType>();
            // A single error-set formatter is likewise shared by the manual, automated and burst
            // error fields.
            IDbTextFormatter errorFmt = new ErrorSetType( m_primitiveFormatterFactory, enumErrorFmt );

            if ( reader.FindSerializer( "ManualErrorType", serializerInfo, out serializer ) )
            {
                errorFmt.Deserialize( msInj.ManualErrorType, reader, serializer, serializationConfiguration, polymorphicFormatter );
            }

            if ( reader.FindSerializer( "AutomatedErrorType", serializerInfo, out serializer ) )
            {
                errorFmt.Deserialize( msInj.AutomatedErrorType, reader, serializer, serializationConfiguration, polymorphicFormatter );
            }

            if ( reader.FindSerializer( "ErrorBurstType", serializerInfo, out serializer ) )
            {
                errorFmt.Deserialize( msInj.ErrorBurstType, reader, serializer, serializationConfiguration, polymorphicFormatter );
            }
        }

        /// <summary>
        /// Unlike Deserialize, every section is written without conditions, in the order Parent,
        /// AlarmType, AlarmBurstType, ManualErrorType, AutomatedErrorType, ErrorBurstType.
        /// </summary>
        void IDbTextFormatter.Serialize( object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter )
        {
            var msInj = obj as DbMsInjection;
            if ( msInj == null )
            {
                Guard.Throw( new InvalidCastException( string.Format( "Could not cast {0} into DbMsInjection", obj.GetType() ) ) );
            }

            IDbTextFormatter baseInjFmt = new DbBaseInjectionTextFormatter( m_primitiveFormatterFactory );
            // Each section starts with its name and the nested formatter's Version, and here it is
            // closed by AddSerializerFooter before the next header opens.
            writer.AddSerializerHeader( "Parent", baseInjFmt.Version );
            baseInjFmt.Serialize( obj, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<SdhMsLayerAlarmType> enumFmt = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhMsLayerAlarmType>();
            IDbTextFormatter alarmFmt = new AlarmSetType( m_primitiveFormatterFactory, enumFmt );
            // The section names must match the names Deserialize passes to FindSerializer, or that
            // field will not be read back.
            writer.AddSerializerHeader( "AlarmType", alarmFmt.Version );
            alarmFmt.Serialize( msInj.AlarmType, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();

            writer.AddSerializerHeader( "AlarmBurstType", alarmFmt.Version );
            alarmFmt.Serialize( msInj.AlarmBurstType, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<SdhMsLayerErrorType> errorEnumFmt = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhMsLayerErrorType>();
            IDbTextFormatter errorFmt = new ErrorSetType( m_primitiveFormatterFactory, errorEnumFmt );
            writer.AddSerializerHeader( "ManualErrorType", errorFmt.Version );
            errorFmt.Serialize( msInj.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();

            writer.AddSerializerHeader( "AutomatedErrorType", errorFmt.Version );
            errorFmt.Serialize( msInj.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();

            writer.AddSerializerHeader( "ErrorBurstType", errorFmt.Version );
            errorFmt.Serialize( msInj.ErrorBurstType, writer, serializationConfiguration, polymorphicFormatter );
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Version of this formatter's own layout. Its nested formatters' versions are written
        /// separately into their section headers above.
        /// </summary>
        public uint Version => 1;
    }
}
