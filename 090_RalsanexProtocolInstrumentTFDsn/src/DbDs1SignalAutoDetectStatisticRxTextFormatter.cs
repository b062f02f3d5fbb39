/*
 * Converts a DbDs1SignalAutoDetectStatisticRx to and from the text attribute format in two named
 * sections. The Parent section is delegated to DbSignalAutoDetectStatisticRxTextFormatter, and the
 * AutoDetectedFraming section holds the Ds1Framing value as enum text. Serialize wraps each
 * section in a header carrying that formatter's Version and a matching footer. Deserialize finds
 * each section by the same name and skips any that is absent, so the object keeps whatever that
 * part already held.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	/// <summary>
	/// Database text formatter for DbDs1SignalAutoDetectStatisticRx.
	/// This file has been automatically generated. Do not manually edit.
	/// </summary>
	public class DbDs1SignalAutoDetectStatisticRxTextFormatter : IDbObjectTextFormatter<DbDs1SignalAutoDetectStatisticRx>
	{
		/// <summary>
		/// Configuration constructor.
		/// </summary>
		public DbDs1SignalAutoDetectStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			// The factory is the only dependency, and it is passed on to the parent and field
			// formatters on each call.
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region IDbObjectFormatter interface
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbDs1SignalAutoDetectStatisticRx();
		}

		DbDs1SignalAutoDetectStatisticRx IDbObjectFormatter<DbDs1SignalAutoDetectStatisticRx>.CreateDbObject()
		{
			return new DbDs1SignalAutoDetectStatisticRx();
		}
		#endregion

		#region IDbTextFormatter interface
		/// <summary>
		/// Neither argument is read. The object is created blank and filled by Deserialize.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbDs1SignalAutoDetectStatisticRx();
		}

		/// <summary>
		/// serializerInfo locates this object's section, and the lookups below search it for the
		/// child sections by name.
		/// </summary>
		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbDs1SignalAutoDetectStatisticRx dbObject = obj as DbDs1SignalAutoDetectStatisticRx;
			if (null == dbObject)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1SignalAutoDetectStatisticRx", obj.GetType())));
			}

			// This one variable takes each lookup result in turn. It is read only inside the block
			// of its own successful lookup.
			AttributeReader.SerializerInfo tfSignalAutoDetectStatisticRxSerializerInfo;
			IDbTextFormatter parentFormatter = new DbSignalAutoDetectStatisticRxTextFormatter(m_primitiveFormatterFactory);
			// A missing Parent section leaves the inherited fields unchanged rather than failing.
			if (reader.FindSerializer("Parent", serializerInfo, out tfSignalAutoDetectStatisticRxSerializerInfo))
			{
				parentFormatter.Deserialize(obj, reader, tfSignalAutoDetectStatisticRxSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveTextFormatter<Ds1Framing> autoDetectedFramingFormatterPrimitive = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1Framing>();
			IDbTextFormatter autoDetectedFramingFormatter = new DbDataTextFormatter<Ds1Framing>(m_primitiveFormatterFactory, autoDetectedFramingFormatterPrimitive);
			// The name must match the header written in Serialize; if only one side is changed,
			// the framing is skipped without error on reading.
			if (reader.FindSerializer("AutoDetectedFraming", serializerInfo, out tfSignalAutoDetectStatisticRxSerializerInfo))
			{
				autoDetectedFramingFormatter.Deserialize(dbObject.AutoDetectedFraming, reader, tfSignalAutoDetectStatisticRxSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbDs1SignalAutoDetectStatisticRx dbObject = obj as DbDs1SignalAutoDetectStatisticRx;
			if (null == dbObject)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1SignalAutoDetectStatisticRx", obj.GetType())));
			}

			// The parent text formatter is the signal auto-detect one, so the Parent section holds
			// that formatter's content and its Version.
			IDbTextFormatter parentFormatter = new DbSignalAutoDetectStatisticRxTextFormatter(m_primitiveFormatterFactory);
			// Every header is followed by the section content and then a footer, and that pairing
			// must be kept for each section.
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<Ds1Framing> autoDetectedFramingFormatterPrimitive = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1Framing>();
			IDbTextFormatter autoDetectedFramingFormatter = new DbDataTextFormatter<Ds1Framing>(m_primitiveFormatterFactory, autoDetectedFramingFormatterPrimitive);
			// The framing is written as enum text here, while the binary formatter stores it as a
			// byte enum.
			writer.AddSerializerHeader("AutoDetectedFraming", autoDetectedFramingFormatter.Version);
			autoDetectedFramingFormatter.Serialize(dbObject.AutoDetectedFraming, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}

	    /// <summary>
        /// Version.
        /// Please take care to increment this whenever the structure of the class changes.
        /// </summary>
        public uint Version
        {
            // Returns the constant 1. An enclosing formatter can record it in the header it writes
            // for this object, as Serialize does with its sub-formatters' Version.
            get { return 1; }
        }
		#endregion

		/// <summary>
		/// Shared by every sub-formatter built in Deserialize and Serialize.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
	}
}
