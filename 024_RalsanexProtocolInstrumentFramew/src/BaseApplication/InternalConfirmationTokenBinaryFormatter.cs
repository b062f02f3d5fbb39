/*
 * Binary serializer for InternalConfirmationToken in the database layer. The create methods return
 * a new empty token. Serialize and Deserialize check the object's type and then hand the whole
 * write or read to a new DbObjectBinaryFormatter, built from the stored primitive-formatter
 * factory and object ID. As a result the token writes no fields of its own, and its binary layout
 * is exactly that of the generic DbObject formatter.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class InternalConfirmationTokenBinaryFormatter : IDbObjectBinaryFormatter<InternalConfirmationToken>
    {
        /// <summary>
        /// This object ID is passed to every DbObjectBinaryFormatter the class creates. Both
        /// constructor arguments are checked against null first.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public InternalConfirmationTokenBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new InternalConfirmationToken();
        }

        /// <summary>
        /// The reader is not used here. The empty token is filled in afterwards by Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new InternalConfirmationToken();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var test = obj as InternalConfirmationToken;
            if (test == null)
            {
                // An object of the wrong type is rejected, and its runtime type is given in the
                // message.
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into InternalConfirmationToken", obj.GetType())));
            }

            // A new base formatter is created on each call, so no serialization state is carried
            // from one call to the next.
            IDbBinaryFormatter dbfActualTest = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbfActualTest.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var test = obj as InternalConfirmationToken;
            if (test == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into InternalConfirmationToken", obj.GetType())));
            }
            IDbBinaryFormatter dbfActualTest = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbfActualTest.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// This is the typed counterpart of the untyped CreateDbObject above; both return a new
        /// empty token.
        /// </summary>
        InternalConfirmationToken IDbObjectFormatter<InternalConfirmationToken>.CreateDbObject()
        {
            return new InternalConfirmationToken();
        }
    }
}
