using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Xunit;
using PatternTexts = Ralsanex.Protocol.Client.Pattern.Properties.LanguageResources;
using EpmsTexts = Ralsanex.Protocol.Client.PerformanceMonitoring.Properties.LanguageResources;

namespace Protocol.Tests
{
    /// <summary>
    /// The pattern feature (018): the round trip delay shown in the chosen unit, the pattern defect names the
    /// global injection and the logger ask for, and the performance monitoring counters (059) in the report.
    /// </summary>
    public class PatternTests
    {
        [Fact]
        public void RoundTripDelayShowsInTheChosenUnitAndBelowTheResolutionAsALimit()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var translator = new PatternRoundTripDelayValueTranslator { Resolution = 1e-7, DelayUnit = RtdUnit.ms };
                Assert.Equal("2.5", translator.ValueToString(0.0025));
                Assert.Equal("< 0.0001", translator.ValueToString(0.0));

                translator.DelayUnit = RtdUnit.us;
                Assert.Equal("2500", translator.ValueToString(0.0025));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void PatternDefectKeysTranslateToThePatternTextsAndAnUnknownKeyIsRefused()
        {
            var processor = new DbPatternGlobalizationProcessor(null);

            Assert.Equal(PatternTexts.PatternAlarmPatternLoss, processor.Translate(new TranslationInformation("PatternAlarmType.Lss", null)));
            Assert.Equal(PatternTexts.PatternErrorBitMismatch1, processor.Translate(new TranslationInformation("PatternErrorType.BitMismatch1", null)));
            Assert.False(string.IsNullOrEmpty(PatternTexts.PatternAlarmPatternLoss));
            Assert.Throws<ApplicationException>(() => processor.Translate(new TranslationInformation("SonetSdh.Los", null)));
        }

        [Fact]
        public void PerformanceMonitoringReportPrintsTheRowsOfItsStandard()
        {
            var control = new SinglePortEpmsAppControlReportControl { Standard = EpmsStandard.M2100Oosm };
            var band = new DetailBand();
            band.Controls.Add(control);
            var report = new XtraReport();
            report.Bands.Add(band);
            report.CreateDocument();

            string text;
            using (var stream = new MemoryStream())
            {
                report.ExportToText(stream);
                text = Encoding.UTF8.GetString(stream.ToArray());
            }

            // M.2100 out of service: errored, severely errored and unavailable seconds, near end only.
            Assert.Contains(EpmsTexts.M2100OOSM, text);
            Assert.Contains(EpmsTexts.Ses, text);
            Assert.Contains(EpmsTexts.Uas, text);
            Assert.DoesNotContain(EpmsTexts.Bber, text);
        }

        [Fact]
        public void PerformanceMonitoringReportLaysItsTableOutInTextAndHtml()
        {
            // The control prints its own labels (CreateBrick): HTML and Text ran them into one line ("G.821EFSEC...").
            var control = new SinglePortEpmsAppControlReportControl { Standard = EpmsStandard.G821 };
            var band = new DetailBand();
            band.Controls.Add(control);
            var report = new XtraReport();
            report.Bands.Add(band);
            report.CreateDocument();

            string text, html;
            using (var stream = new MemoryStream())
            {
                report.ExportToText(stream);
                text = Encoding.UTF8.GetString(stream.ToArray());
            }
            using (var stream = new MemoryStream())
            {
                report.ExportToHtml(stream);
                html = Encoding.UTF8.GetString(stream.ToArray());
            }

            // Each row its own line, each label in its own place.
            Assert.Contains(text.Split('\n'), line => line.Split('\t')[0] == EpmsTexts.Ses);
            Assert.Contains(">" + EpmsTexts.Ses + "</div>", html);
        }
    }
}
