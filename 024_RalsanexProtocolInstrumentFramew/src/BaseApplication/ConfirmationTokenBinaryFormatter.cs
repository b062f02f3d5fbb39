/*
 * Reads and writes a ConfirmationToken in binary form. Each direction first hands the object to a
 * DbObjectBinaryFormatter built with the same object ID, then handles the TokenID field as a
 * 32-bit unsigned value through a DbDataBinaryFormatter. Serialize and Deserialize must keep the
 * same order, base object data first and TokenID second, or data written by one will not be read
 * correctly by the other. Every create method returns a fresh, empty token, and Deserialize then
 * fills it.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class ConfirmationTokenBinaryFormatter : IDbObjectBinaryFormatter<ConfirmationToken>
    {
        /// <summary>
        /// Passed to the base DbObjectBinaryFormatter on every call. It is fixed at construction,
        /// so one formatter instance belongs to one token object.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are checked for null before any field is set.
        /// </summary>
        public ConfirmationTokenBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectBinaryFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new ConfirmationToken();
        }

        ConfirmationToken IDbObjectFormatter<ConfirmationToken>.CreateDbObject()
        {
            return new ConfirmationToken();
        }

        /// <summary>
        /// The reader is not consulted here; the object starts empty and gets its content from
        /// Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new ConfirmationToken();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Anything that is not a ConfirmationToken is rejected through Guard.Throw with an
            // InvalidCastException that names the actual type.
            var token = obj as ConfirmationToken;
            if(token == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into ConfirmationToken", obj.GetType())));
            }

            IDbBinaryFormatter formatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Reads the base object part first, matching the order in which Serialize writes it.
            formatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<uint> uint32Format = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            IDbBinaryFormatter uInt32Formatter = new DbDataBinaryFormatter<uint>(m_primitiveFormatterFactory, uint32Format);
            // The TokenID field itself is passed as the target, so nothing is assigned back to
            // token in this method.
            uInt32Formatter.Deserialize(token.TokenID, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var token = obj as ConfirmationToken;
            if(token == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into ConfirmationToken", obj.GetType())));
            }

            IDbBinaryFormatter formatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Writes the base object part first, mirroring Deserialize; the TokenID value follows
            // directly after it.
            formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<uint> uint32Item = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            IDbBinaryFormatter UInt32Formatter = new DbDataBinaryFormatter<uint>(m_primitiveFormatterFactory, uint32Item);
            UInt32Formatter.Serialize(token.TokenID, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
