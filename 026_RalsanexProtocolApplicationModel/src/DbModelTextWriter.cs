/*
 * Saves a database object into an AttributeWriter as one framed section. The section is a header
 * naming the object by its TestRelativeName and carrying the formatter's Version, then the
 * formatter's output with DbSerializationConfiguration.WithoutStates, then a footer. Dispose only
 * sets a flag, and a later Save throws ApplicationException.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public class DbModelTextWriter : ISaveableModel
    {
        private readonly IDbTextFormatter m_formatter;
        private readonly IDbObjectID m_objectID;
        private readonly AttributeWriter m_writer;
        private readonly IPolymorphicFormatter m_polymorphicFormatter;
        private bool m_isDisposed;

        public DbModelTextWriter(IDbTextFormatter formatter, IDbObjectID key, AttributeWriter writer, IPolymorphicFormatter polymorphicFormatter)
        {
            m_formatter = formatter;
            m_objectID = key;
            m_writer = writer;
            m_polymorphicFormatter = polymorphicFormatter;
        }

        #region ISaveableModel Members

        public void Save(IDbObject dbObject)
        {
            Guard.ThrowIfTrue(m_isDisposed,
                              new ApplicationException(
                                  "The controller must calls DbModelTextReader.Save synchronously when asked to save his model by its DbSaveAndLoadModelManager."));
            // Header, body and footer must stay in this order. If Serialize throws, the header has
            // already been written but no footer follows.
            m_writer.AddSerializerHeader(m_objectID.TestRelativeName, m_formatter.Version);
            m_formatter.Serialize(dbObject, m_writer, DbSerializationConfiguration.WithoutStates, m_polymorphicFormatter);
            m_writer.AddSerializerFooter();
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
