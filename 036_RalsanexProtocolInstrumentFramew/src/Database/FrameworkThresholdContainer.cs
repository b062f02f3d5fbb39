/*
 * Holds threshold items keyed by unit, together with a selected active unit, and converts that
 * container to and from binary and text. Each formatter's CreateObject makes a new empty
 * ThresholdContainer, and Deserialize then fills that object in place: first ActiveUnit, then the
 * Units dictionary through a dictionary formatter. That formatter reuses the ActiveUnit enum
 * formatter for its keys and a ThresholdUnitItem formatter for its values. Serialize writes in the
 * same order. The binary form has no field tags, so the write order is the format. The text form
 * wraps each field in a named header and footer.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	/// <summary>
	/// Contains all thresholds for different types of units
	/// </summary>
	[Serializable]
	public class ThresholdContainer : IThresholdContainer
	{
		/// <summary>
		/// Not set in the constructor, so it starts at the default value of ThresholdUnit until it
		/// is assigned or deserialized.
		/// </summary>
		private ThresholdUnit m_activeUnit;
		/// <summary>
		/// Maps each unit to its threshold item. It is created in the constructor and never
		/// replaced, so formatters can deserialize into it in place.
		/// </summary>
		private DictionaryContainer<ThresholdUnit, ThresholdUnitItem, IThresholdUnitItem> m_units;

		/// <summary>
		/// Allocates the dictionary so that Units is never null, which both Deserialize methods
		/// rely on.
		/// </summary>
		public ThresholdContainer()
		{
			m_units = new DictionaryContainer<ThresholdUnit, ThresholdUnitItem, IThresholdUnitItem>();
		}

		/// <summary>
		/// ActiveUnit
		/// </summary>
		public ThresholdUnit ActiveUnit
		{
			// ActiveUnit is a plain field with no check that the unit is present as a key in
			// Units.
			get { return m_activeUnit; }
			set { m_activeUnit = value; }
		}

		/// <summary>
		/// Units
		/// </summary>
		public System.Collections.Generic.Dictionary<ThresholdUnit, ThresholdUnitItem> Units
		{
			// Returns the field itself as a Dictionary, so class-level callers can add and remove
			// entries directly.
			get { return m_units; }
		}

		System.Collections.Generic.IDictionary<ThresholdUnit, IThresholdUnitItem> IThresholdContainer.Units
		{
			// Interface callers get the result of AsReadOnly(), typed with IThresholdUnitItem
			// values, instead of the field itself.
			get { return m_units.AsReadOnly(); }
		}
	};

	/// <summary>
	/// Binary formatter for ThresholdContainer
	/// </summary>
	public class ThresholdContainerBinaryFormatter : IDbBinaryFormatter
	{
		/// <summary>
		/// The formatter's only state. New primitive and sub formatters are built from it on every
		/// call.
		/// </summary>
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		public ThresholdContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
		{
			// Rejects a null factory at construction, because every Serialize and Deserialize call
			// depends on it.
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			// Returns an empty container whose Units dictionary already exists, ready for
			// Deserialize to fill.
			return new ThresholdContainer();
		}

		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Accepts only a ThresholdContainer. Any other object is passed to Guard.Throw with an
			// InvalidCastException that names its actual type.
			ThresholdContainer dbObject = obj as ThresholdContainer;
			if (dbObject == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into ThresholdContainer", obj.GetType())));
			}

			// ActiveUnit is read as an enum stored in a byte. It must be read before Units,
			// matching the order used by Serialize.
			IPrimitiveBinaryFormatter<ThresholdUnit> ActiveUnit_formatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ThresholdUnit>();
			dbObject.ActiveUnit = ActiveUnit_formatter.Read(reader);

			IDbBinaryFormatter Units_subFormatter = new ThresholdUnitItemBinaryFormatter(m_primitiveFormatterFactory);
			// The same enum-byte formatter serves as the dictionary key formatter, because the
			// keys are ThresholdUnit values.
			IDbBinaryFormatter Units_formatter = new DictionaryContainerBinaryFormatter<ThresholdUnit, ThresholdUnitItem>(m_primitiveFormatterFactory, ActiveUnit_formatter, Units_subFormatter);
			// Entries are read into the existing dictionary. The Units property returns the field,
			// so they land in the container itself.
			Units_formatter.Deserialize(dbObject.Units, reader, serializationConfiguration, polymorphicFormatter);
		}

		/// <summary>
		/// Writes ActiveUnit and then Units. Changing this order breaks reading of existing binary
		/// data, because Deserialize expects this sequence.
		/// </summary>
		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			ThresholdContainer dbObject = obj as ThresholdContainer;
			if (dbObject == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into ThresholdContainer", obj.GetType())));
			}

			IPrimitiveBinaryFormatter<ThresholdUnit> ActiveUnit_formatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ThresholdUnit>();
			ActiveUnit_formatter.Write(dbObject.ActiveUnit, writer);

			IDbBinaryFormatter Units_subFormatter = new ThresholdUnitItemBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter Units_formatter = new DictionaryContainerBinaryFormatter<ThresholdUnit, ThresholdUnitItem>(m_primitiveFormatterFactory, ActiveUnit_formatter, Units_subFormatter);
			Units_formatter.Serialize(dbObject.Units, writer, serializationConfiguration, polymorphicFormatter);
		}
	}

	/// <summary>
	/// Text formatter for ThresholdContainer
	/// </summary>
	public class ThresholdContainerTextFormatter : IDbTextFormatter
	{
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public ThresholdContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new ThresholdContainer();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			ThresholdContainer dbObject = obj as ThresholdContainer;
			if (dbObject == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into ThresholdContainer", obj.GetType())));
			}

			// In text form each field is looked up by name. A field that is missing is skipped, so
			// ActiveUnit keeps its default and Units stays empty.
			IPrimitiveTextFormatter<ThresholdUnit> ActiveUnit_formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ThresholdUnit>();
			AttributeReader.SerializerInfo ActiveUnit_serializerInfo;
			if (reader.FindSerializer("ActiveUnit", serializerInfo, out ActiveUnit_serializerInfo))
			{
				dbObject.ActiveUnit = ActiveUnit_formatter.Read(reader, ActiveUnit_serializerInfo);
			}

			// Keys and values are handled as in the binary formatter, with the enum text formatter
			// reused for the keys.
			IDbTextFormatter Units_subFormatter = new ThresholdUnitItemTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter Units_formatter = new DictionaryContainerTextFormatter<ThresholdUnit, ThresholdUnitItem>(m_primitiveFormatterFactory, ActiveUnit_formatter, Units_subFormatter);
			AttributeReader.SerializerInfo Units_serializerInfo;
			// The section name "Units" must match the header written by Serialize.
			if (reader.FindSerializer("Units", serializerInfo, out Units_serializerInfo))
			{
				Units_formatter.Deserialize(dbObject.Units, reader, Units_serializerInfo, serializationConfiguration, polymorphicFormatter);
			}
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			ThresholdContainer dbObject = obj as ThresholdContainer;
			if (dbObject == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into ThresholdContainer", obj.GetType())));
			}

			IPrimitiveTextFormatter<ThresholdUnit> ActiveUnit_formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ThresholdUnit>();
			// Each field is written between a header carrying its name and the formatter's
			// Version, and a closing footer.
			writer.AddSerializerHeader("ActiveUnit", ActiveUnit_formatter.Version);
			ActiveUnit_formatter.Write(dbObject.ActiveUnit, writer);
			writer.AddSerializerFooter();

			IDbTextFormatter Units_subFormatter = new ThresholdUnitItemTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter Units_formatter = new DictionaryContainerTextFormatter<ThresholdUnit, ThresholdUnitItem>(m_primitiveFormatterFactory, ActiveUnit_formatter, Units_subFormatter);
			writer.AddSerializerHeader("Units", Units_formatter.Version);
			Units_formatter.Serialize(dbObject.Units, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}

		/// <summary>
		/// Fixed version number of this text formatter, reported through Version.
		/// </summary>
		public uint Version
		{
			get { return 1; }
		}
	}
}
