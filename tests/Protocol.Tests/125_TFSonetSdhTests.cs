using System;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdh;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 125 (with 098's position util): the low-order path position the SONET/SDH setup keeps for a mapping, its
    /// K-L-M numbering and its copy when the test setup is applied again; the low-order path hands the report what
    /// its report sections read.
    /// </summary>
    public class TFSonetSdhTests
    {
        [Fact]
        public void LowOrderPosition_NumbersTheTributaryInItsPathAndKeepsItWhenCopied()
        {
            ITFSonetSdhLoPositionUtil tu12 = new TFSonetSdhLoPositionUtil(HoType.Au4, LoType.Tu12);
            tu12.KValue = 2;
            tu12.LValue = 5;
            tu12.MValue = 3;
            var info = new TFSonetSdhLoPositionInfo(tu12.PositionContainer);

            var copy = (TFSonetSdhLoPositionInfo)info.Clone();
            Assert.Equal("2.5.3", ((ITFSonetSdhLoPositionUtil)new TFSonetSdhLoPositionUtil((TFSonetSdhLoPositionContainer)copy.SonetSdhLoPositionContainer)).PrintablePosition);

            // A TU-12 has three places in its TUG-2; an AU-3 has no TUG-3, so K does not apply; a VT6 is alone in
            // its group; a TU-3 needs an AU-4.
            Assert.ThrowsAny<Exception>(() => tu12.MValue = 4);
            ITFSonetSdhLoPositionUtil inAu3 = new TFSonetSdhLoPositionUtil(HoType.Au3, LoType.Tu11);
            Assert.Equal("1.1", inAu3.PrintablePosition);
            Assert.ThrowsAny<Exception>(() => inAu3.KValue = 1);
            Assert.ThrowsAny<Exception>(() => ((ITFSonetSdhLoPositionUtil)new TFSonetSdhLoPositionUtil(HoType.Sts1, LoType.Vt6)).MValue = 1);
            Assert.ThrowsAny<Exception>(() => new TFSonetSdhLoPositionUtil(HoType.Au3, LoType.Tu3));
        }

        [Fact]
        public void TheLowOrderPathReportsTheObjectsItsReportSectionsRead()
        {
            using (var context = new WindsorWorkContext(new WindsorWorkContextFactory()))
            {
                context.Services.RegisterService(new TFPatternTests.Unproxied(), typeof(IProxyFactory));
                context.Services.RegisterService(new TFPatternTests.NoCommands(), typeof(IDbCommander));
                var rx = new TALoRx(context, new DbObjectID("", "Test1", ""));
                var tcmRx = new TATcmLoRx(context, new DbObjectID("", "Test1", ""));
                var tx = new TAFgLoTx(context, new DbObjectID("", "Test1", ""));

                // The VT/TU sections of a low-order structure's report (alarms, errors, performance, traces and
                // interface setup) order these from the report's database; the report waited for them while they
                // were left out of it.
                var rxReported = ((IReportElement)rx).GetReportDbObjectIds();
                Assert.Contains(rx.StatisticID, rxReported);
                Assert.Contains(rx.InjectionID, rxReported);
                Assert.Contains(rx.EpmsStatisticG828IsmNearID, rxReported);
                Assert.Contains(tcmRx.TcmInjectionID, ((IReportElement)tcmRx).GetReportDbObjectIds());
                Assert.Contains(tx.OhInjectionID, ((IReportElement)tx).GetReportDbObjectIds());
            }
        }
    }
}
