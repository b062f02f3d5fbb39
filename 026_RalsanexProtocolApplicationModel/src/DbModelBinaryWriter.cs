/*
 * Saves a database object to a binary stream supplied at construction. Save wraps the stream in a
 * DbSerializationBinaryWriter and has the formatter write the object with
 * DbSerializationConfiguration.WithoutStates and the polymorphic formatter. Dispose only sets a
 * flag, and any Save after that throws ApplicationException.
 */
using System;
using System.IO;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public class DbModelBinaryWriter : ISaveableModel
    {
        private readonly IDbBinaryFormatter m_formatter;
        private readonly Stream m_fileStream;
        private readonly IPolymorphicFormatter m_polymorphicFormatter;
        private bool m_isDisposed;

        public DbModelBinaryWriter(IDbBinaryFormatter formatter, Stream fileStream, IPolymorphicFormatter polymorphicFormatter)
        {
            m_formatter = formatter;
            m_fileStream = fileStream;
            m_polymorphicFormatter = polymorphicFormatter;
        }

        #region ISaveableModel Members

        public void Save(IDbObject dbObject)
        {
            Guard.ThrowIfTrue(m_isDisposed,
                              new ApplicationException(
                                  "The controller must calls DbModelBinaryReader.Save synchronously when asked to save his model by its DbPersistableModelManager."));
            // The writer is created and disposed within each Save, so whatever it does on disposal
            // happens before Save returns.
            using (IDbBinaryWriter writer = new DbSerializationBinaryWriter(m_fileStream))
            {
                m_formatter.Serialize(dbObject, writer, DbSerializationConfiguration.WithoutStates, m_polymorphicFormatter);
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
