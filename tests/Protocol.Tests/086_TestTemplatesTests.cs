using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Product81x880.Instrument;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;
using Ralsanex.Protocol.ModuleDetection81x880;
using Xunit;
using IProtocolInstrument = Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument.IProtocolInstrument;

namespace Protocol.Tests
{
    /// <summary>
    /// 086/016: the instrument's test templates as the demo FTB-810 instrument (109 on the 8100G3 stand-in) publishes
    /// them from their registration beside the instrument framework, gated by the module's options, and the default
    /// template it sets from 109's priority list.
    /// </summary>
    [Collection("DemoOptionStores")]
    public class TestTemplatesTests
    {
        private const string Registration = "Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBert.template.xml";

        private static string StartAndGetDefaultTemplate(string options)
        {
            string store = Path.Combine(ModuleDetection81x880Tests.DetectionDirectory, "DemoModeSwOptionSonetSdhAnalyzerG3");
            // The registration ships beside 086's assembly; the instrument looks for it in its framework's folder.
            string registration = Path.Combine(ModuleDetection81x880Tests.DetectionDirectory, Registration);
            string source = Path.Combine(ModuleDetection81x880Tests.DetectionDirectory, "..", "..", "..", "..", "..",
                "086_RalsanexProtocolInstrumentTTSone", Registration);
            File.WriteAllText(store, options);
            File.Copy(source, registration, true);
            try
            {
                var manifest = (ModuleManifest)new ModuleIdentifier81x880(ModuleIdentifier81x880.Ftb810ModelName).IdentifyDemo();
                using (var instrument = new InstrumentDotNet81x880(null, manifest, true, false))
                {
                    var watch = Stopwatch.StartNew();
                    while (instrument.State != State.Operational && instrument.State != State.Defective && watch.Elapsed < TimeSpan.FromSeconds(60))
                        Thread.Sleep(50);
                    Assert.Equal(State.Operational, instrument.State);

                    ICtrlTestPortal portal = ((IProtocolInstrument)instrument).CtrlTestPortal;
                    return portal.GetCurrentTestTemplate().ID.ObjectName;
                }
            }
            finally
            {
                File.Delete(registration);
                File.Delete(store);
            }
        }

        [Fact]
        public void DemoFtb810_PublishesTheTemplatesItsOptionsAllow_AndSetsTheFirstOfThePriorityList()
        {
            // All options: the SONET/SDH BERT comes first in 109's list.
            Assert.Equal(SonetSdhDsnPdhBertServices.TestTemplateSonetSdhBertID, StartAndGetDefaultTemplate(""));
            // Without SONET and SDH that template is not published, and the DSn/PDH BERT is the default.
            Assert.Equal(SonetSdhDsnPdhBertServices.TestTemplateDsnPdhBertID, StartAndGetDefaultTemplate("5 0 SDH SDH\n6 0 SONET SONET\n"));
        }

        [Fact]
        public void ModifyStructure_AppliesTheDecoupledAndTheSingleThroughTopologies()
        {
            // As Modify structure's OK applies a candidate whose topology was chosen: the applied template sets the
            // topology on the instrument's test setup and builds its Tx and Rx halves (the Rx half on the second slot).
            TFSonetSdhOnTheInstrumentTests.WithTemplate(template => template.TopologyID, (template, portal, delivered) =>
            {
                foreach (Topology topology in new[] { Topology.Decouple, Topology.SingleThrough })
                {
                    var candidate = template.GetCandidateTestTyped<ITTSonetSdhBertSetupCtrl>();
                    candidate.TopologySelection = topology;
                    template.ApplyCandidateTest(candidate);
                    InstrumentFrameworkTests.WaitFor(() => ((IDbTopology)delivered()).Topology.Value == topology);
                }
            });
        }

        [Fact]
        public void TheDecoupledReceiveHalfCountsTheBitErrorsTheTransmitHalfSends()
        {
            // The coupled test's pattern was read first, as the pages read it; its transmit object stays held beside
            // the decoupled halves' ("Tx.", "Rx."), and the receive half counted what it sent: nothing.
            TFSonetSdhOnTheInstrumentTests.WithTemplate<ITTDsnPdhBertSetupCtrl>(SonetSdhDsnPdhBertServices.TestTemplateDsnPdhBertID,
                template => template.Main.Tx.Pattern.TA.InjectionID, (template, portal, delivered) =>
            {
                InstrumentFrameworkTests.WaitFor(() => delivered() != null);
                var candidate = template.GetCandidateTestTyped<ITTDsnPdhBertSetupCtrl>();
                candidate.TopologySelection = Topology.Decouple;
                template.ApplyCandidateTest(candidate);

                var ids = new System.Collections.Generic.List<Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID> { template.Main.Rx.Pattern.TA.StatisticID };
                var receiver = new InstrumentFrameworkTests.Receiver();
                portal.ObjectShipmentManager.AddObjectsToShipment(portal.ObjectShipmentManager.OpenAccount(
                    Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery.ObjectShipmentConfiguration.InstantDelivery, receiver), ids);
                Func<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IErrorContainer> errors = () =>
                {
                    var statistic = receiver.Get<Ralsanex.Protocol.Instrument.TFPatternTypes.IDbPatternStatisticRx>(ids[0]);
                    return statistic == null ? null : statistic.Errors[Ralsanex.Protocol.Instrument.TFPatternTypes.PatternErrorType.BitError].Value;
                };
                var sent = template.Main.Tx.Pattern.TA.InjectionOperation;
                portal.TestCaseHandler.TestActivationCtrl.StartTest();
                sent.ManualErrorType = Ralsanex.Protocol.Instrument.TFPatternTypes.PatternErrorType.BitError;
                sent.AmountOfManualErrors = 40;
                sent.SendManualError();
                InstrumentFrameworkTests.WaitFor(() => errors() != null && errors().Count == 40);
                portal.TestCaseHandler.TestActivationCtrl.StopTest();
            });
        }
    }
}
