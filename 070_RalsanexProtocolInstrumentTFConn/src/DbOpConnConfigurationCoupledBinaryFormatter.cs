/*
 * Converts a DbOpConnConfigurationCoupled to and from the database binary stream, and builds the
 * command that changes its framing type. Both directions handle the generic
 * DbObjectBinaryFormatter part first and then the FramingType field, a valid-list of
 * OpticalFramingType values each stored as a byte. Reading and writing stay aligned only while
 * this order matches on both sides. The constructor's object ID and primitive formatter factory
 * are reused by the base formatter on every call and by the command builder.
 */
namespace Ralsanex.Protocol.Instrument.TFConnector
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;

    public class DbOpConnConfigurationCoupledBinaryFormatter :
        IDbObjectBinaryFormatter<DbOpConnConfigurationCoupled>,
        IDbOpConnConfigurationCoupledCommand
    {
        public DbOpConnConfigurationCoupledBinaryFormatter(
            IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Checked up front because both values are passed on in every later serialize and
            // command call.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter implementation

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpConnConfigurationCoupled();
        }

        DbOpConnConfigurationCoupled IDbObjectFormatter<DbOpConnConfigurationCoupled>.CreateDbObject()
        {
            return new DbOpConnConfigurationCoupled();
        }

        #endregion

        #region IDbBinaryFormatter implementation

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbOpConnConfigurationCoupled();
        }

		void IDbBinaryFormatter.Deserialize(object obj,
		    IDbBinaryReader reader,
		    IDbSerializationConfiguration serializationConfiguration,
		    IPolymorphicFormatter polymorphicFormatter)
		{
			// An object of another type is reported through Guard.Throw with an
			// InvalidCastException naming the actual type.
			var target = obj as DbOpConnConfigurationCoupled;
			if (target == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpConnConfigurationCoupled", obj.GetType())));
			}
			IDbBinaryFormatter baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			baseFormatter.Deserialize(obj,reader,serializationConfiguration,polymorphicFormatter);
			var framingTypeValueFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<OpticalFramingType>();
			IDbBinaryFormatter framingTypeMemberFormatter = new DbDataValidListBinaryFormatter<OpticalFramingType>(m_primitiveFormatterFactory, framingTypeValueFormatter);
			// FramingType is passed to the member formatter and filled in place rather than
			// replaced by a new list.
			framingTypeMemberFormatter.Deserialize(target.FramingType, reader, serializationConfiguration, polymorphicFormatter);
		}

		void IDbBinaryFormatter.Serialize(object obj,
		    IDbBinaryWriter writer,
		    IDbSerializationConfiguration serializationConfiguration,
		    IPolymorphicFormatter polymorphicFormatter)
		{
            var target = obj as DbOpConnConfigurationCoupled;
            if (target == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpConnConfigurationCoupled", obj.GetType())));
            }
            // A fresh base formatter is created on each call from the stored factory and ID. It
            // writes the shared object data ahead of FramingType, matching the read order.
            IDbBinaryFormatter baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            baseFormatter.Serialize(obj,writer,serializationConfiguration,polymorphicFormatter);
			var framingTypeValueFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<OpticalFramingType>();
			IDbBinaryFormatter framingTypeMemberFormatter = new DbDataValidListBinaryFormatter<OpticalFramingType>(m_primitiveFormatterFactory, framingTypeValueFormatter);
			framingTypeMemberFormatter.Serialize(target.FramingType, writer, serializationConfiguration, polymorphicFormatter);
		}

        #endregion

        #region IDbOpConnConfigurationCoupledCommand implementation

        /// <summary>
        /// The command carries the object ID, the FramingType message ID and one byte holding the
        /// enum value, the same byte form used in the stream.
        /// </summary>
        public ISerializedCommand CreateFramingTypeCommand(OpticalFramingType framingType)
        {
            var writer = new DbCommandBinaryWriter(m_dbObjectID, (uint)DbOpConnConfigurationCoupledMessageIDs.FramingType);
			writer.Write((byte)framingType);
            return writer.Command;
        }

        #endregion

        #region Members

        /// <summary>
        /// The object that both the serialized data and the framing command are addressed to.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #endregion
    }
}
