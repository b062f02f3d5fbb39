/*
 * Converts a DbE3StatisticRx to and from an attribute-based text form in which each part sits in a
 * named section. Each section header records the version of the formatter that wrote it. Serialize
 * writes five sections in a fixed order as header, content, footer: Parent, Alarms, Errors,
 * SpareBitG751 and SpareBitG751Mask. Deserialize asks the reader for each section by name and runs
 * a part's formatter only when its section is found. A missing section is skipped, and the
 * matching field keeps whatever it already held. Formatters are built anew from the primitive text
 * factory on every call, and that factory is the only stored state.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Interface members are implemented explicitly. Each creation member returns a new, empty
    /// DbE3StatisticRx.
    /// </summary>
    public class DbE3StatisticRxTextFormatter : IDbObjectTextFormatter<DbE3StatisticRx>, IDbObjectTextFormatter, IDbTextFormatter, IDbObjectFormatter, IDbObjectFormatter<DbE3StatisticRx>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbE3StatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // The factory is checked for null before it is stored.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
    
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
    
        /// <summary>
        /// A constant 1. Within this file, each nested formatter's own Version is what goes into
        /// that part's section header.
        /// </summary>
        public uint Version { get { return 1; } }
    
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE3StatisticRx();
        }
    
        DbE3StatisticRx IDbObjectFormatter<DbE3StatisticRx>.CreateDbObject()
        {
            return new DbE3StatisticRx();
        }
    
        /// <summary>
        /// Neither the reader nor the serializer info is consulted; Deserialize fills in the
        /// content afterwards.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbE3StatisticRx();
        }
    
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Reused for every section lookup. Each use is guarded by the FindSerializer call that
            // has just set it.
            AttributeReader.SerializerInfo serializerInfoChild;
        
            var dbObject = obj as DbE3StatisticRx;
            // An object of any other type is rejected through Guard.Throw with an
            // InvalidCastException that names its actual type.
            if (dbObject == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE3StatisticRx", obj.GetType())));
        
            // Unlike the binary parent formatter, the text parent is built without an object ID.
            IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(this.m_primitiveFormatterFactory);
            // The Parent section is optional. Without it, the base statistic fields stay as they
            // were.
            if (reader.FindSerializer("Parent", serializerInfo, out serializerInfoChild))
                parentFormatter.Deserialize(obj, reader, serializerInfoChild, serializationConfiguration, polymorphicFormatter);
            IDbTextFormatter Alarms_alarmContainerFormatter = new AlarmContainerTextFormatter(this.m_primitiveFormatterFactory);
            IDbTextFormatter Alarms_alarmContainerDbDataFormatter = new DbDataContainerTextFormatter<AlarmContainer>(this.m_primitiveFormatterFactory, Alarms_alarmContainerFormatter);
            // Keys go through the factory's enum text formatter, not the UInt32 enum coding the
            // binary formatter uses.
            IPrimitiveTextFormatter<E3AlarmType> Alarms_enumFormatter = this.m_primitiveFormatterFactory.CreateEnumTextFormatter<E3AlarmType>();
            IDbTextFormatter Alarms_dictionaryFormatter = new DictionaryContainerTextFormatter<E3AlarmType, DbData<AlarmContainer>>(this.m_primitiveFormatterFactory, Alarms_enumFormatter, Alarms_alarmContainerDbDataFormatter);
            // This name must match the header written in Serialize exactly. Otherwise the lookup
            // fails and Alarms keeps its old content without any error.
            if (reader.FindSerializer("Alarms", serializerInfo, out serializerInfoChild))
                Alarms_dictionaryFormatter.Deserialize(dbObject.Alarms, reader, serializerInfoChild, serializationConfiguration, polymorphicFormatter);
            IDbTextFormatter Errors_errorContainerFormatter = new ErrorContainerTextFormatter(this.m_primitiveFormatterFactory);
            IDbTextFormatter Errors_errorContainerDbDataFormatter = new DbDataContainerTextFormatter<ErrorContainer>(this.m_primitiveFormatterFactory, Errors_errorContainerFormatter);
            IPrimitiveTextFormatter<E3ErrorType> Errors_enumFormatter = this.m_primitiveFormatterFactory.CreateEnumTextFormatter<E3ErrorType>();
            // Errors is built like Alarms, with E3ErrorType keys and DbData<ErrorContainer>
            // values, and is looked up under its own name.
            IDbTextFormatter Errors_dictionaryFormatter = new DictionaryContainerTextFormatter<E3ErrorType, DbData<ErrorContainer>>(this.m_primitiveFormatterFactory, Errors_enumFormatter, Errors_errorContainerDbDataFormatter);
            if (reader.FindSerializer("Errors", serializerInfo, out serializerInfoChild))
                Errors_dictionaryFormatter.Deserialize(dbObject.Errors, reader, serializerInfoChild, serializationConfiguration, polymorphicFormatter);
            IPrimitiveTextFormatter<byte> SpareBitG751_primitiveFormatter = this.m_primitiveFormatterFactory.CreateByteTextFormatter();
            // One range formatter handles both byte fields, but each field has its own section so
            // it can be found by name.
            IDbTextFormatter SpareBitG751_formatter = new DbDataValidRangeTextFormatter<byte>(this.m_primitiveFormatterFactory, SpareBitG751_primitiveFormatter);
            if (reader.FindSerializer("SpareBitG751", serializerInfo, out serializerInfoChild))
                SpareBitG751_formatter.Deserialize(dbObject.SpareBitG751, reader, serializerInfoChild, serializationConfiguration, polymorphicFormatter);
            // The mask is looked up on its own. A text that has SpareBitG751 but no
            // SpareBitG751Mask still loads the value and leaves the mask unchanged.
            if (reader.FindSerializer("SpareBitG751Mask", serializerInfo, out serializerInfoChild))
                SpareBitG751_formatter.Deserialize(dbObject.SpareBitG751Mask, reader, serializerInfoChild, serializationConfiguration, polymorphicFormatter);
        }
    
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObject = obj as DbE3StatisticRx;
            if (dbObject == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE3StatisticRx", obj.GetType())));
        
            IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(this.m_primitiveFormatterFactory);
            // Each header is closed by a footer before the next section opens. The five sections
            // therefore sit side by side, each holding only what its formatter writes between
            // them.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IDbTextFormatter Alarms_alarmContainerFormatter = new AlarmContainerTextFormatter(this.m_primitiveFormatterFactory);
            IDbTextFormatter Alarms_alarmContainerDbDataFormatter = new DbDataContainerTextFormatter<AlarmContainer>(this.m_primitiveFormatterFactory, Alarms_alarmContainerFormatter);
            IPrimitiveTextFormatter<E3AlarmType> Alarms_enumFormatter = this.m_primitiveFormatterFactory.CreateEnumTextFormatter<E3AlarmType>();
            IDbTextFormatter Alarms_dictionaryFormatter = new DictionaryContainerTextFormatter<E3AlarmType, DbData<AlarmContainer>>(this.m_primitiveFormatterFactory, Alarms_enumFormatter, Alarms_alarmContainerDbDataFormatter);
            // The header records the dictionary formatter's Version, not the Version of this
            // class.
            writer.AddSerializerHeader("Alarms", Alarms_dictionaryFormatter.Version);
            Alarms_dictionaryFormatter.Serialize(dbObject.Alarms, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IDbTextFormatter Errors_errorContainerFormatter = new ErrorContainerTextFormatter(this.m_primitiveFormatterFactory);
            IDbTextFormatter Errors_errorContainerDbDataFormatter = new DbDataContainerTextFormatter<ErrorContainer>(this.m_primitiveFormatterFactory, Errors_errorContainerFormatter);
            IPrimitiveTextFormatter<E3ErrorType> Errors_enumFormatter = this.m_primitiveFormatterFactory.CreateEnumTextFormatter<E3ErrorType>();
            IDbTextFormatter Errors_dictionaryFormatter = new DictionaryContainerTextFormatter<E3ErrorType, DbData<ErrorContainer>>(this.m_primitiveFormatterFactory, Errors_enumFormatter, Errors_errorContainerDbDataFormatter);
            // The Errors section follows the same header, body, footer pattern as Alarms.
            writer.AddSerializerHeader("Errors", Errors_dictionaryFormatter.Version);
            Errors_dictionaryFormatter.Serialize(dbObject.Errors, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<byte> SpareBitG751_primitiveFormatter = this.m_primitiveFormatterFactory.CreateByteTextFormatter();
            IDbTextFormatter SpareBitG751_formatter = new DbDataValidRangeTextFormatter<byte>(this.m_primitiveFormatterFactory, SpareBitG751_primitiveFormatter);
            // The same range formatter's Version goes into both the SpareBitG751 header and the
            // SpareBitG751Mask header.
            writer.AddSerializerHeader("SpareBitG751", SpareBitG751_formatter.Version);
            SpareBitG751_formatter.Serialize(dbObject.SpareBitG751, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            // The mask gets a separate section under its own name, which is the name Deserialize
            // searches for.
            writer.AddSerializerHeader("SpareBitG751Mask", SpareBitG751_formatter.Version);
            SpareBitG751_formatter.Serialize(dbObject.SpareBitG751Mask, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
    }
}
