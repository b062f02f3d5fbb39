/*
 * Reads and writes a DbMsOhInjectionRx object in binary form and builds the command that changes
 * its APS switching mode. Serialize and Deserialize both first run the generic database-object
 * formatter on the whole object. They then run a valid-list formatter for the ApsSwitchingMode
 * member, whose items are one-byte enums. Because the binary stream carries no field names, the
 * two methods must keep this same order. The command method is separate from that path: it encodes
 * a single enum value against the object ID given to the constructor.
 */
namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    public class DbMsOhInjectionRxBinaryFormatter : IDbObjectBinaryFormatter<DbMsOhInjectionRx>,
                                                  IDbMsOhInjectionRxCommand
    {
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbMsOhInjectionRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are required, since every serialization step and every command built
            // here depends on them.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbMsOhInjectionRx();
        }

        DbMsOhInjectionRx IDbObjectFormatter<DbMsOhInjectionRx>.CreateDbObject()
        {
            return new DbMsOhInjectionRx();
        }

        /// <summary>
        /// The reader is not consulted; an empty object is returned for Deserialize to fill.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbMsOhInjectionRx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var target = obj as DbMsOhInjectionRx;
            if (target == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMsOhInjectionRx", obj.GetType())));
            }

            {
                // Base fields are read before the list. Swapping these two blocks would make the
                // reader consume list bytes as base fields.
                IDbBinaryFormatter formatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
                formatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            }
            {
                var listItemFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsSwitchingMode>();
                IDbBinaryFormatter formatter = new DbDataValidListBinaryFormatter<ApsSwitchingMode>(m_primitiveFormatterFactory, listItemFormatter);
                // Nothing is assigned back to the property, so the list holds only what the
                // formatter writes into the existing instance.
                formatter.Deserialize(target.ApsSwitchingMode, reader, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var target = obj as DbMsOhInjectionRx;
            if (target == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMsOhInjectionRx", obj.GetType())));
            }

            {
                IDbBinaryFormatter formatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
                formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            }
            {
                // Same item and list formatters as in Deserialize, so a written stream reads back
                // with a matching layout.
                var listItemFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsSwitchingMode>();
                IDbBinaryFormatter formatter = new DbDataValidListBinaryFormatter<ApsSwitchingMode>(m_primitiveFormatterFactory, listItemFormatter);
                formatter.Serialize(target.ApsSwitchingMode, writer, serializationConfiguration, polymorphicFormatter);
            }
        }


        public ISerializedCommand CreateApsSwitchingModeCommand(ApsSwitchingMode apsSwitchingMode)
        {
            // The enum is cast to one byte and written as the whole payload; writer.Command then
            // holds the finished command.
            var writer = new DbCommandBinaryWriter(m_dbObjectID, 0);
            writer.Write((byte)apsSwitchingMode);
            return writer.Command;
        }
    }
}
