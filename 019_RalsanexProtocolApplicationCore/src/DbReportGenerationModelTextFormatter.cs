/*
 * Converts a DbReportGenerationModel to and from the attribute-based text format. Serialize writes
 * the base DbObject data in a "Parent" section and the GenerateReport flag in its own section,
 * each framed by a header with the inner formatter's version and a footer. Deserialize finds those
 * two sections by name and fills an existing model in place, skipping any section that is absent.
 * The create methods only supply the empty model, and the primitive formatter factory is the only
 * state kept.
 */
using System;
using System.Xml.Serialization;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    public class DbReportGenerationModelTextFormatter : IDbObjectTextFormatter<DbReportGenerationModel>
    {
        /// <summary>
        /// A null factory is rejected up front because both Serialize and Deserialize build every
        /// inner formatter from it.
        /// </summary>
        public DbReportGenerationModelTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>Gets the version of this serializer, if the payload format is different then the serializer
        /// needs to support the legacy version</summary>
        public uint Version
        {
            // This always returns 1. Serialize does not write this value; only the inner
            // formatters' versions appear in the section headers.
            get { return 1; }
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbReportGenerationModel();
        }

        DbReportGenerationModel IDbObjectFormatter<DbReportGenerationModel>.CreateDbObject()
        {
            return new DbReportGenerationModel();
        }

        /// <summary>
        /// The reader and section info are not read, so every payload produces a default model
        /// whose fields Deserialize then overwrites wherever a section exists.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbReportGenerationModel();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Any object other than a DbReportGenerationModel is reported as an
            // InvalidCastException that names its actual type.
            var reportModel = obj as DbReportGenerationModel;
            if (reportModel == null)
            {
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbReportGenerationModel", obj.GetType())));
            }

            // Deserialize the Parent class
            AttributeReader.SerializerInfo nextSerialzerInfo;
            IDbTextFormatter dbObjectTextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The base fields are filled into the same object; without a Parent section they keep
            // their defaults.
            if (reader.FindSerializer("Parent", serializerInfo, out nextSerialzerInfo))
            {
                dbObjectTextFormatter.Deserialize(obj, reader, nextSerialzerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // deserialize Bool
            IPrimitiveTextFormatter<bool> boolPrimitiveTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter boolDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolPrimitiveTextFormatter);
            // The lookup name must match the name Serialize writes. If the section is missing, the
            // GenerateReport object keeps the value it had when the model was created.
            if(reader.FindSerializer("GenerateReport", serializerInfo, out nextSerialzerInfo))
            {
                boolDataFormatter.Deserialize(reportModel.GenerateReport, reader, nextSerialzerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var reportModel = obj as DbReportGenerationModel;
            if (reportModel == null)
            {
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbReportGenerationModel", obj.GetType())));
            }

            // Serialize the Parent class
            IDbTextFormatter dbObjectTextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The base data is written first under Parent, and its header carries the DbObject
            // formatter's version.
            writer.AddSerializerHeader("Parent", dbObjectTextFormatter.Version);
            dbObjectTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Serialize Bool
            IPrimitiveTextFormatter<bool> boolPrimitiveTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter boolDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolPrimitiveTextFormatter);
            // Serialize writes both sections every time, so its output always contains Parent and
            // GenerateReport, even though Deserialize accepts input that lacks either one.
            writer.AddSerializerHeader("GenerateReport", boolDataFormatter.Version);
            boolDataFormatter.Serialize(reportModel.GenerateReport, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }




        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
    }
}
