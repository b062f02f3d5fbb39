/*
 * Binary formatter for DbDataValidList that adds its AvailableList to what the base binary
 * formatter writes, only when the configuration includes states.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public sealed class DbDataValidListBinaryFormatter<T> : DbDataBinaryFormatter<DbDataValidList<T>, T>
    {
        public DbDataValidListBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IPrimitiveBinaryFormatter<T> primitiveFormatter)
            : base(primitiveFormatterFactory, primitiveFormatter)
        {
        }

        /// <summary>
        /// Binary data carries no section names, so the list is read from the reader's current
        /// position. Writer and reader must use the same IsStatesIncluded setting, or every later
        /// field is read from the wrong place. A fresh ListBinaryFormatter, built from the
        /// inherited primitive factory and formatter, reads into the existing AvailableList in
        /// place.
        /// </summary>
        protected override void DoDeserialize(DbDataValidList<T> dbDataValidList, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (serializationConfiguration.IsStatesIncluded == true)
            {
                //AvailableList                
                
                IDbBinaryFormatter listFormatter = new ListBinaryFormatter<T>(PrimitiveFormatterFactory, PrimitiveFormatter);
                listFormatter.Deserialize(dbDataValidList.AvailableList, reader, serializationConfiguration, polymorphicFormatter);
            }
        }

        protected override void DoSerialize(DbDataValidList<T> dbDataValidList, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (serializationConfiguration.IsStatesIncluded == true)
            {
                //AvailableList                                                

                IDbBinaryFormatter listFormatter = new ListBinaryFormatter<T>(PrimitiveFormatterFactory, PrimitiveFormatter);
                listFormatter.Serialize(dbDataValidList.AvailableList, writer, serializationConfiguration, polymorphicFormatter);
            }
        }
    }
}
