/*
 * Converts a DbPowerUpRestoreConfiguration to and from binary and attribute-text forms, and builds
 * and sends the command that changes its IsPowerUpInProgress flag. The binary formatter handles
 * the base DbObject part through DbObjectBinaryFormatter and then the one boolean field, so
 * Serialize and Deserialize must keep the same field order. The same binary formatter also builds
 * commands addressed to its stored object ID. The controller creates that formatter as its command
 * factory and passes every built command to its IDbCommander. The text formatter writes named
 * sections with version headers and reads back only the sections it finds.
 */
#region Using Directives

using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Dispatcher;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

#endregion // Using Directives
namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    /// <summary>
    /// Implements both the binary serialization contract and the command-building interface; the
    /// single stored object ID serves both the parent formatter and every command writer.
    /// </summary>
    public class DbPowerUpRestoreConfigurationBinaryFormatter : IDbObjectBinaryFormatter<DbPowerUpRestoreConfiguration>, IDbPowerUpRestoreConfigurationCommand
    {
        /// <summary>
        /// Passed to each new DbObjectBinaryFormatter and to DbCommandBinaryWriter, so serialized
        /// data and commands both carry this object's ID.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments go through Guard.ThrowIfParamNull before they are stored, so a formatter
        /// is never built with a null factory or ID.
        /// </summary>
        public DbPowerUpRestoreConfigurationBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectBinaryFormatter<DbPowerUpRestoreConfiguration> Members

        /// <summary>
        /// Returns a new, unpopulated instance; its fields are filled only by a later Deserialize
        /// call.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbPowerUpRestoreConfiguration();
        }

        DbPowerUpRestoreConfiguration IDbObjectFormatter<DbPowerUpRestoreConfiguration>.CreateDbObject()
        {
            return new DbPowerUpRestoreConfiguration();
        }

        /// <summary>
        /// The reader is not consulted here; the object is created empty and Deserialize then reads
        /// every field, including the base part.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbPowerUpRestoreConfiguration();
        }

        /// <summary>
        /// Reads in exactly the order Serialize writes: base DbObject fields first, then
        /// IsPowerUpInProgress. Reordering either method alone misaligns the stream.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // A plain `as` cast gives null for any other type, which is turned into an
            // InvalidCastException naming the actual type.
            DbPowerUpRestoreConfiguration dbPowerUpRestoreConfiguration = obj as DbPowerUpRestoreConfiguration;
            if (null == dbPowerUpRestoreConfiguration)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbPowerUpRestoreConfiguration", obj.GetType())));
            }

            // A new parent formatter is created on every call, sharing this instance's factory and
            // object ID, so no formatter state carries over between calls.
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<bool> isPowerUpInProgressPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // Wraps the boolean primitive formatter in the data-level formatter used for Db data
            // members; the property object itself is passed as the target.
            IDbBinaryFormatter isPowerUpInProgressDbFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, isPowerUpInProgressPrimitiveFormatter);
            isPowerUpInProgressDbFormatter.Deserialize(dbPowerUpRestoreConfiguration.IsPowerUpInProgress, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Writes the base DbObject part before the flag; this order is what Deserialize expects.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbPowerUpRestoreConfiguration dbPowerUpRestoreConfiguration = obj as DbPowerUpRestoreConfiguration;
            if (null == dbPowerUpRestoreConfiguration)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbPowerUpRestoreConfiguration", obj.GetType())));
            }

            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<bool> isPowerUpInProgressPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter isPowerUpInProgressDbFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, isPowerUpInProgressPrimitiveFormatter);
            isPowerUpInProgressDbFormatter.Serialize(dbPowerUpRestoreConfiguration.IsPowerUpInProgress, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion

        #region IDbPowerUpRestoreConfigurationCommand

        /// <summary>
        /// Builds command code 200 with one boolean as its payload; nothing is sent here, the
        /// caller decides where the command goes.
        /// </summary>
        public ISerializedCommand CreateIsPowerUpInProgressCommand(bool isPowerUpInProgress)
        {
            var writer = new DbCommandBinaryWriter(m_dbObjectID, 200);
            writer.Write(isPowerUpInProgress);
            return writer.Command;
        }

        #endregion // IDbPowerUpRestoreConfigurationCommand
    }

    /// <summary>
    /// Write-only controller: it keeps no copy of the flag and turns each assignment into a command
    /// sent through the commander.
    /// </summary>
    public class DbPowerUpRestoreConfigurationCtrl : ActivatableCtrlBase, IDbPowerUpRestoreConfigurationCtrl
    {
        /// <summary>
        /// Protected so derived controllers can send their own commands through the same commander.
        /// </summary>
        protected readonly IDbCommander m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbPowerUpRestoreConfigurationCommand m_commandFactory;

        /// <summary>
        /// A null dbObjectID is rejected by the binary formatter's constructor; dbCommander is
        /// stored without a check.
        /// </summary>
        public DbPowerUpRestoreConfigurationCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            // The command factory is this controller's own binary formatter, built with a new
            // PrimitiveBinaryFormatterFactory and the same object ID.
            m_commandFactory = new DbPowerUpRestoreConfigurationBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        #region IDbObjectController

        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }

        #endregion // IDbObjectController


        #region IDbPowerUpRestoreConfigurationCtrl

        /// <summary>
        /// Only a setter exists. Each assignment, even of the value already set, builds a fresh
        /// code-200 command and sends it at once.
        /// </summary>
        bool IDbPowerUpRestoreConfigurationCtrl.IsPowerUpInProgress
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateIsPowerUpInProgressCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        #endregion // IDbPowerUpRestoreConfigurationCtrl
    }

    /// <summary>
    /// Text counterpart of the binary formatter, reading and writing attribute sections named after
    /// each member.
    /// </summary>
    public class DbPowerUpRestoreConfigurationTextFormatter : IDbObjectTextFormatter<DbPowerUpRestoreConfiguration>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// The factory is null-checked; no object ID is needed because the text form does not carry
        /// one here.
        /// </summary>
        public DbPowerUpRestoreConfigurationTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectTextFormatter<DbPowerUpRestoreConfiguration> Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbPowerUpRestoreConfiguration();
        }

        DbPowerUpRestoreConfiguration IDbObjectFormatter<DbPowerUpRestoreConfiguration>.CreateDbObject()
        {
            return new DbPowerUpRestoreConfiguration();
        }

        /// <summary>
        /// The reader and serializer info are ignored; the instance starts empty and is filled by
        /// Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbPowerUpRestoreConfiguration();
        }

        /// <summary>
        /// Each section is looked up by name within the current serializer info, so section order
        /// in the input does not matter and a missing section leaves that part unchanged.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo childSerializerInfo;

            DbPowerUpRestoreConfiguration dbPowerUpRestoreConfiguration = obj as DbPowerUpRestoreConfiguration;
            if (null == dbPowerUpRestoreConfiguration)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbPowerUpRestoreConfiguration", obj.GetType())));
            }

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The base DbObject fields are read only when a "Parent" section is present; the found
            // child info scopes the parent formatter to that section.
            if (reader.FindSerializer("Parent", serializerInfo, out childSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            
            IPrimitiveTextFormatter<bool> isPowerUpInProgressTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter isPowerUpInProgressDbFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, isPowerUpInProgressTextFormatter);
            // Same lookup for the flag; when absent, IsPowerUpInProgress keeps whatever the new
            // instance holds.
            if (reader.FindSerializer("IsPowerUpInProgress", serializerInfo, out childSerializerInfo))
            {
                isPowerUpInProgressDbFormatter.Deserialize(dbPowerUpRestoreConfiguration.IsPowerUpInProgress, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Each member is wrapped in a header carrying its name and its formatter's Version, and a
        /// footer closes it; the names must match those Deserialize searches for.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbPowerUpRestoreConfiguration dbPowerUpRestoreConfiguration = obj as DbPowerUpRestoreConfiguration;
            if (null == dbPowerUpRestoreConfiguration)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbPowerUpRestoreConfiguration", obj.GetType())));
            }

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            
            // The header records the parent formatter's own Version, not this formatter's.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            
            IPrimitiveTextFormatter<bool> isPowerUpInProgressTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter isPowerUpInProgressDbFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, isPowerUpInProgressTextFormatter);
            // The section name here must stay identical to the "IsPowerUpInProgress" lookup in
            // Deserialize.
            writer.AddSerializerHeader("IsPowerUpInProgress", isPowerUpInProgressDbFormatter.Version);
            isPowerUpInProgressDbFormatter.Serialize(dbPowerUpRestoreConfiguration.IsPowerUpInProgress, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Fixed at 1 for this layout; nested formatters report their own Version into each section
        /// header.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
