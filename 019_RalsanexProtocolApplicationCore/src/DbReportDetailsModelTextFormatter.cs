/*
 * Converts a DbReportDetailsModel to and from the attribute-based text format by handing each part
 * to a smaller formatter. Serialize writes the base DbObject data in a "Parent" section, then one
 * section each for ReportHeader, ReportTitle, ReportDateTimeInUTCSeconds and LoggerInReport. Each
 * section is framed by a header, which carries the inner formatter's version, and a footer.
 * Deserialize looks up the same names in the reader and passes each section it finds to the
 * matching formatter, so the names must stay identical in both methods. The create methods supply
 * the empty model that Deserialize fills, and the primitive formatter factory is the only state
 * kept.
 */
using System;
using System.Xml.Serialization;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    public class DbReportDetailsModelTextFormatter : IDbObjectTextFormatter<DbReportDetailsModel>
    {
        /// <summary>
        /// The factory is kept for the object's lifetime and used to build the DbObject, string,
        /// Int64 and Boolean formatters on every call, so a null factory is rejected here rather
        /// than at first use.
        /// </summary>
        public DbReportDetailsModelTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>Gets the version of this serializer, if the payload format is different then the serializer
        /// needs to support the legacy version</summary>
        public uint Version
        {
            // Serialize does not write this value; each section header records the version of the
            // inner formatter that wrote that section.
            get { return 1; }
        }

        /// <summary>
        /// The three create methods differ only in the interface they satisfy, and each returns a
        /// new default model. The reader-based one ignores the reader and section info, so nothing
        /// in the payload changes which type is built.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbReportDetailsModel();
        }

        DbReportDetailsModel IDbObjectFormatter<DbReportDetailsModel>.CreateDbObject()
        {
            return new DbReportDetailsModel();
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbReportDetailsModel();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The interface hands over a plain object, so the type is checked; any other type is
            // reported as an InvalidCastException that names the type received.
            var reportDetailsModel = obj as DbReportDetailsModel;
            if (reportDetailsModel == null)
            {
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbReportDetailsModel", obj.GetType())));
            }

            // Deserialize the Parent class
            AttributeReader.SerializerInfo nextSerialzerInfo;
            // The base DbObject data is read first, from the Parent section into this same object;
            // if that section is absent, the base fields stay as they were when the model was
            // created.
            IDbTextFormatter dbObjectTextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            if (reader.FindSerializer("Parent", serializerInfo, out nextSerialzerInfo))
            {
                dbObjectTextFormatter.Deserialize(obj, reader, nextSerialzerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // deserialize ReportHeader
            IPrimitiveTextFormatter<string> stringPrimitiveTextFormatter = m_primitiveFormatterFactory.CreateStringUtf8TextFormatter();
            // One string formatter instance reads both ReportHeader and ReportTitle, matching the
            // UTF-8 string formatter that Serialize writes them with.
            IDbTextFormatter stringDataFormatter = new DbDataTextFormatter<string>(m_primitiveFormatterFactory, stringPrimitiveTextFormatter);
            if(reader.FindSerializer("ReportHeader", serializerInfo, out nextSerialzerInfo))
            {
                // Deserialize returns nothing, so the value read goes into the ReportHeader object
                // the model already holds; a missing section leaves that object unchanged.
                stringDataFormatter.Deserialize(reportDetailsModel.ReportHeader, reader, nextSerialzerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // deserialize ReportTitle
            if(reader.FindSerializer("ReportTitle", serializerInfo, out nextSerialzerInfo))
            {
                stringDataFormatter.Deserialize(reportDetailsModel.ReportTitle, reader, nextSerialzerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // deserialize ReportDateTimeInUTCSeconds
            IPrimitiveTextFormatter<long> longPrimitiveTextFormatter = m_primitiveFormatterFactory.CreateInt64TextFormatter();
            IDbTextFormatter longDataFormatter = new DbDataTextFormatter<long>(m_primitiveFormatterFactory, longPrimitiveTextFormatter);
            if(reader.FindSerializer("ReportDateTimeInUTCSeconds", serializerInfo, out nextSerialzerInfo))
            {
                longDataFormatter.Deserialize(reportDetailsModel.ReportDateTimeInUTCSeconds, reader, nextSerialzerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // deserialize LoggerInReport
            IPrimitiveTextFormatter<bool> boolPrimitiveTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter boolDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolPrimitiveTextFormatter);
            if(reader.FindSerializer("LoggerInReport", serializerInfo, out nextSerialzerInfo))
            {
                boolDataFormatter.Deserialize(reportDetailsModel.LoggerInReport, reader, nextSerialzerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Every section follows the same three steps: a header with the name and the inner
        /// formatter's version, then the inner formatter's output, then a footer. The names written
        /// here are the ones Deserialize searches for.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var reportDetailsModel = obj as DbReportDetailsModel;
            if (reportDetailsModel == null)
            {
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbReportDetailsModel", obj.GetType())));
            }

            // Serialize the Parent class
            IDbTextFormatter dbObjectTextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The Parent section holds the DbObject formatter's output for this same object and is
            // written before the model's own fields.
            writer.AddSerializerHeader("Parent", dbObjectTextFormatter.Version);
            dbObjectTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Serialize ReportHeader
            IPrimitiveTextFormatter<string> stringPrimitiveTextFormatter = m_primitiveFormatterFactory.CreateStringUtf8TextFormatter();
            IDbTextFormatter stringDataFormatter = new DbDataTextFormatter<string>(m_primitiveFormatterFactory, stringPrimitiveTextFormatter);
            // Both string sections are stamped with the version of the same string formatter
            // instance.
            writer.AddSerializerHeader("ReportHeader", stringDataFormatter.Version);
            stringDataFormatter.Serialize(reportDetailsModel.ReportHeader, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Serialize ReportTitle
            writer.AddSerializerHeader("ReportTitle", stringDataFormatter.Version);
            stringDataFormatter.Serialize(reportDetailsModel.ReportTitle, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Serialize ReportDateTimeInUTCSeconds
            IPrimitiveTextFormatter<long> longPrimitiveTextFormatter = m_primitiveFormatterFactory.CreateInt64TextFormatter();
            IDbTextFormatter longDataFormatter = new DbDataTextFormatter<long>(m_primitiveFormatterFactory, longPrimitiveTextFormatter);
            writer.AddSerializerHeader("ReportDateTimeInUTCSeconds", longDataFormatter.Version);
            longDataFormatter.Serialize(reportDetailsModel.ReportDateTimeInUTCSeconds, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Serialize LoggerInReport
            IPrimitiveTextFormatter<bool> boolPrimitiveTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter boolDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolPrimitiveTextFormatter);
            writer.AddSerializerHeader("LoggerInReport", boolDataFormatter.Version);
            boolDataFormatter.Serialize(reportDetailsModel.LoggerInReport, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
       
        /// <summary>
        /// Used by Serialize and Deserialize to build their inner formatters afresh on every call;
        /// it is readonly, so it is never replaced after construction.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
    }
}
