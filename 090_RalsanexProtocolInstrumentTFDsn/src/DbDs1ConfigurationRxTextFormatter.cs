/*
 * Text formatter for DbDs1ConfigurationRx that keeps all of its content in one nested section
 * named "Parent", which DbDs1ConfigurationCoupledTextFormatter writes and reads. Serialize opens
 * that section with the coupled formatter's version, lets the coupled formatter write its content,
 * and then closes the section. Deserialize looks the section up under the serializer info it was
 * given and passes the matching info on to the coupled formatter. The creation methods return a
 * new, empty object.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs1ConfigurationRxTextFormatter : IDbObjectTextFormatter<DbDs1ConfigurationRx>
    {
        public DbDs1ConfigurationRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Checked once here because every Serialize and Deserialize call builds a coupled
            // formatter from this factory.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbDs1ConfigurationRx();
        }

        DbDs1ConfigurationRx IDbObjectFormatter<DbDs1ConfigurationRx>.CreateDbObject()
        {
            return new DbDs1ConfigurationRx();
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// Neither the reader nor the serializer info is used; content is applied later by
        /// Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbDs1ConfigurationRx();
        }

        void IDbTextFormatter.Deserialize(Object obj, AttributeReader reader,
                                          AttributeReader.SerializerInfo serializerInfo,
                                          IDbSerializationConfiguration serializationConfiguration,
                                          IPolymorphicFormatter polymorphicFormatter)
        {
            var dbDs1ConfigurationRx = obj as DbDs1ConfigurationRx;
            if (dbDs1ConfigurationRx == null)
            {
                Guard.Throw(new InvalidCastException(
                                string.Format("Could not cast {0} into DbDs1ConfigurationRx", obj.GetType())));
            }

            IDbTextFormatter tf = new DbDs1ConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo tfSerializerInfo;

            // If no "Parent" section exists under this object's serializer info, nothing is read
            // and the object keeps the values it was created with, and no error is raised.
            if (reader.FindSerializer("Parent", serializerInfo, out tfSerializerInfo))
            {
                tf.Deserialize(obj, reader, tfSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(Object obj, AttributeWriter writer,
                                        IDbSerializationConfiguration serializationConfiguration,
                                        IPolymorphicFormatter polymorphicFormatter)
        {
            var dbDs1ConfigurationRx = obj as DbDs1ConfigurationRx;
            if (dbDs1ConfigurationRx == null)
            {
                Guard.Throw(new InvalidCastException(
                                string.Format("Could not cast {0} into DbDs1ConfigurationRx", obj.GetType())));
            }

            IDbTextFormatter tf = new DbDs1ConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);

            // Header, body and footer stay in this order so that the section encloses the coupled
            // formatter's output; the header carries the coupled formatter's own Version.
            writer.AddSerializerHeader("Parent", tf.Version);
            tf.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Version of this formatter's layout, a single Parent section; it is separate from the
        /// coupled formatter's version, which is written in the section header.
        /// </summary>
        public UInt32 Version
        {
            get { return 1; }
        }

        #endregion

        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
    }
}
