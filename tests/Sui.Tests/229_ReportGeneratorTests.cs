using System;
using System.IO;
using System.Xml;
using Ralsanex.Protocol.Design.ReportGenerator;
using Xunit;

namespace Sui.Tests
{
	/// <summary>
	/// The report job: 229's report document, with its job information and a section, saved as HTML, text, CSV
	/// and PDF through the stylesheets it ships.
	/// </summary>
	public class ReportGeneratorTests : IDisposable
	{
		private readonly string directory = Path.Combine(Path.GetTempPath(), "sui-report-" + Guid.NewGuid().ToString("N"));
		private readonly string workingDirectory = Environment.CurrentDirectory;

		public ReportGeneratorTests()
		{
			Directory.CreateDirectory(directory);
			// Under Mono the common program files folder is empty: the stylesheets are read from DORLEREX/Templates
			// below the working directory, the library's folder.
			Environment.CurrentDirectory = Path.GetDirectoryName(typeof(ReportDocument).Assembly.Location);
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = workingDirectory;
			Directory.Delete(directory, true);
		}

		/// <summary>A section holding a line and a table with a header column.</summary>
		private sealed class SetupSection : ReportSection
		{
			public SetupSection(XmlDocument input) : base(input, "/DATA", "Test setup")
			{
				ReportTable table = new ReportTable(1, 2, true, false);
				table[0].SetRow("Pattern", "PRBS \"31\"");
				AddComponent(new ReportLine("Rate", input.SelectSingleNode("/DATA/RATE").InnerText));
				AddComponent(table);
			}
		}

		private string Create(ReportFormat format, string name)
		{
			XmlDocument input = new XmlDocument();
			input.LoadXml("<DATA><RATE>OC-3</RATE></DATA>");
			ReportDocument report = new ReportDocument(input);
			report.Title = "8100 report";
			report.Filename = Path.Combine(directory, name);
			report.Operator = "Bob";
			report.AddReportSection(new SetupSection(input));
			report.CreateReport(format);
			return report.Filename;
		}

		[Fact]
		public void ReportIsSavedInEachFormat()
		{
			string html = File.ReadAllText(Create(new ReportFormatHtml(), "report.html"));
			Assert.Contains("<h1>8100 report</h1>", html);
			Assert.Contains("<h2>Test setup</h2>", html);
			Assert.Contains("<th>Operator</th>", html);
			Assert.Contains("<td>Bob</td>", html);

			string text = File.ReadAllText(Create(new ReportFormatTxt(), "report.txt"));
			Assert.Contains("Rate: OC-3\n", text);
			Assert.Contains("Pattern\tPRBS \"31\"\n", text);

			string csv = File.ReadAllText(Create(new ReportFormatCsv(), "report.csv"));
			Assert.Contains("\"Pattern\",\"PRBS \"\"31\"\"\"\n", csv);

			// The PDF is htmldoc's, run as \htmldoc.exe from the system folder: under Mono (an empty folder,
			// MONO_IOMAP) /htmldoc.exe. Without it the report fails and its HTML stays beside the target.
			string pdf = Path.Combine(directory, "report.pdf");
			if (File.Exists("/htmldoc.exe"))
			{
				Create(new ReportFormatPdf(), "report.pdf");
				Assert.StartsWith("%PDF", File.ReadAllText(pdf));
				Assert.False(File.Exists(pdf + ".tmp"));
			}
			else
			{
				Assert.Throws<ReportGenerationException>(() => Create(new ReportFormatPdf(), "report.pdf"));
				Assert.Contains("<h1>8100 report</h1>", File.ReadAllText(pdf + ".tmp"));
			}
		}
	}
}
