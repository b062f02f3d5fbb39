/*
 * Writes DbReportGenerationInfoModel to a text format of named sections and reads it back.
 * Serialize wraps each part in a header/footer pair that carries a section name and the inner
 * formatter's Version. The parts are the base object under "Parent", the file name, full file
 * name, file format, three booleans, logo path and the list of available logos. Deserialize looks
 * each section up by name with FindSerializer and fills a field only when its section is found. A
 * missing section is skipped silently, and that field keeps the value it had when the model was
 * created. The section names must be spelled the same in both methods.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using AttributeReader = Ralsanex.Protocol.Instrument.DatabaseTypes.AttributeReader;

namespace Ralsanex.Protocol.Application.Core
{
	public class DbReportGenerationInfoModelTextFormatter : IDbObjectTextFormatter<DbReportGenerationInfoModel>
	{
		/// <summary>
		/// Source of the primitive text formatters; new formatters are built from it on each call.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public DbReportGenerationInfoModelTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		IDbObject IDbObjectFormatter.CreateDbObject()
		{ return new DbReportGenerationInfoModel(); }

		DbReportGenerationInfoModel IDbObjectFormatter<DbReportGenerationInfoModel>.CreateDbObject()
		{ return new DbReportGenerationInfoModel(); }

		/// <summary>
		/// Neither argument is used; the model is created empty and filled by Deserialize.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{ return new DbReportGenerationInfoModel(); }

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration,
		                                  IPolymorphicFormatter polymorphicFormatter)
		{
		    // With a null obj, obj.GetType() in the message throws a NullReferenceException before
		    // Guard.Throw is called.
		    var dbReportGenerationInfoModel = obj as DbReportGenerationInfoModel;
			if (dbReportGenerationInfoModel == null)
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbReportGenerationInfoModel", obj.GetType())));

			IDbTextFormatter dbObjectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// Reused for every lookup. FindSerializer writes the matching section's info into it,
			// and that inner info, not the outer serializerInfo, is what each data formatter
			// receives.
			AttributeReader.SerializerInfo reqInfo;
			// Renaming "Parent" here or in Serialize without changing the other makes the section
			// unfindable, so the base part would be silently skipped.
			if (reader.FindSerializer("Parent", serializerInfo, out reqInfo))
				dbObjectFormatter.Deserialize(obj, reader, reqInfo, serializationConfiguration, polymorphicFormatter);

			IPrimitiveTextFormatter<string> stringFormatter = m_primitiveFormatterFactory.CreateStringUtf8TextFormatter();
			// One string data formatter is shared by FileName, FullFileName and ReportLogoPath.
			IDbTextFormatter stringDataFormatter = new DbDataTextFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
			if (reader.FindSerializer("FileName", serializerInfo, out reqInfo))
				stringDataFormatter.Deserialize(dbReportGenerationInfoModel.FileName, reader, reqInfo, serializationConfiguration, polymorphicFormatter);

			if (reader.FindSerializer("FullFileName", serializerInfo, out reqInfo))
				stringDataFormatter.Deserialize(dbReportGenerationInfoModel.FullFileName, reader, reqInfo, serializationConfiguration, polymorphicFormatter);

			IPrimitiveTextFormatter<ReportFileFormat> reportFileFormatFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ReportFileFormat>();
			// FileFormat goes through the valid-list data formatter over an enum text formatter,
			// unlike the plain data formatter used for the single strings and booleans.
			IDbTextFormatter reportFileFormatDataFormatter = new DbDataValidListTextFormatter<ReportFileFormat>(m_primitiveFormatterFactory, reportFileFormatFormatter);
			if (reader.FindSerializer("FileFormat", serializerInfo, out reqInfo))
				reportFileFormatDataFormatter.Deserialize(dbReportGenerationInfoModel.FileFormat, reader, reqInfo, serializationConfiguration, polymorphicFormatter);

			// One boolean data formatter is shared by ViewReport, ReportPrompt and LogoEnable.
			IPrimitiveTextFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter booleanDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
			if (reader.FindSerializer("ViewReport", serializerInfo, out reqInfo))
				booleanDataFormatter.Deserialize(dbReportGenerationInfoModel.ViewReport, reader, reqInfo, serializationConfiguration, polymorphicFormatter);

			if (reader.FindSerializer("ReportPrompt", serializerInfo, out reqInfo))
				booleanDataFormatter.Deserialize(dbReportGenerationInfoModel.ReportPrompt, reader, reqInfo, serializationConfiguration, polymorphicFormatter);

			if (reader.FindSerializer("LogoEnable", serializerInfo, out reqInfo))
				booleanDataFormatter.Deserialize(dbReportGenerationInfoModel.LogoEnable, reader, reqInfo, serializationConfiguration, polymorphicFormatter);

			if (reader.FindSerializer("ReportLogoPath", serializerInfo, out reqInfo))
				stringDataFormatter.Deserialize(dbReportGenerationInfoModel.ReportLogoPath, reader, reqInfo, serializationConfiguration, polymorphicFormatter);

			// Reuses the UTF-8 string formatter from above, but wraps it in the valid-list data
			// formatter for AvailableLogos.
			IDbTextFormatter stringValidListDataFormatter = new DbDataValidListTextFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
			if (reader.FindSerializer("AvailableLogos", serializerInfo, out reqInfo))
				stringValidListDataFormatter.Deserialize(dbReportGenerationInfoModel.AvailableLogos, reader, reqInfo, serializationConfiguration, polymorphicFormatter);
		}

		/// <summary>
		/// Writes nine sections in a fixed order; each name here must match the one Deserialize
		/// searches for.
		/// </summary>
		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
		    var dbReportGenerationInfoModel = obj as DbReportGenerationInfoModel;
			if (dbReportGenerationInfoModel == null)
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbReportGenerationInfoModel", obj.GetType())));

			IDbTextFormatter dbObjectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// The header records the inner formatter's own Version, so every section carries the
			// version of the formatter that wrote it.
			writer.AddSerializerHeader("Parent", dbObjectFormatter.Version);
			dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			// Each section is closed with a footer before the next header opens, and this pairing
			// is repeated for all nine sections.
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<string> stringFormatter = m_primitiveFormatterFactory.CreateStringUtf8TextFormatter();
			IDbTextFormatter stringDataFormatter = new DbDataTextFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
			writer.AddSerializerHeader("FileName", stringDataFormatter.Version);
			stringDataFormatter.Serialize(dbReportGenerationInfoModel.FileName, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			writer.AddSerializerHeader("FullFileName", stringDataFormatter.Version);
			stringDataFormatter.Serialize(dbReportGenerationInfoModel.FullFileName, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<ReportFileFormat> reportFileFormatFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ReportFileFormat>();
			IDbTextFormatter reportFileFormatDataFormatter = new DbDataValidListTextFormatter<ReportFileFormat>(m_primitiveFormatterFactory, reportFileFormatFormatter);
			writer.AddSerializerHeader("FileFormat", reportFileFormatDataFormatter.Version);
			reportFileFormatDataFormatter.Serialize(dbReportGenerationInfoModel.FileFormat, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter booleanDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
			writer.AddSerializerHeader("ViewReport", booleanDataFormatter.Version);
			booleanDataFormatter.Serialize(dbReportGenerationInfoModel.ViewReport, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			writer.AddSerializerHeader("ReportPrompt", booleanDataFormatter.Version);
			booleanDataFormatter.Serialize(dbReportGenerationInfoModel.ReportPrompt, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			writer.AddSerializerHeader("LogoEnable", booleanDataFormatter.Version);
			booleanDataFormatter.Serialize(dbReportGenerationInfoModel.LogoEnable, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// Written with the same string data formatter and Version as FileName and
			// FullFileName.
			writer.AddSerializerHeader("ReportLogoPath", stringDataFormatter.Version);
			stringDataFormatter.Serialize(dbReportGenerationInfoModel.ReportLogoPath, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// Mirrors the Deserialize side, which reads AvailableLogos with the same valid-list
			// formatter over UTF-8 strings.
			IDbTextFormatter stringValidListDataFormatter = new DbDataValidListTextFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
			writer.AddSerializerHeader("AvailableLogos", stringValidListDataFormatter.Version);
			stringValidListDataFormatter.Serialize(dbReportGenerationInfoModel.AvailableLogos, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}

		/// <summary>
		/// This class reports a constant 1, just as it writes each inner formatter's Version into
		/// that formatter's section header.
		/// </summary>
		public uint Version
		{ get { return 1; } }
    }
}
