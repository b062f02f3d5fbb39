/*
 * Converts three connector database object types to and from storage, two through named text
 * sections and one through a positional binary stream. Every Serialize first hands the inherited
 * fields to the parent type's formatter and then writes the type's own fields; every Deserialize
 * walks the same fields in the same way. The text formatters wrap each field in a named section
 * carrying a version, and on reading they only touch a field whose section is found. The binary
 * formatter writes no names, so its read and write order must stay identical. Field formatters are
 * rebuilt from the stored factory on every call.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;

namespace Ralsanex.Protocol.Instrument.TFConnector{
	//DbElecConnConfigurationTx : DbElecConnConfigurationCoupled
	//	+ Lbo
	
	//Conversion from Type 'DbElecConnConfigurationTx' to Formatter 'DbElecConnConfigurationTxTextFormatter' 
	public class DbElecConnConfigurationTxTextFormatter : IDbObjectTextFormatter<DbElecConnConfigurationTx>
	{
		/// <summary>
		/// Factory every field formatter is built from on each Serialize or Deserialize call; it is
		/// also handed to the parent formatter, so one factory governs the whole object.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		/// <summary>
		/// The null guard makes a missing factory fail here, at construction, rather than later
		/// inside a serialize call.
		/// </summary>
		public DbElecConnConfigurationTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		/// <summary>
		/// All three creation entry points return a fresh, unfilled DbElecConnConfigurationTx;
		/// filling it is left to Deserialize.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbElecConnConfigurationTx();
		}

		DbElecConnConfigurationTx IDbObjectFormatter<DbElecConnConfigurationTx>.CreateDbObject()
		{
			return new DbElecConnConfigurationTx();
		}

		/// <summary>
		/// Reader and section info are ignored: the type produced is fixed, whatever the stored
		/// data says.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbElecConnConfigurationTx();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo,
			IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Rejects any object that is not a DbElecConnConfigurationTx with InvalidCastException
			// before a single section is read.
			var ndbElecConnConfigurationTx = obj as DbElecConnConfigurationTx; if (ndbElecConnConfigurationTx == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnConfigurationTx", obj.GetType())));
			AttributeReader.SerializerInfo serializerInfoChild;
			//Deserialize fields of DbElecConnConfigurationCoupled
			IDbTextFormatter parentFormatter = new DbElecConnConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);
			// Inherited fields come from the "Parent" section, read by the
			// DbElecConnConfigurationCoupled formatter into the same instance. If that section is
			// absent, those fields keep whatever the object already held.
			if (reader.FindSerializer("Parent", serializerInfo, out serializerInfoChild))
				parentFormatter.Deserialize(obj, reader, serializerInfoChild, serializationConfiguration, polymorphicFormatter);

			// The enum formatter is wrapped in a valid-list formatter, so the stored Lbo data is
			// handled as a DbDataValidList value rather than as a bare enum.
			var dbElecLbo = m_primitiveFormatterFactory.CreateEnumTextFormatter<ElectricalLbo>();
			IDbTextFormatter dbElecLboTextFormatter = new DbDataValidListTextFormatter<ElectricalLbo>(m_primitiveFormatterFactory, dbElecLbo);
			// The Lbo property is never reassigned here, so the read data lands in the object Lbo
			// already holds; a missing "Lbo" section leaves it as it was.
			if (reader.FindSerializer("Lbo", serializerInfo, out serializerInfoChild))
				dbElecLboTextFormatter.Deserialize(ndbElecConnConfigurationTx.Lbo, reader, serializerInfoChild, serializationConfiguration, polymorphicFormatter);
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter)
		{
			// Same type check as Deserialize, so a wrong object fails before the writer receives
			// any header.
			var ndbElecConnConfigurationTx = obj as DbElecConnConfigurationTx; if (ndbElecConnConfigurationTx == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnConfigurationTx", obj.GetType())));
			//Serialize fields of DbElecConnConfigurationCoupled
			IDbTextFormatter parentFormatter = new DbElecConnConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);
			// Each section is a header naming it and carrying the formatter's Version, the
			// formatter's output, then a footer. Header and footer must pair, and the name must
			// equal the one Deserialize searches for, or that field is skipped on reading.
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			var dbElecLbo = m_primitiveFormatterFactory.CreateEnumTextFormatter<ElectricalLbo>();
			IDbTextFormatter dbElecLboTextFormatter = new DbDataValidListTextFormatter<ElectricalLbo>(m_primitiveFormatterFactory, dbElecLbo);
			// Written after the Parent section, so the output holds two sections in the order
			// Parent, Lbo.
			writer.AddSerializerHeader("Lbo", dbElecLboTextFormatter.Version);
			dbElecLboTextFormatter.Serialize(ndbElecConnConfigurationTx.Lbo, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}

		/// <summary>
		/// Constant the enclosing formatter writes into this type's section header, in the same way
		/// this class writes its parent's and fields' versions.
		/// </summary>
		public uint Version
		{
			get { return 1; }
		}
	}

	//DbElecConnInjection : DbInjection

	//Conversion from Type 'DbElecConnInjection' to Formatter 'DbElecConnInjectionTextFormatter'
	public class DbElecConnInjectionTextFormatter : IDbObjectTextFormatter<DbElecConnInjection>
	{
		/// <summary>
		/// Holds the factory used to build the parent formatter and every field formatter.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public DbElecConnInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		/// <summary>
		/// Each creation entry point returns a new, empty DbElecConnInjection.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbElecConnInjection();
		}

		DbElecConnInjection IDbObjectFormatter<DbElecConnInjection>.CreateDbObject()
		{
			return new DbElecConnInjection();
		}

		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbElecConnInjection();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo,
			IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Non-DbElecConnInjection objects are rejected with InvalidCastException before
			// reading starts.
			var ndbElecConnInjection = obj as DbElecConnInjection; if (ndbElecConnInjection == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnInjection", obj.GetType())));
			AttributeReader.SerializerInfo serializerInfoChild;
			//Deserialize fields of DbInjection
			IDbTextFormatter parentFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
			// Fields inherited from the injection base come from the "Parent" section, read by
			// DbBaseInjectionTextFormatter into this same object; without the section they stay
			// unchanged.
			if (reader.FindSerializer("Parent", serializerInfo, out serializerInfoChild))
				parentFormatter.Deserialize(obj, reader, serializerInfoChild, serializationConfiguration, polymorphicFormatter);

			// One alarm-type formatter serves both AlarmType and AlarmBurstType, since both fields
			// hold the same ElectricalAlarmTypeTx valid-list data.
			var dbElecAlarmTypeTx = m_primitiveFormatterFactory.CreateEnumTextFormatter<ElectricalAlarmTypeTx>();
			IDbTextFormatter dbElecAlarmTypeTxTextFormatter = new DbDataValidListTextFormatter<ElectricalAlarmTypeTx>(m_primitiveFormatterFactory, dbElecAlarmTypeTx);
			// Each field is looked up by its own section name and filled in place. A missing name
			// leaves only that field untouched, so the others are still read.
			if (reader.FindSerializer("AlarmType", serializerInfo, out serializerInfoChild))
				dbElecAlarmTypeTxTextFormatter.Deserialize(ndbElecConnInjection.AlarmType, reader, serializerInfoChild, serializationConfiguration, polymorphicFormatter);
			if (reader.FindSerializer("AlarmBurstType", serializerInfo, out serializerInfoChild))
				dbElecAlarmTypeTxTextFormatter.Deserialize(ndbElecConnInjection.AlarmBurstType, reader, serializerInfoChild, serializationConfiguration, polymorphicFormatter);

			// One error-type formatter is shared by the three error fields: manual, automated and
			// burst.
			var dbElecErrorTypeTx = m_primitiveFormatterFactory.CreateEnumTextFormatter<ElectricalErrorTypeTx>();
			IDbTextFormatter dbElecErrorTypeTxTextFormatter = new DbDataValidListTextFormatter<ElectricalErrorTypeTx>(m_primitiveFormatterFactory, dbElecErrorTypeTx);
			if (reader.FindSerializer("ManualErrorType", serializerInfo, out serializerInfoChild))
				dbElecErrorTypeTxTextFormatter.Deserialize(ndbElecConnInjection.ManualErrorType, reader, serializerInfoChild, serializationConfiguration, polymorphicFormatter);
			if (reader.FindSerializer("AutomatedErrorType", serializerInfo, out serializerInfoChild))
				dbElecErrorTypeTxTextFormatter.Deserialize(ndbElecConnInjection.AutomatedErrorType, reader, serializerInfoChild, serializationConfiguration, polymorphicFormatter);
			if (reader.FindSerializer("ErrorBurstType", serializerInfo, out serializerInfoChild))
				dbElecErrorTypeTxTextFormatter.Deserialize(ndbElecConnInjection.ErrorBurstType, reader, serializerInfoChild, serializationConfiguration, polymorphicFormatter);

			// The frequency offset container formatter is wrapped in a valid-range formatter, so
			// FrequencyOffset is handled as a container value with a valid range, not as the bare
			// container.
			IDbTextFormatter dbOptionalFreqOffsetTextFormatter = new FrequencyOffsetContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter dbOptionalFreqOffsetTextFormatterValidRange = new DbDataContainerValidRangeTextFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, dbOptionalFreqOffsetTextFormatter);
			if (reader.FindSerializer("FrequencyOffset", serializerInfo, out serializerInfoChild))
				dbOptionalFreqOffsetTextFormatterValidRange.Deserialize(ndbElecConnInjection.FrequencyOffset, reader, serializerInfoChild, serializationConfiguration, polymorphicFormatter);

			// FrequencyOffsetStatus is a plain bool value handled by DbDataTextFormatter, with no
			// valid list or range.
			var dbBoolenaTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter dbDboolenaTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, dbBoolenaTextFormatter);
			if (reader.FindSerializer("FrequencyOffsetStatus", serializerInfo, out serializerInfoChild))
				dbDboolenaTextFormatter.Deserialize(ndbElecConnInjection.FrequencyOffsetStatus, reader, serializerInfoChild, serializationConfiguration, polymorphicFormatter);
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter)
		{
			// Type check mirrors Deserialize, so a wrong object throws before any section is
			// written.
			var ndbElecConnInjection = obj as DbElecConnInjection; if (ndbElecConnInjection == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnInjection", obj.GetType())));
			//Serialize fields of DbInjection
			IDbTextFormatter parentFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
			// Sections are written in this order: Parent, AlarmType, AlarmBurstType,
			// ManualErrorType, AutomatedErrorType, ErrorBurstType, FrequencyOffset,
			// FrequencyOffsetStatus. Renaming any of them here without the matching Deserialize
			// lookup drops that field on reading.
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			var dbElecAlarmTypeTx = m_primitiveFormatterFactory.CreateEnumTextFormatter<ElectricalAlarmTypeTx>();
			IDbTextFormatter dbElecAlarmTypeTxTextFormatter = new DbDataValidListTextFormatter<ElectricalAlarmTypeTx>(m_primitiveFormatterFactory, dbElecAlarmTypeTx);
			// Both alarm sections record the same version, because they share one formatter
			// instance.
			writer.AddSerializerHeader("AlarmType", dbElecAlarmTypeTxTextFormatter.Version);
			dbElecAlarmTypeTxTextFormatter.Serialize(ndbElecConnInjection.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("AlarmBurstType", dbElecAlarmTypeTxTextFormatter.Version);
			dbElecAlarmTypeTxTextFormatter.Serialize(ndbElecConnInjection.AlarmBurstType, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			var dbElecErrorTypeTx = m_primitiveFormatterFactory.CreateEnumTextFormatter<ElectricalErrorTypeTx>();
			IDbTextFormatter dbElecErrorTypeTxTextFormatter = new DbDataValidListTextFormatter<ElectricalErrorTypeTx>(m_primitiveFormatterFactory, dbElecErrorTypeTx);
			// The three error sections likewise record the one shared error formatter's version.
			writer.AddSerializerHeader("ManualErrorType", dbElecErrorTypeTxTextFormatter.Version);
			dbElecErrorTypeTxTextFormatter.Serialize(ndbElecConnInjection.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("AutomatedErrorType", dbElecErrorTypeTxTextFormatter.Version);
			dbElecErrorTypeTxTextFormatter.Serialize(ndbElecConnInjection.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("ErrorBurstType", dbElecErrorTypeTxTextFormatter.Version);
			dbElecErrorTypeTxTextFormatter.Serialize(ndbElecConnInjection.ErrorBurstType, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IDbTextFormatter dbOptionalFreqOffsetTextFormatter = new FrequencyOffsetContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter dbOptionalFreqOffsetTextFormatterValidRange = new DbDataContainerValidRangeTextFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, dbOptionalFreqOffsetTextFormatter);
			// The version written is the range wrapper's, not the inner container formatter's,
			// because the wrapper is what Deserialize uses to read the section back.
			writer.AddSerializerHeader("FrequencyOffset", dbOptionalFreqOffsetTextFormatterValidRange.Version);
			dbOptionalFreqOffsetTextFormatterValidRange.Serialize(ndbElecConnInjection.FrequencyOffset, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			var dbBoolenaTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter dbDboolenaTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, dbBoolenaTextFormatter);
			// Closes the last section; the object's own content ends with this footer.
			writer.AddSerializerHeader("FrequencyOffsetStatus", dbDboolenaTextFormatter.Version);
			dbDboolenaTextFormatter.Serialize(ndbElecConnInjection.FrequencyOffsetStatus, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}

		/// <summary>
		/// Constant version for this formatter, available for a caller to place in an enclosing
		/// section header.
		/// </summary>
		public uint Version
		{
			get { return 1; }
		}
	}

	//DbElecConnSignalAutoDetectStatisticRx : DbSignalAutoDetectStatisticRx
	//	+ AutoDetectedLineCoding (Enum)

	//Conversion from Type 'DbElecConnSignalAutoDetectStatisticRx' to Formatter 'DbElecConnSignalAutoDetectStatisticRxBinaryFormatter'
	public class DbElecConnSignalAutoDetectStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbElecConnSignalAutoDetectStatisticRx>
	{
		/// <summary>
		/// Identifier received at construction and only handed on to the base formatter; this
		/// class's own field never uses it.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		/// <summary>
		/// Both arguments are null-checked, so a formatter without an object ID or a factory cannot
		/// be built.
		/// </summary>
		public DbElecConnSignalAutoDetectStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		/// <summary>
		/// Creation entry points return an empty DbElecConnSignalAutoDetectStatisticRx;
		/// CreateObject reads nothing from the binary reader.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbElecConnSignalAutoDetectStatisticRx();
		}

		DbElecConnSignalAutoDetectStatisticRx IDbObjectFormatter<DbElecConnSignalAutoDetectStatisticRx>.CreateDbObject()
		{
			return new DbElecConnSignalAutoDetectStatisticRx();
		}

		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbElecConnSignalAutoDetectStatisticRx();
		}

		/// <summary>
		/// Binary data has no section names, so reading is purely positional: the base statistic
		/// fields first, then the line coding. Any change to this order must be made in Serialize
		/// too.
		/// </summary>
		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter)
		{
			var ndbElecConnSignalAutoDetectStatisticRx = obj as DbElecConnSignalAutoDetectStatisticRx; if (ndbElecConnSignalAutoDetectStatisticRx == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnSignalAutoDetectStatisticRx", obj.GetType())));
			// A fresh base formatter is given the same factory and object ID, so inherited fields
			// are decoded with the same settings as on writing.
			IDbBinaryFormatter baseFormatter = new DbSignalAutoDetectStatisticRxBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			// Line coding uses the factory's byte enum formatter wrapped in DbDataBinaryFormatter.
			// Reading must use the same pair as writing, or the stream position goes wrong for
			// whatever follows.
			var dbElecLineCoding = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ElectricalLineCoding>();
			IDbBinaryFormatter dbElecLineCodingBinaryFormatter = new DbDataBinaryFormatter<ElectricalLineCoding>(m_primitiveFormatterFactory, dbElecLineCoding);
			// Fills the object already held in AutoDetectedLineCoding; the property is not
			// reassigned.
			dbElecLineCodingBinaryFormatter.Deserialize(ndbElecConnSignalAutoDetectStatisticRx.AutoDetectedLineCoding, reader, serializationConfiguration, polymorphicFormatter);
		}

		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter)
		{
			// Rejects objects of the wrong type before anything is written to the binary writer.
			var ndbElecConnSignalAutoDetectStatisticRx = obj as DbElecConnSignalAutoDetectStatisticRx; if (ndbElecConnSignalAutoDetectStatisticRx == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnSignalAutoDetectStatisticRx", obj.GetType())));
			IDbBinaryFormatter baseFormatter = new DbSignalAutoDetectStatisticRxBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// The base formatter writes its fields with no header or footer around them, so the
			// line coding that follows sits directly after them in the stream.
			baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			var dbElecLineCoding = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ElectricalLineCoding>();
			IDbBinaryFormatter dbElecLineCodingBinaryFormatter = new DbDataBinaryFormatter<ElectricalLineCoding>(m_primitiveFormatterFactory, dbElecLineCoding);
			// The last value written, matching the last value Deserialize reads.
			dbElecLineCodingBinaryFormatter.Serialize(ndbElecConnSignalAutoDetectStatisticRx.AutoDetectedLineCoding, writer, serializationConfiguration, polymorphicFormatter);
		}
	}
}
