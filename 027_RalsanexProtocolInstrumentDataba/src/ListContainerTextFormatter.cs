using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Text formatter for a list of containers: a "Count" entry, then "Item0", "Item1", ... each
    /// written by the element formatter. A missing item, or one the element formatter does not
    /// create, is skipped on reading.
    /// </summary>
    public sealed class ListContainerTextFormatter<T> : IDbTextFormatter where T : class
    {
        private readonly IDbTextFormatter m_elementFormatter;
        private readonly IPrimitiveTextFormatter<uint> m_sizeFormatter;

        public ListContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory, IDbTextFormatter elementFormatter)
        {
            m_elementFormatter = elementFormatter;
            m_sizeFormatter = primitiveFormatterFactory.CreateUInt32TextFormatter();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            List<T> list = obj as List<T>;
            Guard.ThrowIfTrue(list == null, new InvalidCastException(string.Format("Could not cast {0} into {1}", obj.GetType(), typeof(List<T>))));

            uint size = 0;
            AttributeReader.SerializerInfo countInfo;
            if (reader.FindSerializer("Count", serializerInfo, out countInfo))
            {
                size = m_sizeFormatter.Read(reader, countInfo);
            }
            list.Clear();

            for (uint idx = 0; idx < size; ++idx)
            {
                AttributeReader.SerializerInfo elementInfo;
                if (reader.FindSerializer("Item" + idx, serializerInfo, out elementInfo))
                {
                    T element = (T)m_elementFormatter.CreateObject(reader, elementInfo);
                    if (element != null)
                    {
                        m_elementFormatter.Deserialize(element, reader, elementInfo, serializationConfiguration, polymorphicFormatter);
                        list.Add(element);
                    }
                }
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            List<T> list = obj as List<T>;
            Guard.ThrowIfTrue(list == null, new InvalidCastException(string.Format("Could not cast {0} into {1}", obj.GetType(), typeof(List<T>))));

            writer.AddSerializerHeader("Count", m_sizeFormatter.Version);
            m_sizeFormatter.Write((uint)list.Count, writer);
            writer.AddSerializerFooter();

            for (int idx = 0; idx < list.Count; ++idx)
            {
                writer.AddSerializerHeader("Item" + idx, m_elementFormatter.Version);
                m_elementFormatter.Serialize(list[idx], writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new List<T>();
        }

        public uint Version
        {
            get { return 1; }
        }
    }
}
