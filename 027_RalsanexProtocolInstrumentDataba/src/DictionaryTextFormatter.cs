using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Text formatter for a dictionary of primitive keys and values: a "Count" entry, then
    /// "PairKeyN" and "PairValueN" for each entry. A pair missing either entry is skipped on
    /// reading.
    /// </summary>
    public sealed class DictionaryTextFormatter<TKey, TValue> : IDbTextFormatter
    {
        private readonly IPrimitiveTextFormatter<TKey> m_keyFormatter;
        private readonly IPrimitiveTextFormatter<TValue> m_valueFormatter;
        private readonly IPrimitiveTextFormatter<uint> m_sizeFormatter;

        public DictionaryTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory, IPrimitiveTextFormatter<TKey> keyFormatter, IPrimitiveTextFormatter<TValue> valueFormatter)
        {
            m_keyFormatter = keyFormatter;
            m_valueFormatter = valueFormatter;
            m_sizeFormatter = primitiveFormatterFactory.CreateUInt32TextFormatter();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            IDictionary<TKey, TValue> dictionary = obj as IDictionary<TKey, TValue>;
            Guard.ThrowIfTrue(dictionary == null, new InvalidCastException(string.Format("Could not cast {0} into {1}", obj.GetType(), typeof(Dictionary<TKey, TValue>))));

            uint size = 0;
            AttributeReader.SerializerInfo countInfo;
            if (reader.FindSerializer("Count", serializerInfo, out countInfo))
            {
                size = m_sizeFormatter.Read(reader, countInfo);
            }
            dictionary.Clear();

            for (uint pos = 0; pos < size; ++pos)
            {
                AttributeReader.SerializerInfo keyInfo;
                AttributeReader.SerializerInfo valueInfo;
                if (reader.FindSerializer("PairKey" + pos, serializerInfo, out keyInfo) &&
                    reader.FindSerializer("PairValue" + pos, serializerInfo, out valueInfo))
                {
                    dictionary.Add(m_keyFormatter.Read(reader, keyInfo), m_valueFormatter.Read(reader, valueInfo));
                }
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            IDictionary<TKey, TValue> dictionary = obj as IDictionary<TKey, TValue>;
            Guard.ThrowIfTrue(dictionary == null, new InvalidCastException(string.Format("Could not cast {0} into {1}", obj.GetType(), typeof(Dictionary<TKey, TValue>))));

            writer.AddSerializerHeader("Count", m_sizeFormatter.Version);
            m_sizeFormatter.Write((uint)dictionary.Count, writer);
            writer.AddSerializerFooter();

            int pos = 0;
            foreach (KeyValuePair<TKey, TValue> pair in dictionary)
            {
                writer.AddSerializerHeader("PairKey" + pos, m_keyFormatter.Version);
                m_keyFormatter.Write(pair.Key, writer);
                writer.AddSerializerFooter();

                writer.AddSerializerHeader("PairValue" + pos, m_valueFormatter.Version);
                m_valueFormatter.Write(pair.Value, writer);
                writer.AddSerializerFooter();
                ++pos;
            }
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new Dictionary<TKey, TValue>();
        }

        public uint Version
        {
            get { return 1; }
        }
    }
}
