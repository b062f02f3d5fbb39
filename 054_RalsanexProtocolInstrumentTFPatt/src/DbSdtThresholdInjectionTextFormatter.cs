/*
 * Converts a DbSdtThresholdInjection to and from the attribute text format as two named sections.
 * Parent is written by the base threshold-injection text formatter on the same object. Thresholds
 * is a dictionary keyed by SdtThreshold as enum text, with DbData-wrapped ThresholdContainer
 * values. Deserialize finds each section by name and skips any that is absent, leaving that part
 * of the object as it was. Unlike the binary formatter it takes no object ID, because it builds no
 * commands.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
	public class DbSdtThresholdInjectionTextFormatter : 
		IDbObjectTextFormatter<DbSdtThresholdInjection>
	{
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
		
		public DbSdtThresholdInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		/// <summary>
		/// All three creation paths return a new DbSdtThresholdInjection, and the reader arguments
		/// are ignored.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbSdtThresholdInjection();
		}

		DbSdtThresholdInjection IDbObjectFormatter<DbSdtThresholdInjection>.CreateDbObject()
		{
			return new DbSdtThresholdInjection();
		}

		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbSdtThresholdInjection();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Each successful lookup replaces this with the found section's info before the nested
			// formatter reads it.
			AttributeReader.SerializerInfo versionInfo = null;
			DbSdtThresholdInjection context = obj as DbSdtThresholdInjection;
			if (context == null)
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbSdtThresholdInjection", obj.GetType())));
			
			// The base formatter reads into this same object. If Parent is missing, the base
			// members keep their prior values and Thresholds is still looked up.
			IDbTextFormatter parentFormatter = new DbBaseThresholdInjectionTextFormatter(m_primitiveFormatterFactory);
			if(reader.FindSerializer("Parent", serializerInfo, out versionInfo))
				parentFormatter.Deserialize(obj, reader, versionInfo, serializationConfiguration, polymorphicFormatter);
			
			// The threshold formatter chain is ThresholdContainer formatter, DbData wrapper, then
			// a dictionary keyed by SdtThreshold enum text. Serialize builds the same chain.
			IDbTextFormatter thresholdContainerFormatter = new ThresholdContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter thresholdFormatter = new DbDataContainerTextFormatter<ThresholdContainer>(m_primitiveFormatterFactory, thresholdContainerFormatter);
			IPrimitiveTextFormatter<SdtThreshold> thresholdIdFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdtThreshold>();
			IDbTextFormatter thresholdsFormatter = new DictionaryContainerTextFormatter<SdtThreshold, DbData<ThresholdContainer>>(m_primitiveFormatterFactory, thresholdIdFormatter, thresholdFormatter);
			if (reader.FindSerializer("Thresholds", serializerInfo, out versionInfo))
				thresholdsFormatter.Deserialize(context.Thresholds, reader, versionInfo, serializationConfiguration, polymorphicFormatter);
		}

		/// <summary>
		/// Each section is framed by a header with the nested formatter's Version and a matching
		/// footer. The names written here must match the lookups in Deserialize.
		/// </summary>
		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbSdtThresholdInjection context = obj as DbSdtThresholdInjection;
			if (context == null)
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbSdtThresholdInjection", obj.GetType())));
			
			IDbTextFormatter parentFormatter = new DbBaseThresholdInjectionTextFormatter(m_primitiveFormatterFactory);
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			
			IDbTextFormatter thresholdContainerFormatter = new ThresholdContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter thresholdFormatter = new DbDataContainerTextFormatter<ThresholdContainer>(m_primitiveFormatterFactory, thresholdContainerFormatter);
			IPrimitiveTextFormatter<SdtThreshold> thresholdIdFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdtThreshold>();
			IDbTextFormatter thresholdsFormatter = new DictionaryContainerTextFormatter<SdtThreshold, DbData<ThresholdContainer>>(m_primitiveFormatterFactory, thresholdIdFormatter, thresholdFormatter);
			writer.AddSerializerHeader("Thresholds", thresholdsFormatter.Version);
			thresholdsFormatter.Serialize(context.Thresholds, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}

		/// <summary>
		/// This class reports 1 and does no version check itself. Found section info is handed to
		/// the nested formatters.
		/// </summary>
		public uint Version
		{
			get	{return 1;}
		}
	}
}
