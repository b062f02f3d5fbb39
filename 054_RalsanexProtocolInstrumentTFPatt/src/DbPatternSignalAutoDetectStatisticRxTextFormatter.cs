/*
 * Converts a DbPatternSignalAutoDetectStatisticRx to and from named text sections. The inherited
 * statistics go under "Parent" through DbSignalAutoDetectStatisticRxTextFormatter. Three named
 * fields follow: the live-traffic boolean, the auto-detected PatternID written as enum text, and
 * the inverted boolean. Serialize brackets each section with a header, which records the inner
 * formatter's Version, and a footer. Deserialize looks each section up by name in the caller's
 * serializerInfo and deserializes only the sections it finds. The injected primitive factory is
 * the only state, and helper formatters are rebuilt per call.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Core.Data;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
	#region class DbPatternSignalAutoDetectStatisticRxTextFormatter

	public class DbPatternSignalAutoDetectStatisticRxTextFormatter : IDbObjectTextFormatter<DbPatternSignalAutoDetectStatisticRx>
	{
		#region Constructors

		/// <summary>
		/// A null factory is rejected here; both directions then depend on it to build their
		/// helpers.
		/// </summary>
		public DbPatternSignalAutoDetectStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#endregion

		#region Properties

		public uint Version
		{
			// Fixed at 1. A formatter embedding this one records the value in its section header,
			// the same way Serialize here records its helpers' Version values.
			get { return 1; }
		}

		#endregion

        #region IDbObjectFormatter<DbPatternSignalAutoDetectStatisticRx> Members

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbPatternSignalAutoDetectStatisticRx();
		}

        /// <summary>
        /// Both CreateDbObject overloads return a new, empty instance.
        /// </summary>
        DbPatternSignalAutoDetectStatisticRx IDbObjectFormatter<DbPatternSignalAutoDetectStatisticRx>.CreateDbObject()
		{
			return new DbPatternSignalAutoDetectStatisticRx();
		}

		#endregion

		#region IDbTextFormatter Members

        /// <summary>
        /// The reader and serializerInfo are ignored; the created type never varies.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbPatternSignalAutoDetectStatisticRx();
		}

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			//Parent
            DbPatternSignalAutoDetectStatisticRx dbObject = obj as DbPatternSignalAutoDetectStatisticRx;
			// If obj is some other type, Guard throws InvalidCastException before any section is
			// read.
			if (dbObject == null)
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPatternSignalAutoDetectStatisticRx", obj.GetType())));

			IDbTextFormatter parentFormatter = new Ralsanex.Protocol.Instrument.TFSignalAutoDetect.DbSignalAutoDetectStatisticRxTextFormatter(m_primitiveFormatterFactory);
			AttributeReader.SerializerInfo serializerInfoD;

			// serializerInfoD is reused as the out slot for every lookup. Each lookup is scoped to
			// serializerInfo, the section of this object. If "Parent" is missing, the inherited
			// fields are left as they were.
			if(reader.FindSerializer("Parent", serializerInfo, out serializerInfoD))
				parentFormatter.Deserialize(obj, reader, serializerInfoD, serializationConfiguration, polymorphicFormatter);

            IPrimitiveTextFormatter<bool> autoDetectedPatternLiveTrafficStatus = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // One boolean formatter serves both the live-traffic section and the inverted section.
            IDbTextFormatter autoDetectedPatternLiveTrafficStatusFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, autoDetectedPatternLiveTrafficStatus);

            if (reader.FindSerializer("AutoDetectedPatternLiveTrafficStatus", serializerInfo, out serializerInfoD))
                autoDetectedPatternLiveTrafficStatusFormatter.Deserialize(dbObject.AutoDetectedPatternLiveTrafficStatus, reader, serializerInfoD, serializationConfiguration, polymorphicFormatter);

            // On the text side the enum is handled by CreateEnumTextFormatter. The binary side
            // uses a one-byte enum formatter instead.
            IPrimitiveTextFormatter<PatternID> patternIDTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<PatternID>();
            IDbTextFormatter autoDetectedPatternIDTextFormatter = new DbDataTextFormatter<PatternID>(m_primitiveFormatterFactory, patternIDTextFormatter);

            if (reader.FindSerializer("AutoDetectedPatternId", serializerInfo, out serializerInfoD))
                autoDetectedPatternIDTextFormatter.Deserialize(dbObject.AutoDetectedPatternId, reader, serializerInfoD, serializationConfiguration, polymorphicFormatter);

            // The value is read into the existing AutoDetectedPatternInvertedStatus object; the
            // property is not reassigned. A missing section leaves that object unchanged.
            if (reader.FindSerializer("AutoDetectedPatternInvertedStatus", serializerInfo, out serializerInfoD))
                autoDetectedPatternLiveTrafficStatusFormatter.Deserialize(dbObject.AutoDetectedPatternInvertedStatus, reader, serializerInfoD, serializationConfiguration, polymorphicFormatter);
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
            DbPatternSignalAutoDetectStatisticRx dbObject = obj as DbPatternSignalAutoDetectStatisticRx;
			if (dbObject == null)
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPatternSignalAutoDetectStatisticRx", obj.GetType())));

            IDbTextFormatter parentFormatter = new Ralsanex.Protocol.Instrument.TFSignalAutoDetect.DbSignalAutoDetectStatisticRxTextFormatter(m_primitiveFormatterFactory);

			// The "Parent" header must be closed by its footer before the first field section
			// starts.
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

            IPrimitiveTextFormatter<bool> autoDetectedPatternLiveTrafficStatus = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter autoDetectedPatternLiveTrafficStatusFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, autoDetectedPatternLiveTrafficStatus);

            // The section names written here must match the names that Deserialize searches for,
            // including the capital-I-lowercase-d spelling in "AutoDetectedPatternId".
            writer.AddSerializerHeader("AutoDetectedPatternLiveTrafficStatus", autoDetectedPatternLiveTrafficStatusFormatter.Version);
            autoDetectedPatternLiveTrafficStatusFormatter.Serialize(dbObject.AutoDetectedPatternLiveTrafficStatus, writer,serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<PatternID> patternIDTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<PatternID>();
            IDbTextFormatter autoDetectedPatternIDTextFormatter = new DbDataTextFormatter<PatternID>(m_primitiveFormatterFactory, patternIDTextFormatter);

            writer.AddSerializerHeader("AutoDetectedPatternId", autoDetectedPatternIDTextFormatter.Version);
            autoDetectedPatternIDTextFormatter.Serialize(dbObject.AutoDetectedPatternId, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // The inverted flag reuses the live-traffic formatter, so both sections carry the same
            // Version.
            writer.AddSerializerHeader("AutoDetectedPatternInvertedStatus", autoDetectedPatternLiveTrafficStatusFormatter.Version);
            autoDetectedPatternLiveTrafficStatusFormatter.Serialize(dbObject.AutoDetectedPatternInvertedStatus, writer, serializationConfiguration, polymorphicFormatter); 
            writer.AddSerializerFooter();
		}

		#endregion

		#region Fields

		readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		#endregion
	}

	#endregion
}
