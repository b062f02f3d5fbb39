/*
 * Converts DbReportGenerationInfoModel objects to and from binary form, one field after another in
 * a fixed order. After the base DbObject data come FileName and FullFileName as UTF-8 strings,
 * FileFormat as a valid-list field of byte-encoded enum values, then ViewReport, ReportPrompt and
 * LogoEnable as Booleans, then ReportLogoPath as a string, and finally AvailableLogos as a valid
 * list of strings. Serialize and Deserialize list the fields in identical order, because the
 * binary layout carries only the sequence. Adding, removing or reordering a field on one side only
 * would make every later field read misaligned bytes.
 */
namespace Ralsanex.Protocol.Application.Core {
    using System;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Framework.Diagnostics;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Application.Report;

    public class DbReportGenerationInfoModelBinaryFormatter : IDbObjectBinaryFormatter<DbReportGenerationInfoModel> {
        #region Fields
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
        #endregion

        #region Constructors
        public DbReportGenerationInfoModelBinaryFormatter( IPrimitiveBinaryFormatterFactory primitiveFormatterFactory ) {
            // The factory supplies every primitive formatter used below, so a null one is rejected
            // here rather than on the first read or write.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        #endregion

        #region IDbObjectFormatter<DbReportGenerationInfoModel> Members
        /// <summary>
        /// Both CreateDbObject overloads, like CreateObject, return a new model and leave filling
        /// it to Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject() {
            return new DbReportGenerationInfoModel();
        }

        DbReportGenerationInfoModel IDbObjectFormatter<DbReportGenerationInfoModel>.CreateDbObject() {
            return new DbReportGenerationInfoModel();
        }
        #endregion

        #region IDbBinaryFormatter Members
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader) {
            return new DbReportGenerationInfoModel();
        }

        /// <summary>
        /// Each field is read into the model's existing data container, so the model's own objects
        /// are filled in place.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
            DbReportGenerationInfoModel azInfoModel = obj as DbReportGenerationInfoModel;
            // Objects of any other type are refused with an InvalidCastException before the reader
            // moves.
            if (null == azInfoModel) {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbReportGenerationInfoModel", obj.GetType())));
            }

            IDbBinaryFormatter objectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            objectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // deserialize stringDataFormatter
            IPrimitiveBinaryFormatter<String> primitiveStringUtf8Formatter = m_primitiveFormatterFactory.CreateStringUtf8BinaryFormatter();
            // One string formatter instance serves FileName, FullFileName and, later,
            // ReportLogoPath; it is reused rather than rebuilt for each field.
            IDbBinaryFormatter fileNameDataFormatter = new DbDataBinaryFormatter<String>(m_primitiveFormatterFactory, primitiveStringUtf8Formatter);
            fileNameDataFormatter.Deserialize(azInfoModel.FileName, reader, serializationConfiguration, polymorphicFormatter);
            fileNameDataFormatter.Deserialize(azInfoModel.FullFileName, reader, serializationConfiguration, polymorphicFormatter);

            // deserialize dataDataFormatter
            IPrimitiveBinaryFormatter<ReportFileFormat> primitiveReportFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ReportFileFormat>();
            // A valid-list formatter is used here rather than a plain DbData formatter, so
            // FileFormat's stored layout follows DbDataValidListBinaryFormatter's format.
            IDbBinaryFormatter dataDataFormatter = new DbDataValidListBinaryFormatter<ReportFileFormat>(m_primitiveFormatterFactory, primitiveReportFormatter);
            dataDataFormatter.Deserialize(azInfoModel.FileFormat, reader, serializationConfiguration, polymorphicFormatter);

            // deserialize booleanDataFormatter
            IPrimitiveBinaryFormatter<Boolean> primitiveBooleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter booleanDataFormatter = new DbDataBinaryFormatter<Boolean>(m_primitiveFormatterFactory, primitiveBooleanFormatter);
            // The three Booleans must stay in this order, ViewReport, ReportPrompt, then
            // LogoEnable, to match the order Serialize writes them.
            booleanDataFormatter.Deserialize(azInfoModel.ViewReport, reader, serializationConfiguration, polymorphicFormatter);
            booleanDataFormatter.Deserialize(azInfoModel.ReportPrompt, reader, serializationConfiguration, polymorphicFormatter);
            booleanDataFormatter.Deserialize(azInfoModel.LogoEnable, reader, serializationConfiguration, polymorphicFormatter);

