/*
 * Reads and writes a DbLpInjection in the attribute text format as nine named sections. The base
 * part goes in a "Parent" section handled by DbBaseInjectionTextFormatter on the same object. The
 * other sections hold the alarm and error type selections, a per-trace-format map of trace
 * messages, a per-format map of default-trace flags, and the selected trace format. Serialize
 * writes each section between a versioned header and a footer, and Deserialize finds sections by
 * those names, so a name or formatter chain changed on one side must be changed on the other.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
	/// <summary>
	/// All interface members are explicit implementations. The only public members are the
	/// constructor and Version.
	/// </summary>
	public class DbLpInjectionTextFormatter : IDbObjectTextFormatter<DbLpInjection>
	{
		/// <summary>
		/// The factory must be non-null because every Serialize and Deserialize call builds its
		/// enum, boolean and container formatters from it.
		/// </summary>
		public DbLpInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		/// <summary>
		/// Each creation method returns a new, empty DbLpInjection, and none of them reads input.
		/// Deserialize populates the instance afterwards.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbLpInjection();
		}

		DbLpInjection IDbObjectFormatter<DbLpInjection>.CreateDbObject()
		{
			return new DbLpInjection();
		}

		/// <summary>
		/// The reader and serializer info are ignored here; the object's contents come only from
		/// Deserialize.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbLpInjection();
		}

		/// <summary>
		/// Updates the objects held by obj's properties in place and never replaces them. A section
		/// absent from the input is skipped, leaving that property at its initial value, so partial
		/// input does not fail.
		/// </summary>
		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Guard.Throw raises an InvalidCastException naming the received type when obj is not
			// a DbLpInjection.
			DbLpInjection sdhLpInjectionObject = (obj as DbLpInjection);
			if ( sdhLpInjectionObject == null )
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLpInjection", obj.GetType())));
			}

			// The base-injection formatter works on obj directly, because the inherited fields sit
			// on the same instance inside the Parent section.
			IDbTextFormatter dbBaseInjectionTextFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
			AttributeReader.SerializerInfo serializerParent;
			if ( reader.FindSerializer("Parent", serializerInfo, out serializerParent) )
			{
				dbBaseInjectionTextFormatter.Deserialize(obj, reader, serializerParent, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveTextFormatter<SdhLowPathAlarmType> primitiveFormatterLowPathAlarmType = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhLowPathAlarmType>();
			// One valid-list formatter over the SdhLowPathAlarmType enum serves both AlarmType and
			// AlarmBurstType, since both are stored in the same shape.
			IDbTextFormatter alarmTypeEnumTextFormatter = new DbDataValidListTextFormatter<SdhLowPathAlarmType>(m_primitiveFormatterFactory, primitiveFormatterLowPathAlarmType);
			AttributeReader.SerializerInfo serializerAlarmType;
			if ( reader.FindSerializer("AlarmType", serializerInfo, out serializerAlarmType) )
			{
				alarmTypeEnumTextFormatter.Deserialize(sdhLpInjectionObject.AlarmType, reader, serializerAlarmType, serializationConfiguration, polymorphicFormatter);
			}

			AttributeReader.SerializerInfo serializerAlarmBurstType;
			if ( reader.FindSerializer("AlarmBurstType", serializerInfo, out serializerAlarmBurstType) )
			{
				alarmTypeEnumTextFormatter.Deserialize(sdhLpInjectionObject.AlarmBurstType, reader, serializerAlarmBurstType, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveTextFormatter<SdhLowPathErrorType> primitiveFormatterLowPathErrorType = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhLowPathErrorType>();
			// Likewise, one SdhLowPathErrorType formatter is shared by ManualErrorType,
			// AutomatedErrorType and ErrorBurstType.
			IDbTextFormatter errorTypeEnumTextFormatter = new DbDataValidListTextFormatter<SdhLowPathErrorType>(m_primitiveFormatterFactory, primitiveFormatterLowPathErrorType);
			AttributeReader.SerializerInfo serializerManualErrorType;
			if ( reader.FindSerializer("ManualErrorType", serializerInfo, out serializerManualErrorType) )
			{
				errorTypeEnumTextFormatter.Deserialize(sdhLpInjectionObject.ManualErrorType, reader, serializerManualErrorType, serializationConfiguration, polymorphicFormatter);
			}

			AttributeReader.SerializerInfo serializerAutomatedErrorType;
			if ( reader.FindSerializer("AutomatedErrorType", serializerInfo, out serializerAutomatedErrorType) )
			{
				errorTypeEnumTextFormatter.Deserialize(sdhLpInjectionObject.AutomatedErrorType, reader, serializerAutomatedErrorType, serializationConfiguration, polymorphicFormatter);
			}

			AttributeReader.SerializerInfo serializerManualErrorBurstType;
			// The section looked up is "ErrorBurstType", which is the name Serialize writes, and
			// its content goes into the ErrorBurstType property.
			if ( reader.FindSerializer("ErrorBurstType", serializerInfo, out serializerManualErrorBurstType) )
			{
				errorTypeEnumTextFormatter.Deserialize(sdhLpInjectionObject.ErrorBurstType, reader, serializerManualErrorBurstType, serializationConfiguration, polymorphicFormatter);
			}

			// Trace messages use three layers: StringContainerT50 text, wrapped in a DbData
			// container formatter, then used as the value formatter of a dictionary keyed by
			// TraceFormat. Serialize builds the identical chain.
			IDbTextFormatter traceMessageTextFormatter = new Instrument.FrameworkTypes.Database.StringContainerT50TextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter traceMessageDataTextFormatter = new DbDataContainerTextFormatter<Instrument.FrameworkTypes.Database.StringContainerT50>(m_primitiveFormatterFactory, traceMessageTextFormatter);
			IPrimitiveTextFormatter<TraceFormat> primitiveFormatterTraceFormat = m_primitiveFormatterFactory.CreateEnumTextFormatter<TraceFormat>();
			IDbTextFormatter traceMessageDictionaryTextFormatter = new DictionaryContainerTextFormatter<TraceFormat, DbData<Instrument.FrameworkTypes.Database.StringContainerT50>>(m_primitiveFormatterFactory, primitiveFormatterTraceFormat, traceMessageDataTextFormatter);
			AttributeReader.SerializerInfo serializerTraceMessage;
			if ( reader.FindSerializer("TraceMessages", serializerInfo, out serializerTraceMessage) )
			{
				traceMessageDictionaryTextFormatter.Deserialize(sdhLpInjectionObject.TraceMessages, reader, serializerTraceMessage, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveTextFormatter<bool> primitiveFormatterDictionaryBool = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			// The DbData<bool> formatter serves only as the value formatter of the
			// UseDefaultTraceIndicators dictionary, which shares the TraceFormat key formatter
			// with TraceMessages.
			IDbTextFormatter useDefaultTraceIndicatorDataTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatterDictionaryBool);
			IDbTextFormatter useDefaultTraceIndicatorDictionaryTextFormatter = new DictionaryContainerTextFormatter<TraceFormat, DbData<bool>>(m_primitiveFormatterFactory, primitiveFormatterTraceFormat, useDefaultTraceIndicatorDataTextFormatter);
			AttributeReader.SerializerInfo serializerDefaultTraceIndicator;
			if ( reader.FindSerializer("UseDefaultTraceIndicators", serializerInfo, out serializerDefaultTraceIndicator) )
			{
				useDefaultTraceIndicatorDictionaryTextFormatter.Deserialize(sdhLpInjectionObject.UseDefaultTraceIndicators, reader, serializerDefaultTraceIndicator, serializationConfiguration, polymorphicFormatter);
			}

			// The selected TraceFormat is a valid-list value built on the same enum formatter that
			// keys both dictionaries.
			IDbTextFormatter traceFormatTextFormatter = new DbDataValidListTextFormatter<TraceFormat>(m_primitiveFormatterFactory, primitiveFormatterTraceFormat);
			AttributeReader.SerializerInfo serializerTraceFormat;
			if ( reader.FindSerializer("TraceFormat", serializerInfo, out serializerTraceFormat) )
			{
				traceFormatTextFormatter.Deserialize(sdhLpInjectionObject.TraceFormat, reader, serializerTraceFormat, serializationConfiguration, polymorphicFormatter);
			}
		}

		/// <summary>
		/// Writes Parent, AlarmType, AlarmBurstType, ManualErrorType, AutomatedErrorType,
		/// ErrorBurstType, TraceMessages, UseDefaultTraceIndicators and TraceFormat in that order.
		/// Every section is opened with AddSerializerHeader and closed with AddSerializerFooter
		/// before the next one starts.
		/// </summary>
		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// The type check runs before any writer call, so a wrong argument throws with nothing
			// written.
			DbLpInjection sdhLpInjectionObject = (obj as DbLpInjection);
			if ( sdhLpInjectionObject == null )
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLpInjection", obj.GetType())));
			}

			IDbTextFormatter dbBaseInjectionTextFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
			// The header stores the sub-formatter's Version with the section name, giving
			// Deserialize the version each section was written with.
			writer.AddSerializerHeader("Parent", dbBaseInjectionTextFormatter.Version);
			dbBaseInjectionTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<SdhLowPathAlarmType> primitiveFormatterLowPathAlarmType = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhLowPathAlarmType>();
			IDbTextFormatter alarmTypeEnumTextFormatter = new DbDataValidListTextFormatter<SdhLowPathAlarmType>(m_primitiveFormatterFactory, primitiveFormatterLowPathAlarmType);
			writer.AddSerializerHeader("AlarmType", alarmTypeEnumTextFormatter.Version);
			alarmTypeEnumTextFormatter.Serialize(sdhLpInjectionObject.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// AlarmBurstType reuses the alarm formatter instance, so its header carries the same
			// Version as AlarmType's; the three error-type sections share a Version in the same
			// way.
			writer.AddSerializerHeader("AlarmBurstType", alarmTypeEnumTextFormatter.Version);
			alarmTypeEnumTextFormatter.Serialize(sdhLpInjectionObject.AlarmBurstType, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<SdhLowPathErrorType> primitiveFormatterLowPathErrorType = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhLowPathErrorType>();
			IDbTextFormatter errorTypeEnumTextFormatter = new DbDataValidListTextFormatter<SdhLowPathErrorType>(m_primitiveFormatterFactory, primitiveFormatterLowPathErrorType);
			writer.AddSerializerHeader("ManualErrorType", errorTypeEnumTextFormatter.Version);
			errorTypeEnumTextFormatter.Serialize(sdhLpInjectionObject.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			writer.AddSerializerHeader("AutomatedErrorType", errorTypeEnumTextFormatter.Version);
			errorTypeEnumTextFormatter.Serialize(sdhLpInjectionObject.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			writer.AddSerializerHeader("ErrorBurstType", errorTypeEnumTextFormatter.Version);
			errorTypeEnumTextFormatter.Serialize(sdhLpInjectionObject.ErrorBurstType, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IDbTextFormatter traceMessageTextFormatter = new Instrument.FrameworkTypes.Database.StringContainerT50TextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter traceMessageDataTextFormatter = new DbDataContainerTextFormatter<Instrument.FrameworkTypes.Database.StringContainerT50>(m_primitiveFormatterFactory, traceMessageTextFormatter);
			IPrimitiveTextFormatter<TraceFormat> primitiveFormatterTraceFormat = m_primitiveFormatterFactory.CreateEnumTextFormatter<TraceFormat>();
			IDbTextFormatter traceMessageDictionaryTextFormatter = new DictionaryContainerTextFormatter<TraceFormat, DbData<Instrument.FrameworkTypes.Database.StringContainerT50>>(m_primitiveFormatterFactory, primitiveFormatterTraceFormat, traceMessageDataTextFormatter);
			writer.AddSerializerHeader("TraceMessages", traceMessageDictionaryTextFormatter.Version);
			traceMessageDictionaryTextFormatter.Serialize(sdhLpInjectionObject.TraceMessages, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<bool> primitiveFormatterDictionaryBool = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter useDefaultTraceIndicatorDataTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatterDictionaryBool);
			IDbTextFormatter useDefaultTraceIndicatorDictionaryTextFormatter = new DictionaryContainerTextFormatter<TraceFormat, DbData<bool>>(m_primitiveFormatterFactory, primitiveFormatterTraceFormat, useDefaultTraceIndicatorDataTextFormatter);
			writer.AddSerializerHeader("UseDefaultTraceIndicators", useDefaultTraceIndicatorDictionaryTextFormatter.Version);
			useDefaultTraceIndicatorDictionaryTextFormatter.Serialize(sdhLpInjectionObject.UseDefaultTraceIndicators, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IDbTextFormatter traceFormatTextFormatter = new DbDataValidListTextFormatter<TraceFormat>(m_primitiveFormatterFactory, primitiveFormatterTraceFormat);
			writer.AddSerializerHeader("TraceFormat", traceFormatTextFormatter.Version);
			traceFormatTextFormatter.Serialize(sdhLpInjectionObject.TraceFormat, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}

		/// <summary>
		/// Always returns 1. An enclosing serializer can store it in its header, as this class does
		/// with the Version of each sub-formatter.
		/// </summary>
		public UInt32 Version
		{
			get
			{
				const UInt32 version = 1;
				return version;
			}
		}

		/// <summary>
		/// Assigned once, after the null check, in the constructor. It is the only field, so calls
		/// share no other state.
		/// </summary>
		readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
	}
}
