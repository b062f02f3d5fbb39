/*
 * LogAlarmEventContainer extends LogEventContainer with an alarm state, a duration, a string event
 * identifier and a position, and its two formatters store these after the base LogEventContainer
 * data. The binary formatter writes the base data first, then State, Duration,
 * CSharpEventIdentifier and Position with no names, so Deserialize must read them in that exact
 * order. The text formatter writes each part as a named section between a header and a footer, and
 * on reading looks each section up by name, skipping any that are absent. Position is filled in
 * place in both formats, because the container exposes it read-only and creates it in its
 * constructor.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Serializable; the base class holds the common event fields and this class adds the
    /// alarm-specific ones.
    /// </summary>
    [Serializable]
    public class LogAlarmEventContainer : LogEventContainer, ILogAlarmEventContainer
    {
        private bool m_state;
        private uint m_duration;
        private string m_cSharpEventIdentifier;
        /// <summary>
        /// The public and the interface Position both return this one field, so changes made
        /// through either are visible through both.
        /// </summary>
        private BaseApplication.PositionContainer m_position;

        public LogAlarmEventContainer()
        {
            // The empty-string default means an object read from text that lacks the
            // CSharpEventIdentifier section still returns a non-null identifier.
            this.m_cSharpEventIdentifier = String.Empty;
            // Must be allocated here: both Deserialize methods write into Position instead of
            // assigning it, and Position has no setter.
            this.m_position = new BaseApplication.PositionContainer();
        }

        #region ILogAlarmEventContainer Members

        public bool
        State
        {
            get
            {
                return m_state;
            }
            set
            {
                m_state = value;
            }
        }

        public uint
        Duration
        {
            get
            {
                return m_duration;
            }
            set
            {
                m_duration = value;
            }
        }

        public string
        CSharpEventIdentifier
        {
            get
            {
                return m_cSharpEventIdentifier;
            }
            set
            {
                m_cSharpEventIdentifier = value;
            }
        }

        /// <summary>
        /// Read-only and typed as the concrete container; callers change its contents, never the
        /// reference.
        /// </summary>
        public Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.PositionContainer
        Position
        {
            get { return this.m_position; }
        }

        /// <summary>
        /// The explicit interface implementation returns the same field, typed as
        /// IPositionContainer.
        /// </summary>
        BaseApplication.IPositionContainer
        ILogAlarmEventContainer.Position
        {
            get { return this.m_position; }
        }

        #endregion
    }

    public class LogAlarmEventContainerBinaryFormatter : IDbBinaryFormatter
    {
        /// <summary>
        /// Shared by every nested formatter built in Deserialize and Serialize: the
        /// LogEventContainer formatter, the three primitive formatters and the position formatter.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public LogAlarmEventContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }


        #region IDbBinaryFormatter Members

        object
        IDbBinaryFormatter.CreateObject(
            IDbBinaryReader reader)
        {
            // Returns an empty container with an empty identifier and a fresh position, ready for
            // Deserialize.
            return new LogAlarmEventContainer();
        }

        void
        IDbBinaryFormatter.Deserialize(
            object obj,
            IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            // A wrong type raises InvalidCastException through Guard.Throw, naming the actual
            // type.
            LogAlarmEventContainer obj_LogAlarmEventContainer = obj as LogAlarmEventContainer;
            if (obj_LogAlarmEventContainer == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into LogAlarmEventContainer", obj.GetType())));
            }



            // Base fields come first in the stream; reading them with a fresh LogEventContainer
            // formatter leaves the reader positioned at State.
            IDbBinaryFormatter logEventContainerFormatter = new LogEventContainerBinaryFormatter(this.m_primitiveFormatterFactory);
            logEventContainerFormatter.Deserialize(obj_LogAlarmEventContainer, reader, serializationConfiguration, polymorphicFormatter);


            // The object's own fields follow in the fixed order State, Duration,
            // CSharpEventIdentifier, Position; this order must mirror Serialize exactly because
            // the binary form has no field names.
            IPrimitiveBinaryFormatter<bool> booleanFormatter = this.m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            obj_LogAlarmEventContainer.State = booleanFormatter.Read(reader);


            IPrimitiveBinaryFormatter<uint> uint32Formatter = this.m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            obj_LogAlarmEventContainer.Duration = uint32Formatter.Read(reader);


            // The string is read with the UTF-8 primitive formatter, the same kind Serialize uses
            // to write it.
            IPrimitiveBinaryFormatter<string> stringFormatter = this.m_primitiveFormatterFactory.CreateStringUtf8BinaryFormatter();
            obj_LogAlarmEventContainer.CSharpEventIdentifier = stringFormatter.Read(reader);

            // Deserializes into the existing Position instance rather than creating one, since the
            // property cannot be assigned.
            IDbBinaryFormatter positionFormatter = new BaseApplication.PositionContainerBinaryFormatter(this.m_primitiveFormatterFactory);
            positionFormatter.Deserialize(obj_LogAlarmEventContainer.Position, reader, serializationConfiguration, polymorphicFormatter);


        }

        void
        IDbBinaryFormatter.Serialize(
            object obj,
            IDbBinaryWriter writer,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            LogAlarmEventContainer obj_LogAlarmEventContainer = obj as LogAlarmEventContainer;
            if (obj_LogAlarmEventContainer == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into LogAlarmEventContainer", obj.GetType())));
            }



            // Base data is written first, which lets the reading side delegate to the same base
            // formatter before it reads the alarm fields.
            IDbBinaryFormatter logEventContainerFormatter = new LogEventContainerBinaryFormatter(this.m_primitiveFormatterFactory);
            logEventContainerFormatter.Serialize(obj_LogAlarmEventContainer, writer, serializationConfiguration, polymorphicFormatter);



            // Any new field has to be added here and in Deserialize at the same position in the
            // sequence, or every later field is read from the wrong bytes.
            IPrimitiveBinaryFormatter<bool> booleanFormatter = this.m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            booleanFormatter.Write(obj_LogAlarmEventContainer.State, writer);


            IPrimitiveBinaryFormatter<uint> uint32Formatter = this.m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            uint32Formatter.Write(obj_LogAlarmEventContainer.Duration, writer);


            IPrimitiveBinaryFormatter<string> stringFormatter = this.m_primitiveFormatterFactory.CreateStringUtf8BinaryFormatter();
            stringFormatter.Write(obj_LogAlarmEventContainer.CSharpEventIdentifier, writer);


            // Position is written last, after the string, through the position container's own
            // binary formatter.
            IDbBinaryFormatter positionFormatter = new BaseApplication.PositionContainerBinaryFormatter(this.m_primitiveFormatterFactory);
            positionFormatter.Serialize(obj_LogAlarmEventContainer.Position, writer, serializationConfiguration, polymorphicFormatter);

        }

        #endregion
    }

    public class LogAlarmEventContainerTextFormatter : IDbTextFormatter
    {
        /// <summary>
        /// Used to build the text primitive formatters as well as the nested LogEventContainer and
        /// position text formatters.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public LogAlarmEventContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }


        #region IDbTextFormatter Members

        object
        IDbTextFormatter.CreateObject(
            AttributeReader reader,
            AttributeReader.SerializerInfo serializerInfo)
        {
            return new LogAlarmEventContainer();
        }

        void
        IDbTextFormatter.Deserialize(
            object obj,
            AttributeReader reader,
            AttributeReader.SerializerInfo serializerInfo,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            LogAlarmEventContainer obj_LogAlarmEventContainer = obj as LogAlarmEventContainer;
            if (obj_LogAlarmEventContainer == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into LogAlarmEventContainer", obj.GetType())));
            }




            IDbTextFormatter logEventContainerFormatter = new LogEventContainerTextFormatter(this.m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo logEventContainerSerializerInfo;
            // Base data lives in a "Parent" subsection; if that section is missing, the inherited
            // fields keep their defaults.
            if (reader.FindSerializer("Parent", serializerInfo, out logEventContainerSerializerInfo))
            {
                logEventContainerFormatter.Deserialize(obj_LogAlarmEventContainer, reader, logEventContainerSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }


            // Each field is looked up by name under this object's serializerInfo, and a missing
            // section leaves the property unchanged; for example, a record with no Duration
            // section loads with Duration equal to 0.
            IPrimitiveTextFormatter<bool> booleanFormatter = this.m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            AttributeReader.SerializerInfo stateSerializerInfo;
            if (reader.FindSerializer("State", serializerInfo, out stateSerializerInfo))
            {
                obj_LogAlarmEventContainer.State = booleanFormatter.Read(reader, stateSerializerInfo);
            }


            IPrimitiveTextFormatter<uint> uint32Formatter = this.m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            AttributeReader.SerializerInfo durationSerializerInfo;
            if (reader.FindSerializer("Duration", serializerInfo, out durationSerializerInfo))
            {
                obj_LogAlarmEventContainer.Duration = uint32Formatter.Read(reader, durationSerializerInfo);
            }


            IPrimitiveTextFormatter<string> stringFormatter = this.m_primitiveFormatterFactory.CreateStringUtf8TextFormatter();
            AttributeReader.SerializerInfo cSharpEventIdentifierSerializerInfo;
            // If this section is absent, CSharpEventIdentifier stays the empty string set by the
            // constructor.
            if (reader.FindSerializer("CSharpEventIdentifier", serializerInfo, out cSharpEventIdentifierSerializerInfo))
            {
                obj_LogAlarmEventContainer.CSharpEventIdentifier = stringFormatter.Read(reader, cSharpEventIdentifierSerializerInfo);
            }

            IDbTextFormatter positionFormatter = new BaseApplication.PositionContainerTextFormatter(this.m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo positionSerializerInfo;
            // When present, Position is filled into the existing instance, as in the binary path.
            if (reader.FindSerializer("Position", serializerInfo, out positionSerializerInfo))
            {
                positionFormatter.Deserialize(obj_LogAlarmEventContainer.Position, reader, positionSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void
        IDbTextFormatter.Serialize(
            object obj,
            AttributeWriter writer,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            LogAlarmEventContainer obj_LogAlarmEventContainer = obj as LogAlarmEventContainer;
            if (obj_LogAlarmEventContainer == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into LogAlarmEventContainer", obj.GetType())));
            }



            // Each part is wrapped as a named header carrying the nested formatter's Version, then
            // the value, then a footer; the names Parent, State, Duration, CSharpEventIdentifier
            // and Position must match the names Deserialize looks up.
            IDbTextFormatter logEventContainerFormatter = new LogEventContainerTextFormatter(this.m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Parent", logEventContainerFormatter.Version);
            logEventContainerFormatter.Serialize(obj_LogAlarmEventContainer, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();


            IPrimitiveTextFormatter<bool> booleanFormatter = this.m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // The primitive formatter reports its own Version, which goes into the header of this
            // field's section.
            writer.AddSerializerHeader("State", booleanFormatter.Version);
            booleanFormatter.Write(obj_LogAlarmEventContainer.State, writer);
            writer.AddSerializerFooter();


            IPrimitiveTextFormatter<uint> uint32Formatter = this.m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            writer.AddSerializerHeader("Duration", uint32Formatter.Version);
            uint32Formatter.Write(obj_LogAlarmEventContainer.Duration, writer);
            writer.AddSerializerFooter();


            IPrimitiveTextFormatter<string> stringFormatter = this.m_primitiveFormatterFactory.CreateStringUtf8TextFormatter();
            writer.AddSerializerHeader("CSharpEventIdentifier", stringFormatter.Version);
            stringFormatter.Write(obj_LogAlarmEventContainer.CSharpEventIdentifier, writer);
            writer.AddSerializerFooter();

            IDbTextFormatter positionFormatter = new BaseApplication.PositionContainerTextFormatter(this.m_primitiveFormatterFactory);
            // Position is nested as a full subsection, written by the position container's text
            // formatter between its own header and footer.
            writer.AddSerializerHeader("Position", positionFormatter.Version);
            positionFormatter.Serialize(obj_LogAlarmEventContainer.Position, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Layout version of this text formatter, fixed at 1, written into the header by any
        /// formatter that nests this type.
        /// </summary>
        public uint
        Version
        {
            get { return 1; }
        }

        #endregion
    }

}
