/*
 * Converts a DbBitErrorInjection to and from a binary stream. Serialize and Deserialize follow the
 * same sequence: first the inherited DbObject part through DbObjectBinaryFormatter, then Mode as a
 * valid list of GlobalInjectionMode values in enum byte encoding, then InjectionStatus as a
 * boolean. The stream carries no field names, so the two methods must stay in step. Reordering or
 * adding a field in one and not the other shifts every later read. The sub-formatters are built
 * fresh on each call from the injected primitive formatter factory.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class DbBitErrorInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbBitErrorInjection>
    {
        /// <summary>
        /// Supplies the primitive encoders for the enum and the boolean. The constructor requires
        /// it to be non-null because every Serialize and Deserialize call builds its sub-formatters
        /// from it.
        /// </summary>
        readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbBitErrorInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbBitErrorInjection();
        }

        DbBitErrorInjection IDbObjectFormatter<DbBitErrorInjection>.CreateDbObject()
        {
            return new DbBitErrorInjection();
        }

        /// <summary>
        /// Returns an empty instance without reading anything from the reader; Deserialize then
        /// fills it from the same stream.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbBitErrorInjection();
        }

        void IDbBinaryFormatter.Deserialize(
            object obj,
            IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            var dbBitErrorInjection = obj as DbBitErrorInjection;
            // An object of any other type gets an InvalidCastException passed to Guard.Throw
            // before any data is read from the stream.
            if (dbBitErrorInjection == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBitErrorInjection", obj.GetType())));
            }

            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // The base DbObject fields come first in the stream, so they must be read before the
            // Mode list.
            dbObjectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Mode values use the enum byte encoding, which matches the one chosen in Serialize
            // below.
            IPrimitiveBinaryFormatter<GlobalInjectionMode> globalInjectionModePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<GlobalInjectionMode>();
            IDbBinaryFormatter dbValidListGlobalInjectionModeBinaryFormatter = new DbDataValidListBinaryFormatter<GlobalInjectionMode>(m_primitiveFormatterFactory, globalInjectionModePrimitiveFormatter);
            dbValidListGlobalInjectionModeBinaryFormatter.Deserialize(dbBitErrorInjection.Mode, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dbBoolBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanPrimitiveFormatter);
            dbBoolBinaryFormatter.Deserialize(dbBitErrorInjection.InjectionStatus, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(
            object obj,
            IDbBinaryWriter writer,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            var dbBitErrorInjection = obj as DbBitErrorInjection;
            if (dbBitErrorInjection == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBitErrorInjection", obj.GetType())));
            }

            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // Writes in the same order Deserialize reads: base fields, then Mode, then
            // InjectionStatus.
            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<GlobalInjectionMode> globalInjectionModePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<GlobalInjectionMode>();
            IDbBinaryFormatter dbValidListGlobalInjectionModeBinaryFormatter = new DbDataValidListBinaryFormatter<GlobalInjectionMode>(m_primitiveFormatterFactory, globalInjectionModePrimitiveFormatter);
            dbValidListGlobalInjectionModeBinaryFormatter.Serialize(dbBitErrorInjection.Mode, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dbBoolBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanPrimitiveFormatter);
            dbBoolBinaryFormatter.Serialize(dbBitErrorInjection.InjectionStatus, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
