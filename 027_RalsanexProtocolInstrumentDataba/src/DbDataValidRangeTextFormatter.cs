/*
 * Text formatter for DbDataValidRange that writes Min and Max as named sections, only when states
 * are included. Both use the primitive formatter of the value and sit alongside the base class's
 * State and Value sections.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public sealed class DbDataValidRangeTextFormatter<T> : DbDataTextFormatter<DbDataValidRange<T>, T>
    {
        public DbDataValidRangeTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory, IPrimitiveTextFormatter<T> primitiveFormatter)
            : base(primitiveFormatterFactory, primitiveFormatter)
        {
        }

        protected override void DoDeserialize(DbDataValidRange<T> dbDataValidRange, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo subSaveInfo;

            // Each bound is looked up by its section name, and a missing section leaves that bound
            // at its current value. Nothing is read when states are excluded.
            if (serializationConfiguration.IsStatesIncluded == true)
            {
                //Min
                if (reader.FindSerializer("Min", serializerInfo, out subSaveInfo) == true)
                {
                    dbDataValidRange.Min = PrimitiveFormatter.Read(reader, subSaveInfo);
                }

                //Max
                if (reader.FindSerializer("Max", serializerInfo, out subSaveInfo) == true)
                {
                    dbDataValidRange.Max = PrimitiveFormatter.Read(reader, subSaveInfo);
                }
            }
        }

        protected override void DoSerialize(DbDataValidRange<T> dbDataValidRange, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (serializationConfiguration.IsStatesIncluded == true)
            {
                //Min
                writer.AddSerializerHeader("Min", PrimitiveFormatter.Version);
                PrimitiveFormatter.Write(dbDataValidRange.Min, writer);
                writer.AddSerializerFooter();

                //Max
                writer.AddSerializerHeader("Max", PrimitiveFormatter.Version);
                PrimitiveFormatter.Write(dbDataValidRange.Max, writer);
                writer.AddSerializerFooter();
            }
        }
    }


}
