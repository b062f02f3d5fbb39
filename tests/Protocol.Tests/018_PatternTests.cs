using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using DevExpress.XtraReports.UI;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Xunit;
using Recorder = Protocol.Tests.ConnectorsTests.Recorder;
using PatternTexts = Ralsanex.Protocol.Client.Pattern.Properties.LanguageResources;
using EpmsTexts = Ralsanex.Protocol.Client.PerformanceMonitoring.Properties.LanguageResources;

namespace Protocol.Tests
{
    /// <summary>
    /// The pattern feature (018): the round trip delay shown in the chosen unit, the pattern defect names the
    /// global injection and the logger ask for, the lanes summary and the lane publishers of an unframed test,
    /// and the performance monitoring counters (059) in the report.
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
        public void TheLanesSummaryShowsALaneStatisticAfterItsViewIsConnectedAgain()
        {
            var distribution = new BertSummaryTests.Distribution();
            var helper = (IViewItemPresenterDataStateManagementHelper)Activator.CreateInstance(typeof(MainUIThreadInvoker).Assembly
                .GetType("Ralsanex.Protocol.Application.Core.ViewItemPresenterUIDataStateManagementHelper"), true);
            IModelID statisticID = ConnectorsTests.Id("PatternStatisticRx");
            var lanes = new List<IPatternRxLaneAlarmErrorSummaryModelProvider>
            {
                Recorder.For<IPatternRxLaneAlarmErrorSummaryModelProvider>(new Recorder { Answers = { { "get_PatternRxStatisticID", statisticID } } }),
                Recorder.For<IPatternRxLaneAlarmErrorSummaryModelProvider>(new Recorder { Answers = { { "get_PatternRxStatisticID", ConnectorsTests.Id("PatternStatisticRx2") } } })
            };
            var models = Recorder.For<IPatternLanesAlarmErrorSummaryModelProvider>(new Recorder { Answers =
            {
                { "get_Lanes", lanes },
                { "get_PatternLanesErrorAlarmDisplaySelectorSettingID", ConnectorsTests.Id("LanesErrorAlarmDisplaySelectorSetting") }
            } });
            var statistic = new DbPatternStatisticRx();
            foreach (PatternAlarmType alarm in Enum.GetValues(typeof(PatternAlarmType)))
                statistic.Alarms[alarm] = new DbData<AlarmContainer> { Value = new AlarmContainer(), State = DataState.Readonly };
            foreach (PatternErrorType error in Enum.GetValues(typeof(PatternErrorType)))
                statistic.Errors[error] = new DbData<ErrorContainer> { Value = new ErrorContainer(), State = DataState.Readonly };
            statistic.Errors[PatternErrorType.BitError].Value = new ErrorContainer { Count = 3, Second = 2, Current = AlarmState.Present, History = AlarmState.Present };
            var bitError = new Recorder();
            var view = Recorder.For<IPatternLanesAlarmErrorSummaryView>(new Recorder { Answers =
            {
                { "PatternLossAlmLane", Recorder.For<IAlarmErrorAppendageViewItem>(new Recorder()) },
                { "BitErrorLaneAlmLane", Recorder.For<IAlarmErrorAppendageViewItem>(bitError) },
                { "MismatchLaneAlmLane", Recorder.For<IAlarmErrorAppendageViewItem>(new Recorder()) },
                { "Mismatch1LaneAlmLane", Recorder.For<IAlarmErrorAppendageViewItem>(new Recorder()) },
                { "get_Mismatch1SelectorCb", Recorder.For<IListViewItem>(new Recorder()) },
                { "get_Mismatch0SelectorCb", Recorder.For<IListViewItem>(new Recorder()) },
                { "get_BitErrorSelectorCb", Recorder.For<IListViewItem>(new Recorder()) }
            } });
            Ralsanex.Protocol.Application.ModelViewPresenter.IApplicationViewPresenter presenter = new PatternLanesAlarmErrorSummaryPresenter(
                view, models, distribution, new ViewItemPresenterFactory(distribution, helper));
            presenter.ConnectView();
            presenter.ConnectModels();
            presenter.DisconnectModels();
            presenter.DisconnectView();

            // The screen is shown again: its lanes take their statistics as the first time.
            presenter.ConnectView();
            presenter.ConnectModels();
            distribution.Deliver(statisticID, statistic);

            Assert.Contains(bitError.Calls, c => c.Method.Name == "SetStatus" && (XAlarmState)c.Arguments[0] == XAlarmState.AlarmOn);
        }

        [Fact]
        public void AnUnframedReceiverReleasesTheModelIdsOfItsLanesWhenDeactivated()
        {
            var factory = new Recorder { Answers = { { "CreateModelID", ConnectorsTests.Id("PatternStatisticRx") } } };
            var resources = new Recorder { Answers =
            {
                { "AcquireInstrumentModelPublicationFactory", Recorder.For<IModelPublicationFactory>(factory) },
                { "AcquireClientModelPublicationFactory", Recorder.For<IClientModelPublicationFactory>(factory) }
            } };
            var receiver = new Recorder { Answers =
            {
                { "get_Lanes", new List<ITAPatternRx> { Recorder.For<ITAPatternRx>(new Recorder()) } },
                { "Lane", Recorder.For<ITAPatternRx>(new Recorder()) },
                { "get_PatternLaneController", Recorder.For<ITAPatternLaneControllerRx>(new Recorder()) }
            } };
            var browser = new Recorder { Answers =
            {
                { "get_GlobalizationProcessorDependenciesProvider",
                    Recorder.For<IDbModelProcessorDependenciesController<IDbPatternGlobalizationDependenciesModelProvider>>(new Recorder()) },
                { "get_GlobalPatternInjectionProcessorDependenciesProvider",
                    Recorder.For<IDbModelProcessorDependenciesController<IDbGlobalPatternInjectionDependenciesModelProvider>>(new Recorder()) },
                { "get_DbBitErrorInjectionDependenciesProvider",
                    Recorder.For<IDbModelProcessorDependenciesController<IDbBitErrorInjectionDependenciesProvider>>(new Recorder()) }
            } };
            var publisher = new PatternPresentationModelPublisher(new OrganizationID(null, "Pattern"), ApplicationCoreUnitPresentationFamily.UI,
                Recorder.For<IApplicationCoreDirectorResources>(resources))
            {
                PatternFramed = false,
                DirectionConfiguration = DirectionConfiguration.RxOnly,
                PatternRxBrowser = Recorder.For<ITFPatternBrowserRx>(receiver),
                PatternModelBrowser = Recorder.For<IPatternModelBrowser>(browser),
                ApplicationGlobalizationModelBrowser = Recorder.For<IApplicationGlobalizationModelBrowser>(new Recorder())
            };
            ((EventHandler)resources.Calls.Find(c => c.Method.Name == "add_ClientPortalAndPublicationFactoryAdded").Arguments[0])(null, EventArgs.Empty);

            publisher.Activate();
            IPatternRxLaneAlarmErrorSummaryModelProvider lane = ((IPatternLanesAlarmErrorSummaryModelProvider)publisher).Lanes[0];
            Assert.NotNull(lane.PatternRxStatisticID);

            // Processors and then model IDs are deactivated: the lane lets its statistic go with the others.
            publisher.Deactivate();
            Assert.Null(lane.PatternRxStatisticID);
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
