using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using System.Collections.Generic;
using System;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
   /// <summary>
   /// Binary formatter for Dictionary container built
   /// with a value that is an interface
   /// </summary>
   /// <typeparam name="TKey">Type of the dictionary key</typeparam>
   /// <typeparam name="TValue">Type of the dictionary value</typeparam>
   [SuppressMessage("Microsoft.Maintainability",
      "CA1506:AvoidExcessiveClassCoupling",
      Justification = "Designed to reduce the amount of classes in the system")]
   public sealed class DictionaryContainerBinaryFormatter<TKey, TValue> :
      IDbBinaryFormatter where TValue : new()
   {
      #region Constructor

      /// <summary>
      /// Create a DictionaryContainerBinaryFormatter with the
      /// desired value formatter
      /// </summary>
      /// <param name="primitiveFormatterFactory">Primitive formatters
      /// to be used internally</param>
      /// <param name="keyFormatter">Formatter of the key</param>
      /// <param name="valueFormatter">Formatter of the value</param>
      public DictionaryContainerBinaryFormatter(
         IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,
         IPrimitiveBinaryFormatter<TKey> keyFormatter,
         IDbBinaryFormatter valueFormatter)
      {
         // The size formatter is always a UInt32 formatter, so the stored count is an unsigned
         // 32-bit value.
         m_keyFormatter = keyFormatter;
         m_valueFormatter = valueFormatter;
         m_sizeFormatter = primitiveFormatterFactory.
            CreateUInt32BinaryFormatter();
      }
      #endregion

      #region IDbBinaryFormatter Members

      /// <summary>
      /// Deserializes the binary reader
      /// </summary>
      /// <param name="obj">Object to be deserialized into</param>
      /// <param name="reader">Binary reader to deserialize from</param>
      /// <param name="serializationConfiguration">Serialization 
      /// configuration information any version numbers or other special 
      /// behaviors needed</param>
      /// <param name="polymorphicFormatter">Formatter used if the 
      /// value is polymorphic</param>
      void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, 
         IDbSerializationConfiguration serializationConfiguration, 
         IPolymorphicFormatter polymorphicFormatter)
      {
         // Accepts any IDictionary with matching key and value types, not only the Dictionary
         // named in the error message.
         IDictionary<TKey, TValue> dictionary = obj as IDictionary<TKey, TValue>;
         if (dictionary == null)
         {
            Guard.Throw(new InvalidCastException(string.Format(
               "Could not cast {0} into {1}", obj.GetType(), 
               typeof(Dictionary<TKey, TValue>))));
         }

         // The count is read before clearing, so a read failure leaves the target's old entries in
         // place.
         uint size = m_sizeFormatter.Read(reader);
         dictionary.Clear();
         
         // The stream layout is count, then for each entry its key followed directly by its value;
         // reading must follow the same order as Serialize.
         for (uint pos = 0; pos < size; ++pos)
         {
            TKey key = m_keyFormatter.Read(reader);
            // The value formatter creates the instance before filling it, which gives it room to
            // pick a concrete type for polymorphic values.
            TValue value = (TValue)m_valueFormatter.CreateObject(reader);
            m_valueFormatter.Deserialize(value, reader, 
               serializationConfiguration, polymorphicFormatter);
            // Add throws on a duplicate key, so a stream containing the same key twice fails
            // partway, leaving a partly filled dictionary.
            dictionary.Add(key, value);
         }
      }

      /// <summary>
      /// Serializes the binary writer
      /// </summary>
      /// <param name="obj">Object to be serialized</param>
      /// <param name="writer">Binary writer to serialize to</param>
      /// <param name="serializationConfiguration">Serialization 
      /// configuration information any version numbers or other special 
      /// behaviors needed</param>
      /// <param name="polymorphicFormatter">Formatter used if the 
      /// value is polymorphic</param>
      void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, 
         IDbSerializationConfiguration serializationConfiguration, 
         IPolymorphicFormatter polymorphicFormatter)
      {
         IDictionary<TKey, TValue> dictionary = obj as IDictionary<TKey, TValue>;
         if (dictionary == null)
         {
            Guard.Throw(new InvalidCastException(string.Format(
               "Could not cast {0} into {1}", obj.GetType(), 
               typeof(Dictionary<TKey, TValue>))));
         }
         
         // Writing the count first lets the reader know how many key/value pairs follow; an empty
         // dictionary writes only a zero count.
         m_sizeFormatter.Write((uint)dictionary.Count, writer);
         foreach (KeyValuePair<TKey, TValue> pair in dictionary)
         {
            m_keyFormatter.Write(pair.Key, writer);
            m_valueFormatter.Serialize(pair.Value, writer,
               serializationConfiguration, polymorphicFormatter);
         }
      }

      /// <summary>
      /// Creates a new complex object for this serializer
      /// This is here in case it is needed to prepare for polymorphic types
      /// </summary>
      /// <param name="reader">Binary reader to deserialize from</param>
      /// <returns>New complex object</returns>
      object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
      {
         // Always a plain Dictionary, whatever concrete dictionary type was serialized.
         return new Dictionary<TKey, TValue>();
      }
      #endregion

      #region Member Variables

      /// <summary>
      /// Formatter used for the individual values of the dictionary
      /// </summary>
      private readonly IDbBinaryFormatter m_valueFormatter;

      /// <summary>
      /// Key formatter
      /// </summary>
      private readonly IPrimitiveBinaryFormatter<TKey> m_keyFormatter;

      /// <summary>
      /// Size formatter
      /// </summary>
      private readonly IPrimitiveBinaryFormatter<uint> m_sizeFormatter;
      #endregion
   }
}
