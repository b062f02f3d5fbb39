/*
 * Converts a CentralizedErrorInjection to and from the attribute-based text form. Serialize wraps
 * each part in a named section: "Parent" for the common database-object part and
 * "CurrentInjection" for the selected injection ID. Each section header carries the version of the
 * formatter that wrote it. Deserialize looks up each section by name and reads only the ones
 * present, so text lacking a section leaves that part of the object at its constructed default.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class CentralizedErrorInjectionTextFormatter : IDbObjectTextFormatter<CentralizedErrorInjection>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public CentralizedErrorInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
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
        /// Returns a blank instance without reading anything; its fields are filled by the later
        /// Deserialize call.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new CentralizedErrorInjection();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            CentralizedErrorInjection injection = obj as CentralizedErrorInjection;
            if (injection == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into CentralizedErrorInjection", obj.GetType())));
            }

            IDbTextFormatter formatterDbObject = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo serializerInfoParentDbObject;
            // A missing "Parent" section is skipped rather than treated as an error, leaving the
            // base part as constructed.
            if (reader.FindSerializer("Parent", serializerInfo, out serializerInfoParentDbObject))
            {
                formatterDbObject.Deserialize(obj, reader, serializerInfoParentDbObject, serializationConfiguration, polymorphicFormatter);
            }

            IDbTextFormatter formatterDbObjectID = new DbObjectIDTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter formatterDbDataContainerDbObjectID = new DbDataContainerTextFormatter<DbObjectID>(m_primitiveFormatterFactory, formatterDbObjectID);
            AttributeReader.SerializerInfo serializerInfoCurrentInjection;
            // Likewise, without a "CurrentInjection" section the container keeps whatever value
            // the new object already held.
            if (reader.FindSerializer("CurrentInjection", serializerInfo, out serializerInfoCurrentInjection))
            {
                formatterDbDataContainerDbObjectID.Deserialize(injection.CurrentInjection, reader, serializerInfoCurrentInjection, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            CentralizedErrorInjection injection = obj as CentralizedErrorInjection;
            if (injection == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into CentralizedErrorInjection", obj.GetType())));
            }

            IDbTextFormatter formatterDbObject = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each AddSerializerHeader is closed by AddSerializerFooter after its content.
            // Together they form the named section that Deserialize later finds with
            // FindSerializer.
            writer.AddSerializerHeader("Parent", formatterDbObject.Version);
            formatterDbObject.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter formatterDbObjectID = new DbObjectIDTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter formatterDbDataContainerDbObjectID = new DbDataContainerTextFormatter<DbObjectID>(m_primitiveFormatterFactory, formatterDbObjectID);
            // This header records the container formatter's version, not this formatter's own.
            writer.AddSerializerHeader("CurrentInjection", formatterDbDataContainerDbObjectID.Version);
            formatterDbDataContainerDbObjectID.Serialize(injection.CurrentInjection, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Version of this formatter's own layout, fixed at 1. A caller embedding it can record
        /// this value in its section header, as done above for the nested formatters.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
    }
}
