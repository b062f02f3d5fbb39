using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents a IDbReportGenerationModel binary formatter
    /// </summary>
    public class DbReportGenerationModelBinaryFormatter : IDbObjectBinaryFormatter<DbReportGenerationModel>
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="DbReportGenerationModelBinaryFormatter"/> class.
        /// </summary>
        /// <param name="primitiveFormatterFactory">
        /// The primitive formatter factory
        /// </param>
        public DbReportGenerationModelBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Creates a database object.
        /// </summary>
        /// <returns>
        /// The database object
        /// </returns>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbReportGenerationModel();
        }

        /// <summary>
        /// Creates a database object.
        /// </summary>
        /// <returns>
        /// The database object
        /// </returns>
        DbReportGenerationModel IDbObjectFormatter<DbReportGenerationModel>.CreateDbObject()
        {
            return new DbReportGenerationModel();
        }

        /// <summary>
        /// Creates an object (to be used in the deserialization process).
        /// </summary>
        /// <param name="reader">
        /// The data reader
        /// </param>
        /// <returns>
        /// The object of <see cref="DbReportGenerationModel"/>
        /// </returns>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbReportGenerationModel();
        }

        /// <summary>
        /// Deserializes the binary data.
        /// </summary>
        /// <param name="obj">
        /// The object to deserialize into
        /// </param>
        /// <param name="reader">
        /// The data reader
        /// </param>
        /// <param name="serializationConfiguration">
        /// The serialization configuration
        /// </param>
        /// <param name="polymorphicFormatter">
        /// The polymorphic formatter
        /// </param>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, 
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var ctrl = obj as DbReportGenerationModel;
            // The cast check runs before any bytes are read, so a wrong object type fails without
            // advancing the reader.
            if (null == ctrl)
            {
                Guard.Throw(new InvalidCastException
                    (String.Format("Could not cast {0} into DbReportGenerationModel",
                        obj.GetType())));               
            }

            // The base DbObject fields are read first, and only then the report flag. The order
            // must match Serialize exactly, because the stream carries no field markers.
            IDbBinaryFormatter formatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            formatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            var booleanBinFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter generateReportbinFormatter = new DbDataBinaryFormatter<Boolean>(m_primitiveFormatterFactory, booleanBinFormatter);
            // The flag is read into the existing GenerateReport data object rather than replacing
            // it, so references to the property stay valid after loading.
            generateReportbinFormatter.Deserialize(ctrl.GenerateReport, reader, serializationConfiguration, polymorphicFormatter);
        }
        /// <summary>
        /// Serializes the specified object.
        /// </summary>
        /// <param name="obj">
        /// The object to be serialized
        /// </param>
        /// <param name="writer">
        /// The data writer
        /// </param>
        /// <param name="serializationConfiguration">
        /// The serialization configuration
        /// </param>
        /// <param name="polymorphicFormatter">
        /// The polymorphicFormatter
        /// </param>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, 
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var ctrl = obj as DbReportGenerationModel;
            // The cast check runs before any bytes are written, so a wrong object type leaves the
            // stream untouched.
            if (null == ctrl)
            {
                Guard.Throw(new InvalidCastException
                    (string.Format("Could not cast {0} into DbReportGenerationModel",
                        obj.GetType())));                
            }

            IDbBinaryFormatter formatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // The write order is the DbObject base fields and then GenerateReport. Adding a field
            // means appending it here and in Deserialize at the same position, or older and newer
            // data will misalign.
            formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            var booleanBinFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter generateReportbinFormatter = new DbDataBinaryFormatter<Boolean>(m_primitiveFormatterFactory, booleanBinFormatter);
            generateReportbinFormatter.Serialize(ctrl.GenerateReport, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
