using System;
using System.Collections.Generic;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsn;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 090: the DSn/PDH setup decides whether a new channel position changes the test by comparing positions of
    /// one mapping, level by level; the DS1 and DS3 transmitters hand the report what its report sections read.
    /// </summary>
    public class TFDsnTests
    {
        [Fact]
        public void PositionComparer_ComparesTheChannelNumbersOfOneMappingOnly()
        {
            IEqualityComparer<TFDsnPdhPositionContainer> comparer = new TFDsnPdhPositionComparer();
            TFDsnPdhPositionContainer first = ((ITFDsnPdhPositionUtil)new TFDsnPdhPositionUtil(DsnPdhMapping.E4E3E2E1)).PositionContainer;
            TFDsnPdhPositionContainer second = ((ITFDsnPdhPositionUtil)new TFDsnPdhPositionUtil(DsnPdhMapping.E4E3E2E1)).PositionContainer;
            Assert.True(comparer.Equals(first, second));

            second.E1TimeSlotInE2.Value = first.E1TimeSlotInE2.Value + 1;
            Assert.False(comparer.Equals(first, second));

            TFDsnPdhPositionContainer ds3 = ((ITFDsnPdhPositionUtil)new TFDsnPdhPositionUtil(DsnPdhMapping.Ds3Ds1)).PositionContainer;
            Assert.Throws<InvalidOperationException>(() => comparer.Equals(first, ds3));
        }

        [Fact]
        public void TheDs1AndDs3TransmittersReportTheObjectsTheirReportSectionsRead()
        {
            using (var context = new WindsorWorkContext(new WindsorWorkContextFactory()))
            {
                context.Services.RegisterService(new TFPatternTests.Unproxied(), typeof(IProxyFactory));
                context.Services.RegisterService(new TFPatternTests.NoCommands(), typeof(IDbCommander));
                var tx = new TADs1Tx(context, new DbObjectID("", "Test1", ""));

                // The framing and fractional DS0 sections of a DS1 structure's report order these from the
                // report's database; the report waited for them while they were left out of it.
                var reported = ((IReportElement)tx).GetReportDbObjectIds();
                Assert.Contains(tx.ConfigurationID, reported);
                Assert.Contains(tx.InjectionID, reported);

                // The framing section of SONET/SDH-DSn's DS3 in STS-1 reads the DS3 transmitter's configuration.
                var ds3 = new TADs3Tx(context, new DbObjectID("", "Test1", ""));
                Assert.Contains(ds3.ConfigurationID, ((IReportElement)ds3).GetReportDbObjectIds());
            }
        }

        [Fact]
        public void TheE1ApplicationsReportTheObjectsTheE1ReportSectionsRead()
        {
            using (var context = new WindsorWorkContext(new WindsorWorkContextFactory()))
            {
                context.Services.RegisterService(new TFPatternTests.Unproxied(), typeof(IProxyFactory));
                context.Services.RegisterService(new TFPatternTests.NoCommands(), typeof(IDbCommander));
                var tx = new TAE1Tx(context, new DbObjectID("", "Test1", ""));
                var rx = new TAE1Rx(context, new DbObjectID("", "Test1", ""), RxApplicationType.Main);

                // An E1 structure's E0 section orders both directions' configuration and injection, its alarm, error
                // and PM sections the receiver's statistics; the report waited for ever for objects left out of it.
                var reported = new List<IDbObjectID>(((IReportElement)tx).GetReportDbObjectIds());
                reported.AddRange(((IReportElement)rx).GetReportDbObjectIds());
                foreach (var id in new[] { tx.ConfigurationID, tx.InjectionID, rx.ConfigurationID, rx.InjectionID, rx.StatisticID, rx.EpmsStatisticG826IsmNearID })
                    Assert.Contains(id, reported);
            }
        }

        [Fact]
        public void TheE1ApplicationsSaveTheE1SetupAndNotItsStatistics()
        {
            using (var context = new WindsorWorkContext(new WindsorWorkContextFactory()))
            {
                context.Services.RegisterService(new TFPatternTests.Unproxied(), typeof(IProxyFactory));
                context.Services.RegisterService(new TFPatternTests.NoCommands(), typeof(IDbCommander));
                var tx = new TAE1Tx(context, new DbObjectID("", "Test1", ""));
                var rx = new TAE1Rx(context, new DbObjectID("", "Test1", ""), RxApplicationType.Main);

                // Save config writes, and Load config brings back, the objects each application hands the save tree.
                var saved = new List<IDbObjectID>(((ISaveAndLoadElement)tx).GetDbObjectIdAndFormatter().Keys);
                saved.AddRange(((ISaveAndLoadElement)rx).GetDbObjectIdAndFormatter().Keys);
                foreach (var id in new[] { tx.ConfigurationID, tx.InjectionID, rx.ConfigurationID, rx.InjectionID })
                    Assert.Contains(id, saved);
                Assert.DoesNotContain(rx.StatisticID, saved);
            }
        }
    }

    /// <summary>090 on the demo instrument (109 on the 8100G3 stand-in, the DSn/PDH BERT template).</summary>
    [Collection("DemoOptionStores")]
    public class TFDsnOnTheInstrumentTests
    {
        [Fact]
        public void ARaiSentCountsOnTheFarEnd()
        {
            TFSonetSdhOnTheInstrumentTests.WithTemplate<Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes.ITTDsnPdhBertSetupCtrl>(
                Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes.SonetSdhDsnPdhBertServices.TestTemplateDsnPdhBertID,
                template =>
                {
                    // Modify structure at E1, the E1 mapping (the coupled test's transmit side sets both).
                    var candidate = template.GetCandidateTestTyped<Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes.ITTDsnPdhBertSetupCtrl>();
                    candidate.Main.Tx.Interface.Setup.InterfaceSelection = Ralsanex.Protocol.Instrument.TFConnectorTypes.InterfaceType.E1;
                    candidate.Main.Tx.DsnPdh.Setup.Mapping = DsnPdhMapping.E1;
                    template.ApplyCandidateTest(candidate);
                    return template.Main.Rx.DsnPdh.E1.EpmsStatisticG826IsmFarID;
                }, (template, portal, delivered) =>
            {
                Func<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbEpmsStatisticRx> far = () =>
                    (Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbEpmsStatisticRx)delivered();
                var sent = template.Main.Tx.DsnPdh.E1.InjectionOperation;
                portal.TestCaseHandler.TestActivationCtrl.StartTest();
                sent.AlarmType = E1AlarmType.Rai;
                sent.AlarmGenerationStatus = true;

                // The RAI reports the far end's defect: the far end's seconds with it are severely errored.
                InstrumentFrameworkTests.WaitFor(() => far().Ses.Value >= 1 && far().Es.Value == far().Ses.Value);
                portal.TestCaseHandler.TestActivationCtrl.StopTest();
            });
        }
    }
}
