/*
 * Converts DbDs1Injection objects to and from the attribute text format by combining smaller
 * formatters, one for each member. Serialize writes a fixed series of named sections, starting
 * with a "Parent" section produced by DbBaseInjectionTextFormatter. Each section is wrapped in a
 * header that carries the child formatter's Version and is closed by a footer. Deserialize asks
 * the AttributeReader for the same section names under the given serializerInfo and passes only
 * the sections it finds to the matching child formatter. Every child formatter is built on each
 * call from the one injected primitive formatter factory, so the class keeps no state besides that
 * factory.
 */
namespace Ralsanex.Protocol.Instrument.TFDsn
{
    using System;

    using Kernos.Framework.Core;
    using Protocol.Instrument.Framework;
    using Protocol.Instrument.Framework.Database;
    using Protocol.Instrument.DatabaseTypes;
    using Protocol.Instrument.TFDsnTypes;

    /// <summary>
    /// The creation and (de)serialization members are implemented explicitly, so callers reach them
    /// only through IDbObjectFormatter, IDbObjectFormatter&lt;DbDs1Injection&gt; or
    /// IDbTextFormatter references; the constructor and Version are the only public members.
    /// </summary>
    public class DbDs1InjectionTextFormatter : IDbObjectTextFormatter<DbDs1Injection>
    {
        /// <summary>
        /// Supplies every primitive and enum text formatter used below, and is also handed to each
        /// composite formatter, so the whole tree of formatters built per call shares this one
        /// factory.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// The factory is required; a null argument is rejected through Guard before anything is
        /// stored.
        /// </summary>
        public DbDs1InjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        // IDbObjectFormatter Interface

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            // Untyped creation path; it returns a new default DbDs1Injection, the same as the
            // typed overload below, so both paths start from an identical object.
            return new DbDs1Injection ();
        }

        DbDs1Injection IDbObjectFormatter<DbDs1Injection>.CreateDbObject()
        {
            // Typed counterpart of the method above, for callers that already work with
            // DbDs1Injection.
            return new DbDs1Injection();
        }

