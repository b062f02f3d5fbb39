/*
 * Reads and writes DbDirectorTestExclusivityMonitor objects in binary form. Both directions follow
 * the same order: first the base DbObject data through DbObjectBinaryFormatter, then the
 * ExclusiveDirector value through a DbDataBinaryFormatter wrapping an OrganizationID primitive
 * formatter. Serialize and Deserialize must stay in step, because the reader consumes fields in
 * exactly the sequence the writer produced them. The creation methods each return a new, empty
 * monitor, which Deserialize then fills.
 */
namespace Ralsanex.Protocol.Application.Core {
    using System;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Framework.Diagnostics;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    public class DbDirectorTestExclusivityMonitorBinaryFormatter : IDbObjectBinaryFormatter<DbDirectorTestExclusivityMonitor> {
        #region Fields
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
        #endregion

        #region Constructors
        public DbDirectorTestExclusivityMonitorBinaryFormatter( IPrimitiveBinaryFormatterFactory primitiveFormatterFactory ) {
            // Rejects a null factory up front, because every nested formatter built in Serialize
            // and Deserialize is constructed from it.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        #endregion

        #region IDbObjectFormatter<DbDirectorTestExclusivityMonitor> Members
        /// <summary>
        /// Both CreateDbObject overloads return a fresh, empty monitor whose container holds no
        /// value yet.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject() {
            return new DbDirectorTestExclusivityMonitor();
        }

        DbDirectorTestExclusivityMonitor IDbObjectFormatter<DbDirectorTestExclusivityMonitor>.CreateDbObject() {
            return new DbDirectorTestExclusivityMonitor();
        }
        #endregion

        #region IDbBinaryFormatter Members
        /// <summary>
        /// The reader is not consulted; the object is made empty and its contents come from the
        /// later Deserialize call.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader) {
            return new DbDirectorTestExclusivityMonitor();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
            DbDirectorTestExclusivityMonitor directorMonitor = obj as DbDirectorTestExclusivityMonitor;
            // Any object that is not a monitor is rejected with an InvalidCastException naming its
            // actual type, before any bytes are read.
            if (null == directorMonitor) {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbDirectorTestExclusivityMonitor", obj.GetType())));
            }

            // deserialize the object
            IDbBinaryFormatter objectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // The base DbObject fields are read first, which moves the reader to the start of the
            // ExclusiveDirector data.
            objectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // deserialize the OrganizationIDBinaryFormatter
            IPrimitiveBinaryFormatter<OrganizationID> primitiveOrganizationFormatter = new OrganizationIDBinaryFormatter(m_primitiveFormatterFactory);

            // INITIAL - deserialize the value
            IDbBinaryFormatter initialOrganizationIDDataFormatter = new DbDataBinaryFormatter<OrganizationID>(m_primitiveFormatterFactory, primitiveOrganizationFormatter);
            // Reads into the monitor's existing ExclusiveDirector container instead of creating a
            // new one.
            initialOrganizationIDDataFormatter.Deserialize(directorMonitor.ExclusiveDirector, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
            DbDirectorTestExclusivityMonitor directorMonitor = obj as DbDirectorTestExclusivityMonitor;
            if (null == directorMonitor) {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbDirectorTestExclusivityMonitor", obj.GetType())));
            }

            // serialize the object
            IDbBinaryFormatter objectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // Writes the base fields first, mirroring Deserialize so the two directions keep the
            // same byte order.
            objectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // serialize the OrganizationIDBinaryFormatter
            IPrimitiveBinaryFormatter<OrganizationID> primitiveOrganizationFormatter = new OrganizationIDBinaryFormatter(m_primitiveFormatterFactory);

            // INITIAL - serialize the value
            IDbBinaryFormatter initialOrganizationIDDataFormatter = new DbDataBinaryFormatter<OrganizationID>(m_primitiveFormatterFactory, primitiveOrganizationFormatter);
            // Written last, matching the position from which Deserialize reads it.
            initialOrganizationIDDataFormatter.Serialize(directorMonitor.ExclusiveDirector, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion

    } // CLASS - DbDirectorTestExclusivityMonitorBinaryFormatter
} // namespace Ralsanex.Protocol.Application.Core
