/*
 * Reads and writes the Min and Max bounds of a DbDataValidRange whose bound type is a class with a
 * default constructor, each as its own named text section handled by the inherited container
 * formatter. Both bounds are written and read only when the configuration includes states;
 * otherwise nothing is written for them and the range is left untouched on input.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public sealed class DbDataContainerValidRangeTextFormatter<T> : DbDataContainerTextFormatter<DbDataValidRange<T>, T>
        where T : class, new()
    {
        public DbDataContainerValidRangeTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory, IDbTextFormatter textFormatter)
            : base(primitiveFormatterFactory, textFormatter)
        {
        }

        /// <summary>
        /// Each bound is first created by the inherited element formatter and assigned to the
        /// range, then filled in place from its named section. If creation returns null, the bound
        /// keeps its old value and its section is not read. A missing section leaves the newly
        /// created bound assigned but unfilled.
        /// </summary>
        protected override void DoDeserialize(DbDataValidRange<T> dbDataValidRange, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (serializationConfiguration.IsStatesIncluded == true)
            {
                T min = (T)m_textFormatter.CreateObject(reader, serializerInfo);
                if (min != null)
                {
                    dbDataValidRange.Min = min;

                    AttributeReader.SerializerInfo minSerializer;
                    if (reader.FindSerializer("Min", serializerInfo, out minSerializer) == true)
                    {
                        ContainerTextFormatter.Deserialize(dbDataValidRange.Min, reader, minSerializer, serializationConfiguration, polymorphicFormatter);
                    }
                }

                T max = (T)m_textFormatter.CreateObject(reader, serializerInfo);
                if (max != null)
                {
                    dbDataValidRange.Max = max;

                    AttributeReader.SerializerInfo maxSerializer;
                    if (reader.FindSerializer("Max", serializerInfo, out maxSerializer) == true)
                    {
                        ContainerTextFormatter.Deserialize(dbDataValidRange.Max, reader, maxSerializer, serializationConfiguration, polymorphicFormatter);
                    }
                }
            }
        }

        protected override void DoSerialize(DbDataValidRange<T> dbDataValidRange, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (serializationConfiguration.IsStatesIncluded == true)
            {
                // Min is written before Max, each wrapped in a header and footer that carry the
                // container formatter version, giving the named sections DoDeserialize looks up.
                writer.AddSerializerHeader("Min", ContainerTextFormatter.Version);
                ContainerTextFormatter.Serialize(dbDataValidRange.Min, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();

                writer.AddSerializerHeader("Max", ContainerTextFormatter.Version);
                ContainerTextFormatter.Serialize(dbDataValidRange.Max, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }
        }
    }
}
