/*
 * Reads and writes a DbPatternStatisticRx as named text sections through an AttributeReader and an
 * AttributeWriter. Serialize emits four sections in turn: Parent, Alarms, Errors and IsInfoValid.
 * Each section opens with a header carrying its name and the version of the formatter that writes
 * it, and closes with a footer. Deserialize looks up each section by name and, when it finds one,
 * passes it to the same kind of formatter working on the object's existing members, so an absent
 * section leaves that member as it was. Nested formatters are rebuilt on every call from the one
 * primitive formatter factory given at construction.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
	/// <summary>
	/// The only state is the readonly factory, and every other formatter is a local, so one
	/// instance can serve repeated Serialize and Deserialize calls.
	/// </summary>
	public class DbPatternStatisticRxTextFormatter : IDbObjectTextFormatter<DbPatternStatisticRx> 
	{
		/// <summary>
		/// Supplies the enum and boolean text formatters, and is passed to every nested formatter
		/// built in Serialize and Deserialize.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
		
		
		public DbPatternStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			// A null factory is rejected here, so the methods below use
			// m_primitiveFormatterFactory without checking it.
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		
		
		#region IDbObjectFormatter implementation
		/// <summary>
		/// The non-generic and typed CreateDbObject both return a new, empty DbPatternStatisticRx.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbPatternStatisticRx();
		}
		
		DbPatternStatisticRx IDbObjectFormatter<DbPatternStatisticRx>.CreateDbObject()
		{
			return new DbPatternStatisticRx();
		}
		#endregion
		
		
		#region IDbTextFormatter implementation
		/// <summary>
		/// Ignores the reader and the serializer info and returns a new, empty
		/// DbPatternStatisticRx; its content comes afterwards from Deserialize.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbPatternStatisticRx();
		}
		
		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Any object that is not a DbPatternStatisticRx is reported as an InvalidCastException
			// through Guard.Throw.
			var dbObject = obj as DbPatternStatisticRx;
			if(dbObject == null)
			{
				Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPatternStatisticRx", obj.GetType())));
			}
			
			AttributeReader.SerializerInfo subSerializerInfo;
			// The base-class formatter receives the same obj, so the inherited statistic fields
			// are read from the Parent section into this very instance.
			IDbTextFormatter parentTextFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
			if(reader.FindSerializer("Parent", serializerInfo, out subSerializerInfo))
			{
				parentTextFormatter.Deserialize(obj, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}
			// Alarms is handled as a dictionary formatter. Its keys use an enum text formatter for
			// PatternAlarmType, and its values are DbData<AlarmContainer> handled by a DbData
			// container formatter that wraps AlarmContainerTextFormatter. The layers are built
			// innermost first because each constructor takes the layer below it.
			IDbTextFormatter AlarmsTextFormatter0_1 = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter AlarmsTextFormatter0_0 = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, AlarmsTextFormatter0_1);
			IPrimitiveTextFormatter<PatternAlarmType> AlarmsTextFormatter0 = m_primitiveFormatterFactory.CreateEnumTextFormatter<PatternAlarmType>();
			IDbTextFormatter AlarmsTextFormatter = new DictionaryContainerTextFormatter<PatternAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, AlarmsTextFormatter0, AlarmsTextFormatter0_0);
			if(reader.FindSerializer("Alarms", serializerInfo, out subSerializerInfo))
			{
				// Fills the Alarms instance the object already holds rather than assigning a new
				// one.
				AlarmsTextFormatter.Deserialize(dbObject.Alarms, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}
			// Same three-layer construction as for Alarms, with PatternErrorType keys and
			// ErrorContainer values.
			IDbTextFormatter ErrorsTextFormatter0_1 = new ErrorContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter ErrorsTextFormatter0_0 = new DbDataContainerTextFormatter<ErrorContainer>(m_primitiveFormatterFactory, ErrorsTextFormatter0_1);
			IPrimitiveTextFormatter<PatternErrorType> ErrorsTextFormatter0 = m_primitiveFormatterFactory.CreateEnumTextFormatter<PatternErrorType>();
			IDbTextFormatter ErrorsTextFormatter = new DictionaryContainerTextFormatter<PatternErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, ErrorsTextFormatter0, ErrorsTextFormatter0_0);
			if(reader.FindSerializer("Errors", serializerInfo, out subSerializerInfo))
			{
				ErrorsTextFormatter.Deserialize(dbObject.Errors, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}
			IPrimitiveTextFormatter<bool> IsInfoValidTextFormatter0 = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			// IsInfoValid goes through a DbDataValidRangeTextFormatter that wraps the boolean text
			// formatter.
			IDbTextFormatter IsInfoValidTextFormatter = new DbDataValidRangeTextFormatter<bool>(m_primitiveFormatterFactory, IsInfoValidTextFormatter0);
			if(reader.FindSerializer("IsInfoValid", serializerInfo, out subSerializerInfo))
			{
				IsInfoValidTextFormatter.Deserialize(dbObject.IsInfoValid, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}
		}
		
		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var dbObject = obj as DbPatternStatisticRx;
			if(dbObject == null)
			{
				Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPatternStatisticRx", obj.GetType())));
			}
			
			// Parent is written first, from the same obj, so the base-class fields come before
			// this class's own sections. Its header records the base formatter's version.
			IDbTextFormatter ParentTextFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
			writer.AddSerializerHeader("Parent", ParentTextFormatter.Version);
			ParentTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			IDbTextFormatter AlarmsTextFormatter0_1 = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter AlarmsTextFormatter0_0 = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, AlarmsTextFormatter0_1);
			IPrimitiveTextFormatter<PatternAlarmType> AlarmsTextFormatter0 = m_primitiveFormatterFactory.CreateEnumTextFormatter<PatternAlarmType>();
			IDbTextFormatter AlarmsTextFormatter = new DictionaryContainerTextFormatter<PatternAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, AlarmsTextFormatter0, AlarmsTextFormatter0_0);
			// Each header stores the name that Deserialize searches for. If a name is changed here
			// but not there, that member is skipped on read.
			writer.AddSerializerHeader("Alarms", AlarmsTextFormatter.Version);
			AlarmsTextFormatter.Serialize(dbObject.Alarms, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			IDbTextFormatter ErrorsTextFormatter0_1 = new ErrorContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter ErrorsTextFormatter0_0 = new DbDataContainerTextFormatter<ErrorContainer>(m_primitiveFormatterFactory, ErrorsTextFormatter0_1);
			IPrimitiveTextFormatter<PatternErrorType> ErrorsTextFormatter0 = m_primitiveFormatterFactory.CreateEnumTextFormatter<PatternErrorType>();
			IDbTextFormatter ErrorsTextFormatter = new DictionaryContainerTextFormatter<PatternErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, ErrorsTextFormatter0, ErrorsTextFormatter0_0);
			writer.AddSerializerHeader("Errors", ErrorsTextFormatter.Version);
			ErrorsTextFormatter.Serialize(dbObject.Errors, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			IPrimitiveTextFormatter<bool> IsInfoValidTextFormatter0 = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter IsInfoValidTextFormatter = new DbDataValidRangeTextFormatter<bool>(m_primitiveFormatterFactory, IsInfoValidTextFormatter0);
			writer.AddSerializerHeader("IsInfoValid", IsInfoValidTextFormatter.Version);
			IsInfoValidTextFormatter.Serialize(dbObject.IsInfoValid, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}
		
		/// <summary>
		/// Layout version of this formatter. A containing formatter writes it into the header it
		/// opens for this object, as Serialize does here with ParentTextFormatter.Version.
		/// </summary>
		public uint Version { get { return 1; } }
		#endregion
	}
}
