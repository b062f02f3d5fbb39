/*
 * Reads and writes a DbPatternThresholdInjection as named text sections. Serialize emits a Parent
 * section from DbBaseThresholdInjectionTextFormatter and then a Thresholds section. Each section
 * opens with a header holding its name and the writer's version and closes with a footer.
 * Deserialize looks up each section by name and fills the object only from the sections it finds,
 * so a missing one leaves that part unchanged. Formatters are built afresh on every call from the
 * factory supplied at construction.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
	public class DbPatternThresholdInjectionTextFormatter : IDbObjectTextFormatter<DbPatternThresholdInjection> 
	{
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
		
		
		public DbPatternThresholdInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			// A null factory is rejected up front, so later calls use m_primitiveFormatterFactory
			// without checking it.
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		
		
		#region IDbObjectFormatter implementation
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbPatternThresholdInjection();
		}
		
		DbPatternThresholdInjection IDbObjectFormatter<DbPatternThresholdInjection>.CreateDbObject()
		{
			return new DbPatternThresholdInjection();
		}
		#endregion
		
		
		#region IDbTextFormatter implementation
		/// <summary>
		/// Reader and serializer info are unused; a new, empty object is returned for Deserialize
		/// to fill.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbPatternThresholdInjection();
		}
		
		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var dbObject = obj as DbPatternThresholdInjection;
			if(dbObject == null)
			{
				Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPatternThresholdInjection", obj.GetType())));
			}
			
			AttributeReader.SerializerInfo subSerializerInfo;
			// The parent formatter receives the same obj, so inherited fields are filled in place.
			IDbTextFormatter parentTextFormatter = new DbBaseThresholdInjectionTextFormatter(m_primitiveFormatterFactory);
			if(reader.FindSerializer("Parent", serializerInfo, out subSerializerInfo))
			{
				parentTextFormatter.Deserialize(obj, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}
			// Keys use an enum text formatter for PatternThreshold. Values are
			// DbData<ThresholdContainer>, handled by a DbData container formatter that wraps
			// ThresholdContainerTextFormatter. The layers are built innermost first because each
			// constructor takes the layer below it.
			IDbTextFormatter ThresholdsTextFormatter0_1 = new ThresholdContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter ThresholdsTextFormatter0_0 = new DbDataContainerTextFormatter<ThresholdContainer>(m_primitiveFormatterFactory, ThresholdsTextFormatter0_1);
			IPrimitiveTextFormatter<PatternThreshold> ThresholdsTextFormatter0 = m_primitiveFormatterFactory.CreateEnumTextFormatter<PatternThreshold>();
			IDbTextFormatter ThresholdsTextFormatter = new DictionaryContainerTextFormatter<PatternThreshold, DbData<ThresholdContainer>>(m_primitiveFormatterFactory, ThresholdsTextFormatter0, ThresholdsTextFormatter0_0);
			if(reader.FindSerializer("Thresholds", serializerInfo, out subSerializerInfo))
			{
				// Populates the Thresholds instance the object already holds.
				ThresholdsTextFormatter.Deserialize(dbObject.Thresholds, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}
		}
		
		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var dbObject = obj as DbPatternThresholdInjection;
			if(dbObject == null)
			{
				Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPatternThresholdInjection", obj.GetType())));
			}
			
			IDbTextFormatter ParentTextFormatter = new DbBaseThresholdInjectionTextFormatter(m_primitiveFormatterFactory);
			// The header records the base formatter's version alongside the section name that
			// Deserialize searches for.
			writer.AddSerializerHeader("Parent", ParentTextFormatter.Version);
			ParentTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			IDbTextFormatter ThresholdsTextFormatter0_1 = new ThresholdContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter ThresholdsTextFormatter0_0 = new DbDataContainerTextFormatter<ThresholdContainer>(m_primitiveFormatterFactory, ThresholdsTextFormatter0_1);
			IPrimitiveTextFormatter<PatternThreshold> ThresholdsTextFormatter0 = m_primitiveFormatterFactory.CreateEnumTextFormatter<PatternThreshold>();
			IDbTextFormatter ThresholdsTextFormatter = new DictionaryContainerTextFormatter<PatternThreshold, DbData<ThresholdContainer>>(m_primitiveFormatterFactory, ThresholdsTextFormatter0, ThresholdsTextFormatter0_0);
			// This section name must match the "Thresholds" lookup in Deserialize, or the map is
			// skipped on read.
			writer.AddSerializerHeader("Thresholds", ThresholdsTextFormatter.Version);
			ThresholdsTextFormatter.Serialize(dbObject.Thresholds, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}
		
		/// <summary>
		/// Layout version reported to a containing formatter, which writes it into the section
		/// header it opens for this object.
		/// </summary>
		public uint Version { get { return 1; } }
		#endregion
	}
}
