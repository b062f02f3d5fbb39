/*
 * Converts DbE1InjectionRx objects to and from a sectioned text form through AttributeWriter and
 * AttributeReader. Serialize writes four named sections: Parent, PayloadContent,
 * ChannelPayloadContent and SyncRxTxE0Timeslot. Each section opens with a header carrying the
 * nested formatter's version and closes with a footer. Deserialize looks up each section by name
 * and fills the existing object's members in place, skipping any section it does not find. Every
 * call builds its nested formatters fresh from the injected primitive factory, and the payload
 * list formatter also serves as the value formatter of the per-channel dictionary.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// The non-generic interface members are implemented explicitly, so callers reach them only
    /// through the interface types.
    /// </summary>
    public class DbE1InjectionRxTextFormatter : IDbObjectTextFormatter<DbE1InjectionRx>
    {
        /// <summary>
        /// Shared by every nested formatter built in Serialize and Deserialize; set once in the
        /// constructor.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
        public DbE1InjectionRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // The guard runs before the field is assigned, so later calls use the field without
            // checking it.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        /// <summary>
        /// Returns a new, empty object for callers that only know the non-generic interface.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE1InjectionRx();
        }

        DbE1InjectionRx IDbObjectFormatter<DbE1InjectionRx>.CreateDbObject()
        {
            return new DbE1InjectionRx();	
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// Ignores the reader and serializer info and returns a blank object, which Deserialize
        /// then fills.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)

        {
            return new DbE1InjectionRx();
        }

        void IDbTextFormatter.Deserialize(
            object obj,
            AttributeReader reader,
            AttributeReader.SerializerInfo serializerInfo,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo currentSerializerInfo;
            // The as-cast yields null rather than throwing when obj has another type, so the
            // explicit check below raises the cast error.
            DbE1InjectionRx objCasted = obj as DbE1InjectionRx;
            if (objCasted == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE1InjectionRx", obj.GetType())));
            }

            // Passes obj itself to the base-object formatter, so that formatter fills the
            // inherited members.
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // When a section is absent, its member keeps whatever value the object already holds.
            if (reader.FindSerializer("Parent", serializerInfo, out currentSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, currentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            IPrimitiveTextFormatter<E0Content> e0ContentFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E0Content>();
            IDbTextFormatter payloadContentFormatter = new DbDataValidListTextFormatter<E0Content>(m_primitiveFormatterFactory, e0ContentFormatter);
            if (reader.FindSerializer("PayloadContent", serializerInfo, out currentSerializerInfo))
            {
                // Reads into the list object already held by PayloadContent instead of assigning a
                // new one.
                payloadContentFormatter.Deserialize(objCasted.PayloadContent, reader, currentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            IPrimitiveTextFormatter<E0Channel> e0ChannelFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E0Channel>();
            // A dictionary keyed by E0Channel whose values are valid-lists of E0Content, with each
            // value read by payloadContentFormatter.
            IDbTextFormatter channelPayloadContentFormatter = new DictionaryContainerTextFormatter<E0Channel, DbDataValidList<E0Content>>(m_primitiveFormatterFactory, e0ChannelFormatter, payloadContentFormatter);
            if (reader.FindSerializer("ChannelPayloadContent", serializerInfo, out currentSerializerInfo))
            {
                channelPayloadContentFormatter.Deserialize(objCasted.ChannelPayloadContent, reader, currentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            IPrimitiveTextFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // Wraps the boolean formatter so the flag is handled as a DbData value rather than a
            // bare bool.
            IDbTextFormatter syncRxTxE0TimeslotFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            if (reader.FindSerializer("SyncRxTxE0Timeslot", serializerInfo, out currentSerializerInfo))
            {
                syncRxTxE0TimeslotFormatter.Deserialize(objCasted.SyncRxTxE0Timeslot, reader, currentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(
            object obj,
            AttributeWriter writer,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            DbE1InjectionRx objCasted = obj as DbE1InjectionRx;
            if (objCasted == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE1InjectionRx", obj.GetType())));
            }

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The header stores the section name that Deserialize later passes to FindSerializer,
            // so the names on both sides must stay identical.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<E0Content> e0ContentFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E0Content>();
            IDbTextFormatter payloadContentFormatter = new DbDataValidListTextFormatter<E0Content>(m_primitiveFormatterFactory, e0ContentFormatter);
            writer.AddSerializerHeader("PayloadContent", payloadContentFormatter.Version);
            payloadContentFormatter.Serialize(objCasted.PayloadContent, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<E0Channel> e0ChannelFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E0Channel>();
            // Must be built the same way as in Deserialize, or text written here would not read
            // back.
            IDbTextFormatter channelPayloadContentFormatter = new DictionaryContainerTextFormatter<E0Channel, DbDataValidList<E0Content>>(m_primitiveFormatterFactory, e0ChannelFormatter, payloadContentFormatter);
            writer.AddSerializerHeader("ChannelPayloadContent", channelPayloadContentFormatter.Version);
            channelPayloadContentFormatter.Serialize(objCasted.ChannelPayloadContent, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter syncRxTxE0TimeslotFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            writer.AddSerializerHeader("SyncRxTxE0Timeslot", syncRxTxE0TimeslotFormatter.Version);
            syncRxTxE0TimeslotFormatter.Serialize(objCasted.SyncRxTxE0Timeslot, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Reported to outer formatters, which write it into this object's section header, as this
        /// class does with its nested formatters.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
