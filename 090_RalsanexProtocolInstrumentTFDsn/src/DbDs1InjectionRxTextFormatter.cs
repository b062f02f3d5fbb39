/*
 * Reads and writes DbDs1InjectionRx objects as named, versioned sections through AttributeReader
 * and AttributeWriter. Serialize writes four sections in a fixed order: Parent, PayloadContent,
 * ChannelPayloadContent and SyncRxTxDs0Timeslot. Each section is wrapped in a header with its name
 * and its formatter's Version and closed by a footer. Deserialize looks up each section by name
 * with FindSerializer and skips any that is absent, so that field keeps the value the freshly
 * created object started with.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs1InjectionRxTextFormatter : IDbObjectTextFormatter<DbDs1InjectionRx>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbDs1InjectionRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectTextFormatter Members
        #region IDbObjectFormatter Members
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbDs1InjectionRx();
        }
        DbDs1InjectionRx IDbObjectFormatter<DbDs1InjectionRx>.CreateDbObject()
        {
            return new DbDs1InjectionRx();
        }
        #endregion
        #region IDbTextFormatter Members
        /// <summary>
        /// Fixed at 1 and reported as this formatter's version whenever a header for it is written.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
        /// <summary>
        /// The reader and serializer info are not used; an empty object is returned for Deserialize
        /// to fill.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbDs1InjectionRx();
        }
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDs1InjectionRx dbObj = obj as DbDs1InjectionRx;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbDs1InjectionRx", obj.GetType())));
            }

            // Reused for every lookup below; each FindSerializer call overwrites it with the
            // section it found.
            AttributeReader.SerializerInfo serInfo;

            #region parent object
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // A missing Parent section is not an error: the base fields are simply left as they
            // are.
            if(reader.FindSerializer("Parent", serializerInfo, out serInfo))
                parentFormatter.Deserialize(obj, reader, serInfo, serializationConfiguration, polymorphicFormatter);
            #endregion

            #region data configuration
            IPrimitiveTextFormatter<Ds0Content> payloadContentPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds0Content>();
            // Built outside the if because the dictionary formatter below reuses it for its
            // values, even when no PayloadContent section exists.
            IDbTextFormatter payloadContentFormatter = new DbDataValidListTextFormatter<Ds0Content>(m_primitiveFormatterFactory, payloadContentPrimitiveFormatter);
            if(reader.FindSerializer("PayloadContent", serializerInfo, out serInfo))
                payloadContentFormatter.Deserialize(dbObj.PayloadContent, reader, serInfo, serializationConfiguration, polymorphicFormatter);

            IPrimitiveTextFormatter<Ds0Channel> channelPrimativeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds0Channel>();
            // The keys are enum text, and the values use the same list formatter as
            // PayloadContent.
            IDbTextFormatter channelPayloadContentFormatter = new DictionaryContainerTextFormatter<Ds0Channel, DbDataValidList<Ds0Content>>(m_primitiveFormatterFactory, channelPrimativeFormatter, payloadContentFormatter);
            if(reader.FindSerializer("ChannelPayloadContent", serializerInfo, out serInfo))
                channelPayloadContentFormatter.Deserialize(dbObj.ChannelPayloadContent, reader, serInfo, serializationConfiguration, polymorphicFormatter);

            IPrimitiveTextFormatter<Boolean> syncRxTxDs0TimeslotPrimativeFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter syncRxTxDs0TimeslotFormatter = new DbDataTextFormatter<Boolean>(m_primitiveFormatterFactory, syncRxTxDs0TimeslotPrimativeFormatter);
            if(reader.FindSerializer("SyncRxTxDs0Timeslot", serializerInfo, out serInfo))
                syncRxTxDs0TimeslotFormatter.Deserialize(dbObj.SyncRxTxDs0Timeslot, reader, serInfo, serializationConfiguration, polymorphicFormatter);
            #endregion
        }
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDs1InjectionRx dbObj = obj as DbDs1InjectionRx;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbDs1InjectionRx", obj.GetType())));
            }

            #region parent object
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The section names written here must match the names searched for in Deserialize
            // exactly; a mismatch would cause that section to be skipped silently on reading.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Every header needs its footer before the next header, or the sections would nest
            // instead of sitting side by side.
            writer.AddSerializerFooter();
            #endregion

            #region data configuration
            IPrimitiveTextFormatter<Ds0Content> payloadContentPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds0Content>();
            IDbTextFormatter payloadContentFormatter = new DbDataValidListTextFormatter<Ds0Content>(m_primitiveFormatterFactory, payloadContentPrimitiveFormatter);
            writer.AddSerializerHeader("PayloadContent", payloadContentFormatter.Version);
            payloadContentFormatter.Serialize(dbObj.PayloadContent, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<Ds0Channel> channelPrimativeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds0Channel>();
            // This reuses payloadContentFormatter, so channel values are written in the same form
            // as the top-level list.
            IDbTextFormatter channelPayloadContentFormatter = new DictionaryContainerTextFormatter<Ds0Channel, DbDataValidList<Ds0Content>>(m_primitiveFormatterFactory, channelPrimativeFormatter, payloadContentFormatter);
            writer.AddSerializerHeader("ChannelPayloadContent", channelPayloadContentFormatter.Version);
            channelPayloadContentFormatter.Serialize(dbObj.ChannelPayloadContent, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<Boolean> syncRxTxDs0TimeslotPrimativeFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter syncRxTxDs0TimeslotFormatter = new DbDataTextFormatter<Boolean>(m_primitiveFormatterFactory, syncRxTxDs0TimeslotPrimativeFormatter);
            // This is written last, matching the order of the lookups in Deserialize, although the
            // lookups find sections by name rather than by position.
            writer.AddSerializerHeader("SyncRxTxDs0Timeslot", syncRxTxDs0TimeslotFormatter.Version);
            syncRxTxDs0TimeslotFormatter.Serialize(dbObj.SyncRxTxDs0Timeslot, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            #endregion
        }
        #endregion
        #endregion
    }
}
