using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Binary formatter for a list of primitive values: the count as a uint, then each element.
    /// </summary>
    public sealed class ListBinaryFormatter<T> : IDbBinaryFormatter
    {
        private readonly IPrimitiveBinaryFormatter<T> m_primitiveFormatter;
        private readonly IPrimitiveBinaryFormatter<uint> m_sizeFormatter;

        public ListBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IPrimitiveBinaryFormatter<T> primitiveFormatter)
        {
            m_primitiveFormatter = primitiveFormatter;
            m_sizeFormatter = primitiveFormatterFactory.CreateUInt32BinaryFormatter();
        }

        /// <summary>
        /// Replaces the list's contents with the stored elements.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            List<T> list = obj as List<T>;
            Guard.ThrowIfTrue(list == null, new InvalidCastException(string.Format("Could not cast {0} into {1}", obj.GetType(), typeof(List<T>))));

            uint size = m_sizeFormatter.Read(reader);
            list.Clear();
            for (uint idx = 0; idx < size; ++idx)
            {
                list.Add(m_primitiveFormatter.Read(reader));
            }
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            List<T> list = obj as List<T>;
            Guard.ThrowIfTrue(list == null, new InvalidCastException(string.Format("Could not cast {0} into {1}", obj.GetType(), typeof(List<T>))));

            m_sizeFormatter.Write((uint)list.Count, writer);
            foreach (T element in list)
            {
                m_primitiveFormatter.Write(element, writer);
            }
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new List<T>();
        }
    }
}
