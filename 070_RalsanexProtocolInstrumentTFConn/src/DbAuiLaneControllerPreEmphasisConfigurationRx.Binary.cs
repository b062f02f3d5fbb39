/*
 * Converts a lane controller pre-emphasis configuration to and from an unlabelled binary stream,
 * and builds single-field write commands for it. Serialize and Deserialize handle the base object
 * data first, then ApplyPreEmphasisToAllStatus, EqualizerControl and EqualizerGain. Nothing in the
 * stream names the fields, so both methods must keep exactly this order. The object ID given at
 * construction is used both for the base object data and for every command. Each command carries
 * its own numeric code and a single value.
 */
using System;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    using Framework.Database;
    using DatabaseTypes;
    using TFConnectorTypes;
    using Kernos.Framework.Core;

    public class DbAuiLaneControllerPreEmphasisConfigurationRxBinaryFormatter : IDbObjectBinaryFormatter<DbAuiLaneControllerPreEmphasisConfigurationRx>, IDbAuiLaneControllerPreEmphasisConfigurationRxCommand
    {
        /// <summary>
        /// The identity of the object this formatter serves; it goes to the parent formatter and is
        /// stamped on every command built here.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbAuiLaneControllerPreEmphasisConfigurationRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are required: the ID for the base object data and for commands, and
            // the factory for every field formatter.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbAuiLaneControllerPreEmphasisConfigurationRx();
        }

        DbAuiLaneControllerPreEmphasisConfigurationRx IDbObjectFormatter<DbAuiLaneControllerPreEmphasisConfigurationRx>.CreateDbObject()
        {
            return new DbAuiLaneControllerPreEmphasisConfigurationRx();
        }

        /// <summary>
        /// The reader is not consulted; Deserialize fills the empty object afterwards.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbAuiLaneControllerPreEmphasisConfigurationRx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbAuiLaneControllerPreEmphasisConfigurationRx dbObject = obj as DbAuiLaneControllerPreEmphasisConfigurationRx;
            if (dbObject == null)
            {
                // A wrong object type is handed to Guard.Throw as an InvalidCastException whose
                // message names the type received.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerPreEmphasisConfigurationRx", obj.GetType())));
            }

		    //Parent
            IDbBinaryFormatter parentFormatter =  new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The base object block comes first in the stream; reading fields before it would take
            // its bytes as field values.
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

		    //ApplyPreEmphasisToAllStatus
            IPrimitiveBinaryFormatter<System.Boolean> applyPreEmphasisToAllStatusValueFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter applyPreEmphasisToAllStatusFormatter = new DbDataBinaryFormatter<System.Boolean>(m_primitiveFormatterFactory, applyPreEmphasisToAllStatusValueFormatter);
            // The existing DbData holder on the object is filled in place.
            applyPreEmphasisToAllStatusFormatter.Deserialize(dbObject.ApplyPreEmphasisToAllStatus, reader, serializationConfiguration, polymorphicFormatter);

		    //EqualizerControl
            IPrimitiveBinaryFormatter<System.UInt32> equalizerControlValueFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            // EqualizerControl uses the valid-list variant of the DbData formatter over UInt32
            // values.
            IDbBinaryFormatter equalizerControlFormatter = new DbDataValidListBinaryFormatter<System.UInt32>(m_primitiveFormatterFactory, equalizerControlValueFormatter);
            equalizerControlFormatter.Deserialize(dbObject.EqualizerControl, reader, serializationConfiguration, polymorphicFormatter);

		    //EqualizerGain
            equalizerControlFormatter.Deserialize(dbObject.EqualizerGain, reader, serializationConfiguration, polymorphicFormatter);
		}

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbAuiLaneControllerPreEmphasisConfigurationRx dbObject = obj as DbAuiLaneControllerPreEmphasisConfigurationRx;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerPreEmphasisConfigurationRx", obj.GetType())));
            }

		    //Parent
            IDbBinaryFormatter parentFormatter =  new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The write order from here on mirrors Deserialize exactly: parent, status flag,
            // control, gain.
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

		    //ApplyPreEmphasisToAllStatus
            IPrimitiveBinaryFormatter<System.Boolean> applyPreEmphasisToAllStatusValueFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();            
            IDbBinaryFormatter applyPreEmphasisToAllStatusFormatter = new DbDataBinaryFormatter<System.Boolean>(m_primitiveFormatterFactory, applyPreEmphasisToAllStatusValueFormatter);
            applyPreEmphasisToAllStatusFormatter.Serialize(dbObject.ApplyPreEmphasisToAllStatus, writer, serializationConfiguration, polymorphicFormatter);

		    //EqualizerControl
            IPrimitiveBinaryFormatter<System.UInt32> equalizerControlValueFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            IDbBinaryFormatter equalizerControlFormatter = new DbDataValidListBinaryFormatter<System.UInt32>(m_primitiveFormatterFactory, equalizerControlValueFormatter);
            equalizerControlFormatter.Serialize(dbObject.EqualizerControl, writer, serializationConfiguration, polymorphicFormatter);

		    //EqualizerGain
            equalizerControlFormatter.Serialize(dbObject.EqualizerGain, writer, serializationConfiguration, polymorphicFormatter);
		}

		/// <summary>
		/// The command is tagged with this object's ID and code 200, followed by the one boolean
		/// value; codes 200, 201 and 202 tell the three settable fields apart, so they must stay
		/// distinct.
		/// </summary>
		public ISerializedCommand CreateApplyPreEmphasisToAllStatusCommand(System.Boolean applyPreEmphasisToAllStatus)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 200u);
			writer.Write(applyPreEmphasisToAllStatus);
			return writer.Command;
		}

		public ISerializedCommand CreateEqualizerControlCommand(System.UInt32 equalizerControl)
		{
			// Code 201 followed by the UInt32 control value.
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 201u);
			writer.Write(equalizerControl);
			return writer.Command;
		}

		public ISerializedCommand CreateEqualizerGainCommand(System.UInt32 equalizerGain)
		{
			// Code 202 followed by the UInt32 gain value.
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 202u);
			writer.Write(equalizerGain);
			return writer.Command;
		}

	}
}
