using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Binary formatter for a list of containers: the count as a uint, then each element through
    /// the element formatter, which creates it before filling it.
    /// </summary>
    public sealed class ListContainerBinaryFormatter<T> : IDbBinaryFormatter
    {
        private readonly IDbBinaryFormatter m_elementFormatter;
        private readonly IPrimitiveBinaryFormatter<uint> m_sizeFormatter;

        public ListContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbBinaryFormatter elementFormatter)
        {
            m_elementFormatter = elementFormatter;
            m_sizeFormatter = primitiveFormatterFactory.CreateUInt32BinaryFormatter();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            List<T> list = obj as List<T>;
            Guard.ThrowIfTrue(list == null, new InvalidCastException(string.Format("Could not cast {0} into {1}", obj.GetType(), typeof(List<T>))));

            uint size = m_sizeFormatter.Read(reader);
            list.Clear();
            for (uint idx = 0; idx < size; ++idx)
            {
                T element = (T)m_elementFormatter.CreateObject(reader);
                m_elementFormatter.Deserialize(element, reader, serializationConfiguration, polymorphicFormatter);
                list.Add(element);
            }
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            List<T> list = obj as List<T>;
            Guard.ThrowIfTrue(list == null, new InvalidCastException(string.Format("Could not cast {0} into {1}", obj.GetType(), typeof(List<T>))));

            m_sizeFormatter.Write((uint)list.Count, writer);
            foreach (T element in list)
            {
                m_elementFormatter.Serialize(element, writer, serializationConfiguration, polymorphicFormatter);
            }
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new List<T>();
        }
    }
}
