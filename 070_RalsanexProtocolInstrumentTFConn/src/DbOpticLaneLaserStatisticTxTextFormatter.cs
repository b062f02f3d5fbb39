/*
 * Reads and writes a DbOpticLaneLaserStatisticTx as text in three named sections: "Parent",
 * "WaveLength" and "LaserPower". Serialize wraps each nested formatter's output in a header, which
 * carries that formatter's version, and a closing footer. The base statistic fields go through
 * DbBaseStatisticTextFormatter. Deserialize looks up each section by name under the object's own
 * serializer info. Any section that cannot be found is skipped, so the instance keeps whatever
 * state it had for that part.
 */
namespace Ralsanex.Protocol.Instrument.TFConnector
{
    using System;
    using Framework.Database;
    using TFConnectorTypes;
    using DatabaseTypes;
    using Kernos.Framework.Core;

    /// <summary>
    /// Text serializer for creating a text file representation of an instance of the DbOpticLaneLaserStatisticTx class 
    /// </summary>
    public class DbOpticLaneLaserStatisticTxTextFormatter : IDbObjectTextFormatter<DbOpticLaneLaserStatisticTx>
    {
        /// <summary>
        /// Passed to the parent text formatter and used to build the double formatter each time a
        /// method is called.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbOpticLaneLaserStatisticTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbTextFormatter

        /// <returns>Current version of this serializer</returns>
        public uint Version { get { return 1u; } }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpticLaneLaserStatisticTx();
        }

        DbOpticLaneLaserStatisticTx IDbObjectFormatter<DbOpticLaneLaserStatisticTx>.CreateDbObject()
        {
            return new DbOpticLaneLaserStatisticTx();
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // The attribute data is not read here; the fields are filled later by Deserialize on
            // the returned instance.
            return new DbOpticLaneLaserStatisticTx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (obj is DbOpticLaneLaserStatisticTx == false)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneLaserStatisticTx", obj.GetType())));
            // The cast is checked on the line above, so this direct cast cannot fail for a
            // non-null object.
            DbOpticLaneLaserStatisticTx typedObject = (DbOpticLaneLaserStatisticTx)obj;

            // Parent
            IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // This variable is reused for every lookup; each search is scoped to serializerInfo,
            // which is the section for this object.
            AttributeReader.SerializerInfo info;
            // A file with no "Parent" section leaves the base statistic fields untouched instead
            // of raising an error.
            if (reader.FindSerializer("Parent", serializerInfo, out info))
            {
                parentFormatter.Deserialize(obj, reader, info, serializationConfiguration, polymorphicFormatter);
            }

            // Primitives
            IPrimitiveTextFormatter<double> primitiveDoubleFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            // A single wrapper serves both doubles, since each Deserialize call receives its
            // target field.
            IDbTextFormatter dbPrimitiveFormatter = new DbDataTextFormatter<double>(m_primitiveFormatterFactory, primitiveDoubleFormatter);
            
            // Each field is found by its section name, and a missing section leaves that value as
            // it was.
            if (reader.FindSerializer("WaveLength", serializerInfo, out info))
            {
                dbPrimitiveFormatter.Deserialize(typedObject.WaveLength, reader, info, serializationConfiguration, polymorphicFormatter);
            }
            
            if (reader.FindSerializer("LaserPower", serializerInfo, out info))
            {
                dbPrimitiveFormatter.Deserialize(typedObject.LaserPower, reader, info, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (obj is DbOpticLaneLaserStatisticTx == false)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneLaserStatisticTx", obj.GetType())));

            DbOpticLaneLaserStatisticTx typedObject = (DbOpticLaneLaserStatisticTx)obj;

            // Parent
            IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // The section name written here has to match the "Parent" lookup in Deserialize, or
            // the base fields will be skipped on read.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Each header must be closed by a footer before the next section begins, so that the
            // nested output stays inside its named section.
            writer.AddSerializerFooter();

            // Primitives
            IPrimitiveTextFormatter<double> primitiveDoubleFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            IDbTextFormatter dbPrimitiveFormatter = new DbDataTextFormatter<double>(m_primitiveFormatterFactory, primitiveDoubleFormatter);
            
            // The "WaveLength" and "LaserPower" names are the keys Deserialize searches for;
            // renaming either one on only one side drops that value on load.
            writer.AddSerializerHeader("WaveLength", dbPrimitiveFormatter.Version);
            dbPrimitiveFormatter.Serialize(typedObject.WaveLength, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            
            writer.AddSerializerHeader("LaserPower", dbPrimitiveFormatter.Version);
            dbPrimitiveFormatter.Serialize(typedObject.LaserPower, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        #endregion

    }
}
