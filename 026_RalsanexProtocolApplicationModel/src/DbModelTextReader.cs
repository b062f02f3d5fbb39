/*
 * Loads a database object from an AttributeReader in two steps. It first looks up the serializer
 * section for the configured object ID, then lets the text formatter deserialize from that section
 * with DbSerializationConfiguration.WithoutStates. Dispose only sets a flag, and Load throws
 * ApplicationException once it is set.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public class DbModelTextReader : ILoadableModel
    {
        private readonly IDbTextFormatter m_formatter;
        private readonly IDbObjectID m_objectID;
        private readonly AttributeReader m_reader;
        private readonly IPolymorphicFormatter m_polymorphicFormatter;

        private bool m_isDisposed;

        public DbModelTextReader(IDbTextFormatter formatter, IDbObjectID key, AttributeReader reader, IPolymorphicFormatter polymorphicFormatter)
        {
            m_formatter = formatter;
            m_objectID = key;
            m_reader = reader;
            m_polymorphicFormatter = polymorphicFormatter;
        }

        #region ILoadableModel Members

        public void Load(IDbObject dbObject)
        {
            Guard.ThrowIfTrue(m_isDisposed,
                              new ApplicationException(
                                  "The controller must calls DbModelTextReader.Load synchronously when asked to load his model by its DbSaveAndLoadModelManager."));
            AttributeReader.SerializerInfo serializerInfo;
            // When no section matches the object ID, Load returns without touching dbObject and
            // without raising an error, so the object keeps its current values.
            if (m_reader.FindDbObjectSerializer(m_objectID, out serializerInfo))
            {
                m_formatter.Deserialize(dbObject, m_reader, serializerInfo, DbSerializationConfiguration.WithoutStates, m_polymorphicFormatter);
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            m_isDisposed = true;
        }
        #endregion
    }
}
