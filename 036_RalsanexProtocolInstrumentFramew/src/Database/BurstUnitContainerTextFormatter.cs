/*
 * Text formatter for BurstUnitContainer that writes two named sections, CurrentUnit and Units.
 * Each section opens with a header carrying its formatter's version and closes with a footer.
 * Deserialize finds each section by name through FindSerializer. A missing section leaves that
 * member untouched instead of raising an error. The enum text formatter is reused as the key
 * formatter for the Units dictionary, whose values go through UnitContainerValueTextFormatter.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public class BurstUnitContainerTextFormatter : DatabaseTypes.IDbTextFormatter
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public BurstUnitContainerTextFormatter(DatabaseTypes.IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        object DatabaseTypes.IDbTextFormatter.CreateObject(DatabaseTypes.AttributeReader reader, DatabaseTypes.AttributeReader.SerializerInfo serializerInfo)
        {
            // Returns an empty container; Deserialize then fills it in place.
            return new BurstUnitContainer();
        }

        void DatabaseTypes.IDbTextFormatter.Deserialize(object obj, DatabaseTypes.AttributeReader reader, DatabaseTypes.AttributeReader.SerializerInfo serializerInfo, DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, DatabaseTypes.IPolymorphicFormatter polymorphicFormatter)
        {
            BurstUnitContainer burstUnitContainer = obj as BurstUnitContainer;
            if (burstUnitContainer == null)
            {
                Guard.Throw(new System.InvalidCastException(String.Format("Could not cast {0} into BurstUnitContainer", obj.GetType())));
            }

            // This variable is reused for both lookups, and each successful FindSerializer
            // overwrites it with the section it found.
            DatabaseTypes.AttributeReader.SerializerInfo xmlNodeInfo;

            IPrimitiveTextFormatter<BurstInjectionUnit> burstInjectionUnitFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<BurstInjectionUnit>();
            // Without a CurrentUnit section the property keeps its prior value, which for a
            // container from CreateObject is the enum default.
            if (reader.FindSerializer("CurrentUnit", serializerInfo, out xmlNodeInfo))
            {
                burstUnitContainer.CurrentUnit = burstInjectionUnitFormatter.Read(reader, xmlNodeInfo);
            }

            DatabaseTypes.IDbTextFormatter unitContainerValueFormatter = new UnitContainerValueTextFormatter(m_primitiveFormatterFactory);
            // The dictionary formatter shares the enum formatter for keys, so keys use the same
            // text form as CurrentUnit.
            DatabaseTypes.IDbTextFormatter unitFormatter = new DatabaseTypes.DictionaryContainerTextFormatter<BurstInjectionUnit, UnitContainerValue>(m_primitiveFormatterFactory, burstInjectionUnitFormatter, unitContainerValueFormatter);
            // Entries are read into the existing Units dictionary, since the property has no
            // setter. If the section is absent, the dictionary is left as it was.
            if (reader.FindSerializer("Units", serializerInfo, out xmlNodeInfo))
            {
                unitFormatter.Deserialize(burstUnitContainer.Units, reader, xmlNodeInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void DatabaseTypes.IDbTextFormatter.Serialize(object obj, DatabaseTypes.AttributeWriter writer, DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, DatabaseTypes.IPolymorphicFormatter polymorphicFormatter)
        {
            BurstUnitContainer burstUnitContainer = obj as BurstUnitContainer;
            if (burstUnitContainer == null)
            {
                Guard.Throw(new System.InvalidCastException(String.Format("Could not cast {0} into BurstUnitContainer", obj.GetType())));
            }

            IPrimitiveTextFormatter<BurstInjectionUnit> burstInjectionUnitFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<BurstInjectionUnit>();
            // The header names must match the names Deserialize searches for. Renaming only one
            // side makes that section invisible on read, with no error.
            writer.AddSerializerHeader("CurrentUnit", burstInjectionUnitFormatter.Version);
            burstInjectionUnitFormatter.Write(burstUnitContainer.CurrentUnit, writer);
            writer.AddSerializerFooter();

            DatabaseTypes.IDbTextFormatter unitContainerValueFormatter = new UnitContainerValueTextFormatter(m_primitiveFormatterFactory);
            DatabaseTypes.IDbTextFormatter unitFormatter = new DatabaseTypes.DictionaryContainerTextFormatter<BurstInjectionUnit, UnitContainerValue>(m_primitiveFormatterFactory, burstInjectionUnitFormatter, unitContainerValueFormatter);
            // This header carries the dictionary formatter's version, because that formatter
            // writes the section body, not the enum formatter.
            writer.AddSerializerHeader("Units", unitFormatter.Version);
            unitFormatter.Serialize(burstUnitContainer.Units, writer, serializationConfiguration, polymorphicFormatter);
            // Each header is closed by exactly one footer before the next section starts.
            writer.AddSerializerFooter();
        }

        public uint Version
        {
            get
            {
                // This is this container's own format version; each nested section records its own
                // version in its header.
                return 1;
            }
        }
    }
}
