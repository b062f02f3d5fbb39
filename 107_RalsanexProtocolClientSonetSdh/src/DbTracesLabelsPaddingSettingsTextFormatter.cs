/*
 * Text serializer for the padding settings object. Serialize writes three named sections in a
 * fixed order: "Parent" through the generic database-object formatter, then "PaddingFor16Bytes"
 * and "PaddingFor64Bytes" through a valid-list formatter built on an enum text formatter for
 * T50Padding. Each section sits between a header, which carries the section name and its
 * formatter's version, and a footer. Deserialize looks up each section by name and fills the
 * existing object only from the sections it finds, so an absent section leaves that part as the
 * freshly created object had it. The factory given to the constructor is used again on every call
 * to build the nested formatters.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	public class DbTracesLabelsPaddingSettingsTextFormatter : IDbObjectTextFormatter<DbTracesLabelsPaddingSettings>
	{
		public DbTracesLabelsPaddingSettingsTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			// A null factory is rejected here, so the nested formatters built during each
			// Serialize and Deserialize call always have one to use.
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region IDbObjectFormatter methods

		/// <summary>
		/// Both CreateDbObject versions, and CreateObject below, return a new default object
		/// without reading any input. The content is applied afterwards by Deserialize.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbTracesLabelsPaddingSettings();
		}

		DbTracesLabelsPaddingSettings IDbObjectFormatter<DbTracesLabelsPaddingSettings>.CreateDbObject()
		{
			return new DbTracesLabelsPaddingSettings();
		}

		#endregion

		#region IDbTextFormatter methods

		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbTracesLabelsPaddingSettings();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// When the cast fails, Guard throws an InvalidCastException. Its message calls
			// obj.GetType(), so this path expects obj to be non-null.
			var dbObject = obj as DbTracesLabelsPaddingSettings;
			if (dbObject == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbTracesLabelsPaddingSettings", obj.GetType())));
			}

			IDbTextFormatter dbObjectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

			AttributeReader.SerializerInfo childInfo;
			// The base database-object fields are restored first, from the "Parent" section,
			// matching the order in which Serialize writes them. If that section is absent, this
			// step is skipped.
			if (reader.FindSerializer("Parent", serializerInfo, out childInfo))
			{
				dbObjectFormatter.Deserialize(obj, reader, childInfo, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveTextFormatter<T50Padding> t50PaddingTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<T50Padding>();
			// A single list formatter serves both padding lists, because they share the T50Padding
			// element type.
			IDbTextFormatter dbT50PaddingFormatter = new DbDataValidListTextFormatter<T50Padding>(m_primitiveFormatterFactory, t50PaddingTextFormatter);

			if (reader.FindSerializer("PaddingFor16Bytes", serializerInfo, out childInfo))
			{
				// The list is deserialized into the object's existing PaddingFor16Bytes list
				// rather than replacing it with a new one.
				dbT50PaddingFormatter.Deserialize(dbObject.PaddingFor16Bytes, reader, childInfo, serializationConfiguration, polymorphicFormatter);
			}

			if (reader.FindSerializer("PaddingFor64Bytes", serializerInfo, out childInfo))
			{
				dbT50PaddingFormatter.Deserialize(dbObject.PaddingFor64Bytes, reader, childInfo, serializationConfiguration, polymorphicFormatter);
			}
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var dbObject = obj as DbTracesLabelsPaddingSettings;
            if (dbObject == null)
            {
                // Same cast rule as Deserialize: any other type throws, and the message again
                // relies on obj being non-null.
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbTracesLabelsPaddingSettings", obj.GetType())));
            }

			IDbTextFormatter dbObjectTextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

			// Deserialize finds sections only by these names. A section renamed here would not be
			// found there and would be skipped when read back.
			writer.AddSerializerHeader("Parent", dbObjectTextFormatter.Version);
			dbObjectTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<T50Padding> t50PaddingTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<T50Padding>();
			IDbTextFormatter dbT50PaddingListFormatter = new DbDataValidListTextFormatter<T50Padding>(m_primitiveFormatterFactory, t50PaddingTextFormatter);

			// Each padding section records the list formatter's version in its header, separately
			// from the "Parent" section's version.
			writer.AddSerializerHeader("PaddingFor16Bytes", dbT50PaddingListFormatter.Version);
			dbT50PaddingListFormatter.Serialize(dbObject.PaddingFor16Bytes, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			writer.AddSerializerHeader("PaddingFor64Bytes", dbT50PaddingListFormatter.Version);
			dbT50PaddingListFormatter.Serialize(dbObject.PaddingFor64Bytes, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}

		/// <summary>
		/// Reports 1 for this formatter's own layout. The nested sections record their formatters'
		/// versions in their own headers.
		/// </summary>
		public uint Version
		{
			get
			{
				return 1;
			}
		}

		#endregion

		/// <summary>
		/// Set once in the constructor and shared by every nested formatter this class creates.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
	}
}
