/*
 * Assembles an XslFoGenerator for one report. Localized strings for the metadata's language, with
 * English as the fallback, and the metadata settings are turned into XSLT variables, a page-number
 * template and styles. These are registered with the generator as imports, and the report's own
 * dependency streams from XsltResources are registered as includes. The variable and style
 * providers are obtained in the constructor and kept for the builder's lifetime. The writer comes
 * from the XsltResources the builder owns and disposes.
 */
namespace Ralsanex.Report.Module.Common.Xslt
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Resources;
	using static Ralsanex.Report.Module.Common.Adapters.AssemblyAdapter;
	using Ralsanex.Report.Module.Common.Metadata;
	using Ralsanex.Report.Module.Common.Providers;
	using Ralsanex.Report.Module.Common.XslFo;

	public class XsltBuilder : IDisposable
	{
		private bool disposed;
		private XsltResources xsltResources;
		private VariableProvider variables;
		private StyleProvider styleProvider;

		public XsltBuilder(XsltResources newXsltResources)
		{
			xsltResources = newXsltResources;
			variables = VariableProvider.CreateProvider();
			styleProvider = StyleProvider.CreateProvider();
		}

		/// <summary>
		/// Customization variables must be added to the shared provider before the variables import
		/// and the styles import are produced, because both read from that provider.
		/// </summary>
		public XslFoGenerator BuildXslFoGenerator(MetaData metadata)
		{
			// The fallback manager is fixed to English, so keys missing from the requested
			// language resolve to the English text.
			ResourceParser resourceParser = new ResourceParser(this.GetLanguageResources(metadata), new LanguageResourceManager("Ralsanex.Report.Module.Common.Properties.Resources", typeof(LanguageResourceManager).Assembly, ELanguage.en));
			// The dictionary must contain REPORT_DATE_FORMAT, REPORT_PAGE_FORMAT and
			// REPORT_SIGNATURE whenever the matching options are on, because the indexer throws
			// KeyNotFoundException for a missing key.
			Dictionary<string, string> localizedStrings = resourceParser.GetFormattedStrings(metadata);
			XsltWriter xsltWriter = xsltResources.XsltWriter;
			XslFoGenerator xslFoGenerator = new XslFoGenerator(xsltWriter);

			AddCustomizationVariables(metadata, localizedStrings, xsltWriter);

			// BuildDependancies caches its result on the first call, so metadata passed on later
			// calls does not change these includes.
			foreach (KeyValuePair<string, Stream> d in xsltResources.BuildDependancies(metadata))
			{
				xslFoGenerator.AddDynamicInclude(d.Key, d.Value);
			}

			xslFoGenerator.AddDynamicImport("RalsanexReportModuleCommonResourceVariables.xslt", XsltStreamHelper.GetVariablesAsXsltStream(xsltWriter, localizedStrings));
			xslFoGenerator.AddDynamicImport("RalsanexReportModuleCommonVariables.xslt", XsltStreamHelper.GetVariablesAsXsltStream(xsltWriter, variables));
			xslFoGenerator.AddDynamicImport("RalsanexReportModuleCommonStyles.xslt", this.GetStyleAsXsltStream(xsltWriter));
			xslFoGenerator.AddDynamicImport("RalsanexReportModuleCommonTemplates.xslt", XsltStreamHelper.TemplatesAsXsltStream);
			xslFoGenerator.AddDynamicImport("RalsanexReportModuleCommonReport.xslt", XsltStreamHelper.ReportAsXsltStream);

			return xslFoGenerator;
		}

		/// <summary>
		/// Styles are rendered together with the variables provider, so this stream reflects the
		/// variables added before it is built.
		/// </summary>
		private Stream GetStyleAsXsltStream(XsltWriter xsltWriter)
		{
			return XsltStreamHelper.CreateXsltStream(xsltWriter.AddStyles(styleProvider.Styles, variables));
		}

		/// <summary>
		/// Trim throws NullReferenceException if FontName, SecondFontName or ReportDescription is
		/// null.
		/// </summary>
		private void AddCustomizationVariables(MetaData metadata, Dictionary<string, string> localizedStrings, XsltWriter xsltWriter)
		{
			AddVisibleStateCustomizationVariables(metadata);
			AddDateTimeCustomizationVariables(metadata, localizedStrings);
			AddPageFormatCustomizationVariables(metadata, localizedStrings, xsltWriter);
			AddCustomizationFieldVariables(metadata);

			variables.AddVariable("FONT_FAMILY", metadata.FontName.Trim());
			variables.AddVariable("SECOND_FONT_FAMILY", metadata.SecondFontName.Trim());
			variables.AddVariable("METADATA_REPORTDESCRIPTION", metadata.ReportDescription.Trim());
			variables.AddVariable("METADATA_CUSTOMERLOGO", metadata.CustomerLogo);
			variables.AddVariable("METADATA_IMAGECONTENTSIZE", metadata.ImageContentSize);
		}

		private void AddVisibleStateCustomizationVariables(MetaData metadata)
		{
			// Each flag is written in invariant form as "True" or "False".
			variables.AddVariable("METADATA_GLOBALSTATUS", metadata.IncludeGlobalStatus.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_MPOREPORT", metadata.MpoReport.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_GENERALINFO", metadata.IncludeGeneralInfo.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_LOCATIONS", metadata.IncludeLocations.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_IDENTIFIERS", metadata.IncludeIdentifiers.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_GLOBALRESULTS", metadata.IncludeGlobalResults.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_IMAGE", metadata.IncludeImage.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_VARIABLERESULTS", metadata.IncludeVariableResults.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_SECONDVARIABLERESULTS", metadata.IncludeSecondVariableResults.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_THRESHOLDS", metadata.IncludeThresholds.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_PARAMETERS", metadata.IncludeParameters.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_SETTINGS", metadata.IncludeSettings.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_MARKERS", metadata.IncludeMarkers.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_SECONDIMAGE", metadata.IncludeSecondImage.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_FIBERSECTION", metadata.IncludeFiberSection.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_DIAGNOSTICS", metadata.IncludeDiagnostics.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_INJECTION_LEVEL", metadata.IncludeInjectionLevel.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_APPLY_OPTIONAL", metadata.ApplyOptionalDisplay.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_CUMULATIVELOSS", metadata.IncludeCumulativeLoss.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_INCLUDE_EMPTY_VALUES", metadata.IncludeEmptyValues.ToString(CultureInfo.InvariantCulture));
		}

		private void AddDateTimeCustomizationVariables(MetaData metadata, Dictionary<string, string> localizedStrings)
		{
			// The current UTC time is shifted by the TimeZone offset and formatted with
			// DateFormat. For example, 10:00 UTC with an offset of -05:00 gives 05:00, and that
			// text fills {0} of the localized REPORT_DATE_FORMAT pattern. When IncludeDate is
			// false, METADATA_DATE is an empty string.
			string reportDate = string.Empty;
			DateTime utcTimeAppliedToCorrectTimeZone = DateTime.UtcNow;
			utcTimeAppliedToCorrectTimeZone = utcTimeAppliedToCorrectTimeZone.Add(metadata.TimeZone);

			if (metadata.IncludeDate)
			{
				reportDate = string.Format(localizedStrings["REPORT_DATE_FORMAT"], utcTimeAppliedToCorrectTimeZone.ToString(metadata.DateFormat));
			}

			// TimeSpan.ToString gives the constant form, for example "-05:00:00".
			variables.AddVariable("METADATA_TIMEZONE", metadata.TimeZone.ToString());
			variables.AddVariable("METADATA_TIMEZONEINDICATOR", metadata.TimeZoneIndicator.ToString(CultureInfo.InvariantCulture));
			variables.AddVariable("METADATA_DATE", reportDate);
		}

		private void AddPageFormatCustomizationVariables(MetaData metadata, Dictionary<string, string> localizedStrings, XsltWriter xsltWriter)
		{
			// REPORT_PAGE_FORMAT is split on single spaces, and a space item is inserted between
			// words. A word that is exactly "{0}" becomes a page-number element, a word that is
			// exactly "{1}" becomes a page-number-end element, and any other word stays as text.
			// For example, "Page {0} of {1}" yields Page, space, number, space, of, space, end
			// element. A token such as "{0}." stays literal.
			if (metadata.IncludePageNumber)
			{
				XslFoWriter xmlWriter = Xml.XmlWriter.CreateXslFoWriter(xsltWriter);
				string[] pageFormat = localizedStrings["REPORT_PAGE_FORMAT"].Split(' ');
				List<object> values = new List<object>();

				for (int i = 0; i < pageFormat.Length; i++)
				{
					if (i > 0)
					{
						values.Add(" ");
					}

					switch (pageFormat[i])
					{
						case "{0}":
							values.Add(xmlWriter.NewPageNumberElement());
							break;
						case "{1}":
							values.Add(xmlWriter.NewPageNumberEndElement());
							break;
						default:
							values.Add(pageFormat[i]);
							break;
					}
				}

				variables.AddTemplate("FormatPageNumber", values);
			}
			else
			{
				// When page numbers are off, the template is still registered, with null content.
				variables.AddTemplate("FormatPageNumber", null);
			}

			variables.AddVariable("METADATA_SIGNATURE", metadata.IncludeSignature ? localizedStrings["REPORT_SIGNATURE"] : string.Empty);
		}

		private void AddCustomizationFieldVariables(MetaData metadata)
		{
			// Unlike the flags above, this value is lower-cased to "true" or "false".
			variables.AddVariable("METADATA_INCLUDE_FIBER_ID", metadata.IncludeFieldFiberID.ToString(CultureInfo.InvariantCulture).ToLower());
		}

		private ResourceManager GetLanguageResources(MetaData metadata)
		{
			// Uses the same resource base name as the English fallback manager, with the language
			// taken from the metadata.
			return new LanguageResourceManager("Ralsanex.Report.Module.Common.Properties.Resources", typeof(LanguageResourceManager).Assembly, metadata.Language);
		}

		/// <summary>
		/// This also disposes the XsltResources passed to the constructor, together with its writer
		/// and dependency streams, so that object must not be used after the builder is disposed.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					if (styleProvider != null)
					{
						styleProvider.Dispose();
						styleProvider = null;
					}

					if (variables != null)
					{
						variables.Dispose();
						variables = null;
					}

					if (xsltResources != null)
					{
						xsltResources.Dispose();
						xsltResources = null;
					}
				}

				disposed = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
