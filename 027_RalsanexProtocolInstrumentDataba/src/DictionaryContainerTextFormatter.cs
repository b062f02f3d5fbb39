using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
   /// <summary>
   /// Text formatter for Dictionary container built
   /// with a value that is an interface
   /// </summary>
   /// <typeparam name="TKey">Type of the dictionary key</typeparam>
   /// <typeparam name="TValue">Type of the dictionary value</typeparam> 
   public sealed class DictionaryContainerTextFormatter<TKey, TValue> : 
      IDbTextFormatter where TValue : class, new()
   {
      #region Constructor
      /// <summary>
      /// Create a DictionaryContainerTextFormatter with the
      /// desired value formatter
      /// </summary>
      /// <param name="primitiveFormatterFactory">Primitive formatters
      /// to be used internally</param>
      /// <param name="keyFormatter">Formatter of the key</param>
      /// <param name="valueFormatter">Formatter of the value</param>
      public DictionaryContainerTextFormatter(
         IPrimitiveTextFormatterFactory primitiveFormatterFactory,
         IPrimitiveTextFormatter<TKey> keyFormatter,
         IDbTextFormatter valueFormatter)
      {
         m_keyFormatter = keyFormatter;
         m_valueFormatter = valueFormatter;
         m_sizeFormatter = primitiveFormatterFactory.
            CreateUInt32TextFormatter();
      }
      #endregion

      #region IDbTextFormatter Members

      /// <summary>
      /// Deserializes the attribute reader
      /// </summary>
      /// <param name="obj">Object to be deserialized into</param>
      /// <param name="reader">Attribute reader to deserialize from</param>
      /// <param name="serializerInfo">Information about the serializer</param>   
      /// <param name="serializationConfiguration">Serialization 
      /// configuration information any version numbers or other special 
      /// behaviors needed</param>
      /// <param name="polymorphicFormatter">Formatter used if the 
      /// value is polymorphic</param>
      void IDbTextFormatter.Deserialize(object obj, AttributeReader reader,
         AttributeReader.SerializerInfo serializerInfo,
         IDbSerializationConfiguration serializationConfiguration,
         IPolymorphicFormatter polymorphicFormatter)
      {
         // Accepts any IDictionary of the right key and value types.
         IDictionary<TKey, TValue> dictionary = obj as IDictionary<TKey, TValue>;
         if (dictionary == null)
         {
            Guard.Throw(new InvalidCastException(string.Format(
               "Could not cast {0} into {1}", obj.GetType(), 
               typeof(Dictionary<TKey, TValue>))));
         }

         // If there is no Count entry the size stays zero and the dictionary is cleared to empty.
         uint size = 0;
         AttributeReader.SerializerInfo localInfo;
         if (reader.FindSerializer("Count", serializerInfo, out localInfo))
         {
            size = m_sizeFormatter.Read(reader, localInfo);
         }

         dictionary.Clear();
         // Entries are looked up by name with their index, e.g. PairKey0 and PairValue0, then
         // PairKey1 and PairValue1, up to Count minus one.
         for (uint pos = 0; pos < size; ++pos)
         {
            AttributeReader.SerializerInfo keyInfo;
            AttributeReader.SerializerInfo valueInfo;
            // A pair whose key or value entry is absent is skipped without error, so the result
            // can hold fewer entries than Count.
            if (reader.FindSerializer("PairKey" + pos, serializerInfo,
                                      out keyInfo) &&
                reader.FindSerializer("PairValue" + pos, serializerInfo,
                                      out valueInfo))
            {
               TKey key = m_keyFormatter.Read(reader, keyInfo);
               TValue value = (TValue)m_valueFormatter.CreateObject(
                  reader, valueInfo);
               // A null created value is skipped as well, which is why TValue is constrained to a
               // class.
               if(value != null)
               {
                  m_valueFormatter.Deserialize(value, reader, valueInfo, 
                    serializationConfiguration, polymorphicFormatter);
                  // A duplicate key throws from Add and leaves the dictionary partly filled.
                  dictionary.Add(key, value);
               }
            }
         }
      }

      /// <summary>
      /// Serializes the attribute writer
      /// </summary>
      /// <param name="obj">Object to be serialized</param>
      /// <param name="writer">Attribute writer to serialize to</param>
      /// <param name="serializationConfiguration">Serialization 
      /// configuration information any version numbers or other special 
      /// behaviors needed</param>
      /// <param name="polymorphicFormatter">Formatter used if the 
      /// value is polymorphic</param>
      void IDbTextFormatter.Serialize(object obj, AttributeWriter writer,
         IDbSerializationConfiguration serializationConfiguration,
         IPolymorphicFormatter polymorphicFormatter)
      {
         IDictionary<TKey, TValue> dictionary = obj as IDictionary<TKey, TValue>;
         if(dictionary == null)
         {
            Guard.Throw(new InvalidCastException(string.Format(
               "Could not cast {0} into {1}", obj.GetType(),
               typeof(Dictionary<TKey, TValue>))));
         }

         // Each field sits in its own header and footer block, tagged with the version of the
         // formatter that wrote it.
         writer.AddSerializerHeader("Count", m_sizeFormatter.Version);
         m_sizeFormatter.Write((uint)dictionary.Count, writer);
         writer.AddSerializerFooter();

         // Indices follow enumeration order and start at zero, matching the names the reader
         // searches for.
         int pos = 0;
         foreach (KeyValuePair<TKey, TValue> pair in dictionary)
         {
            writer.AddSerializerHeader("PairKey" + pos, 
               m_keyFormatter.Version);
            m_keyFormatter.Write(pair.Key, writer);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("PairValue" + pos, 
               m_valueFormatter.Version);
            m_valueFormatter.Serialize(pair.Value, writer,
               serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            ++pos;
         }
      }

      /// <summary>
      /// Creates a new complex object for this serializer
      /// This is here in case it is needed to prepare for polymorphic types
      /// </summary>
      /// <param name="reader">Binary reader to deserialize from</param>
      /// <param name="serializerInfo">Information about the serializer</param>    
      /// <returns>New complex object</returns>
      object IDbTextFormatter.CreateObject(AttributeReader reader,
         AttributeReader.SerializerInfo serializerInfo)
      {
         return new Dictionary<TKey, TValue>();
      }

      /// <summary>
      /// Returns the version number for this formatter
      /// </summary>
      public uint Version
      {
         // Version of this container layout, written into the header of any entry holding such a
         // dictionary.
         get { return 1; }
      }
      #endregion

      #region Member Variables

      /// <summary>
      /// Key formatter
      /// </summary>
      private readonly IPrimitiveTextFormatter<TKey> m_keyFormatter;
      
      /// <summary>
      /// Formatter used for the individual values of the dictionary
      /// </summary>
      private readonly IDbTextFormatter m_valueFormatter;


      /// <summary>
      /// Size formatter
      /// </summary>
      private readonly IPrimitiveTextFormatter<uint> m_sizeFormatter;
      #endregion
   }
}
