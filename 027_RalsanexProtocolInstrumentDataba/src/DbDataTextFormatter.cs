/*
 * Serves as the base for text formatters of DbData values. It checks the object type and lets a
 * subclass read or write its extra sections. It then handles the State section, only when the
 * configuration includes states, and the Value section through the primitive formatter given at
 * construction. Subclasses override DoSerialize and DoDeserialize to add named sections, and the
 * generic subclass at the end serves plain DbData<T> with no extras. Each section is written as
 * header, content and footer, and read back by name.
 */
using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public abstract class DbDataTextFormatter<TDbData, T> : IDbTextFormatter
        where TDbData : DbData<T>, new()        
    {
        /// <summary>
        /// Returned by Version as this formatter's format version; the State and Value headers
        /// carry the versions of their own formatters instead.
        /// </summary>
        private const uint VERSION = 1;
        private readonly IPrimitiveTextFormatter<T> m_primitiveFormatter;
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        protected DbDataTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory, IPrimitiveTextFormatter<T> primitiveFormatter)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveReaderFactory");
            Guard.ThrowIfParamNull(primitiveFormatter, "primitiveReader");

            m_primitiveFormatter = primitiveFormatter;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        protected IPrimitiveTextFormatter<T> PrimitiveFormatter
        {
            get
            {
                return m_primitiveFormatter;
            }
        }

        protected IPrimitiveTextFormatterFactory PrimitiveFormatterFactory
        {
            get
            {
                return m_primitiveFormatterFactory;
            }
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // An object that is not a TDbData is passed to Guard.Throw as an InvalidCastException
            // naming both types.
            TDbData dbData = obj as TDbData;
            if (dbData==null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into {1}", obj.GetType(), typeof(TDbData))));
            }
            
            // Subclass sections are read before State and Value. A missing State or Value section
            // leaves that property at its current value.
            DoDeserialize(dbData, reader, serializerInfo, serializationConfiguration, polymorphicFormatter);

            AttributeReader.SerializerInfo subSaveInfo;

            if (serializationConfiguration.IsStatesIncluded == true)
            {
                if (reader.FindSerializer("State", serializerInfo, out subSaveInfo) == true)
                {
                    // The enum formatter for DataState is requested from the factory on each call
                    // rather than stored.
                    IPrimitiveTextFormatter<DataState> stateFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<DataState>();
                    dbData.State = stateFormatter.Read(reader, subSaveInfo);
                }
            }

            if (reader.FindSerializer("Value", serializerInfo, out subSaveInfo) == true)
            {
                dbData.Value = m_primitiveFormatter.Read(reader, subSaveInfo);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            TDbData dbData = obj as TDbData;
            if (dbData==null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into {1}", obj.GetType(), typeof(TDbData))));
            }

            // Writes subclass sections first, then State when states are included, and Value last.
            // The Value section is written whatever the configuration.
            DoSerialize(dbData, writer, serializationConfiguration, polymorphicFormatter);

            if (serializationConfiguration.IsStatesIncluded == true)
            {
                //Write state
                IPrimitiveTextFormatter<DataState> stateFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<DataState>();
                writer.AddSerializerHeader("State", stateFormatter.Version);
                stateFormatter.Write(dbData.State, writer);
                writer.AddSerializerFooter();                
            }

            //Write value
            writer.AddSerializerHeader("Value", m_primitiveFormatter.Version);
            m_primitiveFormatter.Write(dbData.Value, writer);
            writer.AddSerializerFooter();            
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Ignores the reader and section info and returns a fresh default TDbData, which the
            // new() constraint guarantees can be built.
            return Activator.CreateInstance<TDbData>();
        }

        public virtual uint Version
        {
            get { return VERSION; }
        }

        /// <summary>
        /// These are hooks for subclasses. The defaults read and write nothing, so a plain DbData
        /// produces only State and Value sections.
        /// </summary>
        protected virtual void DoDeserialize(TDbData dbData, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
        }

        protected virtual void DoSerialize(TDbData dbData, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
        }
     
    }


    /// <summary>
    /// Concrete formatter for DbData&lt;T&gt; itself, adding no sections beyond State and Value.
    /// </summary>
    public class DbDataTextFormatter<T> : DbDataTextFormatter<DbData<T>, T>
    {
        public DbDataTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory, IPrimitiveTextFormatter<T> primitiveFormatter)
            : base(primitiveFormatterFactory, primitiveFormatter)
        {
        }
    }
}
