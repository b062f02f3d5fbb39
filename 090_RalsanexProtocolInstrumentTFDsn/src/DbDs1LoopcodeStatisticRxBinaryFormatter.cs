using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Create a Binary formater for the DbDs1LoopcodeStatisticRx type.
    /// </summary>
    public class DbDs1LoopcodeStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbDs1LoopcodeStatisticRx>
    {  
        #region Private data

        /// <summary>
        /// Passed to the parent binary formatter, which needs it to handle the base object data.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #endregion

        #region Construction

        /// <summary>
        /// Create a DbDs1LoopcodeStatisticRxBinaryFormatter.
        /// </summary>
        public DbDs1LoopcodeStatisticRxBinaryFormatter(
            IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,
            IDbObjectID objectID)
        {
            // Both dependencies are checked up front because every serialize and deserialize call
            // uses them.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            // Store ID to look up information for.
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbObject Methods

        /// <summary>
        /// Creates a DbDs1LoopcodeStatisticRx.
        /// </summary>
        /// <returns>The new object.</returns>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            // Returns an empty instance; its values come only from Deserialize.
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
        /// Creates a binary object.
        /// </summary>
        /// <param name="reader">The binary reader used.</param>
        /// <returns>The new object.</returns>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // Nothing is read from the reader here; the fields are filled later by Deserialize.
            return new DbDs1LoopcodeStatisticRx();
        }

        /// <summary>
        /// Deserialize an object from the binary reader.
        /// </summary>
        /// <param name="obj">The object to initialize.</param>
        /// <param name="reader">The binary reader used.</param>
        /// <param name="serializationConfiguration">The serialization configuration.</param>
        /// <param name="polymorphicFormatter">The formatter for polymorphic objects.</param>
        void IDbBinaryFormatter.Deserialize(
            object obj,
            IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            // Cast obj.
            DbDs1LoopcodeStatisticRx newObj =
                obj as DbDs1LoopcodeStatisticRx;
            // Anything other than DbDs1LoopcodeStatisticRx is rejected before reading, so no
            // stream data is consumed for it.
            if (newObj == null)
            {
                // Thrown before any bytes are read, so the reader position is left unchanged.
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbDs1LoopcodeStatisticRx", obj.GetType())));
            }

            // Create Formatter for Parent.
            IDbBinaryFormatter objectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);

            // Deserialize Parent content.
            objectFormatter.Deserialize(obj,
                                        reader,
                                        serializationConfiguration,
                                        polymorphicFormatter);

            #region Deserialize member LoopcodeReceivedStatus

            // Create Formatter for property.
            IPrimitiveBinaryFormatter<System.Boolean> LoopcodeReceivedStatusFormatter =
                m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // The binary stream has no section names, so members are read strictly in sequence:
            // parent, then LoopcodeReceivedStatus, then LoopbackActiveStatus. This order must
            // match Serialize exactly.
            IDbBinaryFormatter dataFormatter = new DbDataBinaryFormatter<System.Boolean>(
                m_primitiveFormatterFactory, LoopcodeReceivedStatusFormatter);

            // Deserialize property.
            dataFormatter.Deserialize(newObj.LoopcodeReceivedStatus, reader, serializationConfiguration, polymorphicFormatter);

            #endregion

            #region Deserialize member LoopbackActiveStatus

            // Create Formatter for property.
            IPrimitiveBinaryFormatter<System.Boolean> LoopbackActiveStatusFormatter =
                m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // A separate formatter instance is built for each member, but it is configured the
            // same way as the first.
            dataFormatter = new DbDataBinaryFormatter<System.Boolean>(
                m_primitiveFormatterFactory, LoopbackActiveStatusFormatter);

            // Deserialize property.
            dataFormatter.Deserialize(newObj.LoopbackActiveStatus, reader, serializationConfiguration, polymorphicFormatter);

            #endregion
        }

        /// <summary>
        /// Serialize the object to the binary writer.
        /// </summary>
        /// <param name="obj">The object to serialize.</param>
        /// <param name="writer">The binary writer used.</param> 
        /// <param name="serializationConfiguration">The serialization configuration.</param>
        /// <param name="polymorphicFormatter">The formatter for polymorphic objects.</param>
        void IDbBinaryFormatter.Serialize(
            object obj,
            IDbBinaryWriter writer,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            // Cast obj.
            DbDs1LoopcodeStatisticRx castObj =
                obj as DbDs1LoopcodeStatisticRx;
            // Rejected before anything is written, so an object of the wrong type leaves no
            // partial data in the stream.
            if (castObj == null)
            {
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbDs1LoopcodeStatisticRx", obj.GetType())));
            }

            // Crate Formatter for Parent.
            IDbBinaryFormatter objectFormatter = new DbObjectBinaryFormatter(
                m_primitiveFormatterFactory,
                m_dbObjectID);

            // Serialize Parent content.
            objectFormatter.Serialize(obj,
                writer,
                serializationConfiguration,
                polymorphicFormatter);

            #region Serialize member LoopcodeReceivedStatus

            // Create Formatter for property.
	        IPrimitiveBinaryFormatter<System.Boolean> LoopcodeReceivedStatusFormatter =
                m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
	        // Written straight after the parent data, with no name or length. Adding, removing or
	        // reordering members shifts every later field for existing readers.
	        IDbBinaryFormatter dataFormatter = new DbDataBinaryFormatter<System.Boolean>(
                m_primitiveFormatterFactory, LoopcodeReceivedStatusFormatter);

	        // Serialize property.
            dataFormatter.Serialize(castObj.LoopcodeReceivedStatus, writer, serializationConfiguration, polymorphicFormatter);
            #endregion

            #region Serialize member LoopbackActiveStatus

            // Create Formatter for property.
	        IPrimitiveBinaryFormatter<System.Boolean> LoopbackActiveStatusFormatter =
                m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
	        // Must stay last, because Deserialize reads it last.
	        dataFormatter = new DbDataBinaryFormatter<System.Boolean>(
                m_primitiveFormatterFactory, LoopbackActiveStatusFormatter);

	        // Serialize property.
            dataFormatter.Serialize(castObj.LoopbackActiveStatus, writer, serializationConfiguration, polymorphicFormatter);
            #endregion

        }

        #endregion

    }
}
