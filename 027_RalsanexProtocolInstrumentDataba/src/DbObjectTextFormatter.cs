/*
 * Text formatter for the ObjectState shared by every DbObject. When the configuration includes
 * states it writes a State section and reads it back by name; otherwise it writes and reads
 * nothing. Derived formatters create the object themselves and call this one for the state, since
 * CreateObject refuses to build a DbObject.
 */
using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public partial class DbObjectTextFormatter : IDbTextFormatter
    {
        /// <summary>
        /// Format version reported by Version; the State header carries the enum formatter's own
        /// version instead.
        /// </summary>
        private const uint VERSION = 1;
        private IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbObjectTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbObject dbo = obj as DbObject;
            
            if (dbo==null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbObject", obj.GetType())));
            }
            
            AttributeReader.SerializerInfo subSaveInfo;

            // State is read only when states are included and a State section exists. Otherwise
            // the object keeps its current state, which for a new DbObject is Unsupported, as its
            // default constructor sets.
            if (serializationConfiguration.IsStatesIncluded == true && reader.FindSerializer("State", serializerInfo, out subSaveInfo) == true)
            {
                IPrimitiveTextFormatter<ObjectState> stateFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ObjectState>();
                dbo.State = stateFormatter.Read(reader, subSaveInfo);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbObject dbo = obj as DbObject;

            if (dbo == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbObject", obj.GetType())));
            }
                        
            if (serializationConfiguration.IsStatesIncluded == true)
            {
                //Write state                
                IPrimitiveTextFormatter<ObjectState> stateFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ObjectState>();
                // The section is wrapped in a header naming State, with the enum formatter's
                // version, and a footer, matching what Deserialize looks up.
                writer.AddSerializerHeader("State", stateFormatter.Version);
                stateFormatter.Write(dbo.State, writer);
                writer.AddSerializerFooter();                
            }
        }

        public uint Version
        {
            get { return VERSION; }
        }

        /// <summary>
        /// DbObject is abstract: the formatter of the derived object creates it and calls this one
        /// only for the state.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            throw new NotSupportedException("DbObject is abstract; its derived type's formatter creates it");
        }

       
    }
}
