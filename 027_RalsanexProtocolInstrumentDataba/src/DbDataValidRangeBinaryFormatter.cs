/*
 * Binary formatter for DbDataValidRange that adds Min and Max, only when the configuration
 * includes states. Each bound is written with the same primitive formatter as the value.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public sealed class DbDataValidRangeBinaryFormatter<T> : DbDataBinaryFormatter<DbDataValidRange<T>, T>
    {
        public DbDataValidRangeBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IPrimitiveBinaryFormatter<T> primitiveFormatter)
            : base(primitiveFormatterFactory, primitiveFormatter)
        {
        }

        /// <summary>
        /// Fields are positional: Min is read first and Max second, mirroring the write order in
        /// DoSerialize. Both methods must keep that order and use the same IsStatesIncluded
        /// setting.
        /// </summary>
        protected override void DoDeserialize(DbDataValidRange<T> dbDataValidRange, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (serializationConfiguration.IsStatesIncluded == true)
            {
                //Min
                dbDataValidRange.Min = PrimitiveFormatter.Read(reader);

                //Max
                dbDataValidRange.Max = PrimitiveFormatter.Read(reader);
            }
        }

        /// <summary>
        /// Writes nothing when states are excluded, so the bounds are not restored on such a round
        /// trip.
        /// </summary>
        protected override void DoSerialize(DbDataValidRange<T> dbDataValidRange, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (serializationConfiguration.IsStatesIncluded == true)
            {
                //Min                 
                PrimitiveFormatter.Write(dbDataValidRange.Min, writer);
                
                //Max
                PrimitiveFormatter.Write(dbDataValidRange.Max, writer);
                
            }
        }
    }


}
