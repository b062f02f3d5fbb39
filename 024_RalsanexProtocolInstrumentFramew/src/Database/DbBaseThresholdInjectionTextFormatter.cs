/*
 * Reads and writes a DbBaseThresholdInjection in the text attribute format. The base object's
 * fields sit in one named section, "Parent", between a header that carries the base formatter's
 * version and a footer, and the type adds no fields of its own. On reading, that section is looked
 * up by name inside this object's section, and Version reports this type's own format version.
 */
using System;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
	public class DbBaseThresholdInjectionTextFormatter : IDbObjectTextFormatter<DbBaseThresholdInjection>
	{
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public DbBaseThresholdInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull( primitiveFormatterFactory, "primitiveFormatterFactory" );

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region public members

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbBaseThresholdInjection();
		}

		DbBaseThresholdInjection IDbObjectFormatter<DbBaseThresholdInjection>.CreateDbObject()
		{
			return new DbBaseThresholdInjection();
		}

		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbBaseThresholdInjection();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbBaseThresholdInjection ds = obj as DbBaseThresholdInjection;
			if (ds == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbBaseThresholdInjection", obj.GetType())));

			IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			AttributeReader.SerializerInfo parentInfo;
			// If no Parent section is found, nothing is read and the base fields keep the values
			// of the newly created object, with no error raised.
			if (reader.FindSerializer("Parent", serializerInfo, out parentInfo))
			{
				parentFormatter.Deserialize(obj, reader, parentInfo, serializationConfiguration, polymorphicFormatter);
			}
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbBaseThresholdInjection ds = obj as DbBaseThresholdInjection;
			if (ds == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbBaseThresholdInjection", obj.GetType())));

			IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// The header and footer must pair around the parent's output, so that Deserialize can
			// find the section by the name "Parent" when loading.
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}

		public uint Version
		{
			// This is a constant 1, which a caller can write into the header that encloses this
			// object, the same way this class writes parentFormatter.Version.
			get { return 1; }
		}

		#endregion
	}
}
