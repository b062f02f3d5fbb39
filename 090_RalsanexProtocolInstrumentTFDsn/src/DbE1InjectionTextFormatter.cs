/*
 * Converts a DbE1Injection to and from the attribute-based text format. Serialize writes each
 * member as a named section: a header carrying the member formatter's version, the member's data,
 * then a footer. Deserialize looks up the same names and lets the matching member formatter fill
 * the existing member object. The inherited part goes through DbBaseInjectionTextFormatter under
 * the name Parent, before the E1-specific members. Every member formatter is rebuilt on each call
 * from the injected primitive formatter factory, which is the only state the class holds. The
 * section names in both methods must match for a written object to be read back.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// All creation and serialization operations are implemented explicitly, so they can only be
    /// reached through an interface reference. Version and the constructor are the only public
    /// members.
    /// </summary>
    public class DbE1InjectionTextFormatter : IDbObjectTextFormatter<DbE1Injection>
    {
        /// <summary>
        /// Source of every primitive and member formatter used below. It is set once in the
        /// constructor and is never null afterwards, because the constructor rejects null.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbE1InjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Checked here so that a missing factory fails at construction rather than inside the
            // first Serialize or Deserialize call, where the field is first used.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        /// <summary>
        /// All three creation methods return a new, empty DbE1Injection. This one serves callers
        /// that hold only the non-generic IDbObjectFormatter.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE1Injection();
        }
        /// <summary>
        /// Typed variant of the same creation, so generic callers get a DbE1Injection without
        /// casting.
        /// </summary>
        DbE1Injection IDbObjectFormatter<DbE1Injection>.CreateDbObject()
        {
            return new DbE1Injection();
        }
        /// <summary>
        /// The reader and serializerInfo are not consulted here. The object is created empty, and
        /// its members are filled in afterwards by Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbE1Injection();
        }
        /// <summary>
        /// Fills obj in place from the sections found under serializerInfo. Each member is looked
        /// up by name with FindSerializer. When a name is absent, that member is left untouched, so
        /// an object from CreateObject keeps its constructed defaults. The member formatters
        /// receive the existing member objects and return nothing, so a value read only reaches
        /// dbObj through those formatters changing the object passed to them.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Shared by every lookup below. Each successful FindSerializer overwrites it with the
            // section just found, and that section is passed straight to the member formatter.
            AttributeReader.SerializerInfo childInfo;
            DbE1Injection dbObj = obj as DbE1Injection;
            // Rejects any obj that is not a DbE1Injection before any member is read or changed.
            if (dbObj == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbE1Injection", obj.GetType())));
            }
            // The parent formatter is handed obj itself rather than a member, because the
            // inherited DbBaseInjection state lives on the same instance.
            IDbTextFormatter parentFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
            if (reader.FindSerializer("Parent", serializerInfo, out childInfo))
            {
                parentFormatter.Deserialize(obj, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            // Enumeration members go through a valid-list formatter wrapped around the enum's
            // primitive formatter from the factory.
            IPrimitiveTextFormatter<E1AlarmType> enumTextFormatter_AlarmType = m_primitiveFormatterFactory.CreateEnumTextFormatter<E1AlarmType>();
            IDbTextFormatter typedFormatter_AlarmType = new DbDataValidListTextFormatter<E1AlarmType>(m_primitiveFormatterFactory, enumTextFormatter_AlarmType);
            if (reader.FindSerializer("AlarmType", serializerInfo, out childInfo))
            {
                typedFormatter_AlarmType.Deserialize(dbObj.AlarmType, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            // Built once and used for both error-type members, since both hold E1ErrorType values.
            IPrimitiveTextFormatter<E1ErrorType> enumTextFormatter_ManualErrorType = m_primitiveFormatterFactory.CreateEnumTextFormatter<E1ErrorType>();
            IDbTextFormatter typedFormatter_ManualErrorType = new DbDataValidListTextFormatter<E1ErrorType>(m_primitiveFormatterFactory, enumTextFormatter_ManualErrorType);
            if (reader.FindSerializer("ManualErrorType", serializerInfo, out childInfo))
            {
                typedFormatter_ManualErrorType.Deserialize(dbObj.ManualErrorType, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            // The automated error type reuses the formatter built above for the manual one,
            // because the element type is the same.
            if (reader.FindSerializer("AutomatedErrorType", serializerInfo, out childInfo))
            {
                typedFormatter_ManualErrorType.Deserialize(dbObj.AutomatedErrorType, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            // The spare bits, their masks and IdleCode all share this single range formatter. It
            // is created once per call and applied to each of those members in turn.
            IPrimitiveTextFormatter<byte> byteTextFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
            IDbTextFormatter typedFormatter_byte = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, byteTextFormatter);
            // Each spare-bit value has its own section name, and the matching mask is looked up
            // right after it. Every one of these is optional on reading.
            if (reader.FindSerializer("SpareBitSi0", serializerInfo, out childInfo))
            {
                typedFormatter_byte.Deserialize(dbObj.SpareBitSi0, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("SpareBitSi0Mask", serializerInfo, out childInfo))
            {
                typedFormatter_byte.Deserialize(dbObj.SpareBitSi0Mask, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("SpareBitSi1", serializerInfo, out childInfo))
            {
                typedFormatter_byte.Deserialize(dbObj.SpareBitSi1, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("SpareBitSi1Mask", serializerInfo, out childInfo))
            {
                typedFormatter_byte.Deserialize(dbObj.SpareBitSi1Mask, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("SpareBitSa4", serializerInfo, out childInfo))
            {
                typedFormatter_byte.Deserialize(dbObj.SpareBitSa4, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("SpareBitSa4Mask", serializerInfo, out childInfo))
            {
                typedFormatter_byte.Deserialize(dbObj.SpareBitSa4Mask, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("SpareBitSa5", serializerInfo, out childInfo))
            {
                typedFormatter_byte.Deserialize(dbObj.SpareBitSa5, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("SpareBitSa5Mask", serializerInfo, out childInfo))
            {
                typedFormatter_byte.Deserialize(dbObj.SpareBitSa5Mask, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("SpareBitSa6", serializerInfo, out childInfo))
            {
                typedFormatter_byte.Deserialize(dbObj.SpareBitSa6, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("SpareBitSa6Mask", serializerInfo, out childInfo))
            {
                typedFormatter_byte.Deserialize(dbObj.SpareBitSa6Mask, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("SpareBitSa7", serializerInfo, out childInfo))
            {
                typedFormatter_byte.Deserialize(dbObj.SpareBitSa7, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("SpareBitSa7Mask", serializerInfo, out childInfo))
            {
                typedFormatter_byte.Deserialize(dbObj.SpareBitSa7Mask, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("SpareBitSa8", serializerInfo, out childInfo))
            {
                typedFormatter_byte.Deserialize(dbObj.SpareBitSa8, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("SpareBitSa8Mask", serializerInfo, out childInfo))
            {
                typedFormatter_byte.Deserialize(dbObj.SpareBitSa8Mask, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("SpareBitTs16", serializerInfo, out childInfo))
            {
                typedFormatter_byte.Deserialize(dbObj.SpareBitTs16, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            // This name is SpareBitsTs16Mask, with Bits, and Serialize writes the same string.
            // Both places must change together, or this mask will no longer be found on reading.
            if (reader.FindSerializer("SpareBitsTs16Mask", serializerInfo, out childInfo))
            {
                typedFormatter_byte.Deserialize(dbObj.SpareBitsTs16Mask, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            // The PayloadContent formatter is built before the dictionary formatter because the
            // dictionary formatter uses it for each of its values.
            IPrimitiveTextFormatter<E0Content> enumTextFormatter_PayloadContent = m_primitiveFormatterFactory.CreateEnumTextFormatter<E0Content>();
            IDbTextFormatter typedFormatter_PayloadContent = new DbDataValidListTextFormatter<E0Content>(m_primitiveFormatterFactory, enumTextFormatter_PayloadContent);
            IPrimitiveTextFormatter<E0Channel> enumTextFormatter_Channel = m_primitiveFormatterFactory.CreateEnumTextFormatter<E0Channel>();
            // Keys are E0Channel values handled by the enum formatter, and each value is a
            // DbDataValidList<E0Content> handled by the PayloadContent formatter passed in.
            IDbTextFormatter typedFormatter_PayloadContent_Channel = new DictionaryContainerTextFormatter<E0Channel, DbDataValidList<E0Content>>(m_primitiveFormatterFactory, enumTextFormatter_Channel, typedFormatter_PayloadContent);
            if (reader.FindSerializer("ChannelPayloadContent", serializerInfo, out childInfo))
            {
                typedFormatter_PayloadContent_Channel.Deserialize(dbObj.ChannelPayloadContent, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            // The same PayloadContent formatter then reads the single PayloadContent member that
            // is not keyed by channel.
            if (reader.FindSerializer("PayloadContent", serializerInfo, out childInfo))
            {
                typedFormatter_PayloadContent.Deserialize(dbObj.PayloadContent, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            // IdleCode is a byte member and goes through the shared range formatter rather than a
            // list formatter.
            if (reader.FindSerializer("IdleCode", serializerInfo, out childInfo))
            {
                typedFormatter_byte.Deserialize(dbObj.IdleCode, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            IPrimitiveTextFormatter<E0ToneFrequency> enumTextFormatter_ToneFrequency = m_primitiveFormatterFactory.CreateEnumTextFormatter<E0ToneFrequency>();
            IDbTextFormatter typedFormatter_ToneFrequency = new DbDataValidListTextFormatter<E0ToneFrequency>(m_primitiveFormatterFactory, enumTextFormatter_ToneFrequency);
            if (reader.FindSerializer("ToneFrequency", serializerInfo, out childInfo))
            {
                typedFormatter_ToneFrequency.Deserialize(dbObj.ToneFrequency, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            // The boolean member uses the plain DbDataTextFormatter instead of a list or range
            // formatter.
            IPrimitiveTextFormatter<bool> booleanTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter typedFormatter_bool = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanTextFormatter);
            if (reader.FindSerializer("SyncRxTxE0Timeslot", serializerInfo, out childInfo))
            {
                typedFormatter_bool.Deserialize(dbObj.SyncRxTxE0Timeslot, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
        }
        /// <summary>
        /// Writes every member unconditionally and in a fixed order: Parent first, then the E1
        /// members in the order Deserialize looks them up. Each section is opened by
        /// AddSerializerHeader with its name and the writing formatter's version, filled by that
        /// formatter, and closed by AddSerializerFooter. Each header must stay paired with its
        /// footer around exactly one formatter call.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE1Injection dbObj = obj as DbE1Injection;
            if (dbObj == null)
            {
                // Same cast check as in Deserialize. Nothing is written to the writer until it
                // passes.
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbE1Injection", obj.GetType())));
            }
            IDbTextFormatter parentFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
            // The Parent section comes first and is tagged with the base formatter's version. As
            // in Deserialize, the base formatter receives obj itself.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<E1AlarmType> enumTextFormatter_E1AlarmType = m_primitiveFormatterFactory.CreateEnumTextFormatter<E1AlarmType>();
            IDbTextFormatter typedFormatter_E1AlarmType = new DbDataValidListTextFormatter<E1AlarmType>(m_primitiveFormatterFactory, enumTextFormatter_E1AlarmType);
            writer.AddSerializerHeader("AlarmType", typedFormatter_E1AlarmType.Version);
            typedFormatter_E1AlarmType.Serialize(dbObj.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<E1ErrorType> enumTextFormatter_E1ManualErrorType = m_primitiveFormatterFactory.CreateEnumTextFormatter<E1ErrorType>();
            IDbTextFormatter typedFormatter_E1ManualErrorType = new DbDataValidListTextFormatter<E1ErrorType>(m_primitiveFormatterFactory, enumTextFormatter_E1ManualErrorType);
            writer.AddSerializerHeader("ManualErrorType", typedFormatter_E1ManualErrorType.Version);
            typedFormatter_E1ManualErrorType.Serialize(dbObj.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            // Written with the manual error-type formatter, so this header carries that
            // formatter's version too.
            writer.AddSerializerHeader("AutomatedErrorType", typedFormatter_E1ManualErrorType.Version);
            typedFormatter_E1ManualErrorType.Serialize(dbObj.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<byte> byteTextFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
            IDbTextFormatter typedFormatter_byte = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, byteTextFormatter);
            // Each spare bit is written before its mask, and all of these sections are tagged with
            // the byte range formatter's version.
            writer.AddSerializerHeader("SpareBitSi0", typedFormatter_byte.Version);
            typedFormatter_byte.Serialize(dbObj.SpareBitSi0, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("SpareBitSi0Mask", typedFormatter_byte.Version);
            typedFormatter_byte.Serialize(dbObj.SpareBitSi0Mask, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("SpareBitSi1", typedFormatter_byte.Version);
            typedFormatter_byte.Serialize(dbObj.SpareBitSi1, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("SpareBitSi1Mask", typedFormatter_byte.Version);
            typedFormatter_byte.Serialize(dbObj.SpareBitSi1Mask, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("SpareBitSa4", typedFormatter_byte.Version);
            typedFormatter_byte.Serialize(dbObj.SpareBitSa4, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("SpareBitSa4Mask", typedFormatter_byte.Version);
            typedFormatter_byte.Serialize(dbObj.SpareBitSa4Mask, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("SpareBitSa5", typedFormatter_byte.Version);
            typedFormatter_byte.Serialize(dbObj.SpareBitSa5, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("SpareBitSa5Mask", typedFormatter_byte.Version);
            typedFormatter_byte.Serialize(dbObj.SpareBitSa5Mask, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("SpareBitSa6", typedFormatter_byte.Version);
            typedFormatter_byte.Serialize(dbObj.SpareBitSa6, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("SpareBitSa6Mask", typedFormatter_byte.Version);
            typedFormatter_byte.Serialize(dbObj.SpareBitSa6Mask, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("SpareBitSa7", typedFormatter_byte.Version);
            typedFormatter_byte.Serialize(dbObj.SpareBitSa7, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("SpareBitSa7Mask", typedFormatter_byte.Version);
            typedFormatter_byte.Serialize(dbObj.SpareBitSa7Mask, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("SpareBitSa8", typedFormatter_byte.Version);
            typedFormatter_byte.Serialize(dbObj.SpareBitSa8, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("SpareBitSa8Mask", typedFormatter_byte.Version);
            typedFormatter_byte.Serialize(dbObj.SpareBitSa8Mask, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("SpareBitTs16", typedFormatter_byte.Version);
            typedFormatter_byte.Serialize(dbObj.SpareBitTs16, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("SpareBitsTs16Mask", typedFormatter_byte.Version);
            typedFormatter_byte.Serialize(dbObj.SpareBitsTs16Mask, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<E0Content> enumTextFormatter_PayloadContent = m_primitiveFormatterFactory.CreateEnumTextFormatter<E0Content>();
            IDbTextFormatter typedFormatter_PayloadContent = new DbDataValidListTextFormatter<E0Content>(m_primitiveFormatterFactory, enumTextFormatter_PayloadContent);
            IPrimitiveTextFormatter<E0Channel> enumTextFormatter_Channel = m_primitiveFormatterFactory.CreateEnumTextFormatter<E0Channel>();
            // The channel dictionary section's header records the dictionary formatter's version,
            // not the version of the PayloadContent formatter it wraps for its values.
            IDbTextFormatter typedFormatter_PayloadContent_Channel = new DictionaryContainerTextFormatter<E0Channel, DbDataValidList<E0Content>>(m_primitiveFormatterFactory, enumTextFormatter_Channel, typedFormatter_PayloadContent);
            writer.AddSerializerHeader("ChannelPayloadContent", typedFormatter_PayloadContent_Channel.Version);
            typedFormatter_PayloadContent_Channel.Serialize(dbObj.ChannelPayloadContent, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            // The standalone PayloadContent member is written with the same formatter the
            // dictionary uses for its values.
            writer.AddSerializerHeader("PayloadContent", typedFormatter_PayloadContent.Version);
            typedFormatter_PayloadContent.Serialize(dbObj.PayloadContent, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            // IdleCode follows the payload sections and reuses the byte formatter created for the
            // spare bits.
            writer.AddSerializerHeader("IdleCode", typedFormatter_byte.Version);
            typedFormatter_byte.Serialize(dbObj.IdleCode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<E0ToneFrequency> enumTextFormatter_E0ToneFrequency = m_primitiveFormatterFactory.CreateEnumTextFormatter<E0ToneFrequency>();
            IDbTextFormatter typedFormatter_E0ToneFrequency = new DbDataValidListTextFormatter<E0ToneFrequency>(m_primitiveFormatterFactory, enumTextFormatter_E0ToneFrequency);
            writer.AddSerializerHeader("ToneFrequency", typedFormatter_E0ToneFrequency.Version);
            typedFormatter_E0ToneFrequency.Serialize(dbObj.ToneFrequency, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<bool> booleanTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter typedFormatter_bool = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanTextFormatter);
            // The boolean section is written last, matching its position in Deserialize.
            writer.AddSerializerHeader("SyncRxTxE0Timeslot", typedFormatter_bool.Version);
            typedFormatter_bool.Serialize(dbObj.SyncRxTxE0Timeslot, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
        /// <summary>
        /// Layout version of this formatter, exposed through IDbTextFormatter.Version. This class
        /// reads the same property from its member formatters to tag each section header it writes.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
    }
}
