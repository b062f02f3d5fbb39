/*
 * Binary formatter for BurstUnitContainer. It writes the current unit as a 32-bit unsigned enum
 * value, then the Units dictionary, and reads them back in that same order. The stream carries no
 * field names, so Serialize and Deserialize must list the fields in the same sequence. Swapping or
 * inserting a field on one side alone would misalign everything read after it. One enum formatter
 * serves both CurrentUnit and the dictionary keys, while dictionary values go through
 * UnitContainerValueBinaryFormatter.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public class BurstUnitContainerBinaryFormatter : DatabaseTypes.IDbBinaryFormatter
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public BurstUnitContainerBinaryFormatter(DatabaseTypes.IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        object DatabaseTypes.IDbBinaryFormatter.CreateObject(DatabaseTypes.IDbBinaryReader reader)
        {
            // Returns an empty container; Deserialize then fills it in place.
            return new BurstUnitContainer();
        }

        void DatabaseTypes.IDbBinaryFormatter.Deserialize(object obj, DatabaseTypes.IDbBinaryReader reader, DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, DatabaseTypes.IPolymorphicFormatter polymorphicFormatter)
        {
            BurstUnitContainer burstUnitContainer = obj as BurstUnitContainer;
            // Stops with an InvalidCastException that names the actual type before any bytes are
            // consumed from the reader.
            if (burstUnitContainer == null)
            {
                Guard.Throw(new System.InvalidCastException(String.Format("Could not cast {0} into BurstUnitContainer", obj.GetType())));
            }

            // The unit is stored as an unsigned 32-bit value, which must match the
            // CreateEnumUInt32BinaryFormatter call in Serialize.
            IPrimitiveBinaryFormatter<BurstInjectionUnit> burstInjectionUnitFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<BurstInjectionUnit>();
            // CurrentUnit comes first in the stream, so it must be read before the dictionary.
            burstUnitContainer.CurrentUnit = burstInjectionUnitFormatter.Read(reader);

            DatabaseTypes.IDbBinaryFormatter unitContainerValueFormatter = new UnitContainerValueBinaryFormatter(m_primitiveFormatterFactory);
            // The dictionary formatter reuses the enum formatter for its keys, so keys share
            // CurrentUnit's 32-bit encoding.
            DatabaseTypes.IDbBinaryFormatter unitFormatter = new DatabaseTypes.DictionaryContainerBinaryFormatter<BurstInjectionUnit, UnitContainerValue>(m_primitiveFormatterFactory, burstInjectionUnitFormatter, unitContainerValueFormatter);
            // Entries are read into the container's existing dictionary, because Units offers no
            // setter.
            unitFormatter.Deserialize(burstUnitContainer.Units, reader, serializationConfiguration, polymorphicFormatter);
        }

        void DatabaseTypes.IDbBinaryFormatter.Serialize(object obj, DatabaseTypes.IDbBinaryWriter writer, DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, DatabaseTypes.IPolymorphicFormatter polymorphicFormatter)
        {
            BurstUnitContainer burstUnitContainer = obj as BurstUnitContainer;
            if (burstUnitContainer == null)
            {
                Guard.Throw(new System.InvalidCastException(String.Format("Could not cast {0} into BurstUnitContainer", obj.GetType())));
            }

            IPrimitiveBinaryFormatter<BurstInjectionUnit> burstInjectionUnitFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<BurstInjectionUnit>();
            // Written ahead of the dictionary to match the read order in Deserialize.
            burstInjectionUnitFormatter.Write(burstUnitContainer.CurrentUnit, writer);

            DatabaseTypes.IDbBinaryFormatter unitContainerValueFormatter = new UnitContainerValueBinaryFormatter(m_primitiveFormatterFactory);
            DatabaseTypes.IDbBinaryFormatter unitFormatter = new DatabaseTypes.DictionaryContainerBinaryFormatter<BurstInjectionUnit, UnitContainerValue>(m_primitiveFormatterFactory, burstInjectionUnitFormatter, unitContainerValueFormatter);
            // The dictionary follows the unit directly, with no marker between the two values.
            unitFormatter.Serialize(burstUnitContainer.Units, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
