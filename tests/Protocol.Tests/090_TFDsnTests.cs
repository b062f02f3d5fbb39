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
}
