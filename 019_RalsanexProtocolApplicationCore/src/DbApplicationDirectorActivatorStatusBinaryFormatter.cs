using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents a ctrl binary formatter
    /// </summary>
	public class DbApplicationDirectorActivatorStatusBinaryFormatter : IDbObjectBinaryFormatter<DbApplicationDirectorActivatorStatus>
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="DbApplicationDirectorActivatorStatusBinaryFormatter"/> class.
        /// </summary>
        /// <param name="primitiveFormatterFactory">
        /// The primitive formatter factory
        /// </param>
        public DbApplicationDirectorActivatorStatusBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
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
            return new DbApplicationDirectorActivatorStatus();
        }

        /// <summary>
        /// Creates a database object.
        /// </summary>
        /// <returns>
        /// The database object
        /// </returns>
        DbApplicationDirectorActivatorStatus IDbObjectFormatter<DbApplicationDirectorActivatorStatus>.CreateDbObject()
        {
            return new DbApplicationDirectorActivatorStatus();
        }
        /// <summary>
        /// Creates an object (to be used in the deserialization process).
        /// </summary>
        /// <param name="reader">
        /// The data reader
        /// </param>
        /// <returns>
        /// The object of <see cref="DbApplicationDirectorActivatorStatus"/>
        /// </returns>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbApplicationDirectorActivatorStatus();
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
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The object must be a DbApplicationDirectorActivatorStatus, otherwise an
            // InvalidCastException naming the actual type is thrown before anything is read.
            DbApplicationDirectorActivatorStatus ctrl = obj as DbApplicationDirectorActivatorStatus;
            if (ctrl == null)
            {
                Guard.Throw(new InvalidCastException
                    (String.Format("Could not cast {0} into DbApplicationDirectorActivatorStatus",
                        obj.GetType())));               
            }

            IDbBinaryFormatter formatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // The common DbObject fields come first in the stream, followed by the director id and
            // then the changing flag. Serialize uses the same sequence.
            formatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            
            // Organization ids have their own dedicated formatter, which is wrapped in
            // DbDataBinaryFormatter so that the value is stored into the existing
            // CurrentlyActivatedDirector holder.
            var primitiveFormatter = new OrganizationIDBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter organizationIdFormatter = 
                new DbDataBinaryFormatter<OrganizationID>(m_primitiveFormatterFactory, primitiveFormatter);
            
            organizationIdFormatter.Deserialize(ctrl.CurrentlyActivatedDirector, reader, 
                serializationConfiguration, polymorphicFormatter);                       

            IPrimitiveBinaryFormatter<Boolean> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter booleanDataFormatter =
                new DbDataBinaryFormatter<Boolean>(m_primitiveFormatterFactory, booleanFormatter);
            
            // The changing flag is the last field, so any field added later must come after it in
            // both directions to keep existing streams readable.
            booleanDataFormatter.Deserialize(ctrl.IsDirectorChanging, reader, serializationConfiguration, polymorphicFormatter);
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
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            DbApplicationDirectorActivatorStatus ctrl = obj as DbApplicationDirectorActivatorStatus;
            if (ctrl == null)
            {
                Guard.Throw(new InvalidCastException
                    (String.Format("Could not cast {0} into DbApplicationDirectorActivatorStatus",
                        obj.GetType())));               
            }

            IDbBinaryFormatter formatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // Base fields, then the activated director id, then IsDirectorChanging; this order is
            // what Deserialize expects.
            formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            
            var primitiveFormatter = new OrganizationIDBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter organizationIdFormatter = 
                new DbDataBinaryFormatter<OrganizationID>(m_primitiveFormatterFactory, primitiveFormatter);

            organizationIdFormatter.Serialize(ctrl.CurrentlyActivatedDirector, writer, 
                serializationConfiguration, polymorphicFormatter);           

            IPrimitiveBinaryFormatter<Boolean> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter booleanDataFormatter = new DbDataBinaryFormatter<Boolean>(m_primitiveFormatterFactory, booleanFormatter);

            booleanDataFormatter.Serialize(ctrl.IsDirectorChanging, writer, serializationConfiguration, polymorphicFormatter);         
        }
    }
}
