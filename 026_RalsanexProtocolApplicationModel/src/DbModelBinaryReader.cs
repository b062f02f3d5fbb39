/*
 * Loads a database object from a binary stream supplied at construction. Load wraps the stream in
 * a DbSerializationBinaryReader and lets the formatter fill the object, passing
 * DbSerializationConfiguration.WithoutStates and the polymorphic formatter. Dispose only marks the
 * instance, after which Load throws ApplicationException, so Load has to run before the loader is
 * disposed.
 */
using System;
using System.IO;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public class DbModelBinaryReader : ILoadableModel
    {
        private readonly IDbBinaryFormatter m_formatter;
        private readonly Stream m_fileStream;
        private readonly IPolymorphicFormatter m_polymorphicFormatter;
        private bool m_isDisposed;

        public DbModelBinaryReader(IDbBinaryFormatter formatter, Stream fileStream, IPolymorphicFormatter polymorphicFormatter)
        {
            m_formatter = formatter;
            m_fileStream = fileStream;
            m_polymorphicFormatter = polymorphicFormatter;
        }

        #region ILoadableModel Members

        public void Load(IDbObject dbObject)
        {
            Guard.ThrowIfTrue(m_isDisposed,
                              new ApplicationException(
                                  "The controller must calls DbModelBinaryReader.Load synchronously when asked to load his model by its DbPersistableModelManager."));
            // A fresh reader is created and disposed on every Load call, each time over the same
            // m_fileStream.
            using (DbSerializationBinaryReader reader = new DbSerializationBinaryReader(m_fileStream))
            {
                m_formatter.Deserialize(dbObject, reader, DbSerializationConfiguration.WithoutStates, m_polymorphicFormatter);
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