        // IDbTextFormatter Interface

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // The reader and serializerInfo are not consulted here; the object starts with its
            // default values and is filled afterwards by Deserialize.
            return new DbDs1Injection ();
        }

        /// <summary>
        /// Fills an existing object rather than returning a new one. Each member section is located
        /// by name with FindSerializer, and a section that is absent leaves its member untouched.
        /// For example, text that lacks "IdleCode" keeps IdleCode as CreateObject produced it.
        /// Because the child Deserialize calls return nothing, each of them reads into the member
        /// object it is given.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The as cast gives null instead of throwing for a wrong type, which lets the check
            // below put the actual runtime type into its message.
            DbDs1Injection dbObject = obj as DbDs1Injection;

            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1Injection", obj.GetType())));
            }

            // Covers the members inherited from the base injection type and is created fresh on
            // each call.
            IDbTextFormatter dbBaseInjectionFormatter =
                new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);

            // Serves as the shared out slot for every FindSerializer lookup below; each successful
            // lookup overwrites it with the info for the section just found.
            AttributeReader.SerializerInfo defaultSerializerInfo;
            // The base part receives obj itself rather than one of its members, so the inherited
            // fields are read into this same instance before the DS1-specific members.
            if (reader.FindSerializer("Parent", serializerInfo, out defaultSerializerInfo))
            {
                dbBaseInjectionFormatter.Deserialize(obj, reader, defaultSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Each enum member is read by pairing the factory's enum text formatter with a
            // valid-list formatter. The same pairing is used in Serialize, so both sides agree on
            // the shape.
            IPrimitiveTextFormatter<Ds1AlarmType> ds1AlarmTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1AlarmType>();

            IDbTextFormatter ds1AlarmFormatter =
                new DbDataValidListTextFormatter<Ds1AlarmType>(m_primitiveFormatterFactory, ds1AlarmTextFormatter);

            if (reader.FindSerializer("AlarmType", serializerInfo, out defaultSerializerInfo))
            {
                ds1AlarmFormatter.Deserialize(dbObject.AlarmType, reader, defaultSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<Ds1ErrorType> ds1ErrorTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1ErrorType>();

            // One formatter instance serves both error-type members, because ManualErrorType and
            // AutomatedErrorType are both lists of Ds1ErrorType.
            IDbTextFormatter ds1ErrorFormatter =
                new DbDataValidListTextFormatter<Ds1ErrorType>(m_primitiveFormatterFactory, ds1ErrorTextFormatter);

            if (reader.FindSerializer("ManualErrorType", serializerInfo, out defaultSerializerInfo))
            {
                ds1ErrorFormatter.Deserialize(dbObject.ManualErrorType, reader, defaultSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("AutomatedErrorType", serializerInfo, out defaultSerializerInfo))
            {
                ds1ErrorFormatter.Deserialize(dbObject.AutomatedErrorType, reader, defaultSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Loop codes are read through three nested layers: LoopCodeContainerTextFormatter for
            // each value, a dictionary formatter keyed by LoopcodeIdInjection, and an outer
            // data-container formatter around the Dictionary<LoopcodeIdInjection,
            // LoopCodeContainer>.
            IDbTextFormatter loopCodeListContainerFormatter =
                new LoopCodeContainerTextFormatter(m_primitiveFormatterFactory);

            // This key formatter is reused below for IblcLoopbackType, so the dictionary keys and
            // that list parse LoopcodeIdInjection values in the same way.
            IPrimitiveTextFormatter<LoopcodeIdInjection> loopcodeIdTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<LoopcodeIdInjection>();

            IDbTextFormatter loopCodeDictionaryFormatter =
                new DictionaryContainerTextFormatter<LoopcodeIdInjection, LoopCodeContainer>(m_primitiveFormatterFactory, loopcodeIdTextFormatter, loopCodeListContainerFormatter);

            IDbTextFormatter loopCodeDictionaryDataFormatter =
                new DbDataContainerTextFormatter <System.Collections.Generic.Dictionary <LoopcodeIdInjection, LoopCodeContainer>>(m_primitiveFormatterFactory, loopCodeDictionaryFormatter);

            if (reader.FindSerializer("Loopcodes", serializerInfo, out defaultSerializerInfo))
            {
                loopCodeDictionaryDataFormatter.Deserialize(dbObject.Loopcodes, reader, defaultSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // IblcLoopbackType is a list of the same LoopcodeIdInjection values that key the
            // loop-code dictionary.
            IDbTextFormatter iblcLoopbackTypeFormatter =
                new DbDataValidListTextFormatter<LoopcodeIdInjection>(m_primitiveFormatterFactory, loopcodeIdTextFormatter);

            if (reader.FindSerializer("IblcLoopbackType", serializerInfo, out defaultSerializerInfo))
            {
                iblcLoopbackTypeFormatter.Deserialize(dbObject.IblcLoopbackType, reader, defaultSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<IblcLoopbackCode> iblcLoopbackCodeTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<IblcLoopbackCode>();

            IDbTextFormatter iblcLoopbackCodeFormatter =
                new DbDataValidListTextFormatter<IblcLoopbackCode>(m_primitiveFormatterFactory, iblcLoopbackCodeTextFormatter);

            if (reader.FindSerializer("IblcLoopbackCode", serializerInfo, out defaultSerializerInfo))
            {
                iblcLoopbackCodeFormatter.Deserialize(dbObject.IblcLoopbackCode, reader, defaultSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // A single UInt16 range formatter handles all four IBLC up/down code and code-size
            // members that follow.
            IPrimitiveTextFormatter<UInt16> uInt16TextFormatter =
               m_primitiveFormatterFactory.CreateUInt16TextFormatter();

            IDbTextFormatter uInt16RangeFormatter =
               new DbDataValidRangeTextFormatter <UInt16>(m_primitiveFormatterFactory, uInt16TextFormatter);

            if (reader.FindSerializer("IblcLoopbackUpCode", serializerInfo, out defaultSerializerInfo))
            {
                uInt16RangeFormatter.Deserialize(dbObject.IblcLoopbackUpCode, reader, defaultSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("IblcLoopbackUpCodeSize", serializerInfo, out defaultSerializerInfo))
            {
                uInt16RangeFormatter.Deserialize(dbObject.IblcLoopbackUpCodeSize, reader, defaultSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("IblcLoopbackDownCode", serializerInfo, out defaultSerializerInfo))
            {
                uInt16RangeFormatter.Deserialize(dbObject.IblcLoopbackDownCode, reader, defaultSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("IblcLoopbackDownCodeSize", serializerInfo, out defaultSerializerInfo))
            {
                uInt16RangeFormatter.Deserialize(dbObject.IblcLoopbackDownCodeSize, reader, defaultSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // This Ds0Content list formatter reads PayloadContent and also serves as the value
            // formatter of the per-channel dictionary, so both share one representation of
            // Ds0Content lists.
            IPrimitiveTextFormatter<Ds0Content> ds0ContentTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds0Content>();

            IDbTextFormatter ds0ContentFormatter =
                new DbDataValidListTextFormatter<Ds0Content>(m_primitiveFormatterFactory, ds0ContentTextFormatter);

            if (reader.FindSerializer("PayloadContent", serializerInfo, out defaultSerializerInfo))
            {
                ds0ContentFormatter.Deserialize(dbObject.PayloadContent, reader, defaultSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<Ds0Channel> ds0ChannelTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds0Channel>();

            // Each Ds0Channel key maps to its own DbDataValidList<Ds0Content>, parsed by the
            // ds0ContentFormatter built above.
            IDbTextFormatter ds0ContentDictionaryFormatter =
                new DictionaryContainerTextFormatter<Ds0Channel, DbDataValidList<Ds0Content>>(m_primitiveFormatterFactory, ds0ChannelTextFormatter, ds0ContentFormatter);

            if (reader.FindSerializer("ChannelPayloadContent", serializerInfo, out defaultSerializerInfo))
            {
                ds0ContentDictionaryFormatter.Deserialize(dbObject.ChannelPayloadContent, reader, defaultSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // The byte range formatter is used only for IdleCode.
            IPrimitiveTextFormatter<Byte> byteTextFormatter =
               m_primitiveFormatterFactory.CreateByteTextFormatter();

            IDbTextFormatter byteRangeFormatter =
               new DbDataValidRangeTextFormatter<Byte>(m_primitiveFormatterFactory, byteTextFormatter);

            if (reader.FindSerializer("IdleCode", serializerInfo, out defaultSerializerInfo))
            {
                byteRangeFormatter.Deserialize(dbObject.IdleCode, reader, defaultSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // ToneFrequency follows the same enum valid-list pattern as AlarmType and
            // PayloadContent.
            IPrimitiveTextFormatter<Ds0ToneFrequency> ds0ToneFrequencyTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds0ToneFrequency>();

            IDbTextFormatter ds0ToneFrequencyFormatter =
                new DbDataValidListTextFormatter<Ds0ToneFrequency>(m_primitiveFormatterFactory, ds0ToneFrequencyTextFormatter);

            if (reader.FindSerializer("ToneFrequency", serializerInfo, out defaultSerializerInfo))
            {
                ds0ToneFrequencyFormatter.Deserialize(dbObject.ToneFrequency, reader, defaultSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<System.Boolean> booleanTextFormatter =
                m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            // SyncRxTxDs0Timeslot uses the plain data formatter rather than a list or range
            // formatter, because the member holds a single Boolean value.
            IDbTextFormatter booleanDataFormatter =
                new DbDataTextFormatter<Boolean>(m_primitiveFormatterFactory, booleanTextFormatter);

            if (reader.FindSerializer("SyncRxTxDs0Timeslot", serializerInfo, out defaultSerializerInfo))
            {
                booleanDataFormatter.Deserialize(dbObject.SyncRxTxDs0Timeslot, reader, defaultSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Writes every section unconditionally, in this fixed order: Parent, AlarmType,
        /// ManualErrorType, AutomatedErrorType, Loopcodes, IblcLoopbackType, IblcLoopbackCode, the
        /// four IBLC code and size values, PayloadContent, ChannelPayloadContent, IdleCode,
        /// ToneFrequency and SyncRxTxDs0Timeslot. Section names must match the names Deserialize
        /// looks up. Renaming a section on only one side makes that member silently skipped when
        /// reading.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The cast and check match Deserialize, so a wrong object type is reported in the same
            // way in both directions.
            DbDs1Injection dbObject = obj as DbDs1Injection;

            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1Injection", obj.GetType())));
            }

            IDbTextFormatter dbBaseInjectionFormatter =
                new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);

            // The header records the child formatter's Version, and every AddSerializerHeader is
            // paired with an AddSerializerFooter before the next section begins, so each child's
            // output stays bracketed on its own.
            writer.AddSerializerHeader("Parent", dbBaseInjectionFormatter.Version);
            // As in Deserialize, the base formatter receives obj itself, so the inherited members
            // are written inside the Parent section.
            dbBaseInjectionFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<Ds1AlarmType> ds1AlarmTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1AlarmType>();

            IDbTextFormatter ds1AlarmFormatter =
                new DbDataValidListTextFormatter<Ds1AlarmType>(m_primitiveFormatterFactory, ds1AlarmTextFormatter);

            writer.AddSerializerHeader("AlarmType", ds1AlarmFormatter.Version);
            ds1AlarmFormatter.Serialize(dbObject.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<Ds1ErrorType> ds1ErrorTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1ErrorType>();

            IDbTextFormatter ds1ErrorFormatter =
                new DbDataValidListTextFormatter<Ds1ErrorType>(m_primitiveFormatterFactory, ds1ErrorTextFormatter);

            writer.AddSerializerHeader("ManualErrorType", ds1ErrorFormatter.Version);
            ds1ErrorFormatter.Serialize(dbObject.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // The header uses the Version of the same shared error-type formatter, so
            // ManualErrorType and AutomatedErrorType sections always carry matching versions.
            writer.AddSerializerHeader("AutomatedErrorType", ds1ErrorFormatter.Version);
            ds1ErrorFormatter.Serialize(dbObject.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter loopCodeListContainerFormatter =
                new LoopCodeContainerTextFormatter(m_primitiveFormatterFactory);

            IPrimitiveTextFormatter<LoopcodeIdInjection> loopcodeIdTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<LoopcodeIdInjection>();

            IDbTextFormatter loopCodeDictionaryFormatter =
                new DictionaryContainerTextFormatter<LoopcodeIdInjection, LoopCodeContainer>(m_primitiveFormatterFactory, loopcodeIdTextFormatter, loopCodeListContainerFormatter);

            // The outer container is built the same way as in Deserialize, keeping the three
            // nested layers identical on both sides.
            IDbTextFormatter loopCodeDictionaryDataFormatter =
                new DbDataContainerTextFormatter<System.Collections.Generic.Dictionary<LoopcodeIdInjection, LoopCodeContainer>>(m_primitiveFormatterFactory, loopCodeDictionaryFormatter);

            writer.AddSerializerHeader("Loopcodes", loopCodeDictionaryDataFormatter.Version);
            loopCodeDictionaryDataFormatter.Serialize(dbObject.Loopcodes, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // loopcodeIdTextFormatter is shared with the dictionary keys above, matching its reuse
            // when reading.
            IDbTextFormatter iblcLoopbackTypeFormatter =
                new DbDataValidListTextFormatter<LoopcodeIdInjection>(m_primitiveFormatterFactory, loopcodeIdTextFormatter);

            writer.AddSerializerHeader("IblcLoopbackType", iblcLoopbackTypeFormatter.Version);
            iblcLoopbackTypeFormatter.Serialize(dbObject.IblcLoopbackType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<IblcLoopbackCode> iblcLoopbackCodeTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<IblcLoopbackCode>();

            IDbTextFormatter iblcLoopbackCodeFormatter =
                new DbDataValidListTextFormatter<IblcLoopbackCode>(m_primitiveFormatterFactory, iblcLoopbackCodeTextFormatter);

            writer.AddSerializerHeader("IblcLoopbackCode", iblcLoopbackCodeFormatter.Version);
            iblcLoopbackCodeFormatter.Serialize(dbObject.IblcLoopbackCode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<UInt16> uInt16TextFormatter =
               m_primitiveFormatterFactory.CreateUInt16TextFormatter();

            IDbTextFormatter uInt16RangeFormatter =
               new DbDataValidRangeTextFormatter<UInt16>(m_primitiveFormatterFactory, uInt16TextFormatter);

            // Each of the four UInt16 members gets its own header, body and footer block, even
            // though they share one formatter instance and therefore one Version.
            writer.AddSerializerHeader("IblcLoopbackUpCode", uInt16RangeFormatter.Version);
            uInt16RangeFormatter.Serialize(dbObject.IblcLoopbackUpCode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("IblcLoopbackUpCodeSize", uInt16RangeFormatter.Version);
            uInt16RangeFormatter.Serialize(dbObject.IblcLoopbackUpCodeSize, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("IblcLoopbackDownCode", uInt16RangeFormatter.Version);
            uInt16RangeFormatter.Serialize(dbObject.IblcLoopbackDownCode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("IblcLoopbackDownCodeSize", uInt16RangeFormatter.Version);
            uInt16RangeFormatter.Serialize(dbObject.IblcLoopbackDownCodeSize, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<Ds0Content> ds0ContentTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds0Content>();

            IDbTextFormatter ds0ContentFormatter =
                new DbDataValidListTextFormatter<Ds0Content>(m_primitiveFormatterFactory, ds0ContentTextFormatter);

            writer.AddSerializerHeader("PayloadContent", ds0ContentFormatter.Version);
            ds0ContentFormatter.Serialize(dbObject.PayloadContent, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<Ds0Channel> ds0ChannelTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds0Channel>();

            // Built from ds0ContentFormatter, so ChannelPayloadContent values are written exactly
            // like PayloadContent.
            IDbTextFormatter ds0ContentDictionaryFormatter =
                new DictionaryContainerTextFormatter<Ds0Channel, DbDataValidList<Ds0Content>>(m_primitiveFormatterFactory, ds0ChannelTextFormatter, ds0ContentFormatter);

            writer.AddSerializerHeader("ChannelPayloadContent", ds0ContentDictionaryFormatter.Version);
            ds0ContentDictionaryFormatter.Serialize(dbObject.ChannelPayloadContent, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<Byte> byteTextFormatter =
               m_primitiveFormatterFactory.CreateByteTextFormatter();

            IDbTextFormatter byteRangeFormatter =
               new DbDataValidRangeTextFormatter<Byte>(m_primitiveFormatterFactory, byteTextFormatter);

            // The byte range formatter writes only IdleCode, mirroring the single lookup in
            // Deserialize.
            writer.AddSerializerHeader("IdleCode", byteRangeFormatter.Version);
            byteRangeFormatter.Serialize(dbObject.IdleCode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<Ds0ToneFrequency> ds0ToneFrequencyTextFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds0ToneFrequency>();

            IDbTextFormatter ds0ToneFrequencyFormatter =
                new DbDataValidListTextFormatter<Ds0ToneFrequency>(m_primitiveFormatterFactory, ds0ToneFrequencyTextFormatter);

            writer.AddSerializerHeader("ToneFrequency", ds0ToneFrequencyFormatter.Version);
            ds0ToneFrequencyFormatter.Serialize(dbObject.ToneFrequency, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<System.Boolean> booleanTextFormatter =
                m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            IDbTextFormatter booleanDataFormatter =
                new DbDataTextFormatter<Boolean>(m_primitiveFormatterFactory, booleanTextFormatter);

            // The last section written; it corresponds to the last lookup in Deserialize.
            writer.AddSerializerHeader("SyncRxTxDs0Timeslot", booleanDataFormatter.Version);
            booleanDataFormatter.Serialize(dbObject.SyncRxTxDs0Timeslot, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Fixed at 1. It is the value a header for a DbDs1Injection section can record, in the
        /// same way Serialize records each child's Version in the sections above.
        /// </summary>
        public UInt32 Version
        {
            get
            {
                return 1;
            }
        }
    }
}
