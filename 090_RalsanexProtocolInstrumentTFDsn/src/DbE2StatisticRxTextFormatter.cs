/*
 * Converts a DbE2StatisticRx to and from a named, attribute-based text form, and creates empty
 * instances for a reader to fill. Serialize wraps each part in a header that carries a section
 * name and the nested formatter's Version, then closes it with a footer. The sections are Parent
 * for the base statistic fields, then Alarms, Errors, SpareBitG742 and SpareBitG742Mask.
 * Deserialize looks each section up by name with FindSerializer and hands the found sub-serializer
 * info to the matching nested formatter. Sections are therefore matched by name rather than by
 * position, any missing section is skipped, and the names must stay identical on both sides.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using System;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	/// <summary>
	/// A text formatter for a <see cref="DbE2StatisticRx"/>.
	/// </summary>
	public class DbE2StatisticRxTextFormatter : IDbObjectTextFormatter<DbE2StatisticRx>
	{
		/// <summary>
		/// Used to build the enum, byte and container text formatters anew on each call; unlike the
		/// binary formatter, no object ID is kept.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;


		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="primitiveFormatterFactory">The factory used to create primitive formatters.</param>
		public DbE2StatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			// Rejects a null factory at construction, so the later calls use it without further
			// checks.
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		#region Version
		/// <summary>
		/// Get the formatter version.
		/// </summary>
		public uint Version
		{
			get
			{
				// Constant version number of this formatter; it does not change with the versions
				// reported by the nested formatters it uses.
				return 1;
			}
		}
		#endregion
		#region Implementation of IDbObjectFormatter
		/// <summary>
		/// Create an instance of a database object.
		/// </summary>
		/// <returns>The database object.</returns>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbE2StatisticRx();
		}
		/// <summary>
		/// Create an instance of a database object.
		/// </summary>
		/// <returns>The database object.</returns>
		DbE2StatisticRx IDbObjectFormatter<DbE2StatisticRx>.CreateDbObject()
		{
			return new DbE2StatisticRx();
		}
		#endregion
		#region Implementation of IDbTextFormatter
		/// <summary>
		/// Create an instance of an object that this formatter formats.
		/// </summary>
		/// <param name="reader">The reader being used.</param>
		/// <param name="serializerInfo">Information about the serializer that was used to create this serializer.</param>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			// Neither the reader nor the serializer info is read; the result is always a new,
			// unfilled DbE2StatisticRx.
			return new DbE2StatisticRx();
		}
		/// <summary>
		/// Deserialize.
		/// </summary>
		/// <param name="obj">The object to deserialize.</param>
		/// <param name="reader">The reader being used.</param>
		/// <param name="serializerInfo">Information about the serializer that was used to create this serializer.</param>
		/// <param name="serializationConfiguration">The configuration to use for serialization.</param>
		/// <param name="polymorphicFormatter">The polymorphic formatter, if one is available.</param>
		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Shared by every section lookup below; each successful FindSerializer overwrites it
			// with the info for that one section.
			AttributeReader.SerializerInfo subSerializerInfo;

			DbE2StatisticRx dbObject = obj as DbE2StatisticRx;
			if (dbObject == null)
			{
				// Any object of another type is reported through Guard.Throw as an
				// InvalidCastException naming its runtime type.
				Guard.Throw(new System.InvalidCastException(String.Format("Could not cast {0} into DbE2StatisticRx", obj.GetType())));
			}
			IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
			// Sections are searched under serializerInfo, the info for this object. If Parent is
			// absent, the base statistic fields keep whatever values the object already had.
			if (reader.FindSerializer("Parent", serializerInfo, out subSerializerInfo))
			{
				parentFormatter.Deserialize(obj, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			IDbTextFormatter alarmValueFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter alarmDataFormatter = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmValueFormatter);
			IPrimitiveTextFormatter<E2AlarmType> alarmFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E2AlarmType>();
			// Alarm keys go through an enum text formatter instead of the UInt32 coding used in
			// the binary form.
			IDbTextFormatter alarmsFormatter = new DictionaryContainerTextFormatter<E2AlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmFormatter, alarmDataFormatter);
			if (reader.FindSerializer("Alarms", serializerInfo, out subSerializerInfo))
			{
				// Fills the existing Alarms container in place; the property is not reassigned, so
				// entries already present are handled by the dictionary formatter.
				alarmsFormatter.Deserialize(dbObject.Alarms, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			IDbTextFormatter errorValueFormatter = new ErrorContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter errorDataFormatter = new DbDataContainerTextFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorValueFormatter);
			IPrimitiveTextFormatter<E2ErrorType> errorFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E2ErrorType>();
			IDbTextFormatter errorsFormatter = new DictionaryContainerTextFormatter<E2ErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, errorFormatter, errorDataFormatter);
			if (reader.FindSerializer("Errors", serializerInfo, out subSerializerInfo))
			{
				errorsFormatter.Deserialize(dbObject.Errors, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveTextFormatter<byte> spareBitG742Formatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
			// One valid-range formatter serves both SpareBitG742 and SpareBitG742Mask, each found
			// under its own section name.
			IDbTextFormatter spareBitG742DataFormatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, spareBitG742Formatter);
			if (reader.FindSerializer("SpareBitG742", serializerInfo, out subSerializerInfo))
			{
				spareBitG742DataFormatter.Deserialize(dbObject.SpareBitG742, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			// Looked up independently of SpareBitG742, so text holding only one of the two still
			// loads that one and leaves the other as it was.
			if (reader.FindSerializer("SpareBitG742Mask", serializerInfo, out subSerializerInfo))
			{
				spareBitG742DataFormatter.Deserialize(dbObject.SpareBitG742Mask, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}
		}
		/// <summary>
		/// Serialize.
		/// </summary>
		/// <param name="obj">The object to serialize.</param>
		/// <param name="writer">The writer to use.</param>
		/// <param name="serializationConfiguration">The configuration to use for serialization.</param>
		/// <param name="polymorphicFormatter">The polymorphic formatter, if one is available.</param>
		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbE2StatisticRx dbObject = obj as DbE2StatisticRx;
			if (dbObject == null)
			{
				Guard.Throw(new System.InvalidCastException(String.Format("Could not cast {0} into DbE2StatisticRx", obj.GetType())));
			}

			// The parent part is written inside its own Parent section, which is the name
			// Deserialize searches for.
			IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
			// Passes the nested formatter's Version along with the section name, so each section
			// records the layout version of the formatter that wrote it.
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			// Closes the Parent section; every AddSerializerHeader call in this method is paired
			// with one footer before the next header starts.
			writer.AddSerializerFooter();

			IDbTextFormatter alarmValueFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter alarmDataFormatter = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmValueFormatter);
			IPrimitiveTextFormatter<E2AlarmType> alarmFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E2AlarmType>();
			IDbTextFormatter alarmsFormatter = new DictionaryContainerTextFormatter<E2AlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmFormatter, alarmDataFormatter);
			// Alarms are written through the same chain of nested formatters that Deserialize
			// builds for reading them.
			writer.AddSerializerHeader("Alarms", alarmsFormatter.Version);
			alarmsFormatter.Serialize(dbObject.Alarms, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IDbTextFormatter errorValueFormatter = new ErrorContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter errorDataFormatter = new DbDataContainerTextFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorValueFormatter);
			IPrimitiveTextFormatter<E2ErrorType> errorFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E2ErrorType>();
			IDbTextFormatter errorsFormatter = new DictionaryContainerTextFormatter<E2ErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, errorFormatter, errorDataFormatter);
			writer.AddSerializerHeader("Errors", errorsFormatter.Version);
			errorsFormatter.Serialize(dbObject.Errors, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<byte> spareBitG742Formatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
			IDbTextFormatter spareBitG742DataFormatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, spareBitG742Formatter);
			// Both spare-bit sections use the same formatter instance, so their headers carry the
			// same Version.
			writer.AddSerializerHeader("SpareBitG742", spareBitG742DataFormatter.Version);
			spareBitG742DataFormatter.Serialize(dbObject.SpareBitG742, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// Written as a separate section after SpareBitG742; reading finds it by name, so its
			// position does not matter to Deserialize.
			writer.AddSerializerHeader("SpareBitG742Mask", spareBitG742DataFormatter.Version);
			spareBitG742DataFormatter.Serialize(dbObject.SpareBitG742Mask, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}
		#endregion
	}
}
