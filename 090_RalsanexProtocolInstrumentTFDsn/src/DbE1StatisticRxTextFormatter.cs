/*
 * Converts a DbE1StatisticRx to and from a text form made of named sections, using AttributeWriter
 * and AttributeReader. Serialize writes the sections in a fixed sequence: Parent for the base
 * statistic fields, then Alarms and Errors as enum-keyed dictionaries, then sixteen byte values
 * from SpareBitSi0 to SpareBitTs16Mask. Each section is opened with a header that carries the
 * sub-formatter's version and is closed with a footer. Deserialize looks each section up by the
 * same name and fills the matching member of an object that already exists, skipping any section
 * it cannot find. Every sub-formatter is rebuilt inside each call from the single factory given to
 * the constructor, which is the only state an instance keeps.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	/// <summary>
	/// The interface members are implemented explicitly, so creation, Serialize and Deserialize are
	/// reachable only through the interface types; Version is the one public member besides the
	/// constructor.
	/// </summary>
	public class DbE1StatisticRxTextFormatter :
		IDbObjectTextFormatter<DbE1StatisticRx>
	{
		#region Construction

		/// <summary>
		/// Supplies every primitive and enum formatter used below, and is also passed into each
		/// composite formatter so that nested values are formatted through the same factory.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public DbE1StatisticRxTextFormatter
		(
			IPrimitiveTextFormatterFactory primitiveFormatterFactory
		)
		{
			// Checked once here because every later Serialize or Deserialize call dereferences
			// this field when it builds its formatters.
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#endregion // Construction

		#region IDbObjectTextFormatter implementation

		/// <summary>
		/// Both CreateDbObject overloads return a new DbE1StatisticRx with nothing read into it.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbE1StatisticRx();
		}

		DbE1StatisticRx IDbObjectFormatter<DbE1StatisticRx>.CreateDbObject()
		{
			return new DbE1StatisticRx();
		}

		/// <summary>
		/// The reader and serializerInfo are not consulted; the returned object gets its content
		/// only from a following Deserialize call on that instance.
		/// </summary>
		object IDbTextFormatter.CreateObject
		(
			AttributeReader reader,
			AttributeReader.SerializerInfo serializerInfo
		)
		{
			return new DbE1StatisticRx();
		}

		/// <summary>
		/// Reads into an existing object rather than creating one: obj must be a DbE1StatisticRx,
		/// and its Alarms, Errors and spare-bit members are handed to sub-formatters as targets to
		/// fill, never reassigned here.
		/// </summary>
		void IDbTextFormatter.Deserialize
		(
			object obj,
			AttributeReader reader,
			AttributeReader.SerializerInfo serializerInfo,
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter
		)
		{
			// get typed reference to object
			DbE1StatisticRx dbObject = obj as DbE1StatisticRx;
			// A mismatched type is reported through Guard.Throw with an InvalidCastException that
			// names the runtime type of obj.
			if (dbObject == null)
			{
				Guard.Throw(
					new InvalidCastException(
						String.Format("Could not cast {0} into DbE1StatisticRx", obj.GetType())));
			}

			// Deserialize Statistic
			IDbTextFormatter statisticFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
			// sub is reused as the out target of every lookup, but it is read only inside a branch
			// whose FindSerializer returned true, so a value left over from an earlier section is
			// never used.
			AttributeReader.SerializerInfo sub;
			// The Parent section is given the whole object rather than a member, so the base
			// statistic formatter writes the base fields straight into dbObject; if Parent is
			// absent, those fields keep their constructed values.
			if (reader.FindSerializer("Parent", serializerInfo, out sub))
			{
				statisticFormatter.Deserialize(obj, reader, sub, serializationConfiguration, polymorphicFormatter);
			}

			// Deserialize Alarms
			IDbTextFormatter alarmContainerFormatter =
				new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
			// Alarm values are parsed in two layers: DbDataContainerTextFormatter wraps
			// AlarmContainerTextFormatter to produce each DbData<AlarmContainer>, while the enum
			// formatter below parses each E1AlarmType key.
			IDbTextFormatter alarmDataFormatter =
				new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory,
				                                                 alarmContainerFormatter);
			IPrimitiveTextFormatter<E1AlarmType> alarmTypeKeyFormatter =
				m_primitiveFormatterFactory.CreateEnumTextFormatter<E1AlarmType>();
			// The dictionary formatter combines the key and value formatters and fills
			// dbObject.Alarms in place; Serialize builds the same chain, and both sides must stay
			// identical so they agree on the element format.
			IDbTextFormatter alarmsFormatter =
				new DictionaryContainerTextFormatter<E1AlarmType, DbData<AlarmContainer>>(
					m_primitiveFormatterFactory, alarmTypeKeyFormatter, alarmDataFormatter);
			if (reader.FindSerializer("Alarms", serializerInfo, out sub))
			{
				alarmsFormatter.Deserialize(
					dbObject.Alarms, reader, sub, serializationConfiguration, polymorphicFormatter);
			}

			// Deserialize Errors
			IDbTextFormatter errorContainerFormatter =
				new ErrorContainerTextFormatter(m_primitiveFormatterFactory);
			// Errors use the same layering as Alarms, with E1ErrorType keys and
			// DbData<ErrorContainer> values that fill dbObject.Errors.
			IDbTextFormatter errorDataFormatter =
				new DbDataContainerTextFormatter<ErrorContainer>(m_primitiveFormatterFactory,
				                                                 errorContainerFormatter);
			IPrimitiveTextFormatter<E1ErrorType> errorTypeKeyFormatter =
				m_primitiveFormatterFactory.CreateEnumTextFormatter<E1ErrorType>();
			IDbTextFormatter errorsFormatter =
				new DictionaryContainerTextFormatter<E1ErrorType, DbData<ErrorContainer>>(
					m_primitiveFormatterFactory, errorTypeKeyFormatter, errorDataFormatter);
			if (reader.FindSerializer("Errors", serializerInfo, out sub))
			{
				errorsFormatter.Deserialize(
					dbObject.Errors, reader, sub, 
					serializationConfiguration, polymorphicFormatter);
			}


			// prepare primitive formatters
			IPrimitiveTextFormatter<byte> byteValueFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
			// One DbDataValidRangeTextFormatter<byte>, wrapping the factory's byte formatter, is
			// reused for all sixteen spare-bit sections, values and masks alike.
			IDbTextFormatter dataByteValueFormatter =
				new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, byteValueFormatter);

			// Deserialize SpareBitSi0
			if (reader.FindSerializer("SpareBitSi0", serializerInfo, out sub))
			{
				// Each spare-bit value and its Mask partner are independent sections: text that
				// contains SpareBitSi0 but no SpareBitSi0Mask loads the value and leaves the mask
				// untouched.
				dataByteValueFormatter.Deserialize(
					dbObject.SpareBitSi0, reader, sub, serializationConfiguration, polymorphicFormatter);
			}
			// Deserialize SpareBitSi0Mask
			if (reader.FindSerializer("SpareBitSi0Mask", serializerInfo, out sub))
			{
				dataByteValueFormatter.Deserialize(
					dbObject.SpareBitSi0Mask, reader, sub, serializationConfiguration, polymorphicFormatter);
			}
			// Deserialize SpareBitSi1
			if (reader.FindSerializer("SpareBitSi1", serializerInfo, out sub))
			{
				dataByteValueFormatter.Deserialize(
					dbObject.SpareBitSi1, reader, sub, serializationConfiguration, polymorphicFormatter);
			}
			// Deserialize SpareBitSi1Mask
			if (reader.FindSerializer("SpareBitSi1Mask", serializerInfo, out sub))
			{
				dataByteValueFormatter.Deserialize(
					dbObject.SpareBitSi1Mask, reader, sub, serializationConfiguration, polymorphicFormatter);
			}
			// Deserialize SpareBitSa4
			if (reader.FindSerializer("SpareBitSa4", serializerInfo, out sub))
			{
				dataByteValueFormatter.Deserialize(
					dbObject.SpareBitSa4, reader, sub, serializationConfiguration, polymorphicFormatter);
			}
			// Deserialize SpareBitSa4Mask
			if (reader.FindSerializer("SpareBitSa4Mask", serializerInfo, out sub))
			{
				dataByteValueFormatter.Deserialize(
					dbObject.SpareBitSa4Mask, reader, sub, serializationConfiguration, polymorphicFormatter);
			}
			// Deserialize SpareBitSa5
			if (reader.FindSerializer("SpareBitSa5", serializerInfo, out sub))
			{
				dataByteValueFormatter.Deserialize(
					dbObject.SpareBitSa5, reader, sub, serializationConfiguration, polymorphicFormatter);
			}
			// Deserialize SpareBitSa5Mask
			if (reader.FindSerializer("SpareBitSa5Mask", serializerInfo, out sub))
			{
				dataByteValueFormatter.Deserialize(
					dbObject.SpareBitSa5Mask, reader, sub, serializationConfiguration, polymorphicFormatter);
			}
			// Deserialize SpareBitSa6
			if (reader.FindSerializer("SpareBitSa6", serializerInfo, out sub))
			{
				dataByteValueFormatter.Deserialize(
					dbObject.SpareBitSa6, reader, sub, serializationConfiguration, polymorphicFormatter);
			}
			// Deserialize SpareBitSa6Mask
			if (reader.FindSerializer("SpareBitSa6Mask", serializerInfo, out sub))
			{
				dataByteValueFormatter.Deserialize(
					dbObject.SpareBitSa6Mask, reader, sub, serializationConfiguration, polymorphicFormatter);
			}
			// Deserialize SpareBitSa7
			if (reader.FindSerializer("SpareBitSa7", serializerInfo, out sub))
			{
				dataByteValueFormatter.Deserialize(
					dbObject.SpareBitSa7, reader, sub, serializationConfiguration, polymorphicFormatter);
			}
			// Deserialize SpareBitSa7Mask
			if (reader.FindSerializer("SpareBitSa7Mask", serializerInfo, out sub))
			{
				dataByteValueFormatter.Deserialize(
					dbObject.SpareBitSa7Mask, reader, sub, serializationConfiguration, polymorphicFormatter);
			}
			// Deserialize SpareBitSa8
			if (reader.FindSerializer("SpareBitSa8", serializerInfo, out sub))
			{
				dataByteValueFormatter.Deserialize(
					dbObject.SpareBitSa8, reader, sub, serializationConfiguration, polymorphicFormatter);
			}
			// Deserialize SpareBitSa8Mask
			if (reader.FindSerializer("SpareBitSa8Mask", serializerInfo, out sub))
			{
				dataByteValueFormatter.Deserialize(
					dbObject.SpareBitSa8Mask, reader, sub, serializationConfiguration, polymorphicFormatter);
			}
			// Deserialize SpareBitTs16
			if (reader.FindSerializer("SpareBitTs16", serializerInfo, out sub))
			{
				dataByteValueFormatter.Deserialize(
					dbObject.SpareBitTs16, reader, sub, serializationConfiguration, polymorphicFormatter);
			}
			// Deserialize SpareBitTs16Mask
			if (reader.FindSerializer("SpareBitTs16Mask", serializerInfo, out sub))
			{
				// This is the last lookup; a section in the text whose name is not requested above
				// is not read by this method.
				dataByteValueFormatter.Deserialize(
					dbObject.SpareBitTs16Mask, reader, sub, serializationConfiguration, polymorphicFormatter);
			}

		}

		/// <summary>
		/// Writes the sections in this order: Parent, Alarms, Errors, then the sixteen spare-bit
		/// bytes in value/mask pairs. These names are the keys Deserialize searches for, so
		/// renaming a section on one side only leaves that member unread on load.
		/// </summary>
		void IDbTextFormatter.Serialize
		(
			object obj,
			AttributeWriter writer,
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter
		)
		{
			// get typed reference to object
			DbE1StatisticRx dbObject = obj as DbE1StatisticRx;
			if (dbObject == null)
			{
				Guard.Throw(
					new InvalidCastException(
						String.Format("Could not cast {0} into DbE1StatisticRx", obj.GetType())));
			}

			// Serialize Statistic
			IDbTextFormatter statisticFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
			// Each section is bracketed by AddSerializerHeader and AddSerializerFooter around
			// exactly one Serialize call; the header records the section name and the Version of
			// the formatter that writes the body.
			writer.AddSerializerHeader("Parent", statisticFormatter.Version);
			// As in Deserialize, the base statistic formatter receives obj itself, so the Parent
			// section holds the base fields of this same object rather than a separate child.
			statisticFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// Serialize Alarms
			IDbTextFormatter alarmContainerFormatter =
				new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter alarmDataFormatter =
				new DbDataContainerTextFormatter<AlarmContainer>(
					m_primitiveFormatterFactory, alarmContainerFormatter);
			IPrimitiveTextFormatter<E1AlarmType> alarmTypeKeyFormatter =
				m_primitiveFormatterFactory.CreateEnumTextFormatter<E1AlarmType>();
			IDbTextFormatter alarmsFormatter =
				new DictionaryContainerTextFormatter<E1AlarmType, DbData<AlarmContainer>>(
					m_primitiveFormatterFactory, alarmTypeKeyFormatter, alarmDataFormatter);
			// The header uses the Version of the dictionary formatter built just above, not the
			// Version of this class.
			writer.AddSerializerHeader("Alarms", alarmsFormatter.Version);
			alarmsFormatter.Serialize(
				dbObject.Alarms, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// Serialize Errors
			IDbTextFormatter errorContainerFormatter =
				new ErrorContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter errorDataFormatter =
				new DbDataContainerTextFormatter<ErrorContainer>(
					m_primitiveFormatterFactory, errorContainerFormatter);
			IPrimitiveTextFormatter<E1ErrorType> errorTypeKeyFormatter =
				m_primitiveFormatterFactory.CreateEnumTextFormatter<E1ErrorType>();
			IDbTextFormatter errorsFormatter =
				new DictionaryContainerTextFormatter<E1ErrorType, DbData<ErrorContainer>>(
					m_primitiveFormatterFactory, errorTypeKeyFormatter, errorDataFormatter);
			// Errors mirror Alarms here, with E1ErrorType keys and ErrorContainer values.
			writer.AddSerializerHeader("Errors", errorsFormatter.Version);
			errorsFormatter.Serialize(
				dbObject.Errors, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();


			// prepare primitive formatters
			IPrimitiveTextFormatter<byte> byteValueFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
			// Built exactly as in Deserialize; its Version is written into each of the sixteen
			// headers below.
			IDbTextFormatter dataByteValueFormatter =
				new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, byteValueFormatter);

			// Serialize SpareBitSi0
			writer.AddSerializerHeader("SpareBitSi0", dataByteValueFormatter.Version);
			// Every spare-bit member is always written, whatever it holds; how an invalid value
			// appears in the text is decided by DbDataValidRangeTextFormatter.
			dataByteValueFormatter.Serialize(
				dbObject.SpareBitSi0, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Serialize SpareBitSi0Mask
			writer.AddSerializerHeader("SpareBitSi0Mask", dataByteValueFormatter.Version);
			dataByteValueFormatter.Serialize(
				dbObject.SpareBitSi0Mask, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Serialize SpareBitSi1
			writer.AddSerializerHeader("SpareBitSi1", dataByteValueFormatter.Version);
			dataByteValueFormatter.Serialize(
				dbObject.SpareBitSi1, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Serialize SpareBitSi1Mask
			writer.AddSerializerHeader("SpareBitSi1Mask", dataByteValueFormatter.Version);
			dataByteValueFormatter.Serialize(
				dbObject.SpareBitSi1Mask, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Serialize SpareBitSa4
			writer.AddSerializerHeader("SpareBitSa4", dataByteValueFormatter.Version);
			dataByteValueFormatter.Serialize(
				dbObject.SpareBitSa4, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Serialize SpareBitSa4Mask
			writer.AddSerializerHeader("SpareBitSa4Mask", dataByteValueFormatter.Version);
			dataByteValueFormatter.Serialize(
				dbObject.SpareBitSa4Mask, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Serialize SpareBitSa5
			writer.AddSerializerHeader("SpareBitSa5", dataByteValueFormatter.Version);
			dataByteValueFormatter.Serialize(
				dbObject.SpareBitSa5, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Serialize SpareBitSa5Mask
			writer.AddSerializerHeader("SpareBitSa5Mask", dataByteValueFormatter.Version);
			dataByteValueFormatter.Serialize(
				dbObject.SpareBitSa5Mask, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Serialize SpareBitSa6
			writer.AddSerializerHeader("SpareBitSa6", dataByteValueFormatter.Version);
			dataByteValueFormatter.Serialize(
				dbObject.SpareBitSa6, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Serialize SpareBitSa6Mask
			writer.AddSerializerHeader("SpareBitSa6Mask", dataByteValueFormatter.Version);
			dataByteValueFormatter.Serialize(
				dbObject.SpareBitSa6Mask, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Serialize SpareBitSa7
			writer.AddSerializerHeader("SpareBitSa7", dataByteValueFormatter.Version);
			dataByteValueFormatter.Serialize(
				dbObject.SpareBitSa7, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Serialize SpareBitSa7Mask
			writer.AddSerializerHeader("SpareBitSa7Mask", dataByteValueFormatter.Version);
			dataByteValueFormatter.Serialize(
				dbObject.SpareBitSa7Mask, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Serialize SpareBitSa8
			writer.AddSerializerHeader("SpareBitSa8", dataByteValueFormatter.Version);
			dataByteValueFormatter.Serialize(
				dbObject.SpareBitSa8, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Serialize SpareBitSa8Mask
			writer.AddSerializerHeader("SpareBitSa8Mask", dataByteValueFormatter.Version);
			dataByteValueFormatter.Serialize(
				dbObject.SpareBitSa8Mask, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Serialize SpareBitTs16
			writer.AddSerializerHeader("SpareBitTs16", dataByteValueFormatter.Version);
			dataByteValueFormatter.Serialize(
				dbObject.SpareBitTs16, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Serialize SpareBitTs16Mask
			writer.AddSerializerHeader("SpareBitTs16Mask", dataByteValueFormatter.Version);
			dataByteValueFormatter.Serialize(
				dbObject.SpareBitTs16Mask, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}

		/// <summary>
		/// A constant 1, independent of the sub-formatter versions that are written into the
		/// section headers.
		/// </summary>
		public uint Version
		{
			get { return 1; }
		}

		#endregion // IDbObjectTextFormatter implementation
	}
}
