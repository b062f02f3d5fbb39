/*
 * Converts a DbMdioControlBulkConfiguration record to and from binary and attribute-text forms,
 * and builds and sends single-value commands that change it. Binary and text formatting both
 * handle the parent object part first, then the start address, the end address and the
 * start-of-frame code, creating fresh sub-formatters on every call. The binary formatter also
 * implements the command interface. The controller owns one such formatter only to build commands,
 * which it hands to an IDbCommander as soon as a property is set or a read is triggered. Apart
 * from constructor arguments, nothing is kept between calls.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Builds one serialized command for each configurable value, plus a trigger command with no
    /// payload. The binary formatter below implements it.
    /// </summary>
    public interface IDbMdioControlBulkConfigurationCommand
    {
        ISerializedCommand CreateMdioStartAddressCommand(uint mdioStartAddress);
        ISerializedCommand CreateMdioEndAddressCommand(uint mdioEndAddress);
        ISerializedCommand CreateStartOfFrameCodeCommand(MdioStartOfFrameCodeEnum startOfFrameCode);
        ISerializedCommand CreateTriggerBulkReadCommand();
    }

    /// <summary>
    /// Binary formatter for the configuration record that also acts as its command factory. Both
    /// roles use the object ID given at construction.
    /// </summary>
    public class DbMdioControlBulkConfigurationBinaryFormatter : IDbObjectBinaryFormatter<DbMdioControlBulkConfiguration>, IDbMdioControlBulkConfigurationCommand
    {
        /// <summary>
        /// Handed to the parent formatter during serialization and put on every command this class
        /// builds.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbMdioControlBulkConfigurationBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are required, and both are checked before any field is assigned.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// All three creation methods return a new, empty record. CreateObject ignores the reader,
        /// so it consumes no data, and field values arrive only through Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbMdioControlBulkConfiguration();
        }

        DbMdioControlBulkConfiguration IDbObjectFormatter<DbMdioControlBulkConfiguration>.CreateDbObject()
        {
            return new DbMdioControlBulkConfiguration();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbMdioControlBulkConfiguration();
        }

        /// <summary>
        /// Reads the parts in exactly the order Serialize writes them: parent data, start address,
        /// end address, then start-of-frame code. The binary stream carries no field names, so
        /// reordering only one of the two methods misaligns every later field.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The as cast yields null for any other type. That case is reported through
            // Guard.Throw with an InvalidCastException naming the actual type.
            var data = obj as DbMdioControlBulkConfiguration;
            if (data == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMdioControlBulkConfiguration", obj.GetType())));
            }

            // The common object part comes first in the stream, so it is read before any field of
            // this record.
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<uint> addressPrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            // One formatter instance reads both addresses, because they share the 32-bit unsigned
            // encoding.
            IDbBinaryFormatter addressFormatter = new DbDataBinaryFormatter<uint>(m_primitiveFormatterFactory, addressPrimitiveFormatter);
            addressFormatter.Deserialize(data.MdioStartAddress, reader, serializationConfiguration, polymorphicFormatter);
            addressFormatter.Deserialize(data.MdioEndAddress, reader, serializationConfiguration, polymorphicFormatter);

            // The code is stored through the enum-as-byte primitive, which matches the single byte
            // that CreateStartOfFrameCodeCommand writes.
            IPrimitiveBinaryFormatter<MdioStartOfFrameCodeEnum> startOfFrameCodePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<MdioStartOfFrameCodeEnum>();
            IDbBinaryFormatter startOfFrameCodeFormatter = new DbDataBinaryFormatter<MdioStartOfFrameCodeEnum>(m_primitiveFormatterFactory, startOfFrameCodePrimitiveFormatter);
            startOfFrameCodeFormatter.Deserialize(data.StartOfFrameCode, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Mirror of Deserialize, using the same formatter chain. Keep the two methods in the same
        /// part order.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var data = obj as DbMdioControlBulkConfiguration;
            if (data == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMdioControlBulkConfiguration", obj.GetType())));
            }

            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<uint> addressPrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            IDbBinaryFormatter addressFormatter = new DbDataBinaryFormatter<uint>(m_primitiveFormatterFactory, addressPrimitiveFormatter);
            addressFormatter.Serialize(data.MdioStartAddress, writer, serializationConfiguration, polymorphicFormatter);
            addressFormatter.Serialize(data.MdioEndAddress, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<MdioStartOfFrameCodeEnum> startOfFrameCodePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<MdioStartOfFrameCodeEnum>();
            IDbBinaryFormatter startOfFrameCodeFormatter = new DbDataBinaryFormatter<MdioStartOfFrameCodeEnum>(m_primitiveFormatterFactory, startOfFrameCodePrimitiveFormatter);
            startOfFrameCodeFormatter.Serialize(data.StartOfFrameCode, writer, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Each command method pairs the object ID with its own number (100, 101, 102 and 103
        /// across the four methods), so the receiver can tell which value a command targets. The
        /// payload, if any, is written after construction.
        /// </summary>
        public ISerializedCommand CreateMdioStartAddressCommand(uint mdioStartAddress)
        {
            var writer = new DbCommandBinaryWriter(m_dbObjectID, 100);
            // The payload is the whole uint value, with no range check against the end address.
            writer.Write(mdioStartAddress);
            return writer.Command;
        }

        public ISerializedCommand CreateMdioEndAddressCommand(uint mdioEndAddress)
        {
            var writer = new DbCommandBinaryWriter(m_dbObjectID, 101);
            writer.Write(mdioEndAddress);
            return writer.Command;
        }

        public ISerializedCommand CreateStartOfFrameCodeCommand(MdioStartOfFrameCodeEnum startOfFrameCode)
        {
            var writer = new DbCommandBinaryWriter(m_dbObjectID, 102);
            // The enum's numeric value is converted to one byte. For example, a code numbered 2 is
            // written as the byte 2. Under C#'s default unchecked conversion, a value above 255
            // keeps only its low eight bits.
            writer.Write((byte)startOfFrameCode);
            return writer.Command;
        }

        public ISerializedCommand CreateTriggerBulkReadCommand()
        {
            // No Write call follows, so the trigger command carries only the object ID and its
            // number.
            var writer = new DbCommandBinaryWriter(m_dbObjectID, 103);
            return writer.Command;
        }
    }


    /// <summary>
    /// Write-only control surface. Each property assignment or TriggerBulkRead call builds exactly
    /// one command and sends it at once; no value is read back or stored.
    /// </summary>
    public class DbMdioControlBulkConfigurationCtrl : ActivatableCtrlBase, IDbMdioControlBulkConfigurationCtrl
    {
        /// <summary>
        /// Protected, so derived controllers can send commands through the same commander.
        /// </summary>
        protected readonly IDbCommander m_dbCommander;

        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbMdioControlBulkConfigurationCommand m_commandFactory;

        public DbMdioControlBulkConfigurationCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            // The controller creates its own formatter with a fresh
            // PrimitiveBinaryFormatterFactory and uses it only through the command interface.
            m_commandFactory = new DbMdioControlBulkConfigurationBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        public IDbObjectID ObjectID
        {
            get
            {
                return m_dbObjectID;
            }
        }

        /// <summary>
        /// Setter only. Assigning the same value twice sends two commands, because no earlier value
        /// is kept to compare against.
        /// </summary>
        uint IDbMdioControlBulkConfigurationCtrl.MdioStartAddress
        {
            set 
            { 
                var command = m_commandFactory.CreateMdioStartAddressCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        uint IDbMdioControlBulkConfigurationCtrl.MdioEndAddress
        {
            set 
            { 
                var command = m_commandFactory.CreateMdioEndAddressCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        /// <summary>
        /// The code reaches the command as a single byte, as built in
        /// CreateStartOfFrameCodeCommand.
        /// </summary>
        MdioStartOfFrameCodeEnum IDbMdioControlBulkConfigurationCtrl.StartOfFrameCode
        {
            set 
            { 
                var command = m_commandFactory.CreateStartOfFrameCodeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        void IDbMdioControlBulkConfigurationCtrl.TriggerBulkRead()
        {
            var command = m_commandFactory.CreateTriggerBulkReadCommand();
            m_dbCommander.SendCommand(command);
        }
    }

    /// <summary>
    /// Text formatter that stores the record as four named sections: "Parent", "MdioStartAddress",
    /// "MdioEndAddress" and "StartOfFrameCode". Each section header records the version of its
    /// sub-formatter.
    /// </summary>
    public class DbMdioControlBulkConfigurationTextFormatter : IDbObjectTextFormatter<DbMdioControlBulkConfiguration>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbMdioControlBulkConfigurationTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbMdioControlBulkConfiguration();
        }

        DbMdioControlBulkConfiguration IDbObjectFormatter<DbMdioControlBulkConfiguration>.CreateDbObject()
        {
            return new DbMdioControlBulkConfiguration();
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbMdioControlBulkConfiguration();
        }

        /// <summary>
        /// Each section is looked up by name, so a section that is missing is skipped and that part
        /// of the record stays untouched.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo innerSerializerInfo;
            var data = obj as DbMdioControlBulkConfiguration;
            if (data == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMdioControlBulkConfiguration", obj.GetType())));
            }

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // innerSerializerInfo is reused for every lookup. Its value is used only when
            // FindSerializer returns true.
            if (reader.FindSerializer("Parent", serializerInfo, out innerSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, innerSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<uint> addressPrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter addressFormatter = new DbDataTextFormatter<uint>(m_primitiveFormatterFactory, addressPrimitiveFormatter);
            if (reader.FindSerializer("MdioStartAddress", serializerInfo, out innerSerializerInfo))
            {
                addressFormatter.Deserialize(data.MdioStartAddress, reader, innerSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("MdioEndAddress", serializerInfo, out innerSerializerInfo))
            {
                addressFormatter.Deserialize(data.MdioEndAddress, reader, innerSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // The text form uses the enum text formatter rather than the byte form used for
            // binary.
            IPrimitiveTextFormatter<MdioStartOfFrameCodeEnum> startOfFrameCodePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<MdioStartOfFrameCodeEnum>();
            IDbTextFormatter startOfFrameCodeFormatter = new DbDataTextFormatter<MdioStartOfFrameCodeEnum>(m_primitiveFormatterFactory, startOfFrameCodePrimitiveFormatter);
            if (reader.FindSerializer("StartOfFrameCode", serializerInfo, out innerSerializerInfo))
            {
                startOfFrameCodeFormatter.Deserialize(data.StartOfFrameCode, reader, innerSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Every section, including Parent, is always written, each between a header naming the
        /// section and a footer. The section names must match the names that Deserialize looks up.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var data = obj as DbMdioControlBulkConfiguration;
            if (data == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMdioControlBulkConfiguration", obj.GetType())));
            }

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<uint> addressPrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter addressFormatter = new DbDataTextFormatter<uint>(m_primitiveFormatterFactory, addressPrimitiveFormatter);
            writer.AddSerializerHeader("MdioStartAddress", addressFormatter.Version);
            addressFormatter.Serialize(data.MdioStartAddress, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Reuses the address formatter, so both address sections record the same version.
            writer.AddSerializerHeader("MdioEndAddress", addressFormatter.Version);
            addressFormatter.Serialize(data.MdioEndAddress, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<MdioStartOfFrameCodeEnum> startOfFrameCodePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<MdioStartOfFrameCodeEnum>();
            IDbTextFormatter startOfFrameCodeFormatter = new DbDataTextFormatter<MdioStartOfFrameCodeEnum>(m_primitiveFormatterFactory, startOfFrameCodePrimitiveFormatter);
            writer.AddSerializerHeader("StartOfFrameCode", startOfFrameCodeFormatter.Version);
            startOfFrameCodeFormatter.Serialize(data.StartOfFrameCode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Version of this text layout, fixed at 1. The section headers written above record the
        /// sub-formatters' versions, not this one.
        /// </summary>
        public uint Version
        {
            get
            {
                return 1;
            }
        }
    }
}
