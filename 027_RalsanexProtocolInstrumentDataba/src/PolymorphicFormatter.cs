/*
 * Lets containers typed by a base class hold objects of derived classes. Each serialized object is
 * tagged with its runtime class name, and the work is routed to the binary and text formatters
 * registered for that name. Registrations live in a dictionary keyed by Type.Name and are counted,
 * so an entry survives until its last registration is undone. Binary output is the name string
 * followed by the specific formatter's data. Text output is a "ClassName" section followed by a
 * "SpecificClass" section. A class must be registered before its objects pass through here.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Serializes database data polymorphically, using the formatters registered for each class
    /// </summary>
    public class PolymorphicFormatter :
        IPolymorphicFormatter
    {
        #region Properties
        /// <summary>
        /// Formatters for the class name
        /// </summary>
        readonly IPrimitiveBinaryFormatter<string> m_stringBinaryFormatter;
        /// <summary>
        /// Reads and writes the "ClassName" section on the text path, while the binary string
        /// formatter writes the bare name ahead of the object's data.
        /// </summary>
        readonly IPrimitiveTextFormatter<string> m_stringTextFormatter;
        /// <summary>
        /// Used to know which serializers to use
        /// </summary>
        readonly Dictionary<String,SpecificFormatterInfo> m_FormatterInfoDictionary =
                                new Dictionary< String ,SpecificFormatterInfo>();


        /// <summary>
        /// Holds the formatters registered for a specific class and how often they were registered
        /// </summary>
        private class SpecificFormatterInfo
        {
            /// <summary>
            /// These are the formatters of the first registration for a class name; later
            /// registrations only raise the count.
            /// </summary>
            public IDbBinaryFormatter BinaryFormatter { get; private set; }
            public IDbTextFormatter TextFormatter { get; private set; }

            /// <summary>
            /// Counts outstanding registrations. A repeat RegisterFormatters adds one, and
            /// UnregisterFormatters removes one, dropping the entry instead of going below one.
            /// </summary>
            public int FormatterUsageCount { get;set;}

            public SpecificFormatterInfo(IDbBinaryFormatter binaryFormatter, IDbTextFormatter textFormatter)
            {
                BinaryFormatter = binaryFormatter;
                TextFormatter = textFormatter;
                // A new entry stands for exactly one registration.
                FormatterUsageCount = 1;
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Construct the Polymorphicformatter
        /// </summary>
        public PolymorphicFormatter(IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory,
                                    IPrimitiveTextFormatterFactory primitiveTextFormatterFactory)
        {
            // Both string formatters are created once here and reused for every class name tag.
            m_stringBinaryFormatter = primitiveBinaryFormatterFactory.CreateStringBinaryFormatter();
            m_stringTextFormatter = primitiveTextFormatterFactory.CreateStringTextFormatter();
        }
        #endregion
        #region IPolymorphicFormatter Members

        void IPolymorphicFormatter.RegisterFormatters(Type containerSerializedByFormatters, IDbBinaryFormatter binaryFormatter, IDbTextFormatter textFormatter)
        {
            // The key is the simple type name without namespace, so two types sharing a Name share
            // one entry. Serialize looks up obj.GetType().Name, so each concrete runtime class
            // needs its own registration; registering only the base class does not cover derived
            // objects.
            string key = containerSerializedByFormatters.Name;
            if(m_FormatterInfoDictionary.ContainsKey(key))
            {
                // A repeat registration keeps the existing formatters and ignores the ones passed
                // in. Example: registering DerivedAContainerForTest twice gives a count of 2.
                m_FormatterInfoDictionary[key].FormatterUsageCount ++;
            }
            else
            {
                m_FormatterInfoDictionary.Add(key, new SpecificFormatterInfo(binaryFormatter, textFormatter));
            }
        }


        void IPolymorphicFormatter.UnregisterFormatters(Type containerSerializedByFormatters)
        {
            string key = containerSerializedByFormatters.Name;
            if(!m_FormatterInfoDictionary.ContainsKey(key))
            {
                // Unregistering a name that is not present is handed to Guard.Throw as an
                // ApplicationException.
                Guard.Throw(new ApplicationException("PolymorphicFormatter.UnregisterFormatters -> Formatter for Type: " + key + "  is not registered in PolymorphicFormatter"));
            }

            // Continuing the example, the first unregister lowers the count from 2 to 1 and the
            // second removes the entry.
            if(m_FormatterInfoDictionary[key].FormatterUsageCount > 1)
            {
                m_FormatterInfoDictionary[key].FormatterUsageCount --;
            }
            else
            {
                m_FormatterInfoDictionary.Remove(key);
            }
        }
        #endregion

        #region IDbBinaryFormatter Members
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The name tag comes first in the stream, so the reader must sit at the start of the
            // tag, which is where CreateObject leaves it.
            string className = m_stringBinaryFormatter.Read(reader);

            if(!m_FormatterInfoDictionary.ContainsKey(className))
            {
                Guard.Throw(new ApplicationException("PolymorphicFormatter.Deserialize -> Formatter for Type: " + className + "  is not registered in PolymorphicFormatter"));
            }
			
			// The polymorphicFormatter argument is passed on as received, not this instance, so
			// nested polymorphic members use whatever the caller supplied.
			m_FormatterInfoDictionary[className].BinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
        }



        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The runtime type of obj picks the formatter, so a DerivedBContainerForTest held in a
            // base-typed container is written with its own fields.
            string className = obj.GetType().Name;

            if(!m_FormatterInfoDictionary.ContainsKey(className))
            {
                Guard.Throw(new ApplicationException("PolymorphicFormatter.Serialize -> Formatter for Type: " + className + "  is not registered in PolymorphicFormatter"));
            }

            // The tag goes before the data because Deserialize and CreateObject both read the name
            // first.
            m_stringBinaryFormatter.Write(className, writer);
			m_FormatterInfoDictionary[className].BinaryFormatter.Serialize(obj, writer, serializationConfiguration, 
					polymorphicFormatter);
        }


		/// <summary>
		/// Create the object that needs serialization.
		/// </summary>
		/// <param name="reader">Reader to create object from.</param>
		/// <returns>The instantiation of the object to serialize.</returns>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
            // The tag is only peeked: the position is saved, the name is read to choose a
            // formatter, and the position is restored before delegating.
            long oldPos = reader.Position;

            string className = m_stringBinaryFormatter.Read(reader);

            //if invalid this should blow up
            if(!m_FormatterInfoDictionary.ContainsKey(className))
            {
                Guard.Throw(new ApplicationException("PolymorphicFormatter.CreateObject -> Formatter for Type: " + className + "  is not registered in PolymorphicFormatter"));
            }
            // Rewinding leaves the tag in the stream, so the Deserialize call that follows reads
            // it again and stays aligned with the data after it.
            reader.Position = oldPos;
			return m_FormatterInfoDictionary[className].BinaryFormatter.CreateObject(
													reader);
		}


        #endregion

        #region IDbTextFormatter Members
        void IDbTextFormatter.Deserialize(
            object obj, 
            AttributeReader reader, 
            AttributeReader.SerializerInfo serializerInfo, 
            IDbSerializationConfiguration serializationConfiguration, 
            IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo propertyInfo;

            // Unlike the binary path, a missing ClassName, an unregistered name or a missing
            // SpecificClass section is not reported, and obj is left as it was.
            if (reader.FindSerializer("ClassName", serializerInfo, out propertyInfo))
            {
                string className = m_stringTextFormatter.Read(reader, propertyInfo);

                if(m_FormatterInfoDictionary.ContainsKey(className))
                {
                    if (reader.FindSerializer("SpecificClass", serializerInfo, out propertyInfo))
                    {
                        // The specific formatter receives the SpecificClass section's info, so its
                        // own property lookups happen inside that section.
                        m_FormatterInfoDictionary[className].TextFormatter.Deserialize(
                            obj, reader, propertyInfo, serializationConfiguration, polymorphicFormatter);
                    }
                }
            }
        }


        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            string className = obj.GetType().Name;

            if(!m_FormatterInfoDictionary.ContainsKey(className))
            {
                Guard.Throw(new ApplicationException("PolymorphicFormatter.Serialize -> Formatter for Type: " + className + "  is not registered in PolymorphicFormatter"));
            }

            // ClassName is written as its own section before the object, so a reader can choose
            // the formatter before creating or filling anything.
            writer.AddSerializerHeader("ClassName", m_stringTextFormatter.Version);
            m_stringTextFormatter.Write(className, writer);
            writer.AddSerializerFooter();

            // This header carries the specific formatter's Version, not this formatter's.
            writer.AddSerializerHeader("SpecificClass", m_FormatterInfoDictionary[className].TextFormatter.Version);
            m_FormatterInfoDictionary[className].TextFormatter.Serialize(obj, writer, serializationConfiguration, 
                    polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Create the object that needs serialization.
        /// </summary>
        /// <param name="reader">Reader to create object from.</param>
        /// <param name="serializerInfo">SerializerInfo for the current header</param>
        /// <returns>The instantiation of the object to serialize.</returns>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // The result stays null when the ClassName section is missing, the name is not
            // registered or no SpecificClass section follows, so callers must handle a null
            // result.
            object result = null;
            AttributeReader.SerializerInfo propertyInfo;

            if (reader.FindSerializer("ClassName", serializerInfo, out propertyInfo))
            {
                string className = m_stringTextFormatter.Read(reader, propertyInfo);

                if(m_FormatterInfoDictionary.ContainsKey(className))
                {
                    if (reader.FindSerializer("SpecificClass", serializerInfo, out propertyInfo))
                    {
                        result = m_FormatterInfoDictionary[className].TextFormatter.CreateObject(reader, propertyInfo);
                    }
                }
            }
            return result;
        }

        #endregion
        #region version
        /// <summary>
        /// Version of formatter.
        /// </summary>
        public uint Version
        {
            // This version covers the polymorphic wrapper as a whole; each specific class's
            // version goes into its SpecificClass header.
            get { return 1; }
        }
        #endregion
    }
}
