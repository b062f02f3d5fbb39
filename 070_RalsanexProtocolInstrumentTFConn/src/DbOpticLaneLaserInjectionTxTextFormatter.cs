/*
 * Writes DbOpticLaneLaserInjectionTx as text in two named sections under its serializer info. The
 * "Parent" section holds the base injection fields, written by DbBaseInjectionTextFormatter, and
 * the "LaserStatus" section holds the boolean written by a DbDataTextFormatter. Each section is
 * bracketed by AddSerializerHeader, which records the inner formatter's version, and
 * AddSerializerFooter. Deserialize finds each section by name and skips any that is absent, so
 * fields missing from the text keep their created values. This formatter reports version 1.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect;
using System;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Text formatter for DbOpticLaneLaserInjectionTx
    /// </summary>
    public class DbOpticLaneLaserInjectionTxTextFormatter : IDbObjectTextFormatter<DbOpticLaneLaserInjectionTx>
    {
        /// <summary>
        /// Factory that supplies both the base text formatter and the boolean primitive formatter.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DbOpticLaneLaserInjectionTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter<DbOpticLaneLaserInjectionTx>
        /// <summary>
        /// Both CreateDbObject overloads return a new, empty instance.
        /// </summary>
        IDbObject
        IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpticLaneLaserInjectionTx();
        }

        /// <inheritdoc />
        DbOpticLaneLaserInjectionTx
        IDbObjectFormatter<DbOpticLaneLaserInjectionTx>.CreateDbObject()
        {
            return new DbOpticLaneLaserInjectionTx();
        }
        #endregion

        #region IDbTextFormatter
        /// <inheritdoc />
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // The reader and serializerInfo are ignored; the sections are read by Deserialize.
            return new DbOpticLaneLaserInjectionTx();
        }

        /// <inheritdoc />
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // A wrong type makes the as-cast yield null, which is then reported as
            // InvalidCastException with the actual type name.
            DbOpticLaneLaserInjectionTx item = obj as DbOpticLaneLaserInjectionTx;
            if (item == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneLaserInjectionTx", obj.GetType())));
            }
            IDbTextFormatter formatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);

            AttributeReader.SerializerInfo parentInfo;
            // The lookup is scoped to serializerInfo; if no "Parent" section is found, the base
            // fields are left untouched and no error is raised.
            if (reader.FindSerializer("Parent", serializerInfo, out parentInfo))
            {
                formatter.Deserialize(obj, reader, parentInfo, serializationConfiguration, polymorphicFormatter);
            }
            // The boolean formatter is built whether or not the LaserStatus section exists.
            IPrimitiveTextFormatter<bool> LaserStatusFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter LaserStatusTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, LaserStatusFormatter);

            AttributeReader.SerializerInfo dataInfo;
            // The section name must match the header written in Serialize, otherwise LaserStatus
            // is silently never read.
            if (reader.FindSerializer("LaserStatus", serializerInfo, out dataInfo))
            {
                // dataInfo limits reading to the LaserStatus section, and the value goes into the
                // object held by item.LaserStatus.
                LaserStatusTextFormatter.Deserialize(item.LaserStatus, reader, dataInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <inheritdoc />
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbOpticLaneLaserInjectionTx item = obj as DbOpticLaneLaserInjectionTx;
            if (item == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneLaserInjectionTx", obj.GetType())));
            }
            IDbTextFormatter formatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
            // The "Parent" header records the base formatter's version so a reader can tell which
            // base layout follows.
            writer.AddSerializerHeader("Parent", formatter.Version);
            formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            // A fresh boolean text formatter is built for each write, just as in Deserialize.
            IPrimitiveTextFormatter<bool> LaserStatusFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter LaserStatusTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, LaserStatusFormatter);
            // Opens the second section; it is named and versioned separately from "Parent".
            writer.AddSerializerHeader("LaserStatus", LaserStatusTextFormatter.Version);
            LaserStatusTextFormatter.Serialize(item.LaserStatus, writer, serializationConfiguration, polymorphicFormatter);
            // Closes the LaserStatus section; every header here has a matching footer.
            writer.AddSerializerFooter();
        }

        /// <inheritdoc />
        public uint Version { get { return 1; } }
        #endregion
    }
}
