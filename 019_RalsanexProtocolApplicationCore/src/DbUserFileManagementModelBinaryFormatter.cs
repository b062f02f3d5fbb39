using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Provides an implementation that serializes/deserializes including Ralsanex objects in instances of type DbUserFileManagementModel.
    /// </summary>
    public class DbUserFileManagementModelBinaryFormatter : IDbObjectBinaryFormatter<DbUserFileManagementModel>
    {
        /// <summary>
        /// The same factory is passed to every nested formatter created in Serialize and
        /// Deserialize.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="primitiveFormatterFactory">Is an interface which will create primitive formatters for handling for example lists of primitive types. This is mostly needed in more complex objects where simple primitive formatters are not enough.</param>
        public DbUserFileManagementModelBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Creates a new instance of type DbUserFileManagementModel.
        /// </summary>
        /// <returns>The new instance.</returns>
        /// <seealso cref="M:Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectBinaryFormatter.CreateDbObject" />
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbUserFileManagementModel();
        }

        /// <summary>
        /// Creates a new instance of type DbUserFileManagementModel.
        /// </summary>
        /// <returns>The new instance.</returns>
        /// <seealso cref="M:Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectBinaryFormatter.CreateDbObject" />
        DbUserFileManagementModel IDbObjectFormatter<DbUserFileManagementModel>.CreateDbObject()
        {
            return new DbUserFileManagementModel();
        }

        /// <summary>
        /// Creates an object of type DbUserFileManagementModel.
        /// </summary>
        /// <param name="reader">The buffer to read the object from.</param>
        /// <returns>The new object of type DbUserFileManagementModel.</returns>
        /// <seealso cref="M:Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectBinaryFormatter.CreateObject" />
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // The reader is not used here. The new object gets its values only later, when
            // Deserialize is called.
            return new DbUserFileManagementModel();
        }

        /// <summary>
        /// Deserializes an object of type DbUserFileManagementModel.
        /// </summary>
        /// <param name="obj">The object to assign deserialized values to.</param>
        /// <param name="reader">The buffer to read the object from.</param>
        /// <param name="serializationConfiguration">The serialization configuration to use.</param>
        /// <param name="polymorphicFormatter">The polymorphic formatter to apply.</param>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The object must be a DbUserFileManagementModel; any other type raises an
            // InvalidCastException naming the actual type.
            var dbObj = obj as DbUserFileManagementModel;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbUserFileManagementModel", obj.GetType())));
            }

            //Deserialize the parent object
            IDbBinaryFormatter objectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // The base object fields are read first. This order must match Serialize, because the
            // binary stream has no field names to locate values by.
            objectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
                       
            //Deserialize DetailsOfChangedDrive
            IDbBinaryFormatter driveDetailModelFormatter = new DbDriveDetailsModelBinaryFormatter(m_primitiveFormatterFactory);
            // DetailsOfChangedDrive is a container of drive detail models, so the container
            // formatter is given the element formatter it uses for each item.
            IDbBinaryFormatter detailsOfChangedDriveFormatter = new DbDataContainerBinaryFormatter<DbDriveDetailsModel>(m_primitiveFormatterFactory, driveDetailModelFormatter);
            // Values are read into the existing container on the object, not into a new one.
            detailsOfChangedDriveFormatter.Deserialize(dbObj.DetailsOfChangedDrive, reader, serializationConfiguration, polymorphicFormatter);

        }

        /// <summary>
        /// Serializes an object of type DbUserFileManagementModel.
        /// </summary>
        /// <param name="obj">The object to serialize from.</param>
        /// <param name="writer">The buffer to write the object to.</param>
        /// <param name="serializationConfiguration">The serialization configuration to use.</param>
        /// <param name="polymorphicFormatter">The polymorphic formatter to apply.</param>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbUserFileManagementModel;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbUserFileManagementModel", obj.GetType())));
            }

            //Serializes the parent object
            IDbBinaryFormatter objectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // The base fields are written first, then the drive details container; Deserialize
            // reads them back in this same order. Adding or reordering fields here breaks existing
            // data.
            objectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
                        
            //Serializes DetailsOfChangedDrive
            IDbBinaryFormatter driveDetailModelFormatter = new DbDriveDetailsModelBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter detailsOfChangedDriveFormatter = new DbDataContainerBinaryFormatter<DbDriveDetailsModel>(m_primitiveFormatterFactory, driveDetailModelFormatter);
            detailsOfChangedDriveFormatter.Serialize(dbObj.DetailsOfChangedDrive, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
