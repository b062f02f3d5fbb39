/*
 * Reads and writes a LoopCodeValue as a positional binary record: BinaryString, CodeMin and
 * CodeMax as strings, then Value and Size as unsigned 16-bit numbers.
 * LoopCodeContainerBinaryFormatter calls it for each of the container's two values, so this layout
 * is also part of the container's layout. Only the primitive formatters mark where one field ends
 * and the next begins, so read and write order must stay in step.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public class LoopCodeValueBinaryFormatter : IDbBinaryFormatter
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public LoopCodeValueBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
                Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
                m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbBinaryFormatter Members

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // Returns a value with empty strings and zero numbers, to be filled by Deserialize.
            return new LoopCodeValue();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            LoopCodeValue loopCodeValueInfo = obj as LoopCodeValue;
            if (loopCodeValueInfo == null)
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into LoopCodeValue", obj.GetType())));

            // One string formatter serves all three strings; three reads in a row consume the
            // three strings written by Serialize.
            IPrimitiveBinaryFormatter<String> StringFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
            loopCodeValueInfo.BinaryString = StringFormatter.Read(reader);
            loopCodeValueInfo.CodeMin = StringFormatter.Read(reader);
            loopCodeValueInfo.CodeMax = StringFormatter.Read(reader);

            IPrimitiveBinaryFormatter<UInt16> UInt16Formatter = m_primitiveFormatterFactory.CreateUInt16BinaryFormatter();
            // Value is read before Size. If Value 5 and Size 3 were written in that order, reading
            // them swapped would give Value 3 and Size 5.
            loopCodeValueInfo.Value = UInt16Formatter.Read(reader);
            loopCodeValueInfo.Size = UInt16Formatter.Read(reader);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            LoopCodeValue loopCodeValueInfo = obj as LoopCodeValue;
            if (loopCodeValueInfo == null)
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into LoopCodeValue", obj.GetType())));

            IPrimitiveBinaryFormatter<String> StringFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
            // The write order here is the read order in Deserialize: three strings, then the two
            // numbers.
            StringFormatter.Write(loopCodeValueInfo.BinaryString, writer);
            StringFormatter.Write(loopCodeValueInfo.CodeMin, writer);
            StringFormatter.Write(loopCodeValueInfo.CodeMax, writer);

            IPrimitiveBinaryFormatter<UInt16> UInt16Formatter = m_primitiveFormatterFactory.CreateUInt16BinaryFormatter();
            UInt16Formatter.Write(loopCodeValueInfo.Value, writer);
            UInt16Formatter.Write(loopCodeValueInfo.Size, writer);
        }

        #endregion
    }
}
