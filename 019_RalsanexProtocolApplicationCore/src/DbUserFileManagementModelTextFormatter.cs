/*
 * Reads and writes DbUserFileManagementModel as text in two named sections. "Parent" is handled by
 * DbObjectTextFormatter on the same object. "DetailsOfChangedDrive" is handled by a
 * DbDataContainerTextFormatter<DbDriveDetailsModel> wrapping a DbDriveDetailsModelTextFormatter,
 * applied to the model's DetailsOfChangedDrive. Serialize wraps each section in a header carrying
 * the inner formatter's version and a footer; Deserialize looks each section up by name and skips
 * any it cannot find, leaving the freshly created model's values in place.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
	public class DbUserFileManagementModelTextFormatter : IDbObjectTextFormatter<DbUserFileManagementModel>
	{
		/// <summary>
		/// Passed to every nested formatter, which are built anew on each Serialize and Deserialize
		/// call.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		#region Creation

		public DbUserFileManagementModelTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#endregion

		#region IDbObjectFormatter<DbUserFileManagementModel> Members

		/// <summary>
		/// All three creation paths return a new empty model; its contents come only from a later
		/// Deserialize call, and CreateObject ignores the reader and serializer info.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbUserFileManagementModel();
		}

		DbUserFileManagementModel IDbObjectFormatter<DbUserFileManagementModel>.CreateDbObject()
		{
			return new DbUserFileManagementModel();
		}

		#endregion

		#region IDbTextFormatter<DbUserFileManagementModel> Members

		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbUserFileManagementModel();
		}

		void IDbTextFormatter.Deserialize(
									object obj,
									AttributeReader reader,
									AttributeReader.SerializerInfo serializerInfo,
									IDbSerializationConfiguration serializationConfiguration,
									IPolymorphicFormatter polymorphicFormatter)
		{
			// Any object that is not a DbUserFileManagementModel throws InvalidCastException
			// naming its runtime type.
			DbUserFileManagementModel dbNetworkDrive = obj as DbUserFileManagementModel;
			if (dbNetworkDrive == null)
			{
				Guard.Throw(new System.InvalidCastException(
					string.Format("Could not cast {0} into DbUserFileManagementModel", obj.GetType())));
			}

			// Parent
			IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			AttributeReader.SerializerInfo parentObjSerializerInfo;
			// An absent Parent section is skipped, not treated as an error.
			if (reader.FindSerializer("Parent", serializerInfo, out parentObjSerializerInfo))
			{
				parentFormatter.Deserialize(obj, reader, parentObjSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			// Details of changed drive
			IDbTextFormatter changedDriveDetailsFormatter = new DbDriveDetailsModelTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter driveDetailsFormatter = new DbDataContainerTextFormatter<DbDriveDetailsModel>(m_primitiveFormatterFactory, changedDriveDetailsFormatter);
			AttributeReader.SerializerInfo driveDetailsSerializerInfo;
			if (reader.FindSerializer("DetailsOfChangedDrive", serializerInfo, out driveDetailsSerializerInfo))
			{
				// Fills the model's existing DetailsOfChangedDrive instance instead of assigning a
				// new one.
				driveDetailsFormatter.Deserialize(dbNetworkDrive.DetailsOfChangedDrive, reader, driveDetailsSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}
		}

		void IDbTextFormatter.Serialize(
									object obj,
									AttributeWriter writer,
									IDbSerializationConfiguration serializationConfiguration,
									IPolymorphicFormatter polymorphicFormatter)
		{
			DbUserFileManagementModel dbNetworkDrive = obj as DbUserFileManagementModel;
			if (dbNetworkDrive == null)
			{
				Guard.Throw(new System.InvalidCastException(
					string.Format("Could not cast {0} into DbUserFileManagementModel", obj.GetType())));
			}

			// Parent
			IDbTextFormatter formatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// Each header is closed by AddSerializerFooter after the inner formatter writes,
			// giving Parent first and then DetailsOfChangedDrive.
			writer.AddSerializerHeader("Parent", formatter.Version);
			formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// Details of changed drive
			IDbTextFormatter changedDriveDetailsFormatter = new DbDriveDetailsModelTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter driveDetailsFormatter = new DbDataContainerTextFormatter<DbDriveDetailsModel>(m_primitiveFormatterFactory, changedDriveDetailsFormatter);
			writer.AddSerializerHeader("DetailsOfChangedDrive", driveDetailsFormatter.Version);
			driveDetailsFormatter.Serialize(dbNetworkDrive.DetailsOfChangedDrive, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}

		/// <summary>
		/// This formatter's own version, 1, is the value an enclosing writer records in its section
		/// header, as this class does for its inner formatters.
		/// </summary>
		public uint Version
		{
			get { return 1; }
		}

		#endregion
	}
}
