/*
 * Reads and writes a DbDriveDetailsModel as four fields in a fixed order: drive name, drive type,
 * root directory full name and available free space. Each field goes through a
 * DbDataBinaryFormatter wrapped around a primitive formatter from the shared factory. Deserialize
 * reads the fields in the same order that Serialize writes them, so changing one order without the
 * other misaligns every later field. Unlike the other formatters here, it does not run
 * DbObjectBinaryFormatter before its own fields.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;
using System.IO;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents a DriveDetailsModel binary formatter
    /// </summary>   
    public class DbDriveDetailsModelBinaryFormatter : IDbBinaryFormatter
    {
        #region fields
        /// <summary>
        /// Source of every primitive formatter used below; it is set once in the constructor and
        /// never replaced.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DbDriveDetailsModelBinaryFormatter"/> class.
        /// </summary>
        /// <param name="primitiveFormatterFactory">
        /// The primitive formatter factory
        /// </param>
        public DbDriveDetailsModelBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // Rejecting null here lets both Serialize and Deserialize use the factory without
            // checking it again.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbBinaryFormatter implementation
        /// <summary>
        /// Creates the object.
        /// </summary>
        /// <param name="reader">The reader.</param>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // The reader is not consulted; Deserialize then fills this empty model in place.
            return new DbDriveDetailsModel();
        }

        

        /// <summary>
        /// Deserializes the specified obj.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="reader">The reader.</param>
        /// <param name="serializationConfiguration">
        /// The serialization configuration
        /// </param>
        /// <param name="polymorphicFormatter">
        /// The polymorphicFormatter
        /// </param>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, 
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The as-cast yields null for any other type, and Guard.Throw turns that into an
            // InvalidCastException naming the actual type.
            var ctrl = obj as DbDriveDetailsModel;
            if (ctrl == null)
            {
                Guard.Throw(new InvalidCastException
                    (String.Format("Could not cast {0} into DbDriveDetailsModel",
                        obj.GetType())));               
            }

            // This one UTF-8 string formatter is reused for both string fields, DriveName now and
            // RootDirectoryFullName later.
            var stringFormatter = m_primitiveFormatterFactory.CreateStringUtf8BinaryFormatter();
            IDbBinaryFormatter stringBinFormatter =
                new DbDataBinaryFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
            stringBinFormatter.Deserialize(ctrl.DriveName, reader, serializationConfiguration, polymorphicFormatter);

            // DriveType is read through the enum-byte formatter, so Serialize must use the same
            // enum-byte formatter when writing it.
            var driveTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<DriveType>();
            IDbBinaryFormatter driveTypeBinFormatter = new DbDataBinaryFormatter<DriveType>(m_primitiveFormatterFactory, driveTypeFormatter);
            driveTypeBinFormatter.Deserialize(ctrl.DriveType, reader, serializationConfiguration, polymorphicFormatter);

            // The root directory name is third in the stream, after the drive type byte and before
            // the free space value.
            stringBinFormatter.Deserialize(ctrl.RootDirectoryFullName, reader, serializationConfiguration, polymorphicFormatter);

            // Free space is last and is handled as a long (Int64).
            var int64Formatter = m_primitiveFormatterFactory.CreateInt64BinaryFormatter();
            IDbBinaryFormatter int64BinFormatter = new DbDataBinaryFormatter<long>(m_primitiveFormatterFactory, int64Formatter);
            int64BinFormatter.Deserialize(ctrl.AvailableFreeSpace, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Serializes the specified obj in dbControl formatter.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="writer">The writer.</param>
        /// <param name="serializationConfiguration">
        /// The serialization configuration
        /// </param>
        /// <param name="polymorphicFormatter">
        /// The polymorphicFormatter
        /// </param>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, 
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var ctrl = obj as DbDriveDetailsModel;
            if (ctrl == null)
            {
                Guard.Throw(new InvalidCastException
                    (String.Format("Could not cast {0} into DbDriveDetailsModel",
                        obj.GetType())));               
            }

            // The write order must match Deserialize: name, type, root directory, free space.
            var stringFormatter = m_primitiveFormatterFactory.CreateStringUtf8BinaryFormatter();
            IDbBinaryFormatter stringBinFormatter = new DbDataBinaryFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
            stringBinFormatter.Serialize(ctrl.DriveName, writer, serializationConfiguration, polymorphicFormatter);

            // Writing DriveType through the enum-byte formatter matches the read side.
            var driveTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<DriveType>();
            IDbBinaryFormatter driveTypeBinFormatter = new DbDataBinaryFormatter<DriveType>(m_primitiveFormatterFactory, driveTypeFormatter);
            driveTypeBinFormatter.Serialize(ctrl.DriveType, writer, serializationConfiguration, polymorphicFormatter);
           
            // The same string formatter serves the second string field.
            stringBinFormatter.Serialize(ctrl.RootDirectoryFullName, writer, serializationConfiguration, polymorphicFormatter);
            
            // Free space is written last as a 64-bit value, matching the final read in
            // Deserialize.
            var int64Formatter = m_primitiveFormatterFactory.CreateInt64BinaryFormatter();
            IDbBinaryFormatter int64BinFormatter = new DbDataBinaryFormatter<long>(m_primitiveFormatterFactory, int64Formatter);
            int64BinFormatter.Serialize(ctrl.AvailableFreeSpace, writer, serializationConfiguration, polymorphicFormatter);         
        }
        #endregion
    }
}
