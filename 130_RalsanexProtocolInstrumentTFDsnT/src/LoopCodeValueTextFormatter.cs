/*
 * Reads and writes a LoopCodeValue in the attribute-based text format, putting each of its five
 * fields in its own named section tagged with the primitive formatter's version. Serialize writes
 * sections named BinaryString, CodeMin, CodeMax, Value and Size. Deserialize looks those names up
 * under the serializerInfo it was given and assigns a field only when its section exists. When
 * nested in LoopCodeContainerTextFormatter, that serializerInfo is the LoopUpCodeValue or
 * LoopDownCodeValue section. This lets the same five names appear twice in one container without
 * clashing.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public class LoopCodeValueTextFormatter : IDbTextFormatter
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public LoopCodeValueTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbTextFormatter Members

        /// <summary>
        /// Layout version of this value, 1. LoopCodeContainerTextFormatter writes it into the
        /// header of each nested value section.
        /// </summary>
        public UInt32 Version
        {
            get { return 1; }
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Fresh value with empty strings and zero numbers; fields missing from the text keep
            // these defaults after Deserialize.
            return new LoopCodeValue();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo headerInfo;

            LoopCodeValue loopCodeValueInfo = obj as LoopCodeValue;
            if (loopCodeValueInfo == null)
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into LoopCodeValue", obj.GetType())));

            IPrimitiveTextFormatter<String> StringFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
            // Each lookup is by name, so a missing section leaves the matching property unchanged
            // rather than stopping the read.
            if (reader.FindSerializer("BinaryString", serializerInfo, out headerInfo))
                loopCodeValueInfo.BinaryString = StringFormatter.Read(reader, headerInfo);
            if (reader.FindSerializer("CodeMin", serializerInfo, out headerInfo))
                loopCodeValueInfo.CodeMin = StringFormatter.Read(reader, headerInfo);
            if (reader.FindSerializer("CodeMax", serializerInfo, out headerInfo))
                loopCodeValueInfo.CodeMax = StringFormatter.Read(reader, headerInfo);

            // The names passed to FindSerializer must match those given to AddSerializerHeader in
            // Serialize. Renaming only one side silently drops that field on load.
            IPrimitiveTextFormatter<UInt16> UInt16Formatter = m_primitiveFormatterFactory.CreateUInt16TextFormatter();
            if (reader.FindSerializer("Value", serializerInfo, out headerInfo))
                loopCodeValueInfo.Value = UInt16Formatter.Read(reader, headerInfo);
            if (reader.FindSerializer("Size", serializerInfo, out headerInfo))
                loopCodeValueInfo.Size = UInt16Formatter.Read(reader, headerInfo);
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            LoopCodeValue loopCodeValueInfo = obj as LoopCodeValue;
            if (loopCodeValueInfo == null)
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into LoopCodeValue", obj.GetType())));

            IPrimitiveTextFormatter<String> StringFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
            // Each header carries the version of the formatter that writes its content. The footer
            // closes the section before the next header starts.
            writer.AddSerializerHeader("BinaryString", StringFormatter.Version);
            StringFormatter.Write(loopCodeValueInfo.BinaryString, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("CodeMin", StringFormatter.Version);
            StringFormatter.Write(loopCodeValueInfo.CodeMin, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("CodeMax", StringFormatter.Version);
            StringFormatter.Write(loopCodeValueInfo.CodeMax, writer);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<UInt16> UInt16Formatter = m_primitiveFormatterFactory.CreateUInt16TextFormatter();
            writer.AddSerializerHeader("Value", UInt16Formatter.Version);
            UInt16Formatter.Write(loopCodeValueInfo.Value, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("Size", UInt16Formatter.Version);
            UInt16Formatter.Write(loopCodeValueInfo.Size, writer);
            writer.AddSerializerFooter();
        }

        #endregion
    }
}
