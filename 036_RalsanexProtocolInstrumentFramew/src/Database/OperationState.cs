/*
 * Defines OperationState, a serializable type with no fields, along with binary and text
 * formatters for it. There is nothing to store, so every Serialize and Deserialize only checks
 * that it was given an OperationState and then reads or writes nothing. A record therefore holds
 * no data for it beyond whatever the surrounding format adds. CreateObject in both formatters
 * returns a fresh, empty instance without consulting the reader.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    [Serializable]
    public class OperationState : IOperationState
    {
        #region Constructors

        /// <summary>
        /// Has nothing to initialise; both formatters use it to create the empty instance.
        /// </summary>
        public OperationState()
        {
        }

        #endregion
    }

    public class OperationStateBinaryFormatter : IDbBinaryFormatter
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public OperationStateBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbBinaryFormatter Members

        /// <summary>
        /// The reader is ignored, since no data decides which instance to build.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new OperationState();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            OperationState operationState = obj as OperationState;
            // The cast check is the only work done; on success the object is left as CreateObject
            // made it, because the type has no state to restore.
            if (operationState == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into OperationState", obj.GetType())));
            }
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Nothing is written to the writer, so the binary form of an OperationState is empty.
            OperationState operationState = obj as OperationState;
            if (operationState == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into OperationState", obj.GetType())));
            }
        }

        #endregion
    }

    public class OperationStateTextFormatter : IDbTextFormatter
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public OperationStateTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbTextFormatter Members

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new OperationState();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            OperationState operationState = obj as OperationState;
            if (operationState == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into OperationState", obj.GetType())));
            }
        }

        /// <summary>
        /// Likewise, no header or value is written; unlike the MacAddress and module description
        /// formatters, this one produces no named sections.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            OperationState operationState = obj as OperationState;
            if (operationState == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into OperationState", obj.GetType())));
            }
        }

        /// <summary>
        /// Reports 1 even though the layout carries no content.
        /// </summary>
        public UInt32 Version
        {
            get { return 1; }
        }

        #endregion
    }
}
