/*
 * Reads and writes a DbDs3FeacInjection as named, versioned sections of the attribute text format.
 * Serialize first writes the base object part under "Parent", then ten member sections. Each
 * section is opened by AddSerializerHeader with the section name and that formatter's Version, and
 * closed by AddSerializerFooter. Deserialize asks the reader for each of the same names and passes
 * any section it finds to the matching formatter. Both methods build their own member formatters
 * from the one injected primitive formatter factory. The two sides stay consistent only while the
 * names, formatter types and generic arguments match pair by pair.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Text formatter for one object type; its only field is the factory, and member formatters are
    /// rebuilt on every call.
    /// </summary>
    public class DbDs3FeacInjectionTextFormatter : IDbObjectTextFormatter<DbDs3FeacInjection>
    {
        /// <summary>
        /// Supplies the enum, byte and boolean primitive formatters that the wrapper formatters
        /// below are built on, and is also passed into each wrapper.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbDs3FeacInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected here, since every later Serialize or Deserialize call
            // dereferences it.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory"); 
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Both CreateDbObject overloads return a new, default DbDs3FeacInjection, and only
        /// Deserialize fills it.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject() { return new DbDs3FeacInjection(); }
        DbDs3FeacInjection IDbObjectFormatter<DbDs3FeacInjection>.CreateDbObject() { return new DbDs3FeacInjection(); }

        /// <summary>
        /// Reported as this formatter's section version; this file does the same with each member
        /// formatter's Version at every AddSerializerHeader call.
        /// </summary>
        public uint Version { get { return 1; } }

        /// <summary>
        /// Ignores reader and serializerInfo: the instance is created empty, and only Deserialize
        /// reads content.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbDs3FeacInjection();
        }

        /// <summary>
        /// Fills obj from the child sections under serializerInfo. A missing section is skipped
        /// without error, so that member keeps the value the new object had. For example, input
        /// holding only "Parent" and "AmountOfManualAlarms" leaves the other nine members
        /// untouched.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, 
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // obj must be a DbDs3FeacInjection or a type derived from it; anything else goes to
            // Guard.Throw with the runtime type in the message.
            var dbData = obj as DbDs3FeacInjection;
            if (dbData == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs3FeacInjection",obj.GetType())));
            }

            //Parent
            AttributeReader.SerializerInfo childSerializerInfo;
            // The base part is read by a DbObjectTextFormatter applied to the whole obj rather
            // than to a member, so the common DbObject fields come from the "Parent" section.
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // childSerializerInfo is reused as the out target of every lookup, and it only holds a
            // valid section inside the branch whose FindSerializer call just returned true.
            if (reader.FindSerializer("Parent", serializerInfo, out childSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            // ManualAlarmType
            IPrimitiveTextFormatter<Ds3FeacAlarmType> enumAlarmType = 
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3FeacAlarmType>();
            // One valid-list formatter for Ds3FeacAlarmType serves both ManualAlarmType and
            // ContinuousAlarmType further down.
            IDbTextFormatter validListAlarmTypeFormatter =
                new DbDataValidListTextFormatter<Ds3FeacAlarmType>(m_primitiveFormatterFactory, enumAlarmType);
            if (reader.FindSerializer("ManualAlarmType", serializerInfo, out childSerializerInfo))
            {
                // Deserialize returns nothing, so the read value goes into the member object
                // passed here rather than being assigned to dbData.
                validListAlarmTypeFormatter.Deserialize(dbData.ManualAlarmType, reader, 
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // AmountOfManualAlarms
            IPrimitiveTextFormatter<byte> byteFormatter = 
                m_primitiveFormatterFactory.CreateByteTextFormatter();
            // One valid-range byte formatter serves all three amount sections:
            // AmountOfManualAlarms, AmountOfControlLoopbackCmd and AmountOfChannelLoopbackCmd.
            IDbTextFormatter validRangeByteFormatter =
                new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);
            if (reader.FindSerializer("AmountOfManualAlarms", serializerInfo, out childSerializerInfo))
            {
                validRangeByteFormatter.Deserialize(dbData.AmountOfManualAlarms, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // ContinuousAlarmType
            if (reader.FindSerializer("ContinuousAlarmType", serializerInfo, out childSerializerInfo))
            {
                // Reuses the alarm-type list formatter built for ManualAlarmType.
                validListAlarmTypeFormatter.Deserialize(dbData.ContinuousAlarmType, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // ContinuousAlarmGenerationStatus
            IPrimitiveTextFormatter<bool> boolFormatter =
                m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // ContinuousAlarmGenerationStatus uses the plain DbDataTextFormatter, not a valid-list
            // or valid-range wrapper, and Serialize uses the same wrapper type for it.
            IDbTextFormatter dataBoolFormatter =
                new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            if (reader.FindSerializer("ContinuousAlarmGenerationStatus", serializerInfo, out childSerializerInfo))
            {
                dataBoolFormatter.Deserialize(dbData.ContinuousAlarmGenerationStatus, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // ControlLoopbackCmd
            IPrimitiveTextFormatter<Ds3FeacControlLoopbackCmd> enumControlLoopbackCmd =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3FeacControlLoopbackCmd>();
            IDbTextFormatter validListControlLoopbackCmdFormatter =
                new DbDataValidListTextFormatter<Ds3FeacControlLoopbackCmd>(m_primitiveFormatterFactory, enumControlLoopbackCmd);
            if (reader.FindSerializer("ControlLoopbackCmd", serializerInfo, out childSerializerInfo))
            {
                validListControlLoopbackCmdFormatter.Deserialize(dbData.ControlLoopbackCmd, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // AmountOfControlLoopbackCmd
            if (reader.FindSerializer("AmountOfControlLoopbackCmd", serializerInfo, out childSerializerInfo))
            {
                // Reuses the byte range formatter created for AmountOfManualAlarms.
                validRangeByteFormatter.Deserialize(dbData.AmountOfControlLoopbackCmd, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // ChannelLoopbackCmd
            IPrimitiveTextFormatter<Ds3FeacChannelLoopbackCmd> enumChannelLoopbackCmd =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3FeacChannelLoopbackCmd>();
            IDbTextFormatter validListChannelLoopbackCmdFormatter =
                new DbDataValidListTextFormatter<Ds3FeacChannelLoopbackCmd>(m_primitiveFormatterFactory, enumChannelLoopbackCmd);
            if (reader.FindSerializer("ChannelLoopbackCmd", serializerInfo, out childSerializerInfo))
            {
                validListChannelLoopbackCmdFormatter.Deserialize(dbData.ChannelLoopbackCmd, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // AmountOfChannelLoopbackCmd
            if (reader.FindSerializer("AmountOfChannelLoopbackCmd", serializerInfo, out childSerializerInfo))
            {
                validRangeByteFormatter.Deserialize(dbData.AmountOfChannelLoopbackCmd, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // SendManualAlarmOperation
            IDbTextFormatter operationStateFormatter = 
                new OperationStateTextFormatter(m_primitiveFormatterFactory);
            // Both operation sections wrap OperationStateTextFormatter in a
            // DbDataContainerTextFormatter, which nests a full object formatter rather than a
            // primitive one.
            IDbTextFormatter dataOperationStateFormatter =
                new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
            if (reader.FindSerializer("SendManualAlarmOperation", serializerInfo, out childSerializerInfo))
            {
                dataOperationStateFormatter.Deserialize(dbData.SendManualAlarmOperation, reader, 
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // SendManualLoopbackControlOperation
            if (reader.FindSerializer("SendManualLoopbackControlOperation", serializerInfo, out childSerializerInfo))
            {
                // Reuses the container formatter built for SendManualAlarmOperation.
                dataOperationStateFormatter.Deserialize(dbData.SendManualLoopbackControlOperation, reader,
                    childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Writes the sections in a fixed order: Parent, ManualAlarmType, AmountOfManualAlarms,
        /// ContinuousAlarmType, ContinuousAlarmGenerationStatus, ControlLoopbackCmd,
        /// AmountOfControlLoopbackCmd, ChannelLoopbackCmd, AmountOfChannelLoopbackCmd,
        /// SendManualAlarmOperation, SendManualLoopbackControlOperation. Each name written here has
        /// to equal the string Deserialize looks up. Otherwise FindSerializer will not find that
        /// section, and the member is skipped on read.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, 
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbData = obj as DbDs3FeacInjection;
            if (dbData == null)
            {
                // Applies the same type check as Deserialize.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs3FeacInjection", obj.GetType())));
            }

            // Parent
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each section is opened with its name and the formatter's own Version, and closed by
            // AddSerializerFooter before the next header, so headers and footers pair one to one.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            // The parent formatter receives obj itself, as on the Deserialize side.
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // ManualAlarmType
            IPrimitiveTextFormatter<Ds3FeacAlarmType> enumAlarmType =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3FeacAlarmType>();
            IDbTextFormatter validListAlarmTypeFormatter =
                new DbDataValidListTextFormatter<Ds3FeacAlarmType>(m_primitiveFormatterFactory, enumAlarmType);
            // This section's Version comes from the list formatter, not from this class's Version
            // of 1.
            writer.AddSerializerHeader("ManualAlarmType", validListAlarmTypeFormatter.Version);
            validListAlarmTypeFormatter.Serialize(dbData.ManualAlarmType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // AmountOfManualAlarms
            IPrimitiveTextFormatter<byte> byteFormatter =
                m_primitiveFormatterFactory.CreateByteTextFormatter();
            IDbTextFormatter validRangeByteFormatter =
                new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);
            writer.AddSerializerHeader("AmountOfManualAlarms", validRangeByteFormatter.Version);
            validRangeByteFormatter.Serialize(dbData.AmountOfManualAlarms, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // ContinuousAlarmType
            writer.AddSerializerHeader("ContinuousAlarmType", validListAlarmTypeFormatter.Version);
            // Uses the same formatter instance as ManualAlarmType, so both alarm-type sections
            // carry the same Version.
            validListAlarmTypeFormatter.Serialize(dbData.ContinuousAlarmType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // ContinuousAlarmGenerationStatus
            IPrimitiveTextFormatter<bool> boolFormatter =
                m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter dataBoolFormatter =
                new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            writer.AddSerializerHeader("ContinuousAlarmGenerationStatus", dataBoolFormatter.Version);
            // The boolean is wrapped in DbDataTextFormatter, the same wrapper Deserialize builds
            // for this section.
            dataBoolFormatter.Serialize(dbData.ContinuousAlarmGenerationStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // ControlLoopbackCmd
            IPrimitiveTextFormatter<Ds3FeacControlLoopbackCmd> enumControlLoopbackCmd =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3FeacControlLoopbackCmd>();
            IDbTextFormatter validListControlLoopbackCmdFormatter =
                new DbDataValidListTextFormatter<Ds3FeacControlLoopbackCmd>(m_primitiveFormatterFactory, enumControlLoopbackCmd);
            writer.AddSerializerHeader("ControlLoopbackCmd", validListControlLoopbackCmdFormatter.Version);
            validListControlLoopbackCmdFormatter.Serialize(dbData.ControlLoopbackCmd, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // AmountOfControlLoopbackCmd
            writer.AddSerializerHeader("AmountOfControlLoopbackCmd", validRangeByteFormatter.Version);
            // Reuses the byte range formatter from AmountOfManualAlarms, as Deserialize does for
            // this section.
            validRangeByteFormatter.Serialize(dbData.AmountOfControlLoopbackCmd, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // ChannelLoopbackCmd
            IPrimitiveTextFormatter<Ds3FeacChannelLoopbackCmd> enumChannelLoopbackCmd =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3FeacChannelLoopbackCmd>();
            IDbTextFormatter validListChannelLoopbackCmdFormatter =
                new DbDataValidListTextFormatter<Ds3FeacChannelLoopbackCmd>(m_primitiveFormatterFactory, enumChannelLoopbackCmd);
            writer.AddSerializerHeader("ChannelLoopbackCmd", validListChannelLoopbackCmdFormatter.Version);
            validListChannelLoopbackCmdFormatter.Serialize(dbData.ChannelLoopbackCmd, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // AmountOfChannelLoopbackCmd
            writer.AddSerializerHeader("AmountOfChannelLoopbackCmd", validRangeByteFormatter.Version);
            validRangeByteFormatter.Serialize(dbData.AmountOfChannelLoopbackCmd, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // SendManualAlarmOperation
            IDbTextFormatter operationStateFormatter =
                new OperationStateTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter dataOperationStateFormatter =
                new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
            // Both operation sections share this container formatter, matching Deserialize.
            writer.AddSerializerHeader("SendManualAlarmOperation", dataOperationStateFormatter.Version);
            dataOperationStateFormatter.Serialize(dbData.SendManualAlarmOperation, writer, 
                serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // SendManualLoopbackControlOperation
            writer.AddSerializerHeader("SendManualLoopbackControlOperation", dataOperationStateFormatter.Version);
            dataOperationStateFormatter.Serialize(dbData.SendManualLoopbackControlOperation, writer, 
                serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
    }
} 
