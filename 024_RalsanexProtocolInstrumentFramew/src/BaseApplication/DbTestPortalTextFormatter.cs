/*
 * Converts a DbTestPortal to and from attribute text, wrapping each field in a named section.
 * Serialize opens each section with a header carrying the sub-formatter's Version and closes it
 * with a footer. Deserialize looks each section up by name with FindSerializer and fills the field
 * only if that section is found. A missing section therefore leaves the field as CreateObject made
 * it, with no exception.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class DbTestPortalTextFormatter : IDbObjectTextFormatter<DbTestPortal>
    {
		#region Fields

		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		#endregion
		#region Constructors

		public DbTestPortalTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

		#endregion
		#region Public Properties

		/// <summary>
		/// Gets the version.
		/// </summary>
		/// <value>The version.</value>
		public uint Version
		{
			// Constant 1. Serialize puts each sub-formatter's Version into its section header, and
			// this property supplies the same kind of value for this formatter.
			get { return 1; }
		}

		#endregion
		#region IDbObjectFormatter Implementation

		/// <summary>
		/// Both CreateDbObject versions return a new, unfilled DbTestPortal.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbTestPortal();
		}

		DbTestPortal IDbObjectFormatter<DbTestPortal>.CreateDbObject()
		{
			return new DbTestPortal();
		}

		#endregion
		#region IDbTextFormatter Implementation

		/// <summary>
		/// The reader and serializerInfo are not used; a blank portal is returned for Deserialize
		/// to fill.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbTestPortal();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// A wrong type gives null from the as-cast, and Guard.Throw then raises
			// InvalidCastException naming the actual type.
			var dbTestPortal = obj as DbTestPortal;
			if(null == dbTestPortal)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbTestPortal", obj.GetType())));
			}

			// Reused for each lookup. Each FindSerializer call searches within the outer
			// serializerInfo and overwrites this variable when the section is found.
			AttributeReader.SerializerInfo innerSerializerInfo;

			IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// Without a "Parent" section, the base object fields keep their freshly created
			// values.
			if (reader.FindSerializer("Parent", serializerInfo, out innerSerializerInfo))
			{
				parentFormatter.Deserialize(obj, reader, innerSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}


			IPrimitiveTextFormatter<string> stringFormatter =  m_primitiveFormatterFactory.CreateStringTextFormatter();
			IDbTextFormatter templateIdFormatter = new DbDataTextFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
			// The section names here must match the strings that Serialize passes to
			// AddSerializerHeader exactly, or the field is silently skipped.
			if (reader.FindSerializer("TestTemplateID", serializerInfo, out innerSerializerInfo))
			{
				templateIdFormatter.Deserialize(dbTestPortal.TestTemplateID, reader, innerSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}


			IDbTextFormatter operationStateFormatter = new OperationStateTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter resetOperationFormatter = new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
			if (reader.FindSerializer("ResetCurrentTestTemplateToFactoryDefaultOperation", serializerInfo, out innerSerializerInfo))
			{
				// The existing ResetCurrentTestTemplateToFactoryDefaultOperation container is
				// filled in place rather than replaced.
				resetOperationFormatter.Deserialize(dbTestPortal.ResetCurrentTestTemplateToFactoryDefaultOperation, reader, innerSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var dbTestPortal = obj as DbTestPortal;
			if(null == dbTestPortal)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbTestPortal", obj.GetType())));
			}

			IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// Every header is paired with a footer after the sub-formatter writes. Dropping a
			// footer would leave the next field inside the previous section.
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();


			IPrimitiveTextFormatter<string> stringFormatter =  m_primitiveFormatterFactory.CreateStringTextFormatter();
			IDbTextFormatter templateIdFormatter = new DbDataTextFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
			writer.AddSerializerHeader("TestTemplateID", templateIdFormatter.Version);
			templateIdFormatter.Serialize(dbTestPortal.TestTemplateID, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();


			IDbTextFormatter operationStateFormatter = new OperationStateTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter resetOperationFormatter = new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
			// The header records the container formatter's Version, not that of the inner
			// OperationState formatter.
			writer.AddSerializerHeader("ResetCurrentTestTemplateToFactoryDefaultOperation", resetOperationFormatter.Version);
			resetOperationFormatter.Serialize(dbTestPortal.ResetCurrentTestTemplateToFactoryDefaultOperation, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

		}

		#endregion
    }
}
