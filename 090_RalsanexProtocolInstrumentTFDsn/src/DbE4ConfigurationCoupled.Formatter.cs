/*
 * Converts a DbE4ConfigurationCoupled to and from the binary database stream. It also builds a
 * standalone command that carries a new Framing value. The object is written as the generic
 * database object part followed by the single Framing field, and is read back in that same order.
 * CreateFramingCommand bypasses the formatter chain and writes the framing value as one byte into
 * a command writer tied to the stored object ID. The factory and the ID are set once at
 * construction.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Also implements IDbE4ConfigurationCoupledCommand, so a caller holding only that interface
    /// can still build Framing commands from this formatter.
    /// </summary>
    public class DbE4ConfigurationCoupledBinaryFormatter : IDbObjectBinaryFormatter<DbE4ConfigurationCoupled>, IDbObjectBinaryFormatter, IDbBinaryFormatter, IDbObjectFormatter, IDbObjectFormatter<DbE4ConfigurationCoupled>, IDbE4ConfigurationCoupledCommand
    {
        /// <summary>
        /// Passed to the parent formatter, and also identifies the object each Framing command is
        /// built for.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are checked for null before either is stored.
        /// </summary>
        public DbE4ConfigurationCoupledBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
    
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE4ConfigurationCoupled();
        }
    
        DbE4ConfigurationCoupled IDbObjectFormatter<DbE4ConfigurationCoupled>.CreateDbObject()
        {
            return new DbE4ConfigurationCoupled();
        }
    
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbE4ConfigurationCoupled();
        }
    
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // An object of any other type is rejected through Guard.Throw with an
            // InvalidCastException that names its actual type.
            var dbObject = obj as DbE4ConfigurationCoupled;
            if (dbObject == null)
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbE4ConfigurationCoupled", obj.GetType())));
        
            // The parent here is the generic DbObjectBinaryFormatter, so only the common object
            // part comes before Framing.
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            // Framing is coded by the factory's byte enum formatter inside a valid-list formatter.
            IPrimitiveBinaryFormatter<E4Framing> Framing_enumFormatter = this.m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E4Framing>();
            IDbBinaryFormatter Framing_formatter = new DbDataValidListBinaryFormatter<E4Framing>(this.m_primitiveFormatterFactory, Framing_enumFormatter);
            Framing_formatter.Deserialize(dbObject.Framing, reader, serializationConfiguration, polymorphicFormatter);
        }
    
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObject = obj as DbE4ConfigurationCoupled;
            if (dbObject == null)
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbE4ConfigurationCoupled", obj.GetType())));
        
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
            // The parent part is written before Framing, mirroring the read order in Deserialize.
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<E4Framing> Framing_enumFormatter = this.m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E4Framing>();
            IDbBinaryFormatter Framing_formatter = new DbDataValidListBinaryFormatter<E4Framing>(this.m_primitiveFormatterFactory, Framing_enumFormatter);
            Framing_formatter.Serialize(dbObject.Framing, writer, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Builds a new writer on every call, so commands share no state. The framing value is cast
        /// directly to a single byte, the same width the byte enum formatter uses for Framing in
        /// the object stream. The command is returned after that one write.
        /// </summary>
        public Framework.Database.ISerializedCommand CreateFramingCommand(E4Framing framing)
        {
            var writer = new Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 0);

            writer.Write((byte)framing);

            return writer.Command;
        }
    }

    /// <summary>Methods to create complete command objects.</summary>
    public interface IDbE4ConfigurationCoupledCommand
    {
        /// <param name="framing">(Mandatory).</param>
        ISerializedCommand CreateFramingCommand(E4Framing framing);
    }
}
