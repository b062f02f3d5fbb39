/*
 * Converts DbSonetSdhPersistentSettings objects to and from a binary stream, and builds the
 * single-field commands that change those settings on the database object named by the stored ID.
 * Serialize and Deserialize each handle the inherited DbObject part first, through
 * DbObjectBinaryFormatter. They then handle the four settings in a fixed order:
 * HopBackgroundTraffic, LopBackgroundTraffic, Sts1StuffColumnBulkOverwrite and
 * Stm64ReiComputationMethod. The stream carries no field names, so that order is the format, and
 * the two methods must change together. The Create...Command methods share only the object ID with
 * the formatter side, and each encodes one value behind its own numeric code.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// One object fills two roles: the database binary formatter for the settings type, and the
    /// command factory that DbSonetSdhPersistentSettingsCtrl calls through
    /// IDbSonetSdhPersistentSettingsCommand. Neither role keeps state between calls beyond the two
    /// readonly fields set in the constructor.
    /// </summary>
    public class DbSonetSdhPersistentSettingsBinaryFormatter :
        IDbObjectBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings>,
        Ralsanex.Protocol.Instrument.TFSonetSdh.IDbSonetSdhPersistentSettingsCommand
    {
        /// <summary>
        /// Identifies the database object. It is handed to the parent DbObjectBinaryFormatter on
        /// every serialize or deserialize and to every DbCommandBinaryWriter, so commands target
        /// the same object this formatter handles.
        /// </summary>
        private readonly IDbObjectID              m_dbObjectID;
        /// <summary>
        /// Supplies the primitive encoders (enum as byte, boolean). It is also passed to every
        /// wrapping Db*BinaryFormatter, and those are built fresh on each call.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbSonetSdhPersistentSettingsBinaryFormatter(
            IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,
            IDbObjectID                      objectID )
        {
            // Both dependencies are checked up front, so a missing one fails here rather than on
            // the first serialize or command call.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID        = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// The non-generic and generic CreateDbObject overloads both return a new,
        /// default-constructed settings object. They are explicit implementations, so callers reach
        /// them only through the interfaces.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings();
        }

        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings IDbObjectFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings>.CreateDbObject()
        {
            return new Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings();
        }

        /// <summary>
        /// The reader is not consulted: the object is created empty, and its contents arrive only
        /// through Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings();
        }

        /// <summary>
        /// Reads fields in exactly the order Serialize writes them. Moving or inserting a step here
        /// without the same change in Serialize would shift every later read onto the wrong bytes.
        /// Values are read into the member objects the properties return; nothing is assigned back
        /// to the properties.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings dbSonetSdhPersistentSettings =
                obj as Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings;
            // If the caller passes another type, Guard.Throw raises an InvalidCastException that
            // names that type, before any bytes are read.
            if (dbSonetSdhPersistentSettings == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbSonetSdhPersistentSettings", obj.GetType())));

            IDbBinaryFormatter dbParentDbObjectBinaryFormatter =
                new DbObjectBinaryFormatter(
                    m_primitiveFormatterFactory,
                    m_dbObjectID);
            // The inherited DbObject data comes first in the stream, ahead of the settings fields.
            dbParentDbObjectBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhBackgroundTraffic> hopBackgroundTrafficBinaryFormatter =
                m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhBackgroundTraffic>();
            IDbBinaryFormatter dbHopBackgroundTrafficBinaryFormatter =
                new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhBackgroundTraffic>(
                    m_primitiveFormatterFactory, hopBackgroundTrafficBinaryFormatter);
            // Hop and Lop share the SdhBackgroundTraffic type, so one valid-list formatter reads
            // both, Hop first and then Lop.
            dbHopBackgroundTrafficBinaryFormatter.Deserialize(dbSonetSdhPersistentSettings.HopBackgroundTraffic, reader, serializationConfiguration, polymorphicFormatter);
            dbHopBackgroundTrafficBinaryFormatter.Deserialize(dbSonetSdhPersistentSettings.LopBackgroundTraffic, reader, serializationConfiguration, polymorphicFormatter);
            // The boolean uses DbDataBinaryFormatter rather than the valid-list variant used for
            // the enum-typed settings.
            IPrimitiveBinaryFormatter<bool> sts1StuffColumnBulkOverwriteBinaryFormatter =
                m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dbSts1StuffColumnBulkOverwriteBinaryFormatter =
                new DbDataBinaryFormatter<bool>(
                    m_primitiveFormatterFactory, sts1StuffColumnBulkOverwriteBinaryFormatter);
            dbSts1StuffColumnBulkOverwriteBinaryFormatter.Deserialize(dbSonetSdhPersistentSettings.Sts1StuffColumnBulkOverwrite, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.Stm64ReiComputationMethod> stm64ReiComputationMethodBinaryFormatter =
                m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.Stm64ReiComputationMethod>();
            IDbBinaryFormatter dbStm64ReiComputationMethodBinaryFormatter =
                new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.Stm64ReiComputationMethod>(
                    m_primitiveFormatterFactory, stm64ReiComputationMethodBinaryFormatter);
            dbStm64ReiComputationMethodBinaryFormatter.Deserialize(dbSonetSdhPersistentSettings.Stm64ReiComputationMethod, reader, serializationConfiguration, polymorphicFormatter);

        }


        /// <summary>
        /// Writes the parent part, then Hop, Lop, Sts1StuffColumnBulkOverwrite and
        /// Stm64ReiComputationMethod. This sequence is what Deserialize expects to read back.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings dbSonetSdhPersistentSettings =
                obj as Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbSonetSdhPersistentSettings;
            if (dbSonetSdhPersistentSettings == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbSonetSdhPersistentSettings", obj.GetType())));

            IDbBinaryFormatter dbParentDbObjectBinaryFormatter =
                new DbObjectBinaryFormatter(
                    m_primitiveFormatterFactory,
                    m_dbObjectID);
            dbParentDbObjectBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhBackgroundTraffic> hopBackgroundTrafficBinaryFormatter =
                m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhBackgroundTraffic>();
            IDbBinaryFormatter dbHopBackgroundTrafficBinaryFormatter =
                new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhBackgroundTraffic>(
                    m_primitiveFormatterFactory, hopBackgroundTrafficBinaryFormatter);
            dbHopBackgroundTrafficBinaryFormatter.Serialize(dbSonetSdhPersistentSettings.HopBackgroundTraffic, writer, serializationConfiguration, polymorphicFormatter);
            dbHopBackgroundTrafficBinaryFormatter.Serialize(dbSonetSdhPersistentSettings.LopBackgroundTraffic, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<bool> sts1StuffColumnBulkOverwriteBinaryFormatter =
                m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dbSts1StuffColumnBulkOverwriteBinaryFormatter =
                new DbDataBinaryFormatter<bool>(
                    m_primitiveFormatterFactory, sts1StuffColumnBulkOverwriteBinaryFormatter);
            dbSts1StuffColumnBulkOverwriteBinaryFormatter.Serialize(dbSonetSdhPersistentSettings.Sts1StuffColumnBulkOverwrite, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.Stm64ReiComputationMethod> stm64ReiComputationMethodBinaryFormatter =
                m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.Stm64ReiComputationMethod>();
            IDbBinaryFormatter dbStm64ReiComputationMethodBinaryFormatter =
                new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.Stm64ReiComputationMethod>(
                    m_primitiveFormatterFactory, stm64ReiComputationMethodBinaryFormatter);
            dbStm64ReiComputationMethodBinaryFormatter.Serialize(dbSonetSdhPersistentSettings.Stm64ReiComputationMethod, writer, serializationConfiguration, polymorphicFormatter);

        }
        /// <summary>
        /// Builds a command addressed to m_dbObjectID with code 100, whose payload is the enum cast
        /// to one byte. The four command methods use codes 100 to 103 in the same sequence as the
        /// fields are serialized. Each returns the writer's finished command without sending it;
        /// DbSonetSdhPersistentSettingsCtrl does the sending.
        /// </summary>
        public ISerializedCommand CreateHopBackgroundTrafficCommand( Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhBackgroundTraffic hopBackgroundTraffic )
        {
            DbCommandBinaryWriter writer  = new DbCommandBinaryWriter(m_dbObjectID, 100);
            writer.Write( (byte)hopBackgroundTraffic );
            return writer.Command;
        }

        public ISerializedCommand CreateLopBackgroundTrafficCommand( Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhBackgroundTraffic lopBackgroundTraffic )
        {
            DbCommandBinaryWriter writer  = new DbCommandBinaryWriter(m_dbObjectID, 101);
            writer.Write( (byte)lopBackgroundTraffic );
            return writer.Command;
        }

        /// <summary>
        /// Code 102; the bool is written as is, with no byte cast, unlike the enum commands.
        /// </summary>
        public ISerializedCommand CreateSts1StuffColumnBulkOverwriteCommand( bool sts1StuffColumnBulkOverwrite )
        {
            DbCommandBinaryWriter writer  = new DbCommandBinaryWriter(m_dbObjectID, 102);
            writer.Write( sts1StuffColumnBulkOverwrite );
            return writer.Command;
        }

        /// <summary>
        /// Code 103; the REI computation method enum travels as a single byte, like the two traffic
        /// commands.
        /// </summary>
        public ISerializedCommand CreateStm64ReiComputationMethodCommand( Ralsanex.Protocol.Instrument.TFSonetSdhTypes.Stm64ReiComputationMethod stm64ReiComputationMethod )
        {
            DbCommandBinaryWriter writer  = new DbCommandBinaryWriter(m_dbObjectID, 103);
            writer.Write( (byte)stm64ReiComputationMethod );
            return writer.Command;
        }
    }
}