            // ReportLogoPath is read after the Booleans, not beside the other strings, because
            // that is where Serialize places it.
            fileNameDataFormatter.Deserialize(azInfoModel.ReportLogoPath, reader, serializationConfiguration, polymorphicFormatter);

            // AvailableLogos reuses the same UTF-8 string primitive inside a valid-list formatter
            // and is the last field in the layout.
            IDbBinaryFormatter initialStringDataFormatter = new DbDataValidListBinaryFormatter<String>(m_primitiveFormatterFactory, primitiveStringUtf8Formatter);
            initialStringDataFormatter.Deserialize(azInfoModel.AvailableLogos, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
            // Serialize follows the same steps as Deserialize, writing where that method reads.
            DbReportGenerationInfoModel allZeroBaselinesModel = obj as DbReportGenerationInfoModel;
            if (null == allZeroBaselinesModel) {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbReportGenerationInfoModel", obj.GetType())));
            }

            IDbBinaryFormatter objectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // The base DbObject data goes first, since Deserialize reads it before any model
            // field.
            objectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // serialize stringDataFormatter
            IPrimitiveBinaryFormatter<String> primitiveStringUtf8Formatter = m_primitiveFormatterFactory.CreateStringUtf8BinaryFormatter();
            IDbBinaryFormatter fileNameDataFormatter = new DbDataBinaryFormatter<String>(m_primitiveFormatterFactory, primitiveStringUtf8Formatter);
            // FileName then FullFileName, sharing one string formatter, exactly as on the read
            // side.
            fileNameDataFormatter.Serialize(allZeroBaselinesModel.FileName, writer, serializationConfiguration, polymorphicFormatter);
            fileNameDataFormatter.Serialize(allZeroBaselinesModel.FullFileName, writer, serializationConfiguration, polymorphicFormatter);

            // serialize dataDataFormatter
            IPrimitiveBinaryFormatter<ReportFileFormat> primitiveReportFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ReportFileFormat>();
            IDbBinaryFormatter dataDataFormatter = new DbDataValidListBinaryFormatter<ReportFileFormat>(m_primitiveFormatterFactory, primitiveReportFormatter);
            // FileFormat is written through the valid-list formatter, each enum value as one byte.
            dataDataFormatter.Serialize(allZeroBaselinesModel.FileFormat, writer, serializationConfiguration, polymorphicFormatter);

            // serialize booleanDataFormatter
            IPrimitiveBinaryFormatter<Boolean> primitiveBooleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter booleanDataFormatter = new DbDataBinaryFormatter<Boolean>(m_primitiveFormatterFactory, primitiveBooleanFormatter);
            // ViewReport, ReportPrompt, LogoEnable, in the order Deserialize expects.
            booleanDataFormatter.Serialize(allZeroBaselinesModel.ViewReport, writer, serializationConfiguration, polymorphicFormatter);
            booleanDataFormatter.Serialize(allZeroBaselinesModel.ReportPrompt, writer, serializationConfiguration, polymorphicFormatter);
            booleanDataFormatter.Serialize(allZeroBaselinesModel.LogoEnable, writer, serializationConfiguration, polymorphicFormatter);

            // ReportLogoPath follows the Booleans to keep both directions aligned.
            fileNameDataFormatter.Serialize(allZeroBaselinesModel.ReportLogoPath, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter initialStringDataFormatter = new DbDataValidListBinaryFormatter<String>(m_primitiveFormatterFactory, primitiveStringUtf8Formatter);
            // AvailableLogos closes the record; anything added later has to come after it on both
            // sides.
            initialStringDataFormatter.Serialize(allZeroBaselinesModel.AvailableLogos, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion

    } // CLASS - DbReportGenerationInfoModelBinaryFormatter
} // namespace Ralsanex.Protocol.Application.Core
