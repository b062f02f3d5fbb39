/*
 * Text formatter for BandwidthRateContainerFc that writes no fields of its own. Instead it nests
 * the base container's formatter inside a "Parent" section. Serialize opens that section with a
 * header stamped with the base formatter's version, lets BandwidthRateContainerBaseTextFormatter
 * write the body, then closes it with a footer. Deserialize looks up the same section by name and
 * hands it to a base formatter. Each call builds a fresh base formatter from the stored primitive
 * formatter factory.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public class BandwidthRateContainerFcTextFormatter : DatabaseTypes.IDbTextFormatter
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public BandwidthRateContainerFcTextFormatter(DatabaseTypes.IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        object DatabaseTypes.IDbTextFormatter.CreateObject(DatabaseTypes.AttributeReader reader, DatabaseTypes.AttributeReader.SerializerInfo serializerInfo)
        {
            // Returns an empty object, which Deserialize then fills in place with the base
            // container's data.
            return new BandwidthRateContainerFc();
        }

        void DatabaseTypes.IDbTextFormatter.Deserialize(object obj, DatabaseTypes.AttributeReader reader, DatabaseTypes.AttributeReader.SerializerInfo serializerInfo, DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, DatabaseTypes.IPolymorphicFormatter polymorphicFormatter)
        {
            BandwidthRateContainerFc bandwidthRateContainerFc = obj as BandwidthRateContainerFc;
            // Rejects any object that is not a BandwidthRateContainerFc before the base formatter
            // works on it.
            if (bandwidthRateContainerFc == null)
            {
                Guard.Throw(new System.InvalidCastException(String.Format("Could not cast {0} into BandwidthRateContainerFc", obj.GetType())));
            }

            DatabaseTypes.IDbTextFormatter parentUnitContainerFormatter = new BandwidthRateContainerBaseTextFormatter(m_primitiveFormatterFactory);
            DatabaseTypes.AttributeReader.SerializerInfo parentSerializerInfo;
            // If the text has no Parent section, nothing is read and no error is raised, so the
            // object stays as CreateObject made it.
            if (reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo))
            {
                parentUnitContainerFormatter.Deserialize(obj, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void DatabaseTypes.IDbTextFormatter.Serialize(object obj, DatabaseTypes.AttributeWriter writer, DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, DatabaseTypes.IPolymorphicFormatter polymorphicFormatter)
        {
            BandwidthRateContainerFc bandwidthRateContainerFc = obj as BandwidthRateContainerFc;
            if (bandwidthRateContainerFc == null)
            {
                Guard.Throw(new System.InvalidCastException(String.Format("Could not cast {0} into BandwidthRateContainerFc", obj.GetType())));
            }

            DatabaseTypes.IDbTextFormatter parentUnitContainerFormatter = new BandwidthRateContainerBaseTextFormatter(m_primitiveFormatterFactory);
            // The section name "Parent" must match the name Deserialize searches for. Otherwise
            // the saved data is silently skipped on read.
            writer.AddSerializerHeader("Parent", parentUnitContainerFormatter.Version);
            parentUnitContainerFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Every header opened here is closed by one footer before the method returns.
            writer.AddSerializerFooter();
        }

        public uint Version
        {
            get
            {
                // This is this formatter's own format version, separate from the base formatter
                // version recorded in the Parent header.
                return 1;
            }
        }
    }
}
