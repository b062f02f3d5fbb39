using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Create a text formater for the DbDs1LoopcodeStatisticRx type.
    /// </summary>
    public class DbDs1LoopcodeStatisticRxTextFormatter : IDbObjectTextFormatter<DbDs1LoopcodeStatisticRx>
    {  
        #region Private data

        /// <summary>
        /// Supplies the primitive formatters; one Boolean formatter from it serves both status
        /// members.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #endregion

        #region Construction

        /// <summary>
        /// Create a DbDs1LoopcodeStatisticRxTextFormatter.
        /// </summary>
        public DbDs1LoopcodeStatisticRxTextFormatter(
            IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Checked here so a missing factory fails when the formatter is built, not during
            // serialization.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            // Store remaining parameters.
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbObject Properties

        /// <summary>
        /// Gets the version of the serializer implementation.
        /// </summary>
        /// <value>The serializer implementation version number.</value>
        public uint Version { get { return 1; } }

        #endregion

        #region IDbObject Methods

        /// <summary>
        /// Creates a DbDs1LoopcodeStatisticRx.
        /// </summary>
        /// <returns>The new object.</returns>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            // Returns an empty instance that Deserialize fills in later.
            return new DbDs1LoopcodeStatisticRx();
        }

        /// <summary>
        /// Creates a DbDs1LoopcodeStatisticRx.
        /// </summary>
        /// <returns>The new object.</returns>
        DbDs1LoopcodeStatisticRx IDbObjectFormatter<DbDs1LoopcodeStatisticRx>.CreateDbObject()
        {
            return new DbDs1LoopcodeStatisticRx();
        }

        /// <summary>
        /// Creates a object.
        /// </summary>
        /// <param name="reader">The AttributeReader holding the data.</param>
        /// <param name="serializerInfo">Data about the serializer used.</param> 
        /// <returns>The new object.</returns>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Nothing is read from the reader here; the values are applied later by Deserialize.
            return new DbDs1LoopcodeStatisticRx();
        }

        /// <summary>
        /// Deserialize an object from the AttributeReader.
        /// </summary>
        /// <param name="obj">The object to initialize.</param>
        /// <param name="reader">The AttributeReader holding the data.</param>
        /// <param name="serializerInfo">Data about the serializer used.</param>
        /// <param name="serializationConfiguration">The serialization configuration.</param>
        /// <param name="polymorphicFormatter">The formatter for polymorphic objects.</param>
        void IDbTextFormatter.Deserialize(
            object obj,
            AttributeReader reader,
            AttributeReader.SerializerInfo serializerInfo,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            // Cast obj.
            DbDs1LoopcodeStatisticRx newObj =
                obj as DbDs1LoopcodeStatisticRx;
            // Any other type is rejected, because the two status members are read from this type.
            if (newObj == null)
            {
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbDs1LoopcodeStatisticRx", obj.GetType())));
            }

            // Create Formatter for Parent
            IDbTextFormatter objectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

            // Deserialize Parent content.
            AttributeReader.SerializerInfo info;
            // Found by name, so an absent "Parent" section leaves the base data at its defaults
            // instead of failing.
            if (reader.FindSerializer("Parent", serializerInfo, out info))
            {
                objectFormatter.Deserialize(obj, reader, info, serializationConfiguration, polymorphicFormatter);
            }

            // Create Formatter for data type.
            IPrimitiveTextFormatter<bool> dataFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // A single Boolean formatter serves both status members, because they are stored the
            // same way.
            IDbTextFormatter lFormatter = new DbDataTextFormatter<bool>(
                m_primitiveFormatterFactory, dataFormatter);

            #region Deserialize member LoopcodeReceivedStatus

            // Deserialize property content.
            if (reader.FindSerializer("LoopcodeReceivedStatus", serializerInfo, out info))
            {
                // If the section is missing, the member keeps its current value. Section order in
                // the text does not matter.
                lFormatter.Deserialize(newObj.LoopcodeReceivedStatus, reader, info, serializationConfiguration, polymorphicFormatter);
            }

            #endregion

            #region Deserialize member LoopbackActiveStatus

            // Deserialize property content.
            if (reader.FindSerializer("LoopbackActiveStatus", serializerInfo, out info))
            {
                lFormatter.Deserialize(newObj.LoopbackActiveStatus, reader, info, serializationConfiguration, polymorphicFormatter);
            }

            #endregion
        }

        /// <summary>
        /// Serialize the object to the AttributeWriter.
        /// </summary>
        /// <param name="obj">The object to serialize.</param>
        /// <param name="writer">The AttributeWriter for the data.</param>
        /// <param name="serializationConfiguration">The serialization configuration.</param>
        /// <param name="polymorphicFormatter">The formatter for polymorphic objects.</param>
        void IDbTextFormatter.Serialize(
            object obj,
            AttributeWriter writer,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            // Cast obj.
            DbDs1LoopcodeStatisticRx castObj =
                obj as DbDs1LoopcodeStatisticRx;
            // Any other type is rejected before a header is written, so no partial section is left
            // behind.
            if (castObj == null)
            {
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbDs1LoopcodeStatisticRx", obj.GetType())));
            }

            // Crate Formatter for Parent.
            IDbTextFormatter objectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

            // Serialize Parent content.
            writer.AddSerializerHeader("Parent", objectFormatter.Version);
            // Base content is framed in its own named section, which lets Deserialize find it with
            // FindSerializer.
            objectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Create Formatter for data type.
	        IPrimitiveTextFormatter<bool> dataFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
	        // Shared by both members. Its Version is written into each header, so changing this
	        // formatter affects both stored sections.
	        IDbTextFormatter lFormatter = new DbDataTextFormatter<bool>(
                m_primitiveFormatterFactory, dataFormatter);

            #region Serialize member LoopcodeReceivedStatus

	        // Serialize property content.
            writer.AddSerializerHeader("LoopcodeReceivedStatus", lFormatter.Version);
            lFormatter.Serialize(castObj.LoopcodeReceivedStatus, writer, serializationConfiguration, polymorphicFormatter);
            // Each member section is closed before the next header, so the two sections stay side
            // by side rather than nested.
            writer.AddSerializerFooter();

            #endregion

            #region Serialize member LoopbackActiveStatus

	        // Serialize property content.
            writer.AddSerializerHeader("LoopbackActiveStatus", lFormatter.Version);
            lFormatter.Serialize(castObj.LoopbackActiveStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            #endregion

        }

        #endregion
        
    }
}
