/*
 * Reads and writes a LoopCodeContainer in the attribute-based text format, wrapping each of its
 * five fields in a named section that carries the version of the formatter that wrote it.
 * Serialize emits LoopCodeId, UserDefinedLoopcodeName, LoopcodeType, LoopUpCodeValue and
 * LoopDownCodeValue, each between AddSerializerHeader and AddSerializerFooter. The two nested
 * values are written by a LoopCodeValueTextFormatter built on the same factory. Deserialize looks
 * each section up by name under the container's serializerInfo and assigns a field only when its
 * section is found. A document lacking a field therefore leaves that field as the new container
 * had it. The section names link the two methods and must stay identical in both.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public class LoopCodeContainerTextFormatter : IDbTextFormatter
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public LoopCodeContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbTextFormatter Members

        /// <summary>
        /// Reported as the container's layout version, 1. For its own fields, this class writes
        /// each nested formatter's Version into that field's header, as at the LoopUpCodeValue
        /// header below.
        /// </summary>
        public UInt32 Version
        {
            get { return 1; }
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new LoopCodeContainer();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Reused for every lookup; it is read only after FindSerializer returns true and has
            // filled it.
            AttributeReader.SerializerInfo headerInfo;

            LoopCodeContainer loopCodeContainerInfo = obj as LoopCodeContainer;
            if (loopCodeContainerInfo == null)
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into LoopCodeContainer", obj.GetType())));

            IPrimitiveTextFormatter<LoopcodeId> LoopCodeIdFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoopcodeId>();
            // FindSerializer searches the sections under serializerInfo. A false result skips this
            // field instead of failing.
            if (reader.FindSerializer("LoopCodeId", serializerInfo, out headerInfo))
                loopCodeContainerInfo.LoopCodeId = LoopCodeIdFormatter.Read(reader, headerInfo);

            IPrimitiveTextFormatter<String> userDefinedLoopcodeNameFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
            if (reader.FindSerializer("UserDefinedLoopcodeName", serializerInfo, out headerInfo))
                loopCodeContainerInfo.UserDefinedLoopcodeName = userDefinedLoopcodeNameFormatter.Read(reader, headerInfo);

            IPrimitiveTextFormatter<LoopcodeType> LoopcodeTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoopcodeType>();
            if (reader.FindSerializer("LoopcodeType", serializerInfo, out headerInfo))
                loopCodeContainerInfo.LoopcodeType = LoopcodeTypeFormatter.Read(reader, headerInfo);

            IDbTextFormatter loopCodeValueFormatter = new LoopCodeValueTextFormatter(m_primitiveFormatterFactory);
            // Nested values are filled in place from their own sections, so LoopUpCodeValue and
            // LoopDownCodeValue must already be LoopCodeValue objects. Their inner fields are
            // looked up under headerInfo, not under the container's serializerInfo.
            if (reader.FindSerializer("LoopUpCodeValue", serializerInfo, out headerInfo))
                loopCodeValueFormatter.Deserialize(loopCodeContainerInfo.LoopUpCodeValue, reader, headerInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("LoopDownCodeValue", serializerInfo, out headerInfo))
                loopCodeValueFormatter.Deserialize(loopCodeContainerInfo.LoopDownCodeValue, reader, headerInfo, serializationConfiguration, polymorphicFormatter);
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            LoopCodeContainer loopCodeContainerInfo = obj as LoopCodeContainer;
            if (loopCodeContainerInfo == null)
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into LoopCodeContainer", obj.GetType())));

            IPrimitiveTextFormatter<LoopcodeId> LoopCodeIdFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoopcodeId>();
            // Each header is closed by AddSerializerFooter before the next one opens, so every
            // field's Write sits between a matching header and footer.
            writer.AddSerializerHeader("LoopCodeId", LoopCodeIdFormatter.Version);
            LoopCodeIdFormatter.Write(loopCodeContainerInfo.LoopCodeId, writer);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<String> userDefinedLoopcodeNameFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
            writer.AddSerializerHeader("UserDefinedLoopcodeName", userDefinedLoopcodeNameFormatter.Version);
            userDefinedLoopcodeNameFormatter.Write(loopCodeContainerInfo.UserDefinedLoopcodeName, writer);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<LoopcodeType> LoopcodeTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoopcodeType>();
            writer.AddSerializerHeader("LoopcodeType", LoopcodeTypeFormatter.Version);
            LoopcodeTypeFormatter.Write(loopCodeContainerInfo.LoopcodeType, writer);
            writer.AddSerializerFooter();

            IDbTextFormatter loopCodeValueFormatter = new LoopCodeValueTextFormatter(m_primitiveFormatterFactory);
            // The nested formatter's own Version, 1, goes into this header, and the value's fields
            // become sections inside this one.
            writer.AddSerializerHeader("LoopUpCodeValue", loopCodeValueFormatter.Version);
            loopCodeValueFormatter.Serialize(loopCodeContainerInfo.LoopUpCodeValue, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("LoopDownCodeValue", loopCodeValueFormatter.Version);
            loopCodeValueFormatter.Serialize(loopCodeContainerInfo.LoopDownCodeValue, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        #endregion
    }
}
