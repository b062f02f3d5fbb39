/*
 * Writes and reads a DbReportJobInformationModel in binary form for the database layer. Serialize
 * and Deserialize each first hand the object to a DbObjectBinaryFormatter for the base object
 * part. They then pass six string fields, in a fixed order, through a DbDataBinaryFormatter built
 * over a UTF-8 string formatter from the factory. The three creation methods return a new empty
 * model for the reader to fill.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core 
{
    public class DbReportJobInformationModelBinaryFormatter : IDbObjectBinaryFormatter<DbReportJobInformationModel> 
    {
        /// <summary>
        /// Factory shared by every formatter this class builds per call; the constructor checks it
        /// for null once.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbReportJobInformationModelBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory) 
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject() 
        {
            return new DbReportJobInformationModel();
        }

        DbReportJobInformationModel IDbObjectFormatter<DbReportJobInformationModel>.CreateDbObject() 
        {
            return new DbReportJobInformationModel();
        }

        /// <summary>
        /// The reader is not consulted because the type is fixed; Deserialize fills in the contents
        /// afterwards.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader) 
        {
            return new DbReportJobInformationModel();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) 
        {
            DbReportJobInformationModel cobj = obj as DbReportJobInformationModel;
            if (cobj == null) 
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbReportJobInformationModel", obj.GetType())));
            }

            // Base DbObject data comes first in the stream, so it must be read before the model's
            // own fields, matching the order Serialize writes them.
            IDbBinaryFormatter objectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            objectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<string> stringBinaryFormatter = m_primitiveFormatterFactory.CreateStringUtf8BinaryFormatter();
            IDbBinaryFormatter stringDataBinaryFormatter
                = new DbDataBinaryFormatter<string>(m_primitiveFormatterFactory, stringBinaryFormatter);
            // Each string field is filled in place through its DbData holder. The order JobId,
            // CircuitId, ContractorName, CustomerName, OperatorName, Comment must stay identical
            // to Serialize, because each call reads the next value from the current reader
            // position.
            stringDataBinaryFormatter.Deserialize(cobj.JobId, reader, serializationConfiguration, polymorphicFormatter);
            stringDataBinaryFormatter.Deserialize(cobj.CircuitId, reader, serializationConfiguration, polymorphicFormatter);
            stringDataBinaryFormatter.Deserialize(cobj.ContractorName, reader, serializationConfiguration, polymorphicFormatter);
            stringDataBinaryFormatter.Deserialize(cobj.CustomerName, reader, serializationConfiguration, polymorphicFormatter);
            stringDataBinaryFormatter.Deserialize(cobj.OperatorName, reader, serializationConfiguration, polymorphicFormatter);
            stringDataBinaryFormatter.Deserialize(cobj.Comment, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) 
        {
            DbReportJobInformationModel cobj = obj as DbReportJobInformationModel;
            if (cobj == null) 
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbReportJobInformationModel",
                                                                   obj.GetType())));
            }

            // Formatters are local to each call rather than cached, so no formatter instance is
            // shared between objects.
            IDbBinaryFormatter objectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            objectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // One UTF-8 formatter instance serves all six fields.
            IPrimitiveBinaryFormatter<string> stringBinaryFormatter = m_primitiveFormatterFactory.CreateStringUtf8BinaryFormatter();
            IDbBinaryFormatter stringDataBinaryFormatter
                = new DbDataBinaryFormatter<string>(m_primitiveFormatterFactory, stringBinaryFormatter);
            // Any new field must be added here and in Deserialize at the same position, or every
            // field read after it will take the wrong value.
            stringDataBinaryFormatter.Serialize(cobj.JobId, writer, serializationConfiguration, polymorphicFormatter);
            stringDataBinaryFormatter.Serialize(cobj.CircuitId, writer, serializationConfiguration, polymorphicFormatter);
            stringDataBinaryFormatter.Serialize(cobj.ContractorName, writer, serializationConfiguration, polymorphicFormatter);
            stringDataBinaryFormatter.Serialize(cobj.CustomerName, writer, serializationConfiguration, polymorphicFormatter);
            stringDataBinaryFormatter.Serialize(cobj.OperatorName, writer, serializationConfiguration, polymorphicFormatter);
            stringDataBinaryFormatter.Serialize(cobj.Comment, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
