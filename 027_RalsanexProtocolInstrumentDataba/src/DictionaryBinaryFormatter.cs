/*
 * Binary formatter for a Dictionary that writes a uint entry count followed by each key and value
 * in enumeration order, and reads them back into an existing dictionary. Key and value formatters
 * come from the caller, and the count formatter comes from the factory. The serialization
 * configuration and polymorphic formatter are not used.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public sealed class DictionaryBinaryFormatter<TKey,TValue> : IDbBinaryFormatter
    {
        private readonly IPrimitiveBinaryFormatter<TKey> m_keyFormatter;
        private readonly IPrimitiveBinaryFormatter<TValue> m_valueFormatter;
        private readonly IPrimitiveBinaryFormatter<uint> m_sizeFormatter;


        public DictionaryBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IPrimitiveBinaryFormatter<TKey> keyFormatter, IPrimitiveBinaryFormatter<TValue> valueFormatter)
        {
            m_keyFormatter = keyFormatter;
            m_valueFormatter = valueFormatter;
            m_sizeFormatter = primitiveFormatterFactory.CreateUInt32BinaryFormatter();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            Dictionary<TKey, TValue> dictionary = obj as Dictionary<TKey, TValue>;
            Guard.ThrowIfTrue(dictionary == null, new System.InvalidCastException(string.Format("Could not cast {0} into {1}", obj.GetType(), typeof(Dictionary<TKey, TValue>))));

            // The count is read before the dictionary is cleared, then exactly that many key-value
            // pairs are added. A key repeated in the stream makes Dictionary.Add throw
            // ArgumentException.
            uint length = m_sizeFormatter.Read(reader);
            dictionary.Clear();

            for (uint i = 0; i < length; i++)
            {
                TKey key = m_keyFormatter.Read(reader);
                TValue value = m_valueFormatter.Read(reader);

                dictionary.Add(key, value);
            }
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            Dictionary<TKey, TValue> dictionary = obj as Dictionary<TKey, TValue>;
            Guard.ThrowIfTrue(dictionary == null, new System.InvalidCastException(string.Format("Could not cast {0} into {1}", obj.GetType(), typeof(Dictionary<TKey, TValue>))));

            // For example, {1: "a", 2: "b"} writes 2, then 1, "a", 2, "b" in the dictionary's
            // enumeration order; an empty dictionary writes only 0.
            m_sizeFormatter.Write((uint)dictionary.Count, writer);

            foreach (KeyValuePair<TKey,TValue> pair in dictionary)
            {
                m_keyFormatter.Write(pair.Key, writer);
                m_valueFormatter.Write(pair.Value, writer);
            }
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // Returns an empty dictionary without reading from the reader.
            return new Dictionary<TKey, TValue>();
        }
    }
}
