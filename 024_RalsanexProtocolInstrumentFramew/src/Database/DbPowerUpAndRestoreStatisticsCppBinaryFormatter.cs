/*
 * Converts a DbPowerUpAndRestoreStatisticsCpp to and from the database binary format. Serialize
 * writes the base object data through DbObjectBinaryFormatter, then the PowerRecoveryCount value
 * as a UInt32, and Deserialize reads them in the same order. No section names or headers are
 * written, so the read order must mirror the write order exactly. A field added on one side must
 * be added at the same position on the other.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public class DbPowerUpAndRestoreStatisticsCppBinaryFormatter : IDbObjectBinaryFormatter<DbPowerUpAndRestoreStatisticsCpp>
    {
        /// <summary>
        /// Passed to every DbObjectBinaryFormatter this class creates for the base data; the
        /// constructor rejects null through Guard, as it does for the factory.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbPowerUpAndRestoreStatisticsCppBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID                 = objectID;
            m_primitiveFormatterFactory  = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter<DbPowerUpAndRestoreStatisticsCpp> implementation

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbPowerUpAndRestoreStatisticsCpp();
        }

        DbPowerUpAndRestoreStatisticsCpp IDbObjectFormatter<DbPowerUpAndRestoreStatisticsCpp>.CreateDbObject()
        {
            return new DbPowerUpAndRestoreStatisticsCpp();
        }

        #endregion

        #region IDbBinaryFormatter implementation

        /// <summary>
        /// The reader is not consulted; an empty object is returned for Deserialize to fill.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbPowerUpAndRestoreStatisticsCpp();
        }

        /// <summary>
        /// Fails with InvalidCastException through Guard when obj is not the expected type.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbPowerUpAndRestoreStatisticsCpp realObj = obj as DbPowerUpAndRestoreStatisticsCpp;
            if (realObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPowerUpAndRestoreStatisticsCpp", obj.GetType())));
            }

            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);

            // The base data comes first in the stream, so it is read before PowerRecoveryCount.
            // Passing obj itself fills the inherited part of the same instance.
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<UInt32> formatter0_0 = this.m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            // DbDataBinaryFormatter wraps the UInt32 primitive formatter to handle the data holder
            // in PowerRecoveryCount; that holder is filled in place, since nothing is assigned
            // back.
            IDbBinaryFormatter formatter0          = new DbDataBinaryFormatter<UInt32>(this.m_primitiveFormatterFactory, formatter0_0);

            formatter0.Deserialize(realObj.PowerRecoveryCount, reader, serializationConfiguration, polymorphicFormatter);

        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbPowerUpAndRestoreStatisticsCpp realObj = obj as DbPowerUpAndRestoreStatisticsCpp;
            if (realObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPowerUpAndRestoreStatisticsCpp", obj.GetType())));
            }

            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
            // Parent data is written before PowerRecoveryCount to match the read order in
            // Deserialize.
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<UInt32> formatter0_0 = this.m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            IDbBinaryFormatter formatter0          = new DbDataBinaryFormatter<UInt32>(this.m_primitiveFormatterFactory, formatter0_0);

            formatter0.Serialize(realObj.PowerRecoveryCount, writer, serializationConfiguration, polymorphicFormatter);

        }

        #endregion
    }
}
