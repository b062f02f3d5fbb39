/*
 * Converts DbOpticLaneControllerLaserStatisticTx to and from the attribute text format. Serialize
 * wraps the output of a DbBaseStatisticTextFormatter in a section named "Parent" that records that
 * formatter's version. Deserialize looks up the "Parent" section under the given serializer info
 * and lets the base formatter read only that section. If the section is missing, nothing is read
 * and the object keeps the values it was created with. This formatter reports version 1.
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
    /// Text formatter for DbOpticLaneControllerLaserStatisticTx
    /// </summary>
    public class DbOpticLaneControllerLaserStatisticTxTextFormatter : IDbObjectTextFormatter<DbOpticLaneControllerLaserStatisticTx>
    {
        /// <summary>
        /// Factory handed to each base text formatter built in Serialize and Deserialize.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DbOpticLaneControllerLaserStatisticTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Rejects a null factory at construction, so later calls never build a base formatter
            // without one.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter<DbOpticLaneControllerLaserStatisticTx>
        /// <summary>
        /// Both CreateDbObject overloads return a new instance, and neither keeps a reference to
        /// it.
        /// </summary>
        IDbObject
        IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpticLaneControllerLaserStatisticTx();
        }

        /// <inheritdoc />
        DbOpticLaneControllerLaserStatisticTx
        IDbObjectFormatter<DbOpticLaneControllerLaserStatisticTx>.CreateDbObject()
        {
            return new DbOpticLaneControllerLaserStatisticTx();
        }
        #endregion

        #region IDbTextFormatter
        /// <inheritdoc />
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Neither the reader nor serializerInfo is used; fields are filled later by
            // Deserialize.
            return new DbOpticLaneControllerLaserStatisticTx();
        }

        /// <inheritdoc />
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // A wrong type makes the as-cast yield null, which is reported as InvalidCastException
            // with the actual type name.
            DbOpticLaneControllerLaserStatisticTx item = obj as DbOpticLaneControllerLaserStatisticTx;
            if (item == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneControllerLaserStatisticTx", obj.GetType())));
            }
            IDbTextFormatter formatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);

            // FindSerializer searches inside serializerInfo; when it returns false, the parent
            // part is skipped without an error and the base fields stay as created.
            AttributeReader.SerializerInfo parentInfo;
            if (reader.FindSerializer("Parent", serializerInfo, out parentInfo))
            {
                // parentInfo, not serializerInfo, is passed, so the base formatter reads only
                // within the "Parent" section.
                formatter.Deserialize(obj, reader, parentInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <inheritdoc />
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbOpticLaneControllerLaserStatisticTx item = obj as DbOpticLaneControllerLaserStatisticTx;
            if (item == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneControllerLaserStatisticTx", obj.GetType())));
            }
            IDbTextFormatter formatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // The header and footer must bracket the base output, and the name "Parent" must match
            // the lookup in Deserialize or the base fields are never read back.
            writer.AddSerializerHeader("Parent", formatter.Version);
            formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <inheritdoc />
        public uint Version { get { return 1; } }
        #endregion
    }
}
