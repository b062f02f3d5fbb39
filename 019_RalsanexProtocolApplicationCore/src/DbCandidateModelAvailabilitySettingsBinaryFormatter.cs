/*
 * Converts a DbCandidateModelAvailabilitySettings to and from a binary stream. Both directions
 * first handle the common object part through DbObjectBinaryFormatter. They then handle the single
 * CandidateModelAvailability flag through a DbDataBinaryFormatter built over the factory's boolean
 * formatter. Deserialize must read the two parts in the same order Serialize writes them; any
 * field added to one method must be added at the same position in the other. The primitive
 * formatter factory is the only state, and every sub-formatter is built from it on each call.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    public class DbCandidateModelAvailabilitySettingsBinaryFormatter :
        IDbObjectBinaryFormatter<DbCandidateModelAvailabilitySettings>
    {
        #region Constructors

        public DbCandidateModelAvailabilitySettingsBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // The factory is rejected here if null, so it can later be used without a check on
            // every call.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region Private Fields

        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #endregion

        /// <summary>
        /// All three creation methods return a new settings object with default values.
        /// CreateObject never reads from the reader it is given.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbCandidateModelAvailabilitySettings();
        }

        DbCandidateModelAvailabilitySettings IDbObjectFormatter<DbCandidateModelAvailabilitySettings>.CreateDbObject()
        {
            return new DbCandidateModelAvailabilitySettings();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbCandidateModelAvailabilitySettings();
        }

        /// <summary>
        /// Fills an existing settings instance in place instead of returning a new one.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbCandidateModelAvailabilitySettings DbCandidateModelAvailabilitySettings =
                 obj as DbCandidateModelAvailabilitySettings;
            // If obj is not this settings type, Guard.Throw receives an InvalidCastException
            // naming the actual runtime type.
            if (DbCandidateModelAvailabilitySettings == null)
            {
                Guard.Throw(
                    new InvalidCastException(String.Format("Could not cast {0} into DbCandidateModelAvailabilitySettings", obj.GetType()))
                    );
            }

            IDbBinaryFormatter dbObjectBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // The base object part comes first in the stream, so it must be read first.
            dbObjectBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);


            IPrimitiveBinaryFormatter<bool> primitiveBooleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dbDataBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, primitiveBooleanFormatter);
            // The availability flag is read into the data member that already exists on the
            // settings object.
            dbDataBinaryFormatter.Deserialize(DbCandidateModelAvailabilitySettings.CandidateModelAvailability, reader, serializationConfiguration,polymorphicFormatter);

        }

        /// <summary>
        /// Writes the same two parts in the same order that Deserialize reads them.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbCandidateModelAvailabilitySettings DbCandidateModelAvailabilitySettings =
            obj as DbCandidateModelAvailabilitySettings;
            if (DbCandidateModelAvailabilitySettings == null)
            {
                Guard.Throw(
                    new InvalidCastException(String.Format("Could not cast {0} into DbCandidateModelAvailabilitySettings", obj.GetType()))
                    );
            }

            IDbBinaryFormatter dbObjectBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            dbObjectBinaryFormatter.Serialize(obj, writer, serializationConfiguration,polymorphicFormatter);


            IPrimitiveBinaryFormatter<bool> primitiveBooleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dbDataBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, primitiveBooleanFormatter);
            // This is the last and only specific field. A new field belongs after it here and at
            // the matching place in Deserialize.
            dbDataBinaryFormatter.Serialize(DbCandidateModelAvailabilitySettings.CandidateModelAvailability, writer, serializationConfiguration,polymorphicFormatter);
        }
    }
}
