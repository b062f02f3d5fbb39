/*
 * Text formatter for DbDataValidList that adds an AvailableList section to the State and Value
 * sections of the base text formatter, only when states are included. A ListTextFormatter over the
 * same primitive formatter handles that section.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public sealed class DbDataValidListTextFormatter<T> : DbDataTextFormatter<DbDataValidList<T>, T>        
    {
        public DbDataValidListTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory, IPrimitiveTextFormatter<T> primitiveFormatter)
            : base(primitiveFormatterFactory, primitiveFormatter)
        {
        }

        protected override void DoDeserialize(DbDataValidList<T> dbDataValidList, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo subSaveInfo;

            //AvailableList
            if (serializationConfiguration.IsStatesIncluded == true)
            {
                // The AvailableList section is located by name, so a stream without it leaves the
                // existing list unchanged. When the section is found, its items are read into the
                // existing AvailableList object rather than into a replacement.
                if (reader.FindSerializer("AvailableList", serializerInfo, out subSaveInfo) == true)
                {                    
                    IDbTextFormatter listFormatter = new ListTextFormatter<T>(PrimitiveFormatterFactory, PrimitiveFormatter);
                    listFormatter.Deserialize(dbDataValidList.AvailableList, reader, subSaveInfo, serializationConfiguration, polymorphicFormatter);
                }
            }
        }

        protected override void DoSerialize(DbDataValidList<T> dbDataValidList, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            //AvailableList
            if (serializationConfiguration.IsStatesIncluded == true)
            {                            
                IDbTextFormatter listFormatter = new ListTextFormatter<T>(PrimitiveFormatterFactory, PrimitiveFormatter);
                // The section header records the list formatter's version, and the footer closes
                // the section after the items are written.
                writer.AddSerializerHeader("AvailableList", listFormatter.Version);
                listFormatter.Serialize(dbDataValidList.AvailableList, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();                
            }
        }

        
    }
}
