/*
 * Reads and writes a LoopCodeContainer as a positional binary record: an id enum, a user-defined
 * name string, a type enum, then the up and down LoopCodeValue sub-records. Primitive fields go
 * through formatters obtained from the injected factory. Both nested values are handed to a
 * LoopCodeValueBinaryFormatter built on the same factory. No field names or markers are written,
 * so Deserialize must read fields in exactly the order Serialize wrote them. Reordering or adding
 * a field in one method without the other shifts every later read.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public class LoopCodeContainerBinaryFormatter : IDbBinaryFormatter
    {
        /// <summary>
        /// Factory passed on to the nested LoopCodeValueBinaryFormatter, so container and value
        /// fields use the same primitive encodings.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public LoopCodeContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // Rejecting a null factory here means every later factory call in Serialize and
            // Deserialize can assume one is present.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbBinaryFormatter Members

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // Returns an empty container; the caller fills it by passing it back to Deserialize.
            return new LoopCodeContainer();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            LoopCodeContainer loopCodeContainerInfo = obj as LoopCodeContainer;
            // An object of another type goes to Guard.Throw with an InvalidCastException naming
            // its runtime type, before anything is read from the stream.
            if (loopCodeContainerInfo == null)
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into LoopCodeContainer", obj.GetType())));

            IPrimitiveBinaryFormatter<LoopcodeId> LoopCodeIdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoopcodeId>();
            loopCodeContainerInfo.LoopCodeId = LoopCodeIdFormatter.Read(reader);

            IPrimitiveBinaryFormatter<String> userDefinedLoopcodeNameFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
            loopCodeContainerInfo.UserDefinedLoopcodeName = userDefinedLoopcodeNameFormatter.Read(reader);

            IPrimitiveBinaryFormatter<LoopcodeType> LoopcodeTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoopcodeType>();
            loopCodeContainerInfo.LoopcodeType = LoopcodeTypeFormatter.Read(reader);

            // The nested values are filled in place rather than created, so LoopUpCodeValue and
            // LoopDownCodeValue must already hold LoopCodeValue instances. One formatter serves
            // both because it keeps no state beyond the factory.
            IDbBinaryFormatter loopCodeValueFormatter = new LoopCodeValueBinaryFormatter(m_primitiveFormatterFactory);
            // The up value is read before the down value, matching the write order in Serialize.
            loopCodeValueFormatter.Deserialize(loopCodeContainerInfo.LoopUpCodeValue, reader, serializationConfiguration, polymorphicFormatter);
            loopCodeValueFormatter.Deserialize(loopCodeContainerInfo.LoopDownCodeValue, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            LoopCodeContainer loopCodeContainerInfo = obj as LoopCodeContainer;
            if (loopCodeContainerInfo == null)
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into LoopCodeContainer", obj.GetType())));

            IPrimitiveBinaryFormatter<LoopcodeId> LoopCodeIdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoopcodeId>();
            LoopCodeIdFormatter.Write(loopCodeContainerInfo.LoopCodeId, writer);

            IPrimitiveBinaryFormatter<String> userDefinedLoopcodeNameFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
            userDefinedLoopcodeNameFormatter.Write(loopCodeContainerInfo.UserDefinedLoopcodeName, writer);

            IPrimitiveBinaryFormatter<LoopcodeType> LoopcodeTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoopcodeType>();
            LoopcodeTypeFormatter.Write(loopCodeContainerInfo.LoopcodeType, writer);

            IDbBinaryFormatter loopCodeValueFormatter = new LoopCodeValueBinaryFormatter(m_primitiveFormatterFactory);
            // Up, then down. Swapping these two lines without swapping them in Deserialize would
            // exchange the two values on the next load.
            loopCodeValueFormatter.Serialize(loopCodeContainerInfo.LoopUpCodeValue, writer, serializationConfiguration, polymorphicFormatter);
            loopCodeValueFormatter.Serialize(loopCodeContainerInfo.LoopDownCodeValue, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
