/*
 * Converts a DbLpInjectionRx to and from the attribute-based text format, one named section per
 * property. Serialize wraps each section in a header carrying the sub-formatter's Version and a
 * footer. Deserialize looks each section up by the same name with FindSerializer and hands it to a
 * formatter built the same way, so section names and formatter nesting on both sides must stay in
 * step. The base-class part travels in a "Parent" section handled by DbObjectTextFormatter on the
 * same object. Sub-formatters are rebuilt on every call from the injected factory, which is the
 * only state the class holds.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
	/// <summary>
	/// The interface members below are implemented explicitly, so they can only be called through
	/// an IDbTextFormatter or IDbObjectFormatter reference.
	/// </summary>
	public class DbLpInjectionRxTextFormatter : IDbObjectTextFormatter<DbLpInjectionRx>
	{
		/// <summary>
		/// A null factory is rejected here through Guard, so later calls can build sub-formatters
		/// from m_primitiveFormatterFactory without checking it again.
		/// </summary>
		public DbLpInjectionRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		/// <summary>
		/// Both CreateDbObject variants and CreateObject return a fresh, empty instance on each
		/// call; its values arrive only when Deserialize fills it afterwards.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbLpInjectionRx();
		}

		DbLpInjectionRx IDbObjectFormatter<DbLpInjectionRx>.CreateDbObject()
		{
			return new DbLpInjectionRx();
		}

		/// <summary>
		/// The reader and serializer info are not consulted, because the type to create is fixed;
		/// section content is applied later by Deserialize.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbLpInjectionRx();
		}

		/// <summary>
		/// Fills obj in place: each found section is deserialized into the object the matching
		/// property already holds, and no property is reassigned here. A section missing from the
		/// input is skipped, and that property keeps whatever the new instance started with, so
		/// input lacking some sections still loads.
		/// </summary>
		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// A non-DbLpInjectionRx argument ends the call through Guard.Throw with an
			// InvalidCastException naming the actual type.
			DbLpInjectionRx DbLpInjectionRxObject = (obj as DbLpInjectionRx);
			if ( DbLpInjectionRxObject == null )
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLpInjectionRx", obj.GetType())));
			}

			// The parent formatter receives obj itself rather than a property, because the
			// base-class fields live on the same instance and are stored in the nested Parent
			// section.
			IDbTextFormatter dbObjectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			AttributeReader.SerializerInfo serializerParent;
			if ( reader.FindSerializer("Parent", serializerInfo, out serializerParent) )
			{
				dbObjectFormatter.Deserialize(obj, reader, serializerParent, serializationConfiguration, polymorphicFormatter);
			}

			// The trace message map is built in three layers: a StringContainerT50 formatter for
			// the text, wrapped in a DbData container formatter, used as the value formatter of a
			// dictionary keyed by the TraceFormat enum. Serialize builds the same chain, and the
			// two must match for the nested layout to line up.
			IDbTextFormatter expectedTraceMessageTextFormatter = new Instrument.FrameworkTypes.Database.StringContainerT50TextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter expectedTraceMessageDataTextFormatter = new DbDataContainerTextFormatter<Instrument.FrameworkTypes.Database.StringContainerT50>(m_primitiveFormatterFactory, expectedTraceMessageTextFormatter);
			IPrimitiveTextFormatter<TraceFormat> primitiveFormatterTraceFormat = m_primitiveFormatterFactory.CreateEnumTextFormatter<TraceFormat>();
			IDbTextFormatter expectedTraceMessageDictionaryTextFormatter = new DictionaryContainerTextFormatter<TraceFormat, DbData<Instrument.FrameworkTypes.Database.StringContainerT50>>(m_primitiveFormatterFactory, primitiveFormatterTraceFormat, expectedTraceMessageDataTextFormatter);
			AttributeReader.SerializerInfo serializerExpectedTraceMessage;
			if ( reader.FindSerializer("ExpectedTraceMessages", serializerInfo, out serializerExpectedTraceMessage) )
			{
				expectedTraceMessageDictionaryTextFormatter.Deserialize(DbLpInjectionRxObject.ExpectedTraceMessages, reader, serializerExpectedTraceMessage, serializationConfiguration, polymorphicFormatter);
			}

			// This DbData<bool> formatter is the value formatter of the UseDefaultTraceIndicators
			// dictionary. It is also reused on its own for TimMonitoringStatus and
			// PlmMonitoringStatus below.
			IPrimitiveTextFormatter<bool> primitiveFormatterDictionaryBool = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter useDefaultTraceIndicatorDataTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatterDictionaryBool);
			IDbTextFormatter useDefaultTraceIndicatorDictionaryTextFormatter = new DictionaryContainerTextFormatter<TraceFormat, DbData<bool>>(m_primitiveFormatterFactory, primitiveFormatterTraceFormat, useDefaultTraceIndicatorDataTextFormatter);
			AttributeReader.SerializerInfo serializerDefaultTraceIndicator;
			if ( reader.FindSerializer("UseDefaultTraceIndicators", serializerInfo, out serializerDefaultTraceIndicator) )
			{
				useDefaultTraceIndicatorDictionaryTextFormatter.Deserialize(DbLpInjectionRxObject.UseDefaultTraceIndicators, reader, serializerDefaultTraceIndicator, serializationConfiguration, polymorphicFormatter);
			}

			// ExpectedTraceFormat is a valid-list value over the same TraceFormat enum formatter
			// that keys both dictionaries.
			IDbTextFormatter expectedTraceFormatEnumTextFormatter = new DbDataValidListTextFormatter<TraceFormat>(m_primitiveFormatterFactory, primitiveFormatterTraceFormat);
			AttributeReader.SerializerInfo serializerExpectedTraceFormat;
			if ( reader.FindSerializer("ExpectedTraceFormat", serializerInfo, out serializerExpectedTraceFormat) )
			{
				expectedTraceFormatEnumTextFormatter.Deserialize(DbLpInjectionRxObject.ExpectedTraceFormat, reader, serializerExpectedTraceFormat, serializationConfiguration, polymorphicFormatter);
			}

			AttributeReader.SerializerInfo serializerTimMonitoringStatus;
			if ( reader.FindSerializer("TimMonitoringStatus", serializerInfo, out serializerTimMonitoringStatus) )
			{
				// TimMonitoringStatus is read with the bare DbData<bool> formatter, not the
				// dictionary one, so it is a single value rather than a per-format map.
				useDefaultTraceIndicatorDataTextFormatter.Deserialize(DbLpInjectionRxObject.TimMonitoringStatus, reader, serializerTimMonitoringStatus, serializationConfiguration, polymorphicFormatter);
			}

			// Path signal labels get their own VtSignalLabel enum formatter, wrapped in a
			// valid-list formatter just like ExpectedTraceFormat.
			IPrimitiveTextFormatter<VtSignalLabel> primitiveFormatterPathSignalLabel = m_primitiveFormatterFactory.CreateEnumTextFormatter<VtSignalLabel>();
			IDbTextFormatter expectedPathSignalLabelEnumTextFormatter = new DbDataValidListTextFormatter<VtSignalLabel>(m_primitiveFormatterFactory, primitiveFormatterPathSignalLabel);
			AttributeReader.SerializerInfo serializerExpectedPathSignalLabel;
			if ( reader.FindSerializer("ExpectedPathSignalLabel", serializerInfo, out serializerExpectedPathSignalLabel) )
			{
				expectedPathSignalLabelEnumTextFormatter.Deserialize(DbLpInjectionRxObject.ExpectedPathSignalLabel, reader, serializerExpectedPathSignalLabel, serializationConfiguration, polymorphicFormatter);
			}

			AttributeReader.SerializerInfo serializerPlmMonitoringStatus;
			if ( reader.FindSerializer("PlmMonitoringStatus", serializerInfo, out serializerPlmMonitoringStatus) )
			{
				useDefaultTraceIndicatorDataTextFormatter.Deserialize(DbLpInjectionRxObject.PlmMonitoringStatus, reader, serializerPlmMonitoringStatus, serializationConfiguration, polymorphicFormatter);
			}

			// CopyTraceFromReceivedOperation holds an OperationState, so its formatter is the
			// framework OperationState formatter wrapped in a DbData container formatter.
			IDbTextFormatter operationStateTextFormatter = new Instrument.FrameworkTypes.Database.OperationStateTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter dataOperationStateTextFormatter = new DbDataContainerTextFormatter<Instrument.FrameworkTypes.Database.OperationState>(m_primitiveFormatterFactory, operationStateTextFormatter);
			AttributeReader.SerializerInfo serializerCopyTraceFromReceivedOperation;
			if ( reader.FindSerializer("CopyTraceFromReceivedOperation", serializerInfo, out serializerCopyTraceFromReceivedOperation) )
			{
				dataOperationStateTextFormatter.Deserialize(DbLpInjectionRxObject.CopyTraceFromReceivedOperation, reader, serializerCopyTraceFromReceivedOperation, serializationConfiguration, polymorphicFormatter);
			}
		}

		/// <summary>
		/// Writes eight sections in this order: Parent, ExpectedTraceMessages,
		/// UseDefaultTraceIndicators, ExpectedTraceFormat, TimMonitoringStatus,
		/// ExpectedPathSignalLabel, PlmMonitoringStatus, CopyTraceFromReceivedOperation. Every
		/// AddSerializerHeader is paired with an AddSerializerFooter before the next section
		/// begins.
		/// </summary>
		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Because this check comes before any writer call, a wrong argument type throws before
			// anything is written.
			DbLpInjectionRx DbLpInjectionRxObject = (obj as DbLpInjectionRx);
			if ( DbLpInjectionRxObject == null )
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLpInjectionRx", obj.GetType())));
			}

			IDbTextFormatter dbObjectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// The header records each sub-formatter's Version next to the section name, so the
			// reader sees the version every section was written with.
			writer.AddSerializerHeader("Parent", dbObjectFormatter.Version);
			dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IDbTextFormatter expectedTraceMessageTextFormatter = new Instrument.FrameworkTypes.Database.StringContainerT50TextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter expectedTraceMessageDataTextFormatter = new DbDataContainerTextFormatter<Instrument.FrameworkTypes.Database.StringContainerT50>(m_primitiveFormatterFactory, expectedTraceMessageTextFormatter);
			IPrimitiveTextFormatter<TraceFormat> primitiveFormatterTraceFormat = m_primitiveFormatterFactory.CreateEnumTextFormatter<TraceFormat>();
			IDbTextFormatter expectedTraceMessageDictionaryTextFormatter = new DictionaryContainerTextFormatter<TraceFormat, DbData<Instrument.FrameworkTypes.Database.StringContainerT50>>(m_primitiveFormatterFactory, primitiveFormatterTraceFormat, expectedTraceMessageDataTextFormatter);
			writer.AddSerializerHeader("ExpectedTraceMessages", expectedTraceMessageDictionaryTextFormatter.Version);
			expectedTraceMessageDictionaryTextFormatter.Serialize(DbLpInjectionRxObject.ExpectedTraceMessages, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<bool> primitiveFormatterDictionaryBool = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter useDefaultTraceIndicatorDataTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatterDictionaryBool);
			IDbTextFormatter useDefaultTraceIndicatorDictionaryTextFormatter = new DictionaryContainerTextFormatter<TraceFormat, DbData<bool>>(m_primitiveFormatterFactory, primitiveFormatterTraceFormat, useDefaultTraceIndicatorDataTextFormatter);
			writer.AddSerializerHeader("UseDefaultTraceIndicators", useDefaultTraceIndicatorDictionaryTextFormatter.Version);
			useDefaultTraceIndicatorDictionaryTextFormatter.Serialize(DbLpInjectionRxObject.UseDefaultTraceIndicators, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IDbTextFormatter expectedTraceFormatEnumTextFormatter = new DbDataValidListTextFormatter<TraceFormat>(m_primitiveFormatterFactory, primitiveFormatterTraceFormat);
			writer.AddSerializerHeader("ExpectedTraceFormat", expectedTraceFormatEnumTextFormatter.Version);
			expectedTraceFormatEnumTextFormatter.Serialize(DbLpInjectionRxObject.ExpectedTraceFormat, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// TimMonitoringStatus and PlmMonitoringStatus reuse the DbData<bool> formatter, so
			// both headers carry that formatter's Version.
			writer.AddSerializerHeader("TimMonitoringStatus", useDefaultTraceIndicatorDataTextFormatter.Version);
			useDefaultTraceIndicatorDataTextFormatter.Serialize(DbLpInjectionRxObject.TimMonitoringStatus, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<VtSignalLabel> primitiveFormatterPathSignalLabel = m_primitiveFormatterFactory.CreateEnumTextFormatter<VtSignalLabel>();
			IDbTextFormatter expectedPathSignalLabelEnumTextFormatter = new DbDataValidListTextFormatter<VtSignalLabel>(m_primitiveFormatterFactory, primitiveFormatterPathSignalLabel);
			writer.AddSerializerHeader("ExpectedPathSignalLabel", expectedPathSignalLabelEnumTextFormatter.Version);
			expectedPathSignalLabelEnumTextFormatter.Serialize(DbLpInjectionRxObject.ExpectedPathSignalLabel, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			writer.AddSerializerHeader("PlmMonitoringStatus", useDefaultTraceIndicatorDataTextFormatter.Version);
			useDefaultTraceIndicatorDataTextFormatter.Serialize(DbLpInjectionRxObject.PlmMonitoringStatus, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IDbTextFormatter operationStateTextFormatter = new Instrument.FrameworkTypes.Database.OperationStateTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter dataOperationStateTextFormatter = new DbDataContainerTextFormatter<Instrument.FrameworkTypes.Database.OperationState>(m_primitiveFormatterFactory, operationStateTextFormatter);
			writer.AddSerializerHeader("CopyTraceFromReceivedOperation", dataOperationStateTextFormatter.Version);
			dataOperationStateTextFormatter.Serialize(DbLpInjectionRxObject.CopyTraceFromReceivedOperation, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}

		/// <summary>
		/// Fixed at 1. An enclosing serializer can record it in its section header, in the same way
		/// this class records the Version of each of its sub-formatters.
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
		/// Set once in the constructor and never null afterwards. It is the only instance state, so
		/// the formatter keeps nothing between calls.
		/// </summary>
		readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
	}
}
