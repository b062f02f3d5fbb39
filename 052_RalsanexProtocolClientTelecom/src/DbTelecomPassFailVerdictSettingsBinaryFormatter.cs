/*
 * Binary formatter for DbTelecomPassFailVerdictSettings. Serialize writes the base database-object
 * fields through DbObjectBinaryFormatter, then the BitErrorPassFailVerdict list, then the
 * SdtPassFailVerdict list. Each list goes through a DbDataValidListBinaryFormatter whose elements
 * are enums handled by the factory's enum-byte formatter. Deserialize reads the same three parts
 * in the same order into an already created settings object, so the two methods must always change
 * together. The create methods only build an empty settings object and touch no stream.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DbTelecomPassFailVerdictSettingsBinaryFormatter : IDbObjectBinaryFormatter<DbTelecomPassFailVerdictSettings>
    {
        /// <summary>
        /// Passed to every nested formatter, and those formatters are built anew on each call
        /// rather than kept in fields.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbTelecomPassFailVerdictSettingsBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectBinaryFormatter<DbTelecomPassFailVerdictSettings> Members
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbTelecomPassFailVerdictSettings();
        }

        /// <summary>
        /// The typed and untyped CreateDbObject and CreateObject all return a new settings object
        /// without reading any stream.
        /// </summary>
        DbTelecomPassFailVerdictSettings IDbObjectFormatter<DbTelecomPassFailVerdictSettings>.CreateDbObject()
        {
            return new DbTelecomPassFailVerdictSettings();
        }

        /// <summary>
        /// Reads nothing from reader; all content is left for Deserialize to fill in.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbTelecomPassFailVerdictSettings();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTelecomPassFailVerdictSettings dbTelecomPassFailVerdictSettings = obj as DbTelecomPassFailVerdictSettings;
            // An object of another runtime type stops here with an InvalidCastException naming
            // that type, before any bytes are read.
            if (dbTelecomPassFailVerdictSettings == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbTelecomPassFailVerdictSettings", obj.GetType())));
            }

            IDbBinaryFormatter dbObjectBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // Base object fields come first, matching Serialize. The stream is read purely by
            // position with no section names to realign on, so both methods must keep this order.
            dbObjectBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // The element formatter is the same enum-byte kind that Serialize uses, so the element
            // encoding agrees in both directions.
            IPrimitiveBinaryFormatter<BitErrorPassFailVerdict> bitErrorPassFailVerdictBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<BitErrorPassFailVerdict>();
            IDbBinaryFormatter dbDataValidListBinaryFormatter = new DbDataValidListBinaryFormatter<BitErrorPassFailVerdict>(m_primitiveFormatterFactory, bitErrorPassFailVerdictBinaryFormatter);
            // Fills the object's existing BitErrorPassFailVerdict list in place; the property
            // itself is not reassigned.
            dbDataValidListBinaryFormatter.Deserialize(dbTelecomPassFailVerdictSettings.BitErrorPassFailVerdict, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<SdtPassFailVerdict> sdtPassFailVerdictBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SdtPassFailVerdict>();
            IDbBinaryFormatter dbSdtDataValidListBinaryFormatter = new DbDataValidListBinaryFormatter<SdtPassFailVerdict>(m_primitiveFormatterFactory, sdtPassFailVerdictBinaryFormatter);
            dbSdtDataValidListBinaryFormatter.Deserialize(dbTelecomPassFailVerdictSettings.SdtPassFailVerdict, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTelecomPassFailVerdictSettings dbTelecomPassFailVerdictSettings = obj as DbTelecomPassFailVerdictSettings;
            if (dbTelecomPassFailVerdictSettings == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbTelecomPassFailVerdictSettings", obj.GetType())));
            }

            IDbBinaryFormatter dbObjectBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            dbObjectBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            
            IPrimitiveBinaryFormatter<BitErrorPassFailVerdict> bitErrorPassFailVerdictBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<BitErrorPassFailVerdict>();
            IDbBinaryFormatter dbDataValidListBinaryFormatter = new DbDataValidListBinaryFormatter<BitErrorPassFailVerdict>(m_primitiveFormatterFactory, bitErrorPassFailVerdictBinaryFormatter);
            // The bit-error list is written before the SDT list. Swapping these steps would make
            // previously written streams read back into the wrong lists.
            dbDataValidListBinaryFormatter.Serialize(dbTelecomPassFailVerdictSettings.BitErrorPassFailVerdict, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<SdtPassFailVerdict> sdtPassFailVerdictBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SdtPassFailVerdict>();
            IDbBinaryFormatter dbSdtDataValidListBinaryFormatter = new DbDataValidListBinaryFormatter<SdtPassFailVerdict>(m_primitiveFormatterFactory, sdtPassFailVerdictBinaryFormatter);
            dbSdtDataValidListBinaryFormatter.Serialize(dbTelecomPassFailVerdictSettings.SdtPassFailVerdict, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion
    }
}
