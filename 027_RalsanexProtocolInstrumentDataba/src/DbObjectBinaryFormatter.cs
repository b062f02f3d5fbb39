/*
 * Binary formatter for the part shared by every DbObject, its ObjectState, which it writes and
 * reads as a byte-sized enum only when the configuration includes states. Derived object
 * formatters create the object and call this one for the state, and CreateObject itself refuses to
 * build one.
 */
using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public partial class DbObjectBinaryFormatter : IDbBinaryFormatter
    {
        private IDbObjectID m_objectID;
        private IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbObjectBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID) : this(primitiveFormatterFactory)
        {
            m_objectID = objectID;
        }

        public DbObjectBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        /// <summary>
        /// Reads the state at the reader's current position, so it must run at the same point in
        /// the stream where Serialize wrote it. Anything that is not a DbObject is passed to
        /// Guard.Throw as an InvalidCastException.
        /// </summary>
        public void Deserialize(object dbObject, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbObject dbo = dbObject as DbObject;

            if (dbo==null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbObject", dbObject.GetType())));
            }
            
            if (serializationConfiguration.IsStatesIncluded == true)
            {                
                // A fresh enum formatter is requested from the factory on each call. Read and
                // Write both use the byte form, so the two sides agree on the field width.
                IPrimitiveBinaryFormatter<ObjectState> stateFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ObjectState>();
                dbo.State = stateFormatter.Read(reader);
            }
        }

        public void Serialize(object dbObject, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbObject dbo = dbObject as DbObject;

            if (dbo == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbObject", dbObject.GetType())));
            }

            if (serializationConfiguration.IsStatesIncluded == true)
            {
                IPrimitiveBinaryFormatter<ObjectState> stateFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ObjectState>();
                stateFormatter.Write(dbo.State, writer);
            }
        }

        /// <summary>
        /// DbObject is abstract: the formatter of the derived object creates it and calls this one
        /// only for the state.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            throw new NotSupportedException("DbObject is abstract; its derived type's formatter creates it");
        }
    
    }
}
