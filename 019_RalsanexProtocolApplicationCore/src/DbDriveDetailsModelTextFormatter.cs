/*
 * Converts a DbDriveDetailsModel to and from the attribute text format, one field at a time. Each
 * field is handled by a DbDataTextFormatter built from a primitive formatter taken from the
 * injected factory: UTF-8 strings, an enum formatter for System.IO.DriveType, and Int64. Serialize
 * writes four named sections in a fixed order, each bracketed by a header with the field
 * formatter's version and a footer. Deserialize looks the same four names up through
 * FindSerializer and fills the model's existing DbData members. The name strings must stay
 * identical in both methods or the field is silently skipped on read.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.Core
{
	public class DbDriveDetailsModelTextFormatter : IDbTextFormatter
	{
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public DbDriveDetailsModelTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			// The factory is needed by every Serialize and Deserialize call, so a missing one is
			// rejected here rather than failing later.
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region IDbTextFormatter Implementation
		/// <summary>
		/// The reader and serializer info are ignored. A blank model is returned, and Deserialize
		/// fills it afterwards.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbDriveDetailsModel();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			AttributeReader.SerializerInfo info;
			// The cast is checked before any reading so a wrong object type fails with
			// InvalidCastException instead of a later null dereference.
			DbDriveDetailsModel dbDetailsView = obj as DbDriveDetailsModel;
			if (dbDetailsView == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbDriveDetailsModel", obj.GetType())));
			}

			IPrimitiveTextFormatter<string> stringFormatter = m_primitiveFormatterFactory.CreateStringUtf8TextFormatter();
			IDbTextFormatter stringDbDriveNameFormatter = new DbDataTextFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
			// A name that is absent from the input is skipped, which leaves that member at
			// whatever value the new model already had. Input without "AvailableFreeSpace", for
			// example, still deserializes the other three fields.
			if (reader.FindSerializer("DriveName", serializerInfo, out info))
			{
				stringDbDriveNameFormatter.Deserialize(dbDetailsView.DriveName, reader, info, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveTextFormatter<System.IO.DriveType> enumDriveTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<System.IO.DriveType>();
			IDbTextFormatter enumDbDriveTypeFormatter = new DbDataTextFormatter<System.IO.DriveType>(m_primitiveFormatterFactory, enumDriveTypeFormatter);
			if (reader.FindSerializer("DriveType", serializerInfo, out info))
			{
				enumDbDriveTypeFormatter.Deserialize(dbDetailsView.DriveType, reader, info, serializationConfiguration, polymorphicFormatter);
			}

			// The DriveName formatter is reused here because RootDirectoryFullName is also a UTF-8
			// string field.
			if (reader.FindSerializer("RootDirectoryFullName", serializerInfo, out info))
			{
				stringDbDriveNameFormatter.Deserialize(dbDetailsView.RootDirectoryFullName, reader, info, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveTextFormatter<long> longFormatter = m_primitiveFormatterFactory.CreateInt64TextFormatter();
			IDbTextFormatter longDbFormatter = new DbDataTextFormatter<long>(m_primitiveFormatterFactory, longFormatter);
			{
				if (reader.FindSerializer("AvailableFreeSpace", serializerInfo, out info))
				{
					longDbFormatter.Deserialize(dbDetailsView.AvailableFreeSpace, reader, info, serializationConfiguration, polymorphicFormatter);
				}
			}
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbDriveDetailsModel dbDetailsView = obj as DbDriveDetailsModel;
			if (dbDetailsView == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbDriveDetailsModel", obj.GetType())));
			}

			IPrimitiveTextFormatter<string> stringFormatter = m_primitiveFormatterFactory.CreateStringUtf8TextFormatter();
			IDbTextFormatter stringDbFormatter = new DbDataTextFormatter<string>(m_primitiveFormatterFactory, stringFormatter);

			// Every field is wrapped in a header and footer pair. The header records the name and
			// the field formatter's version, which is what FindSerializer later matches on.
			writer.AddSerializerHeader("DriveName", stringDbFormatter.Version);
			stringDbFormatter.Serialize(dbDetailsView.DriveName, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<System.IO.DriveType> enumDriveTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<System.IO.DriveType>();
			IDbTextFormatter enumDbDriveTypeFormatter = new DbDataTextFormatter<System.IO.DriveType>(m_primitiveFormatterFactory, enumDriveTypeFormatter);
			writer.AddSerializerHeader("DriveType", enumDbDriveTypeFormatter.Version);
			enumDbDriveTypeFormatter.Serialize(dbDetailsView.DriveType, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// The same string formatter as DriveName is used, so both string fields share its
			// version in their headers.
			writer.AddSerializerHeader("RootDirectoryFullName", stringDbFormatter.Version);
			stringDbFormatter.Serialize(dbDetailsView.RootDirectoryFullName, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<long> longFormatter = m_primitiveFormatterFactory.CreateInt64TextFormatter();
			IDbTextFormatter longDbFormatter = new DbDataTextFormatter<long>(m_primitiveFormatterFactory, longFormatter);
			{
				writer.AddSerializerHeader("AvailableFreeSpace", longDbFormatter.Version);
				longDbFormatter.Serialize(dbDetailsView.AvailableFreeSpace, writer, serializationConfiguration,
										   polymorphicFormatter);
				writer.AddSerializerFooter();
			}
		}

		/// <summary>
		/// This reports the version of this model formatter itself. It is separate from the
		/// per-field versions written in each header.
		/// </summary>
		public uint Version
		{
			get { return 1; }
		}
		#endregion

	}
}
