using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Binary formatter and command factory of the section overhead group injection, which holds the object
    /// fields alone; its commands reset every overhead byte's intrusive status or value.
    /// </summary>
    public class DbOhGroupInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbOhGroupInjection>, IDbOhGroupInjectionCommand
    {
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbOhGroupInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOhGroupInjection();
        }

        DbOhGroupInjection IDbObjectFormatter<DbOhGroupInjection>.CreateDbObject()
        {
            return new DbOhGroupInjection();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbOhGroupInjection();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (!(obj is DbOhGroupInjection))
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOhGroupInjection", obj.GetType())));
            ((IDbBinaryFormatter)new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID)).Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (!(obj is DbOhGroupInjection))
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOhGroupInjection", obj.GetType())));
            ((IDbBinaryFormatter)new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID)).Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Commands 200 and 201 carry no payload.
        /// </summary>
        public ISerializedCommand CreateResetAllByteIntrusiveStatusCommand()
        {
            return new DbCommandBinaryWriter(m_dbObjectID, 200).Command;
        }

        public ISerializedCommand CreateResetAllOhByteValuesToDefaultCommand()
        {
            return new DbCommandBinaryWriter(m_dbObjectID, 201).Command;
        }
    }
}
