/*
 * Converts a DbMultiLaneOpticSetupConfiguration to and from the database binary stream, and builds
 * the one-byte commands that change its individual settings. Serialize and Deserialize both run
 * the generic DbObjectBinaryFormatter first. They then handle GearBox, TransceiverType and
 * RemoteCxpTransceiverType in that fixed order, each as a valid-list of an enum stored as a byte.
 * The stream carries no field names, so the two methods must keep the same order. The object ID
 * and primitive formatter factory given to the constructor are shared by the base formatter and by
 * every command builder.
 */
namespace Ralsanex.Protocol.Instrument.TFConnector
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;

    public class DbMultiLaneOpticSetupConfigurationBinaryFormatter :
        IDbObjectBinaryFormatter<DbMultiLaneOpticSetupConfiguration>,
        IDbMultiLaneOpticSetupConfigurationCommand
    {
        public DbMultiLaneOpticSetupConfigurationBinaryFormatter(
            IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are checked here because every later serialize call and every command
            // builder passes them on.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter implementation

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbMultiLaneOpticSetupConfiguration();
        }

        DbMultiLaneOpticSetupConfiguration IDbObjectFormatter<DbMultiLaneOpticSetupConfiguration>.CreateDbObject()
        {
            return new DbMultiLaneOpticSetupConfiguration();
        }

        #endregion

        #region IDbBinaryFormatter implementation

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbMultiLaneOpticSetupConfiguration();
        }

		/// <summary>
		/// Fills an existing object, normally the one from CreateObject, in place. GearBox and the
		/// two transceiver lists are handed to the member formatters to be read into, not assigned.
		/// </summary>
		void IDbBinaryFormatter.Deserialize(object obj,
		    IDbBinaryReader reader,
		    IDbSerializationConfiguration serializationConfiguration,
		    IPolymorphicFormatter polymorphicFormatter)
		{
			var target = obj as DbMultiLaneOpticSetupConfiguration;
			if (target == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMultiLaneOpticSetupConfiguration", obj.GetType())));
			}
			// The base part comes first in the stream, so it must be read before any member field
			// or the following bytes would be misread.
			IDbBinaryFormatter baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			baseFormatter.Deserialize(obj,reader,serializationConfiguration,polymorphicFormatter);
			var gearBoxValueFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ConnectorLaneConfiguration>();
			IDbBinaryFormatter gearBoxMemberFormatter = new DbDataValidListBinaryFormatter<ConnectorLaneConfiguration>(m_primitiveFormatterFactory, gearBoxValueFormatter);
			gearBoxMemberFormatter.Deserialize(target.GearBox, reader, serializationConfiguration, polymorphicFormatter);
			var transceiverTypeValueFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<MultiLaneOpticConnectorType>();
			IDbBinaryFormatter transceiverTypeMemberFormatter = new DbDataValidListBinaryFormatter<MultiLaneOpticConnectorType>(m_primitiveFormatterFactory, transceiverTypeValueFormatter);
			transceiverTypeMemberFormatter.Deserialize(target.TransceiverType, reader, serializationConfiguration, polymorphicFormatter);
			// One formatter instance serves both transceiver fields because they share the
			// MultiLaneOpticConnectorType enum. The local transceiver value precedes the remote
			// CXP one in the stream.
			transceiverTypeMemberFormatter.Deserialize(target.RemoteCxpTransceiverType, reader, serializationConfiguration, polymorphicFormatter);
		}

		void IDbBinaryFormatter.Serialize(object obj,
		    IDbBinaryWriter writer,
		    IDbSerializationConfiguration serializationConfiguration,
		    IPolymorphicFormatter polymorphicFormatter)
		{
            var target = obj as DbMultiLaneOpticSetupConfiguration;
            if (target == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMultiLaneOpticSetupConfiguration", obj.GetType())));
            }
            IDbBinaryFormatter baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Written in exactly the order Deserialize reads: base part, GearBox, TransceiverType,
            // RemoteCxpTransceiverType.
            baseFormatter.Serialize(obj,writer,serializationConfiguration,polymorphicFormatter);
			var gearBoxValueFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ConnectorLaneConfiguration>();
			IDbBinaryFormatter gearBoxMemberFormatter = new DbDataValidListBinaryFormatter<ConnectorLaneConfiguration>(m_primitiveFormatterFactory, gearBoxValueFormatter);
			gearBoxMemberFormatter.Serialize(target.GearBox, writer, serializationConfiguration, polymorphicFormatter);
			var transceiverTypeValueFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<MultiLaneOpticConnectorType>();
			IDbBinaryFormatter transceiverTypeMemberFormatter = new DbDataValidListBinaryFormatter<MultiLaneOpticConnectorType>(m_primitiveFormatterFactory, transceiverTypeValueFormatter);
			transceiverTypeMemberFormatter.Serialize(target.TransceiverType, writer, serializationConfiguration, polymorphicFormatter);
			transceiverTypeMemberFormatter.Serialize(target.RemoteCxpTransceiverType, writer, serializationConfiguration, polymorphicFormatter);
		}

        #endregion

        #region IDbMultiLaneOpticSetupConfigurationCommand implementation

        /// <summary>
        /// Builds a command for this object whose payload is the gear box value cast to a single
        /// byte. Unlike the two transceiver commands, it is tagged with message ID 0 rather than
        /// with a DbMultiLaneOpticSetupConfigurationMessageIDs member.
        /// </summary>
        public ISerializedCommand CreateGearBoxCommand(ConnectorLaneConfiguration gearBox)
        {
            var writer = new DbCommandBinaryWriter(m_dbObjectID, 0u);
			writer.Write((byte)gearBox);
            return writer.Command;
        }

        /// <summary>
        /// Same shape as the other commands: the object ID plus the TransceiverType message ID,
        /// then one byte holding the enum value.
        /// </summary>
        public ISerializedCommand CreateTransceiverTypeCommand(MultiLaneOpticConnectorType transceiverType)
        {
            var writer = new DbCommandBinaryWriter(m_dbObjectID, (uint)DbMultiLaneOpticSetupConfigurationMessageIDs.TransceiverType);
			writer.Write((byte)transceiverType);
            return writer.Command;
        }

        public ISerializedCommand CreateRemoteCxpTransceiverTypeCommand(MultiLaneOpticConnectorType remoteCxpTransceiverType)
        {
            var writer = new DbCommandBinaryWriter(m_dbObjectID, (uint)DbMultiLaneOpticSetupConfigurationMessageIDs.RemoteCxpTransceiverType);
			writer.Write((byte)remoteCxpTransceiverType);
            return writer.Command;
        }

        #endregion

        #region Members

        /// <summary>
        /// Identifies the database object that both the serialized data and the built commands
        /// refer to.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #endregion
    }
}
