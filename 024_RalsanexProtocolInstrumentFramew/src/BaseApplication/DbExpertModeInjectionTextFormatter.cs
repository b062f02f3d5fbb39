/*
 * Converts a DbExpertModeInjection to and from a named, sectioned text form. Serialize writes
 * three sections, Parent, AnalyzerStatus and BaseCriteriaStatusMap. Each section opens with a
 * header carrying its name and its formatter's version and closes with a footer. Deserialize looks
 * each section up by the same name instead of reading in order, and a missing section is skipped,
 * leaving that member as it was. The section names must therefore match between the two methods.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
	public class DbExpertModeInjectionTextFormatter : IDbObjectTextFormatter<DbExpertModeInjection>
	{
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
		public DbExpertModeInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		#region IDbObjectTextFormatter<DbExpertModeInjection> Members

		/// <summary>
		/// Constant 1, the same kind of value this class passes to AddSerializerHeader for each of
		/// its sub-formatters.
		/// </summary>
		public uint Version
		{
			get { return 1; }
		}

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbExpertModeInjection();
		}

		DbExpertModeInjection IDbObjectFormatter<DbExpertModeInjection>.CreateDbObject()
		{
			return new DbExpertModeInjection();
		}

		/// <summary>
		/// Neither reader argument is used; an empty object is returned for Deserialize to fill.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbExpertModeInjection();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Receives the section found by each FindSerializer call and is then passed to that
			// section's formatter.
			AttributeReader.SerializerInfo subSerializerInfo;
			var tempObj = obj as DbExpertModeInjection;
			if (tempObj == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbExpertModeInjection", obj.GetType())));
			}
			IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// If no Parent section exists, the base data is left unchanged and the other fields
			// are still read.
			if (reader.FindSerializer("Parent", serializerInfo, out subSerializerInfo))
			{
				parentFormatter.Deserialize(obj, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			{
				var primitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
				IDbTextFormatter dbFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatter);
				// The lookup is by name within serializerInfo, so this string must match the one
				// Serialize writes.
				if (reader.FindSerializer("AnalyzerStatus", serializerInfo, out subSerializerInfo))
				{
					dbFormatter.Deserialize(tempObj.AnalyzerStatus, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
				}
			}

			{
				// Unlike the binary formatter, keys here go through the text enum formatter rather
				// than a UInt32 one.
				var primitiveKeyFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Criteria>();
				var primitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
				IDbTextFormatter dataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatter);
				IDbTextFormatter dbFormatter = new DictionaryContainerTextFormatter<Criteria, DbData<bool>>(m_primitiveFormatterFactory, primitiveKeyFormatter, dataFormatter);
				if (reader.FindSerializer("BaseCriteriaStatusMap", serializerInfo, out subSerializerInfo))
				{
					dbFormatter.Deserialize(tempObj.BaseCriteriaStatusMap, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
				}
			}

		}

		/// <summary>
		/// Sections are written in order Parent, AnalyzerStatus, BaseCriteriaStatusMap, but reading
		/// does not depend on that order.
		/// </summary>
		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var tempObj = obj as DbExpertModeInjection;
			if (tempObj == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbExpertModeInjection", obj.GetType())));
			}
			IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// The header and footer bracket the parent's output so Deserialize can find it under
			// the name Parent.
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			{
				var primitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
				IDbTextFormatter dbFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatter);
				// The version comes from the same formatter instance that then writes the data.
				writer.AddSerializerHeader("AnalyzerStatus", dbFormatter.Version);
				dbFormatter.Serialize(tempObj.AnalyzerStatus, writer, serializationConfiguration, polymorphicFormatter);
				writer.AddSerializerFooter();
			}

			{
				var primitiveKeyFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Criteria>();
				var primitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
				IDbTextFormatter dataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatter);
				IDbTextFormatter dbFormatter = new DictionaryContainerTextFormatter<Criteria, DbData<bool>>(m_primitiveFormatterFactory, primitiveKeyFormatter, dataFormatter);
				// Each section is closed by a footer before the next header, so sections never
				// nest inside each other.
				writer.AddSerializerHeader("BaseCriteriaStatusMap", dbFormatter.Version);
				dbFormatter.Serialize(tempObj.BaseCriteriaStatusMap, writer, serializationConfiguration, polymorphicFormatter);
				writer.AddSerializerFooter();
			}

		}
		#endregion
	}

}
