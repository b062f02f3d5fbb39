/*
 * Defines a frequency-offset container and a connector position element with a port number, each
 * with a binary and a text formatter that write it out and rebuild it. In every formatter,
 * CreateObject returns an empty instance and Deserialize then fills it, so Serialize and
 * Deserialize have to handle the fields in the same order and encoding. The binary formatters
 * write fields back to back with no names. The text formatters wrap each field in a named,
 * versioned header and footer and read them back by name. Each call builds its nested formatters
 * anew from the primitive formatter factory passed to the constructor.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
	[Serializable]
	public class FrequencyOffsetContainer : IFrequencyOffsetContainer
	{
		/// <summary>
		/// The constructor does not set this, so a new container starts at
		/// default(FrequencyOffsetUnit): Bps, the first member, whose implicit value is 0.
		/// </summary>
		private FrequencyOffsetUnit m_currentUnit;
		/// <summary>
		/// Allocated once in the constructor and never reassigned, so Units never returns null.
		/// </summary>
		private DictionaryContainer<FrequencyOffsetUnit, UnitContainerValue, IUnitContainerValue> m_units;

		public FrequencyOffsetContainer()
		{
			m_units = new DictionaryContainer<FrequencyOffsetUnit, UnitContainerValue, IUnitContainerValue>();
		}

		public FrequencyOffsetUnit CurrentUnit
		{
			get { return m_currentUnit; }
			set { m_currentUnit = value; }
		}

		/// <summary>
		/// Mutable view used by code that fills the container, including both formatters below,
		/// which read into and write from this property.
		/// </summary>
		public Dictionary<FrequencyOffsetUnit, UnitContainerValue> Units { get { return m_units; } }

		/// <summary>
		/// Interface callers receive the AsReadOnly() result instead of the field itself.
		/// </summary>
		IDictionary<FrequencyOffsetUnit, IUnitContainerValue> IFrequencyOffsetContainer.Units { get { return m_units.AsReadOnly(); } }
	}

	/// <summary>
	/// Binary layout: CurrentUnit through the factory's UInt32 enum formatter, then the Units
	/// dictionary with that same enum formatter for keys and UnitContainerValueBinaryFormatter for
	/// values. No field names or version are written, so the two fields are told apart only by
	/// their position.
	/// </summary>
	public class FrequencyOffsetContainerBinaryFormatter : IDbBinaryFormatter
	{
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		public FrequencyOffsetContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
		{
			// A null factory is rejected here, because every later call builds its nested
			// formatters from it.
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		/// <summary>
		/// Ignores the reader and returns an empty container; Deserialize then fills CurrentUnit
		/// and Units on this instance.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new FrequencyOffsetContainer();
		}

		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration,
										 IPolymorphicFormatter polymorphicFormatter)
		{
			// obj has to be a FrequencyOffsetContainer; any other type is reported through
			// Guard.Throw with an InvalidCastException that names the actual type.
			var container = obj as FrequencyOffsetContainer;
			if (container == null) {
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into FrequencyOffsetContainer", obj.GetType())));
			}
			
			// The same enum formatter reads CurrentUnit here and is passed on below to decode
			// dictionary keys, so both use one encoding.
			var unitFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<FrequencyOffsetUnit>();
			container.CurrentUnit = unitFormatter.Read(reader);
            
			IDbBinaryFormatter unitContainerFormatter = new UnitContainerValueBinaryFormatter(m_primitiveFormatterFactory);
			// Entries are decoded into the existing container.Units object, since Units has no
			// setter and cannot be replaced.
			IDbBinaryFormatter containerFormatter = new DictionaryContainerBinaryFormatter<FrequencyOffsetUnit, UnitContainerValue>(m_primitiveFormatterFactory, unitFormatter, unitContainerFormatter);
			containerFormatter.Deserialize(container.Units, reader, serializationConfiguration, polymorphicFormatter);
		}

		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration,
									   IPolymorphicFormatter polymorphicFormatter)
		{
			var container = obj as FrequencyOffsetContainer;
			if (container == null) {
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into FrequencyOffsetContainer", obj.GetType())));
			}
			
			// CurrentUnit goes first and Units second; Deserialize reads in exactly this order, so
			// swapping either side misaligns every later byte.
			var unitFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<FrequencyOffsetUnit>();
			unitFormatter.Write(container.CurrentUnit, writer);
            
			IDbBinaryFormatter unitContainerFormatter = new UnitContainerValueBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter containerFormatter = new DictionaryContainerBinaryFormatter<FrequencyOffsetUnit, UnitContainerValue>(m_primitiveFormatterFactory, unitFormatter, unitContainerFormatter);
			containerFormatter.Serialize(container.Units, writer, serializationConfiguration, polymorphicFormatter);
		}
	}

	/// <summary>
	/// Text layout: a "CurrentUnit" section and a "Units" section, each opened by
	/// AddSerializerHeader with the nested formatter's Version and closed by AddSerializerFooter.
	/// </summary>
	public class FrequencyOffsetContainerTextFormatter : IDbTextFormatter
	{
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public FrequencyOffsetContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new FrequencyOffsetContainer();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration,
										 IPolymorphicFormatter polymorphicFormatter)
		{
			// Placeholder for the out argument of FindSerializer, which overwrites it with the
			// located section's info before it is used.
			AttributeReader.SerializerInfo attrSerializerInfo = default(AttributeReader.SerializerInfo);

			var container = obj as FrequencyOffsetContainer;
			if (container == null) {
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into FrequencyOffsetContainer", obj.GetType())));
			}
			
			var unitFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<FrequencyOffsetUnit>();
			// A missing "CurrentUnit" section leaves CurrentUnit untouched, which on a fresh
			// container from CreateObject means Bps.
			if (reader.FindSerializer("CurrentUnit", serializerInfo, out attrSerializerInfo)) {
				container.CurrentUnit = unitFormatter.Read(reader, attrSerializerInfo);
            }

			IDbTextFormatter unitContainerFormatter = new UnitContainerValueTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter containerFormatter = new DictionaryContainerTextFormatter<FrequencyOffsetUnit, UnitContainerValue>(m_primitiveFormatterFactory, unitFormatter, unitContainerFormatter);
			// A missing "Units" section leaves the dictionary as it was, which is empty for a
			// fresh container.
			if (reader.FindSerializer("Units", serializerInfo, out attrSerializerInfo)) {
				// Hands the nested formatter the info of the Units section just found, not the
				// outer serializerInfo.
				containerFormatter.Deserialize(container.Units, reader, attrSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration,
									   IPolymorphicFormatter polymorphicFormatter)
		{
			var container = obj as FrequencyOffsetContainer;
			if (container == null) {
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into FrequencyOffsetContainer", obj.GetType())));
			}
			
			var unitFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<FrequencyOffsetUnit>();
			// Each header records the nested formatter's own Version next to the section name that
			// Deserialize looks up.
			writer.AddSerializerHeader("CurrentUnit", unitFormatter.Version);
			unitFormatter.Write(container.CurrentUnit, writer);
			writer.AddSerializerFooter();

			IDbTextFormatter unitContainerFormatter = new UnitContainerValueTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter containerFormatter = new DictionaryContainerTextFormatter<FrequencyOffsetUnit, UnitContainerValue>(m_primitiveFormatterFactory, unitFormatter, unitContainerFormatter);
			writer.AddSerializerHeader("Units", containerFormatter.Version);
			containerFormatter.Serialize(container.Units, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}
		/// <summary>
		/// Version of this container's own text layout, for whoever writes the section header that
		/// wraps it, in the same way this class writes its nested formatters' Version.
		/// </summary>
		public UInt32 Version { get { return 1; } }
	}

    /// <summary>
    /// Position element from the shared base application types, extended with the port it refers
    /// to; the inherited fields are handled by the PositionElement formatters before PortNumber.
    /// </summary>
    [Serializable]
    public class TFConnectorPositionContainer : FrameworkTypes.BaseApplication.PositionElement, ITFConnectorPositionContainer
    {
        public TFConnectorPositionContainer() : base()
        {}

        /// <summary>
        /// Holds default(PortNumber) until set, since the constructor only runs the base
        /// constructor.
        /// </summary>
        private PortNumber m_portNumber;

        public PortNumber PortNumber
        {
            get { return m_portNumber; }
            set { m_portNumber = value; }
        }
    }

    /// <summary>
    /// Binary layout: the PositionElement fields written by its own binary formatter, followed by
    /// PortNumber through a byte enum formatter.
    /// </summary>
    public class TFConnectorPositionContainerBinaryFormatter : IDbBinaryFormatter
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public TFConnectorPositionContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new TFConnectorPositionContainer();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            TFConnectorPositionContainer container = obj as TFConnectorPositionContainer;
            if (container == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into TFConnectorPositionContainer", obj.GetType())));
            }

            // The base formatter runs on the same obj and fills the inherited position fields
            // before PortNumber is read; Serialize writes in the same order.
            IDbBinaryFormatter baseFormatter = new FrameworkTypes.BaseApplication.PositionElementBinaryFormatter(m_primitiveFormatterFactory);
            baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // PortNumber uses the byte enum formatter, whereas FrequencyOffsetUnit above uses the
            // UInt32 one; Serialize and Deserialize have to use the same kind, or the stream goes
            // out of step.
            var enumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<PortNumber>();
            container.PortNumber = enumFormatter.Read(reader);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            TFConnectorPositionContainer container = obj as TFConnectorPositionContainer;
            if (container == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into TFConnectorPositionContainer", obj.GetType())));
            }

            IDbBinaryFormatter baseFormatter = new FrameworkTypes.BaseApplication.PositionElementBinaryFormatter(m_primitiveFormatterFactory);
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            var enumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<PortNumber>();
            enumFormatter.Write(container.PortNumber, writer);
        }
    }

    /// <summary>
    /// Text layout: a "Parent" section holding the PositionElement fields, then a "PortNumber"
    /// section, each wrapped in a versioned header and a footer.
    /// </summary>
    public class TFConnectorPositionContainerTextFormatter : IDbTextFormatter
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public TFConnectorPositionContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new TFConnectorPositionContainer();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo attrSerializerInfo = default(AttributeReader.SerializerInfo);

            TFConnectorPositionContainer container = obj as TFConnectorPositionContainer;
            if (container == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into TFConnectorPositionContainer", obj.GetType())));
            }

            IDbTextFormatter baseFormatter = new FrameworkTypes.BaseApplication.PositionElementTextFormatter(m_primitiveFormatterFactory);
            // Without a "Parent" section, the inherited position fields keep whatever the base
            // constructor gave them.
            if (reader.FindSerializer("Parent", serializerInfo, out attrSerializerInfo))
            {
                baseFormatter.Deserialize(obj, reader, attrSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            var enumFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<PortNumber>();
            // Without a "PortNumber" section, PortNumber stays at default(PortNumber) on a fresh
            // object.
            if (reader.FindSerializer("PortNumber", serializerInfo, out attrSerializerInfo))
            {
                container.PortNumber = enumFormatter.Read(reader, attrSerializerInfo);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            TFConnectorPositionContainer container = obj as TFConnectorPositionContainer;
            if (container == null) {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into TFConnectorPositionContainer", obj.GetType())));
            }

            IDbTextFormatter baseFormatter = new FrameworkTypes.BaseApplication.PositionElementTextFormatter(m_primitiveFormatterFactory);
            // The "Parent" name here has to match the one Deserialize looks up, or the base fields
            // are skipped without error when the text is read back.
            writer.AddSerializerHeader("Parent", baseFormatter.Version);
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var enumFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<PortNumber>();
            writer.AddSerializerHeader("PortNumber", enumFormatter.Version);
            enumFormatter.Write(container.PortNumber, writer);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Version of this element's own text layout, for the header of the section that wraps it.
        /// </summary>
        public UInt32 Version { get { return 1; } }
    }
}
