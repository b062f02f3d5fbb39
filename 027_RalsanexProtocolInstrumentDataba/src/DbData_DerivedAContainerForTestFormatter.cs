using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// A binary formatter for the DbData for DerivedAContainerForTest objects.
    /// </summary>
    public class DerivedAContainerForTestBinaryFormatter :
        IDbBinaryFormatter
    {
        /// <summary>
        /// A interface to a factory for creating primitive binary formatters
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Construct object.
        /// </summary>
        /// <param name="primitiveFormatterFactory">A interface to a factory for creating primitive binary formatters</param>
        public DerivedAContainerForTestBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected at construction.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }


        #region IDbBinaryFormatter members
        /// <summary>
        /// Create the object that needs serialization.
        /// </summary>
        /// <param name="reader">Reader to create object from.</param>
        /// <returns>The instantiation of the object to serialize.</returns>
        object IDbBinaryFormatter.CreateObject(
                                    IDbBinaryReader     reader)
        {
            // Creates the derived type, so that the base fields and the derived fields can both be
            // filled in.
            return new DerivedAContainerForTest();
        }

        /// <summary>
        /// Binary order: the base fields come first, delegated to the base formatter, then
        /// Data1DerivedA and Data2DerivedA. This must mirror Serialize.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(
            object                          obj,
            IDbBinaryReader                 reader,
            IDbSerializationConfiguration   serializationConfiguration,
            IPolymorphicFormatter           polymorphicFormatter)
        {
            DerivedAContainerForTest castObj = obj as DerivedAContainerForTest;
            if (castObj == null)
            {
                Guard.Throw(new InvalidCastException(
                                    String.Format("Could not cast {0} into DerivedAContainerForTest", obj.GetType())));
            }
        
            // A new base formatter is built on every call and shares this factory.
            IDbBinaryFormatter baseFormatter = new BaseContainerForTestBinaryFormatter(m_primitiveFormatterFactory);
            baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<uint> primitiveFormatter =
                m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
        
            // Property 'Data1DerivedA' of type 'System.UInt32'.
            castObj.Data1DerivedA = primitiveFormatter.Read(reader);
            // Property 'Data2DerivedA' of type 'System.UInt32'.
            castObj.Data2DerivedA = primitiveFormatter.Read(reader);
        }

        /// <summary>
        /// Writes the base fields first, then the two derived fields, giving four uint values in a
        /// fixed order.
        /// </summary>
        void IDbBinaryFormatter.Serialize(
            object                          obj,
            IDbBinaryWriter                 writer,
            IDbSerializationConfiguration   serializationConfiguration,
            IPolymorphicFormatter           polymorphicFormatter)
        {
            DerivedAContainerForTest castObj = obj as DerivedAContainerForTest;
            if (castObj == null)
            {
                Guard.Throw(new InvalidCastException(
                                    String.Format("Could not cast {0} into DerivedAContainerForTest", obj.GetType())));
            }
        
            // The base part must be written before the derived fields, because Deserialize reads
            // it first.
            IDbBinaryFormatter baseFormatter = new BaseContainerForTestBinaryFormatter(m_primitiveFormatterFactory);
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<uint> primitiveFormatter =
                m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
        
            // Property 'Data1DerivedA' of type 'System.UInt32'.
            primitiveFormatter.Write(castObj.Data1DerivedA, writer);
            // Property 'Data2DerivedA' of type 'System.UInt32'.
            primitiveFormatter.Write(castObj.Data2DerivedA, writer);
        }
        #endregion
    }

    /// <summary>
    /// A text formatter for DbData DerivedAContainerForTest objects.
    /// </summary>
    public class DerivedAContainerForTestTextFormatter :
        IDbTextFormatter
    {
        /// <summary>
        /// A interface to a factory for creating primitive text formatters
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Construct object.
        /// </summary>
        /// <param name="primitiveFormatterFactory">A interface to a factory for creating primitive text formatters</param>
        public DerivedAContainerForTestTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected at construction.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }


        #region IDbTextFormatter members

        /// <summary>
        /// Create the object that needs serialization.
        /// </summary>
        /// <param name="reader">Reader to create object from.</param>
        /// <param name="serializerInfo">SerializerInfo for the current header</param>
        /// <returns>The instantiation of the object to serialize.</returns>
        object IDbTextFormatter.CreateObject(
                                    AttributeReader     reader, 
                                    AttributeReader.SerializerInfo serializerInfo)
        {
            // Returns an empty derived instance for Deserialize to fill in.
            return new DerivedAContainerForTest();
        }

        /// <summary>
        /// Deserialize object from reader.
        /// </summary>
        /// <param name="obj">Object to deserialize to.</param>
        /// <param name="reader">Reader to deserialize from.</param>
        /// <param name="serializerInfo">SerializerInfo for the current header</param>
        /// <param name="serializationConfiguration">Configuration for the Serialization process</param>
		/// <param name="polymorphicFormatter">Used resolve Polymorphism</param>
        void IDbTextFormatter.Deserialize(
            object                          obj,
            AttributeReader                 reader,
            AttributeReader.SerializerInfo  serializerInfo,
            IDbSerializationConfiguration   serializationConfiguration,
			IPolymorphicFormatter           polymorphicFormatter)
        {
            // Text form: the base fields are nested under a "Parent" entry, and the derived fields
            // sit alongside it. Entries are found by name, so their order does not matter when
            // reading.
            AttributeReader.SerializerInfo propertyInfo;
            
            DerivedAContainerForTest castObj = obj as DerivedAContainerForTest;
            if (castObj == null)
            {
                Guard.Throw(new InvalidCastException(
                                    String.Format("Could not cast {0} into DerivedAContainerForTest", obj.GetType())));
            }

            // Parent
            IDbTextFormatter baseFormatter = new BaseContainerForTestTextFormatter(m_primitiveFormatterFactory);
            // If "Parent" is absent, the base properties keep their current values.
            if (reader.FindSerializer("Parent", serializerInfo, out propertyInfo))
            {
                baseFormatter.Deserialize(obj, reader, propertyInfo, serializationConfiguration, polymorphicFormatter);
            }
                        
            // Missing derived fields are likewise left untouched.
            IPrimitiveTextFormatter<uint> primitiveFormatter = 
                m_primitiveFormatterFactory.CreateUInt32TextFormatter();
    
            // Data1DerivedA
            if (reader.FindSerializer("Data1DerivedA", serializerInfo, out propertyInfo))
            {
                castObj.Data1DerivedA = primitiveFormatter.Read(reader, propertyInfo);
            }
    
            // Data2DerivedA
            if (reader.FindSerializer("Data2DerivedA", serializerInfo, out propertyInfo))
            {
                castObj.Data2DerivedA = primitiveFormatter.Read(reader, propertyInfo);
            }
        }

        /// <summary>
        /// Serialize object into writer.
        /// </summary>
        /// <param name="obj">Object to serialize.</param>
        /// <param name="writer">Writer to serialize to.</param>
        /// <param name="serializationConfiguration">Configuration for the Serialization process</param>
		/// <param name="polymorphicFormatter">Used resolve Polymorphism</param>
        void IDbTextFormatter.Serialize(
            object                          obj,
            AttributeWriter                 writer,
            IDbSerializationConfiguration   serializationConfiguration,
            IPolymorphicFormatter           polymorphicFormatter)
        {
            // Writes the base fields nested inside a "Parent" header, followed by the derived
            // fields as sibling entries.
            DerivedAContainerForTest castObj = obj as DerivedAContainerForTest;
            if (castObj == null)
            {
                Guard.Throw(new InvalidCastException(
                                    String.Format("Could not cast {0} into DerivedAContainerForTest", obj.GetType())));
            }
            
            // Parent
            IDbTextFormatter baseFormatter = new BaseContainerForTestTextFormatter(m_primitiveFormatterFactory);
            // The header carries the base text formatter's Version value.
            writer.AddSerializerHeader("Parent", baseFormatter.Version);
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
                        
            IPrimitiveTextFormatter<uint> primitiveFormatter = 
                m_primitiveFormatterFactory.CreateUInt32TextFormatter();
    
            // Data1DerivedA
            writer.AddSerializerHeader("Data1DerivedA", primitiveFormatter.Version);
            // Field names written here must match the names looked up in Deserialize.
            primitiveFormatter.Write(castObj.Data1DerivedA, writer);
            writer.AddSerializerFooter();
    
            // Data2DerivedA
            writer.AddSerializerHeader("Data2DerivedA", primitiveFormatter.Version);
            primitiveFormatter.Write(castObj.Data2DerivedA, writer);
            writer.AddSerializerFooter();
        }

        #endregion
        #region IPrimitiveBinaryFormatter extras
        /// <summary>
        /// Version of formatter.
        /// </summary>
        public uint Version
        {
            // Version value written when this formatter is nested inside another, for example
            // under "SpecificClass".
            get { return 1; }
        }
        #endregion
    }
}
