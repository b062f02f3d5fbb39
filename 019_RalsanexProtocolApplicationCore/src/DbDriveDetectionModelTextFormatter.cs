/*
 * Converts a drive detection model to and from text in two named sections. The "Parent" section is
 * handled by the base object text formatter, and the "AvailableDrivesDetails" section by a
 * valid-list formatter that wraps the drive details formatter. Serialize writes each section
 * between a header, which carries that section formatter's version, and a footer. Deserialize
 * looks up each section by name and skips any that is missing, so that part of the object keeps
 * its current content. The primitive formatter factory given to the constructor is handed to every
 * nested formatter, and those formatters are built anew on each call.
 */
namespace Ralsanex.Protocol.Application.Core
{
	using System;

	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;

	/// <summary>
	/// 	Provide a concrete IDbObjcetTextFormatter specialized for DbDriveDetectionModel object.
	/// </summary>
	public class DbDriveDetectionModelTextFormatter : IDbObjectTextFormatter<DbDriveDetectionModel>
	{
		/// <summary>
		/// Handed to every nested formatter that Serialize and Deserialize create; the constructor
		/// guard keeps it non-null.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		/// <summary>
		/// 	Initializes a new instance of the <see cref = "DbDriveDetectionModelTextFormatter" /> class.
		/// </summary>
		/// <param name = "primitiveFormatterFactory">The primitive formatter factory. Cannot be a null value.</param>
		public DbDriveDetectionModelTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region IDbObjcetTextFormatter<DbDriveDetectionModel> Members

		/// <summary>
		/// All three creation paths return a fresh, empty model, which Deserialize then fills in.
		/// </summary>
		IDbObject IDbObjectFormatter                   .CreateDbObject()
		{
			return new DbDriveDetectionModel();
		}

		DbDriveDetectionModel IDbObjectFormatter<DbDriveDetectionModel>.CreateDbObject()
		{
			return new DbDriveDetectionModel();
		}

		/// <summary>
		/// The reader and the serializer info are not used here; the object is always a new default
		/// model.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbDriveDetectionModel();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			AttributeReader.SerializerInfo result;

			DbDriveDetectionModel useCase = obj as DbDriveDetectionModel;
			if (useCase == null)
			{
				Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbDriveDetectionModel", obj.GetType())));
			}

			IDbTextFormatter dbObjectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// The located section is returned in result, and the same variable is reused for the
			// next lookup.
			if (reader.FindSerializer("Parent", serializerInfo, out result))
			{
				dbObjectFormatter.Deserialize(obj, reader, result, serializationConfiguration, polymorphicFormatter);
			}
            
            IDbTextFormatter childFormatter = new DbDriveDetailsModelTextFormatter(m_primitiveFormatterFactory);
            // The list formatter passes each element to the drive details child formatter.
            IDbTextFormatter formatter = new DbDataContainerValidListTextFormatter<DbDriveDetailsModel>(m_primitiveFormatterFactory, childFormatter);
            if (reader.FindSerializer("AvailableDrivesDetails", serializerInfo, out result))
            {
                // Fills the list object the model already holds instead of assigning a new one.
                formatter.Deserialize(useCase.AvailableDrivesDetails, reader, result, serializationConfiguration, polymorphicFormatter);
            }
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbDriveDetectionModel useCase = obj as DbDriveDetectionModel;
			if (useCase == null)
			{
				Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbDriveDetectionModel", obj.GetType())));
			}

			IDbTextFormatter dbObjetFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// Every header is paired with the footer written after the nested call, so the nested
			// data is closed in under its section name.
			writer.                             AddSerializerHeader("Parent", dbObjetFormatter.Version);
			dbObjetFormatter.                   Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.                             AddSerializerFooter();

            IDbTextFormatter childFormatter = new DbDriveDetailsModelTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter formatter = new DbDataContainerValidListTextFormatter<DbDriveDetailsModel>(m_primitiveFormatterFactory, childFormatter);
            // Uses the same section name that Deserialize looks up; lookups go by name.
            writer.AddSerializerHeader("AvailableDrivesDetails", formatter.Version);
            formatter.Serialize(useCase.AvailableDrivesDetails, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
		}

		/// <summary>
		/// 	Gets the serialization version.
		/// </summary>
		public UInt32 Version
		{
			get
			{
				// Raising this number changes the version reported for this formatter without
				// changing the layout written above.
				return 1;
			}
		}

		#endregion
	}
}
