/*
 * Converts a DbE4StatisticRx to and from the attribute-based text form. Serialize wraps each part
 * in a named section whose header records the nested formatter's Version. The parts are the
 * inherited statistic fields through DbBaseStatisticTextFormatter, the Alarms and Errors
 * dictionaries, and SpareBitG751 with its mask. Deserialize asks the AttributeReader for each
 * section by the same name and calls the nested formatter only when the section is found, so a
 * missing section leaves that member as the new object had it. The section names in the two
 * methods must stay identical; the primitive formatter factory is the only state stored.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect;
using Ralsanex.Protocol.CapabilitiesManagerTypes;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	public class DbE4StatisticRxTextFormatter : IDbObjectTextFormatter<DbE4StatisticRx>
	{
		/// <summary>
		/// Unlike the binary formatter, no object ID is kept; DbBaseStatisticTextFormatter is built
		/// from this factory alone.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		#region IDbObjectTextFormatter Members
		public DbE4StatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		/// <summary>
		/// Reported as 1. Serialize below shows how a nested formatter's Version is written into
		/// the header of its section.
		/// </summary>
		public uint Version { get { return (1); } }

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbE4StatisticRx();
		}

		DbE4StatisticRx IDbObjectFormatter<DbE4StatisticRx>.CreateDbObject()
		{
			return new DbE4StatisticRx();
		}

		/// <summary>
		/// Both the reader and serializerInfo are ignored. The object starts empty, and Deserialize
		/// fills its Alarms, Errors and spare-bit members in place rather than replacing them.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbE4StatisticRx();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader,
			AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Guard
			var dbObj = (obj as DbE4StatisticRx);
			if (dbObj == null)
				Guard.Throw(new InvalidCastException(string.Format(
					"Could not cast {0} into DbE4StatisticRx", obj.GetType())));

			// Reused for every section: each FindSerializer call overwrites it, and only the value
			// from the most recent successful lookup is passed to a nested formatter.
			AttributeReader.SerializerInfo info;

			// Parent
			IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
			// The lookup runs within the serializerInfo given for this object. If no "Parent"
			// section is found, the inherited statistic fields are not read at all.
			if (reader.FindSerializer("Parent", serializerInfo, out info))
			{
				parentFormatter.Deserialize(obj, reader, info, serializationConfiguration, polymorphicFormatter);
			}

			// Alarms
			IDbTextFormatter alarmContainerFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter dbAlarmFormatter = new DbDataContainerTextFormatter<AlarmContainer>(
				m_primitiveFormatterFactory, alarmContainerFormatter);
			IPrimitiveTextFormatter<E4AlarmType> alarmFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E4AlarmType>();
			IDbTextFormatter alarmsFormatter = new DictionaryContainerTextFormatter<E4AlarmType, DbData<AlarmContainer>>(
				 m_primitiveFormatterFactory, alarmFormatter, dbAlarmFormatter);
			// The name must match the "Alarms" header written in Serialize; any other spelling
			// would leave the alarm dictionary unread without an error from this method.
			if (reader.FindSerializer("Alarms", serializerInfo, out info))
			{
				alarmsFormatter.Deserialize(dbObj.Alarms, reader, info, serializationConfiguration, polymorphicFormatter);
			}

			// Errors
			IDbTextFormatter errorContainerFormatter = new ErrorContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter dbErrorFormatter = new DbDataContainerTextFormatter<ErrorContainer>(
				m_primitiveFormatterFactory, errorContainerFormatter);
			IPrimitiveTextFormatter<E4ErrorType> errorFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E4ErrorType>();
			IDbTextFormatter errorsFormatter = new DictionaryContainerTextFormatter<
				E4ErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, errorFormatter, dbErrorFormatter);
			// If the "Errors" section is absent, the error dictionary is left as the new object
			// had it.
			if (reader.FindSerializer("Errors", serializerInfo, out info))
			{
				errorsFormatter.Deserialize(dbObj.Errors, reader, info, serializationConfiguration, polymorphicFormatter);
			}

			// SpareBitG751
			IPrimitiveTextFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
			// A single valid-range byte formatter reads both the value and the mask, since
			// Serialize writes both with it.
			IDbTextFormatter spareBitG751Formatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory,
				byteFormatter);
			if (reader.FindSerializer("SpareBitG751", serializerInfo, out info))
			{
				spareBitG751Formatter.Deserialize(dbObj.SpareBitG751, reader, info, serializationConfiguration, polymorphicFormatter);
			}
			// The mask has its own section and lookup, so it is read whenever "SpareBitG751Mask"
			// is present, whether or not "SpareBitG751" was found.
			if (reader.FindSerializer("SpareBitG751Mask", serializerInfo, out info))
			{
				spareBitG751Formatter.Deserialize(dbObj.SpareBitG751Mask, reader, info, serializationConfiguration, polymorphicFormatter);
			}
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer,
			IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Guard
			var dbObj = (obj as DbE4StatisticRx);
			if (dbObj == null)
				Guard.Throw(new InvalidCastException(string.Format(
					"Could not cast {0} into DbE4StatisticRx", obj.GetType())));

			// Parent
			IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
			// Each section runs header, body, footer. The footer closes the section the header
			// opened, and the name written here is the one Deserialize searches for.
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// Alarms
			IDbTextFormatter alarmContainerFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter dbAlarmFormatter = new DbDataContainerTextFormatter<AlarmContainer>(
				m_primitiveFormatterFactory, alarmContainerFormatter);
			IPrimitiveTextFormatter<E4AlarmType> alarmFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E4AlarmType>();
			IDbTextFormatter alarmsFormatter = new DictionaryContainerTextFormatter<E4AlarmType, DbData<AlarmContainer>>(
				 m_primitiveFormatterFactory, alarmFormatter, dbAlarmFormatter);
			// The header stores the Version of the dictionary formatter, not that of this class.
			writer.AddSerializerHeader("Alarms", alarmsFormatter.Version);
			alarmsFormatter.Serialize(dbObj.Alarms, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// Errors
			IDbTextFormatter errorContainerFormatter = new ErrorContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter dbErrorFormatter = new DbDataContainerTextFormatter<ErrorContainer>(
				m_primitiveFormatterFactory, errorContainerFormatter);
			IPrimitiveTextFormatter<E4ErrorType> errorFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E4ErrorType>();
			IDbTextFormatter errorsFormatter = new DictionaryContainerTextFormatter<
				E4ErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, errorFormatter, dbErrorFormatter);
			// Uses the same header, body and footer pattern; the "Errors" name must stay in step
			// with the lookup in Deserialize.
			writer.AddSerializerHeader("Errors", errorsFormatter.Version);
			errorsFormatter.Serialize(dbObj.Errors, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// SpareBitG751
			IPrimitiveTextFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
			IDbTextFormatter spareBitG751Formatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory,
				byteFormatter);
			// The value and its mask get separate sections, even though one formatter writes both,
			// so that each can be found by its own name when reading.
			writer.AddSerializerHeader("SpareBitG751", spareBitG751Formatter.Version);
			spareBitG751Formatter.Serialize(dbObj.SpareBitG751, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("SpareBitG751Mask", spareBitG751Formatter.Version);
			spareBitG751Formatter.Serialize(dbObj.SpareBitG751Mask, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}
		#endregion
	}
}
