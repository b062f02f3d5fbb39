using System;
using System.IO;
using System.Text;
using Ralsanex.Kernos.Shell.Configuration.Compatibility;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;
using Xunit;

namespace Sui.Tests
{
	/// <summary>
	/// The 8100 report job: 236's Report8100Document on the data an 8100 test hands over (TestConfiguration.GenerateReportData,
	/// its XML as bytes), with the job information defaults of 237 and the test's statistic section, saved as HTML, text, CSV
	/// and PDF through 229's formats.
	/// </summary>
	public class ReportGenerator8100Tests : IDisposable
	{
		private const string TestPath = "/DOCUMENT/Instruments/Instrument8100/Test";
		private readonly string directory = Path.Combine(Path.GetTempPath(), "sui8100-report-" + Guid.NewGuid().ToString("N"));
		private readonly string workingDirectory = Environment.CurrentDirectory;

		public ReportGenerator8100Tests()
		{
			Directory.CreateDirectory(directory);
			// The language libraries are found in the shell's dictionary folder, as the platform installs them.
			string dictionary = Path.Combine(Path.GetDirectoryName(typeof(Report8100Document).Assembly.Location), "Dictionary");
			foreach (string library in Directory.GetFiles(dictionary, "*.dll"))
			{
				File.Copy(library, Path.Combine(new FoldersConfiguration().DictionaryPath, Path.GetFileName(library)), true);
			}
			// 229's stylesheets are read from DORLEREX/Templates below the working directory under Mono.
			Environment.CurrentDirectory = Path.GetDirectoryName(typeof(ReportDocument).Assembly.Location);
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = workingDirectory;
			Directory.Delete(directory, true);
		}

		private string Create(ReportFormat format, string name)
		{
			byte[] testData = Encoding.ASCII.GetBytes("<Instrument8100><Test><Statistic><AlarmLoc><State>2</State>"
				+ "<Alarm><Current>0</Current><History>2</History><Second>12</Second></Alarm></AlarmLoc></Statistic></Test></Instrument8100>");
			Report8100Document report = new Report8100Document(testData);
			report.Title = (string)KeySetting.GetDefaultValue("ReportGenerator_ReportTitle");
			report.JobId = (string)KeySetting.GetDefaultValue("ReportGenerator_JobId");
			report.Operator = "Bob";
			report.Filename = Path.Combine(directory, name);
			report.AddReportSection(new ReportSectionTestSummaryStatistic(report.InputData, TestPath));
			report.CreateReport(format);
			return report.Filename;
		}

		[Fact]
		public void ReportOfTheTestIsSavedInEachFormat()
		{
			string html = File.ReadAllText(Create(new ReportFormatHtml(), "report.html"));
			Assert.Contains("<h1>Report Title</h1>", html);
			Assert.Contains("<td>Bob</td>", html);
			Assert.Contains("<td>Present</td>", html);
			Assert.Contains("<td>12</td>", html);

			string text = File.ReadAllText(Create(new ReportFormatTxt(), "report.txt"));
			Assert.Contains("Job Id\t1\n", text);
			Assert.Contains("Loc\tPresent\t12\n", text);

			string csv = File.ReadAllText(Create(new ReportFormatCsv(), "report.csv"));
			Assert.Contains("\"Loc\",\"Present\",\"12\"\n", csv);

			string pdf = Path.Combine(directory, "report.pdf");
			if (File.Exists("/htmldoc.exe"))
			{
				Create(new ReportFormatPdf(), "report.pdf");
				Assert.StartsWith("%PDF", File.ReadAllText(pdf));
			}
			else
			{
				Assert.Throws<ReportGenerationException>(() => Create(new ReportFormatPdf(), "report.pdf"));
			}
		}

		[Fact]
		public void DataWithDeclarationKeepsItsAccentedText()
		{
			byte[] testData = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><Instrument8100><Test><Operator>Zo\u00eb</Operator></Test></Instrument8100>");
			Report8100Document report = new Report8100Document(testData);
			Assert.Equal("Zo\u00eb", report.InputData.SelectSingleNode(TestPath + "/Operator").InnerText);
		}
	}
}
