using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Castle.Facilities.TypedFactory;
using DevExpress.XtraReports.UI;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// The report job: 085's report service, as its installer registers it, builds a cover, a table of
    /// contents and a body of numbered sections, and saves them as PDF, HTML, CSV and text.
    /// </summary>
    public class ApplicationReportTests : IDisposable
    {
        /// <summary>A section whose view tag holds its table's rows, name and value.</summary>
        public sealed class PairsSection : ReportSection
        {
            protected override void OnCreateView(ViewID ID, object tag)
            {
                string[] pairs = (string[])tag;
                XRTable table = new XRTable { SizeF = new SizeF(400F, 23F * pairs.Length / 2) };
                for (int index = 0; index < pairs.Length; index += 2)
                {
                    XRTableRow row = new XRTableRow();
                    row.Cells.AddRange(new[] { new XRTableCell { Text = pairs[index] }, new XRTableCell { Text = pairs[index + 1] } });
                    table.Rows.Add(row);
                }
                m_detailBand.Controls.Add(table);
            }
        }

        public sealed class CoverSection : ReportSection
        {
            public CoverSection()
            {
                m_detailBand.Controls.Add(new XRLabel { Text = "FTB-8xx test report", SizeF = new SizeF(400F, 23F) });
            }
        }

        private readonly WindsorWorkContext m_context = new WindsorWorkContext(new WindsorWorkContextFactory(), new TypedFactoryFacility());
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "report-test-" + Guid.NewGuid().ToString("N"));
        private readonly IReportGenerationService m_generation;
        private readonly ViewID m_notesID;

        public ApplicationReportTests()
        {
            Directory.CreateDirectory(m_folder);
            ApplicationReportInstaller installer = new ApplicationReportInstaller();
            installer.SetWorkContext(m_context);
            installer.Install(m_context.Container, null);

            IReportStructureService structure = m_context.Container.Resolve<IReportStructureService>();
            IReportWorkspaceBuilderFactory workspaces = m_context.Container.Resolve<IReportWorkspaceBuilderFactory>();
            IReportSectionRegistration sections = m_context.Container.Resolve<IReportSectionRegistration>();
            m_generation = m_context.Container.Resolve<IReportGenerationService>();

            structure.EnableCover(new ReportSectionBuilder<CoverSection>(m_context, new ViewID(typeof(CoverSection), 1)));
            structure.EnableTableOfContent(null, null);
            ViewID bodyID = workspaces.CreateReportListWorkspaceViewID(new ViewContext(1));
            structure.EnableBody(null, workspaces.CreateReportListWorkspaceBuilder(bodyID), null);
            // Added out of order: the list sorts by priority, and the unnumbered section takes no number.
            AddSection(sections, 3, "Errors", TitleNumberingMode.SectionOnly, "Bit errors", "0");
            AddSection(sections, 1, "Results", TitleNumberingMode.SectionOnly, "Rate", "10 Gbit/s, framed");
            m_notesID = AddSection(sections, 2, "Notes", TitleNumberingMode.Disabled, "Operator", "J. Smith");

            m_generation.CreateStructure();
            m_generation.CreateDocument();
        }

        private ViewID AddSection(IReportSectionRegistration sections, int index, string title, TitleNumberingMode numbering, params string[] pairs)
        {
            ViewID id = new ViewID(typeof(PairsSection), index);
            sections.Add(new ReportSectionBuilder<PairsSection>(m_context, id, pairs), ListViewInfo(index, title, numbering));
            return id;
        }

        private static ReportListViewInfo ListViewInfo(int priority, string title, TitleNumberingMode numbering)
        {
            return new ReportListViewInfo(true, numbering, TitleIndentationMode.RestartFromLeft, true, title, false, (uint)priority);
        }

        public void Dispose()
        {
            m_context.Dispose();
            Directory.Delete(m_folder, true);
        }

        private string Save(ReportFileFormat format)
        {
            string path = Path.Combine(m_folder, "report." + format);
            m_generation.SaveAs(path, format);
            return path;
        }

        [Fact]
        public void CsvHoldsTheCoverThenTheBodySectionsInPriorityOrderWithTheirNumbers()
        {
            Assert.Equal(new[] { "FTB-8xx test report", "", "1 Results", "Rate,\"10 Gbit/s, framed\"", "Notes", "Operator,J. Smith", "2 Errors", "Bit errors,0" },
                File.ReadAllLines(Save(ReportFileFormat.Csv)));

            // A report generated again shows the sections as they are then: numbered now, the notes come second.
            m_generation.DestroyDocument();
            m_context.Container.Resolve<IReportViewInfoService>().SetViewInfo(m_notesID, ListViewInfo(2, "Comments", TitleNumberingMode.SectionOnly));
            m_generation.CreateDocument();
            Assert.Equal(new[] { "2 Comments", "Operator,J. Smith", "3 Errors" }, File.ReadAllLines(Save(ReportFileFormat.Csv)).Skip(4).Take(3));
        }

        [Fact]
        public void ASectionTitleWithoutIndentationShowsItsOwnTitle()
        {
            m_generation.DestroyDocument();
            m_context.Container.Resolve<IReportViewInfoService>().SetViewInfo(m_notesID,
                new ReportListViewInfo(true, TitleNumberingMode.SectionOnly, TitleIndentationMode.Disabled, true, "Comments", false, 2));
            m_generation.CreateDocument();
            Assert.Equal(new[] { "2 Comments", "Operator,J. Smith" }, File.ReadAllLines(Save(ReportFileFormat.Csv)).Skip(4).Take(2));
        }

        [Fact]
        public void TextSeparatesTheCellsOfARowWithTabs()
        {
            string[] lines = File.ReadAllLines(Save(ReportFileFormat.Text));
            Assert.Contains("Rate\t10 Gbit/s, framed", lines);
            Assert.Equal("2 Errors", lines[6]);
        }

        [Fact]
        public void PdfHasTheCoverContentsAndBodyPagesWithTheContentsLinkedToTheTitles()
        {
            string pdf = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(Save(ReportFileFormat.Pdf)));
            Assert.StartsWith("%PDF-1.4", pdf);
            Assert.Contains("/Type /Pages /Count 3 ", pdf);
            Assert.Contains("(FTB-8xx test report) Tj", pdf);
            Assert.Contains("(10 Gbit/s, framed) Tj", pdf);
            Assert.Matches(@"\(2 Errors \.+ 1\) Tj", pdf);
            Assert.Equal(3, Regex.Matches(pdf, "/Subtype /Link").Count);

            // Every object starts where the cross-reference table says.
            int xref = int.Parse(Regex.Match(pdf, @"startxref\n(\d+)").Groups[1].Value);
            Assert.StartsWith("xref", pdf.Substring(xref));
            MatchCollection offsets = Regex.Matches(pdf.Substring(xref), @"(\d{10}) 00000 n");
            for (int index = 0; index < offsets.Count; ++index)
            {
                Assert.StartsWith((index + 1) + " 0 obj", pdf.Substring(int.Parse(offsets[index].Groups[1].Value)));
            }
        }

        [Fact]
        public void HtmlShowsThePagesWithTheContentsEntriesLeadingToTheSectionTitles()
        {
            string html = File.ReadAllText(Save(ReportFileFormat.Html));
            Assert.Equal(3, Regex.Matches(html, "<div class=\"page\"").Count);
            Assert.Contains(">10 Gbit/s, framed</td>", html);
            MatchCollection links = Regex.Matches(html, "<a href=\"#(\\w+)\"");
            Assert.Equal(3, links.Count);
            foreach (Match link in links)
            {
                Assert.Contains("<a id=\"" + link.Groups[1].Value + "\"></a>", html);
            }
        }

        [Fact]
        public void SavingBeforeTheDocumentIsCreatedIsRefused()
        {
            m_generation.DestroyDocument();
            Assert.ThrowsAny<Exception>(() => Save(ReportFileFormat.Pdf));
        }
    }
}
