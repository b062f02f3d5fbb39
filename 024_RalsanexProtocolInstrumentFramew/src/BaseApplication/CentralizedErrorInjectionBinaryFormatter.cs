/*
 * Converts a CentralizedErrorInjection to and from the database binary stream. Serialize first
 * writes the common database-object part through a DbObjectBinaryFormatter. It then writes the
 * CurrentInjection container through a container formatter that wraps a DbObjectID formatter.
 * Deserialize reads the same two parts back in the same order. The factory and object ID given to
 * the constructor are handed to the base-object formatter on every call, and the helper formatters
 * are built anew each time.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class CentralizedErrorInjectionBinaryFormatter : IDbObjectBinaryFormatter<CentralizedErrorInjection>
    {
        /// <summary>
        /// Object ID passed to the DbObjectBinaryFormatter that handles the base part on each
        /// Serialize and Deserialize call.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public CentralizedErrorInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new CentralizedErrorInjection();
        }

        CentralizedErrorInjection IDbObjectFormatter<CentralizedErrorInjection>.CreateDbObject()
        {
            return new CentralizedErrorInjection();
        }

        /// <summary>
        /// The reader is not consulted: a blank instance is returned, and its fields are only
        /// filled by a later Deserialize call.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new CentralizedErrorInjection();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            CentralizedErrorInjection injection = obj as CentralizedErrorInjection;
            if (injection == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into CentralizedErrorInjection", obj.GetType())));
            }

            // Parts are read in the order Serialize writes them, base object first and
            // CurrentInjection second. Nothing here locates a part by name, so both methods must
            // change together or the stream is misread.
            IDbBinaryFormatter formatterDbObject = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            formatterDbObject.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter formatterDbObjectID = new DbObjectIDBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter formatterDbDataContainerDbObjectID = new DbDataContainerBinaryFormatter<DbObjectID>(m_primitiveFormatterFactory, formatterDbObjectID);
            // CurrentInjection is filled in place: the existing container on the object receives
            // the value rather than being replaced.
            formatterDbDataContainerDbObjectID.Deserialize(injection.CurrentInjection, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            CentralizedErrorInjection injection = obj as CentralizedErrorInjection;
            if (injection == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into CentralizedErrorInjection", obj.GetType())));
            }

            IDbBinaryFormatter formatterDbObject = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Same base-then-CurrentInjection order that Deserialize expects.
            formatterDbObject.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter formatterDbObjectID = new DbObjectIDBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter formatterDbDataContainerDbObjectID = new DbDataContainerBinaryFormatter<DbObjectID>(m_primitiveFormatterFactory, formatterDbObjectID);
            formatterDbDataContainerDbObjectID.Serialize(injection.CurrentInjection, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
