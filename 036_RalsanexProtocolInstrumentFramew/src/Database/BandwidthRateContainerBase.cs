/*
 * Holds a current bandwidth-rate unit, a dictionary of per-unit values and a desired-percent
 * value, together with binary and text formatters for the database. The binary formatter writes
 * CurrentUnit, then Units through a dictionary formatter, then DesiredValuePercent. The dictionary
 * formatter reuses the unit enum formatter and the UnitContainerValue formatter it is given. Units
 * and DesiredValuePercent have no setters, so Deserialize passes the container's existing objects
 * to the nested formatters instead of assigning new ones. The text formatter uses the same three
 * fields, but puts each in a named section and skips any section it cannot find. The Eth and Fc
 * containers in the other files delegate to these formatters.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    [Serializable()]
    public class BandwidthRateContainerBase : IBandwidthRateContainerBase
    {
        /// <summary>
        /// Starts at the enum's zero value until set or read from storage.
        /// </summary>
        private BandwidthRateUnit m_currentUnit;
        /// <summary>
        /// Readonly and created once in the constructor; the formatters fill this same instance
        /// rather than replacing it.
        /// </summary>
        private readonly DictionaryContainer
            <BandwidthRateUnit, UnitContainerValue, IUnitContainerValue> m_units;

        /// <summary>
        /// Assigned only in the constructor and exposed without a setter, so its contents are
        /// changed in place, including by deserialization.
        /// </summary>
        private UnitContainerValue m_desiredValuePercent;

        public BandwidthRateContainerBase()
        {
            m_units = new DictionaryContainer
            <BandwidthRateUnit, UnitContainerValue, IUnitContainerValue>();
            m_desiredValuePercent = new UnitContainerValue();
        }

        public BandwidthRateUnit CurrentUnit
        {
            get { return m_currentUnit; }
            set { m_currentUnit = value; }
        }
        /// <summary>
        /// Gives class-typed callers the dictionary type with its add and remove methods, unlike
        /// the interface property below.
        /// </summary>
        public Dictionary<BandwidthRateUnit, UnitContainerValue> Units
        {
            get { return m_units; }
        }

        public UnitContainerValue DesiredValuePercent
        {
            get { return m_desiredValuePercent; }
        }

        /// <summary>
        /// Interface callers get the AsReadOnly form of the same container, with values typed as
        /// IUnitContainerValue instead of the concrete class.
        /// </summary>
        IDictionary<BandwidthRateUnit, IUnitContainerValue> IBandwidthRateContainerBase.Units
        {
            get { return m_units.AsReadOnly(); }

        }

        /// <summary>
        /// Returns the same object as the public property, typed through its interface.
        /// </summary>
        IUnitContainerValue IBandwidthRateContainerBase.DesiredValuePercent
        {
            get { return m_desiredValuePercent; }

        }


    }

    /// <summary>
    /// Binary layout is CurrentUnit, then the Units dictionary, then DesiredValuePercent, with no
    /// names between them.
    /// </summary>
    public class BandwidthRateContainerBaseBinaryFormatter : IDbBinaryFormatter
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public BandwidthRateContainerBaseBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Kernos.Framework.Core.Guard.ThrowIfParamNull (primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbBinaryFormatter Members

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new BandwidthRateContainerBase();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var typed = obj as BandwidthRateContainerBase;
            if (typed == null)
                Kernos.Framework.Core.Guard.Throw (new InvalidCastException (String.Format("Could not cast {0} into BandwidthRateContainerBase", obj.GetType())));

            // Despite its variable name, this formatter handles BandwidthRateUnit values, obtained
            // from the factory's enum UInt32 formatter.
            IPrimitiveBinaryFormatter<BandwidthRateUnit> alarmStateFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<BandwidthRateUnit>();
            // CurrentUnit is read first because Serialize writes it first.
            typed.CurrentUnit = alarmStateFormatter.Read(reader);

            IDbBinaryFormatter unitContainerValueFormatter = new UnitContainerValueBinaryFormatter(m_primitiveFormatterFactory);
            // The unit formatter and the value formatter are handed to the dictionary formatter in
            // the order of its key and value type arguments, so dictionary keys use the same enum
            // formatter as CurrentUnit.
            IDbBinaryFormatter dictionaryContainerFormatter = new DictionaryContainerBinaryFormatter
                <BandwidthRateUnit, UnitContainerValue>(m_primitiveFormatterFactory, alarmStateFormatter, unitContainerValueFormatter);
            // Fills the container's existing Units instance in place, since that property cannot
            // be reassigned.
            dictionaryContainerFormatter.Deserialize(typed.Units, reader, serializationConfiguration, polymorphicFormatter);

            // The same value formatter used for dictionary entries reads DesiredValuePercent into
            // its existing object; this must come after Units to match the write order.
            unitContainerValueFormatter.Deserialize(typed.DesiredValuePercent, reader, serializationConfiguration, polymorphicFormatter);

        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var typed = obj as BandwidthRateContainerBase;
            if (typed == null)
                Kernos.Framework.Core.Guard.Throw (new InvalidCastException(String.Format("Could not cast {0} into BandwidthRateContainerBase", obj.GetType())));

            IPrimitiveBinaryFormatter<BandwidthRateUnit> alarmStateFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<BandwidthRateUnit>();
            // Writing CurrentUnit first sets the layout that Deserialize reads back in the same
            // sequence.
            alarmStateFormatter.Write(typed.CurrentUnit, writer);

            IDbBinaryFormatter unitContainerValueFormatter = new UnitContainerValueBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dictionaryContainerFormatter = new DictionaryContainerBinaryFormatter
                <BandwidthRateUnit, UnitContainerValue>(m_primitiveFormatterFactory, alarmStateFormatter, unitContainerValueFormatter);
            // The dictionary goes between CurrentUnit and DesiredValuePercent, so inserting a
            // field here would shift everything read after it.
            dictionaryContainerFormatter.Serialize(typed.Units, writer, serializationConfiguration, polymorphicFormatter);

            unitContainerValueFormatter.Serialize(typed.DesiredValuePercent, writer, serializationConfiguration, polymorphicFormatter);

        }

        #endregion
    }

    /// <summary>
    /// Places CurrentUnit, Units and DesiredValuePercent in named sections, each read only when the
    /// section is present.
    /// </summary>
    public class BandwidthRateContainerBaseTextFormatter : IDbTextFormatter
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public BandwidthRateContainerBaseTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Kernos.Framework.Core.Guard.ThrowIfParamNull (primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbTextFormatter Members

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new BandwidthRateContainerBase();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo localSerializerInfo;

            var typed = obj as BandwidthRateContainerBase;
            if (typed == null)
                Kernos.Framework.Core.Guard.Throw (new InvalidCastException (String.Format("Could not cast {0} into BandwidthRateContainerBase", obj.GetType())));

            // Text storage uses the enum text formatter, whereas the binary form goes through the
            // enum UInt32 formatter.
            IPrimitiveTextFormatter<BandwidthRateUnit> alarmStateFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<BandwidthRateUnit>();
            if (reader.FindSerializer("CurrentUnit", serializerInfo, out localSerializerInfo))
                typed.CurrentUnit = alarmStateFormatter.Read(reader, localSerializerInfo);

            IDbTextFormatter unitContainerValueFormatter = new UnitContainerValueTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter dictionaryContainerFormatter = new DictionaryContainerTextFormatter
                <BandwidthRateUnit, UnitContainerValue>(m_primitiveFormatterFactory, alarmStateFormatter, unitContainerValueFormatter);
            // Passing localSerializerInfo limits the dictionary formatter to the Units section;
            // without that section the dictionary keeps its current entries.
            if (reader.FindSerializer("Units", serializerInfo, out localSerializerInfo))
                dictionaryContainerFormatter.Deserialize(typed.Units, reader, localSerializerInfo, serializationConfiguration, polymorphicFormatter);

            // A missing DesiredValuePercent section leaves the existing value object as it is.
            if (reader.FindSerializer("DesiredValuePercent", serializerInfo, out localSerializerInfo))
                unitContainerValueFormatter.Deserialize(typed.DesiredValuePercent, reader, localSerializerInfo, serializationConfiguration, polymorphicFormatter);

        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var typed = obj as BandwidthRateContainerBase;
            if (typed == null)
                Kernos.Framework.Core.Guard.Throw (new InvalidCastException (String.Format("Could not cast {0} into BandwidthRateContainerBase", obj.GetType())));

            IPrimitiveTextFormatter<BandwidthRateUnit> alarmStateFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<BandwidthRateUnit>();
            writer.AddSerializerHeader("CurrentUnit", alarmStateFormatter.Version);
            alarmStateFormatter.Write(typed.CurrentUnit, writer);
            writer.AddSerializerFooter();

            IDbTextFormatter unitContainerValueFormatter = new UnitContainerValueTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter dictionaryContainerFormatter = new DictionaryContainerTextFormatter
                <BandwidthRateUnit, UnitContainerValue>(m_primitiveFormatterFactory, alarmStateFormatter, unitContainerValueFormatter);
            // The Units header records the dictionary formatter's own Version, not this
            // formatter's.
            writer.AddSerializerHeader("Units", dictionaryContainerFormatter.Version);
            dictionaryContainerFormatter.Serialize(typed.Units, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // The section name must match the DesiredValuePercent lookup in Deserialize.
            writer.AddSerializerHeader("DesiredValuePercent", unitContainerValueFormatter.Version);
            unitContainerValueFormatter.Serialize(typed.DesiredValuePercent, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Fixed at 1, and reported to any caller that wraps this formatter's output in a header,
        /// such as the Eth text formatter.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }

}
