using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// A binary formatter for the DbData for BaseContainerForTest objects.
    /// </summary>
    public class BaseContainerForTestBinaryFormatter :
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
        public BaseContainerForTestBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected at construction, so the serialize and deserialize calls
            // never meet it later.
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
            // Returns an empty instance; the reader is not consulted and fields are filled in by
            // Deserialize.
            return new BaseContainerForTest();
        }

        /// <summary>
        /// The binary layout has no field names, so values are read strictly by position:
        /// Data1Base, then Data2Base. This order must match Serialize exactly.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(
            object                          obj,
            IDbBinaryReader                 reader,
            IDbSerializationConfiguration   serializationConfiguration,
            IPolymorphicFormatter           polymorphicFormatter)
        {
            BaseContainerForTest castObj = obj as BaseContainerForTest;
            if (castObj == null)
            {
                Guard.Throw(new InvalidCastException(
                                    String.Format("Could not cast {0} into BaseContainerForTest", obj.GetType())));
            }
        
            // A primitive formatter is created on every call rather than cached in a field.
            IPrimitiveBinaryFormatter<uint> primitiveFormatter =
                m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
        
            // Property 'Data1Base' of type 'System.UInt32'.
            castObj.Data1Base = primitiveFormatter.Read(reader);
            // Property 'Data2Base' of type 'System.UInt32'.
            castObj.Data2Base = primitiveFormatter.Read(reader);
        }

        /// <summary>
        /// Writes two uint values back to back, Data1Base then Data2Base. Derived formatters call
        /// this first and append their own fields after it.
        /// </summary>
        void IDbBinaryFormatter.Serialize(
            object                          obj,
            IDbBinaryWriter                 writer,
            IDbSerializationConfiguration   serializationConfiguration,
            IPolymorphicFormatter           polymorphicFormatter)
        {
            BaseContainerForTest castObj = obj as BaseContainerForTest;
            if (castObj == null)
            {
                Guard.Throw(new InvalidCastException(
                                    String.Format("Could not cast {0} into BaseContainerForTest", obj.GetType())));
            }
        
            IPrimitiveBinaryFormatter<uint> primitiveFormatter =
                m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
        
            // Property 'Data1Base' of type 'System.UInt32'.
            primitiveFormatter.Write(castObj.Data1Base, writer);
            // Property 'Data2Base' of type 'System.UInt32'.
            primitiveFormatter.Write(castObj.Data2Base, writer);
        }
        #endregion
    }

    /// <summary>
    /// A text formatter for DbData BaseContainerForTest objects.
    /// </summary>
    public class BaseContainerForTestTextFormatter :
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
        public BaseContainerForTestTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected here, so later calls can use it without checking.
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
            // Returns an empty instance; Deserialize fills it in afterwards.
            return new BaseContainerForTest();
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
            // Unlike the binary form, text fields are looked up by name, so a missing field leaves
            // the current property value unchanged instead of failing.
            AttributeReader.SerializerInfo propertyInfo;
    
            BaseContainerForTest castObj = obj as BaseContainerForTest;
            if (castObj == null)
            {
                Guard.Throw(new InvalidCastException(
                                    String.Format("Could not cast {0} into BaseContainerForTest", obj.GetType())));
            }
            
            IPrimitiveTextFormatter<uint> primitiveFormatter = 
                m_primitiveFormatterFactory.CreateUInt32TextFormatter();
    
            // Data1Base
            if (reader.FindSerializer("Data1Base", serializerInfo, out propertyInfo))
            {
                castObj.Data1Base = primitiveFormatter.Read(reader, propertyInfo);
            }
    
            // Data2Base
            if (reader.FindSerializer("Data2Base", serializerInfo, out propertyInfo))
            {
                castObj.Data2Base = primitiveFormatter.Read(reader, propertyInfo);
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
            BaseContainerForTest castObj = obj as BaseContainerForTest;
            if (castObj == null)
            {
                Guard.Throw(new InvalidCastException(
                                    String.Format("Could not cast {0} into BaseContainerForTest", obj.GetType())));
            }
            
            // Each field is written in its own named header/footer pair. The names must match the
            // names looked up in Deserialize.
            IPrimitiveTextFormatter<uint> primitiveFormatter = 
                m_primitiveFormatterFactory.CreateUInt32TextFormatter();
    
            // Data1Base
            writer.AddSerializerHeader("Data1Base", primitiveFormatter.Version);
            primitiveFormatter.Write(castObj.Data1Base, writer);
            writer.AddSerializerFooter();
    
            // Data2Base
            writer.AddSerializerHeader("Data2Base", primitiveFormatter.Version);
            primitiveFormatter.Write(castObj.Data2Base, writer);
            writer.AddSerializerFooter();
        }

        #endregion
        #region IPrimitiveBinaryFormatter extras
        /// <summary>
        /// Version of formatter.
        /// </summary>
        public uint Version
        {
            // This value is written into the header by formatters that nest this one, such as the
            // "Parent" entry of the derived formatters.
            get { return 1; }
        }
        #endregion
    }
}
