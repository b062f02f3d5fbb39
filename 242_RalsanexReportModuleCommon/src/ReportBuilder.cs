using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Ralsanex.Report.Module.Common.Images;
using Ralsanex.Report.Module.Common.Interfaces;
using Ralsanex.Report.Module.Common.Metadata;
using Ralsanex.Report.Module.Common.Providers;
using Ralsanex.Report.Module.Common.XslFo;
using Ralsanex.Report.Module.Common.Xslt;

namespace Ralsanex.Report.Module.Common
{
	/// <summary>
	/// Base for report builders: subclasses supply the XSLT resources and may replace images; the
	/// shared pipeline turns a summary into PDF bytes keyed by file name.
	/// </summary>
	public abstract class ReportBuilder
	{
		private readonly IReportGenerator reportGenerator;

		protected readonly MetaData Metadata;

		protected abstract XsltResources CreateResources(string reportType);

		protected abstract void OverrideImages(ReportImages images);

		protected ReportBuilder(MetaData metadata, IReportGenerator reportGenerator, string[] supportedReports)
		{
			// Fails construction early so an unsupported report type never reaches resource
			// creation; the match ignores case.
			if (!supportedReports.Contains(metadata.ReportType, StringComparer.InvariantCultureIgnoreCase))
			{
				throw new ArgumentException(string.Format("metadata.ReportType ('{0}') is not a supported report type.", metadata.ReportType));
			}

			this.Metadata = metadata;

			this.reportGenerator = reportGenerator;
		}

		/// <summary>
		/// Returns null when there is no summary, otherwise a file-name-to-bytes map; on any
		/// exception the message goes to errormessage and whatever files were already added are
		/// returned without the PDF.
		/// </summary>
		public Dictionary<string, byte[]> ProduceReport(ArtifactsProvider artifactsProvider, out string errormessage)
		{
			errormessage = String.Empty;

			var result = new Dictionary<string, byte[]>();
			try
			{
				var summary = artifactsProvider.GetSummary();
				if (summary == null)
				{
					// not an error, simply nothing to generate
					return null;
				}

				// variable stuff we need for pdf/xslt generation
				byte[] pdfContents;
				string reportName = GetReportName();

				// Runs before resources and images are built, so those steps see the adjusted
				// metadata.
				reportGenerator.AdjustMetadata(this.Metadata);

				// load things that will play a role in pdf/xslt generation
				var imageContentStreams = artifactsProvider.GetImages();

				#region actually generate pdf/xslt

				using (var resources = this.CreateResources(this.Metadata.ReportType))
				{
					using (var xsltBuilder = new XsltBuilder(resources))
					{
						using (var images = ReportImages.CreateFromArtifacts(imageContentStreams, this.Metadata))
						{
							// Must run after the images are loaded from the artifacts and before
							// PDF generation, which reads them.
							this.OverrideImages(images);

							using (var xsltGenerator = xsltBuilder.BuildXslFoGenerator(this.Metadata))
							{
								// is there a temporary xslt we want to store if we have build instructions
								// to do that? if yes, we go here
								SaveXsltIncludes(xsltGenerator.Includes, result);

								using (var xsltStream = xsltGenerator.XsltStream)
								{
									using (var measurementContent = new MemoryStream(summary))
									{
										using (var resultXslFoStream = xsltGenerator.GenerateXslFo(measurementContent, xsltStream))
										{
											// is there a xslt/xsl we want to store if we have build instructions
											// to do that? if yes, we go here
											SaveXslMainStreams(xsltStream, resultXslFoStream, result, reportName);

											pdfContents = reportGenerator.GeneratePdf(resultXslFoStream, images);

											xsltStream.Flush();
											measurementContent.Flush();
											resultXslFoStream.Flush();
										}
									}
								}
							}
						}
					}
				}

				#endregion

				// add pdf result
				result.Add(reportName + ".pdf", pdfContents);
			}
			catch (Exception ex)
			{
				errormessage = ex.Message;
				return result;
			}

			return result;
		}

		private void SaveXsltIncludes(Dictionary<string, Stream> includes, Dictionary<string, byte[]> files)
		{
			// The option defaults to false, so without the field only the PDF is returned.
			if (!this.Metadata.GetField("IncludeXsltFiles", false))
			{
				return;
			}

			foreach (var pair in includes)
			{
				// Dictionary.Add throws on a duplicate key, which ends the report through the
				// catch in ProduceReport.
				files.Add(pair.Key, GetBytes(pair.Value));
			}
		}

		private void SaveXslMainStreams(Stream xsltStream, Stream xslFoStream, Dictionary<string, byte[]> files, string reportName)
		{
			if (!this.Metadata.GetField("IncludeXsltFiles", false))
			{
				return;
			}

			files.Add(reportName + "_xslt.xml", GetBytes(xsltStream));
			files.Add(reportName + "_xslfo.xml", GetBytes(xslFoStream));
		}

		/// <summary>
		/// Reads the whole stream from the start and rewinds it, leaving it ready for the next
		/// reader; a single Read call on a non-seekable stream is not handled.
		/// </summary>
		private static byte[] GetBytes(Stream stream)
		{
			var data = new byte[stream.Length];
			stream.Position = 0;
			stream.Read(data, 0, (int)stream.Length);
			stream.Position = 0;
			return data;
		}

		private string GetReportName()
		{
			// this is where we should end up for the simple case
			// 1) we don't want any changes to our test cases
			// 2) we don't want to break existing integration where we do not know about reportName
			// 3) testcases typically do not even populate reportName
			if (!string.IsNullOrEmpty(this.Metadata.ReportOutputName))
			{
				// Strips a trailing ".pdf" in any case, e.g. "Run1.PDF" gives "Run1", because
				// ProduceReport appends ".pdf" itself.
				return this.Metadata.ReportOutputName.EndsWith(".pdf", StringComparison.InvariantCultureIgnoreCase)
					? this.Metadata.ReportOutputName.Substring(0, this.Metadata.ReportOutputName.Length - 4)
					: this.Metadata.ReportOutputName;
			}

			// Used when no output name is set.
			return this.Metadata.MeasurementFile;
		}
	}
}
