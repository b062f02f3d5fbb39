/*
 * Converts a DbTcmConfigurationCoupled object to and from a named-section text form. Serialize
 * writes a "Parent" section for the base object, then "TcmEnable" and "Supported", each enclosed
 * in a header carrying the child formatter's Version and a footer. Deserialize fills an existing
 * object by looking up those names, and skips any that are absent. All nested formatters are
 * created per call from the factory given to the constructor.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class DbTcmConfigurationCoupledTextFormatter : IDbObjectTextFormatter<DbTcmConfigurationCoupled>
    {
        #region Constructors

        public DbTcmConfigurationCoupledTextFormatter (IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }


        #endregion

        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbTcmConfigurationCoupled();
        }

        DbTcmConfigurationCoupled IDbObjectFormatter<DbTcmConfigurationCoupled>.CreateDbObject()
        {
            return new DbTcmConfigurationCoupled();
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// The reader and serializerInfo are not consulted; the object is always created empty.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbTcmConfigurationCoupled();
        }

        /// <summary>
        /// A section that FindSerializer cannot find leaves the matching part of the object
        /// unchanged. Fields are found by name, not by position.
        /// </summary>
        void IDbTextFormatter.Deserialize (object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTcmConfigurationCoupled newObj = obj as DbTcmConfigurationCoupled;
            if (newObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbTcmConfigurationCoupled", obj.GetType())));
            }

            AttributeReader.SerializerInfo childSerializerInfo;

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            if (reader.FindSerializer("Parent", serializerInfo, out childSerializerInfo))
            {
                // The base DbObject part of the same instance is read from the "Parent" section.
                parentFormatter.Deserialize(obj, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Get the formatter for DbData<bool<Boolean>>.
            IPrimitiveTextFormatter<bool> primitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // The same bool DbData formatter is reused for both fields; each DbData already on the
            // object is filled in place.
            IDbTextFormatter dbDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatter);

            if (reader.FindSerializer("TcmEnable", serializerInfo, out childSerializerInfo))
            {
                dbDataFormatter.Deserialize(newObj.TcmEnable, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("Supported", serializerInfo, out childSerializerInfo))
            {
                dbDataFormatter.Deserialize(newObj.Supported, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize (object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTcmConfigurationCoupled dbObject = obj as DbTcmConfigurationCoupled;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbTcmConfigurationCoupled", obj.GetType())));
            }

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The header carries the parent formatter's Version, and the footer closes the section
            // before the next header starts.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Get the formatter for DbData<bool<Boolean>>.
            IPrimitiveTextFormatter<bool> primitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter dbDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatter);

            // The section names "TcmEnable" and "Supported" have to match the strings Deserialize
            // looks up.
            writer.AddSerializerHeader("TcmEnable", dbDataFormatter.Version);
            dbDataFormatter.Serialize(dbObject.TcmEnable, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("Supported", dbDataFormatter.Version);
            dbDataFormatter.Serialize(dbObject.Supported, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Returns the constant 1, the value a containing formatter would write into this object's
        /// header.
        /// </summary>
        public uint Version
        {
            get { return s_Version; }
        }

        #endregion


        #region Member Data

        /// <summary>
        /// Set once in the constructor and used by all nested formatter construction.
        /// </summary>
        readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        const uint s_Version = 1;

        #endregion
    }
}
