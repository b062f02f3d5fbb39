using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// A binary formatter for the DbData for DerivedBContainerForTest objects.
    /// </summary>
    public class DerivedBContainerForTestBinaryFormatter :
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
        public DerivedBContainerForTestBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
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
            // Creates the B instance for Deserialize to fill in.
            return new DerivedBContainerForTest();
        }

        /// <summary>
        /// The base fields are read first through the base formatter, then Data1DerivedB and
        /// Data2DerivedB. This must mirror Serialize.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(
            object                          obj,
            IDbBinaryReader                 reader,
            IDbSerializationConfiguration   serializationConfiguration,
            IPolymorphicFormatter           polymorphicFormatter)
        {
            DerivedBContainerForTest castObj = obj as DerivedBContainerForTest;
            if (castObj == null)
            {
                Guard.Throw(new InvalidCastException(
                                    String.Format("Could not cast {0} into DerivedBContainerForTest", obj.GetType())));
            }
        
            // A new base formatter is built on every call from the same factory.
            IDbBinaryFormatter baseFormatter = new BaseContainerForTestBinaryFormatter(m_primitiveFormatterFactory);
            baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<uint> primitiveFormatter =
                m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
        
            // Property 'Data1DerivedB' of type 'System.UInt32'.
            castObj.Data1DerivedB = primitiveFormatter.Read(reader);
            // Property 'Data2DerivedB' of type 'System.UInt32'.
            castObj.Data2DerivedB = primitiveFormatter.Read(reader);
        }

        /// <summary>
        /// Writes the base fields and then the two B fields as four uint values in a fixed order.
        /// </summary>
        void IDbBinaryFormatter.Serialize(
            object                          obj,
            IDbBinaryWriter                 writer,
            IDbSerializationConfiguration   serializationConfiguration,
            IPolymorphicFormatter           polymorphicFormatter)
        {
            DerivedBContainerForTest castObj = obj as DerivedBContainerForTest;
            if (castObj == null)
            {
                Guard.Throw(new InvalidCastException(
                                    String.Format("Could not cast {0} into DerivedBContainerForTest", obj.GetType())));
            }
        
            // The base fields are written first, matching the order that Deserialize reads them
            // in.
            IDbBinaryFormatter baseFormatter = new BaseContainerForTestBinaryFormatter(m_primitiveFormatterFactory);
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<uint> primitiveFormatter =
                m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
        
            // Property 'Data1DerivedB' of type 'System.UInt32'.
            primitiveFormatter.Write(castObj.Data1DerivedB, writer);
            // Property 'Data2DerivedB' of type 'System.UInt32'.
            primitiveFormatter.Write(castObj.Data2DerivedB, writer);
        }
        #endregion
    }

    /// <summary>
    /// A text formatter for DbData DerivedBContainerForTest objects.
    /// </summary>
    public class DerivedBContainerForTestTextFormatter :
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
        public DerivedBContainerForTestTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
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
            // Returns an empty B instance for Deserialize to fill in.
            return new DerivedBContainerForTest();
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
            // The base fields are read from the nested "Parent" entry and the derived fields by
            // name. Absent entries leave their values unchanged.
            AttributeReader.SerializerInfo propertyInfo;
            
            DerivedBContainerForTest castObj = obj as DerivedBContainerForTest;
            if (castObj == null)
            {
                Guard.Throw(new InvalidCastException(
                                    String.Format("Could not cast {0} into DerivedBContainerForTest", obj.GetType())));
            }

            // Parent
            IDbTextFormatter baseFormatter = new BaseContainerForTestTextFormatter(m_primitiveFormatterFactory);
            // If "Parent" is absent, the base properties are not touched.
            if (reader.FindSerializer("Parent", serializerInfo, out propertyInfo))
            {
                baseFormatter.Deserialize(obj, reader, propertyInfo, serializationConfiguration, polymorphicFormatter);
            }
                        
            // Missing derived fields are left unchanged.
            IPrimitiveTextFormatter<uint> primitiveFormatter = 
                m_primitiveFormatterFactory.CreateUInt32TextFormatter();
    
            // Data1DerivedB
            if (reader.FindSerializer("Data1DerivedB", serializerInfo, out propertyInfo))
            {
                castObj.Data1DerivedB = primitiveFormatter.Read(reader, propertyInfo);
            }
    
            // Data2DerivedB
            if (reader.FindSerializer("Data2DerivedB", serializerInfo, out propertyInfo))
            {
                castObj.Data2DerivedB = primitiveFormatter.Read(reader, propertyInfo);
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
            // Writes "Parent" holding the base fields, followed by the two B fields.
            DerivedBContainerForTest castObj = obj as DerivedBContainerForTest;
            if (castObj == null)
            {
                Guard.Throw(new InvalidCastException(
                                    String.Format("Could not cast {0} into DerivedBContainerForTest", obj.GetType())));
            }
            
            // Parent
            IDbTextFormatter baseFormatter = new BaseContainerForTestTextFormatter(m_primitiveFormatterFactory);
            // The header carries the base formatter's Version value.
            writer.AddSerializerHeader("Parent", baseFormatter.Version);
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
                        
            IPrimitiveTextFormatter<uint> primitiveFormatter = 
                m_primitiveFormatterFactory.CreateUInt32TextFormatter();
    
            // Data1DerivedB
            writer.AddSerializerHeader("Data1DerivedB", primitiveFormatter.Version);
            // These names must match the names looked up in Deserialize.
            primitiveFormatter.Write(castObj.Data1DerivedB, writer);
            writer.AddSerializerFooter();
    
            // Data2DerivedB
            writer.AddSerializerHeader("Data2DerivedB", primitiveFormatter.Version);
            primitiveFormatter.Write(castObj.Data2DerivedB, writer);
            writer.AddSerializerFooter();
        }

        #endregion
        #region IPrimitiveBinaryFormatter extras
        /// <summary>
        /// Version of formatter.
        /// </summary>
        public uint Version
        {
            // Version value written when this formatter is nested by another formatter.
            get { return 1; }
        }
        #endregion
    }
}
