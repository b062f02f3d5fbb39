using System;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdh;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Xunit;
using AlarmState = Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmState;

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
            Assert.Equal("2, 5, 3", ((ITFSonetSdhLoPositionUtil)new TFSonetSdhLoPositionUtil((TFSonetSdhLoPositionContainer)copy.SonetSdhLoPositionContainer)).PrintablePosition);

            // A TU-12 has three places in its TUG-2; an AU-3 has no TUG-3, so K does not apply; a VT6 is alone in
            // its group; a TU-3 needs an AU-4.
            Assert.ThrowsAny<Exception>(() => tu12.MValue = 4);
            ITFSonetSdhLoPositionUtil inAu3 = new TFSonetSdhLoPositionUtil(HoType.Au3, LoType.Tu11);
            Assert.Equal("1, 1", inAu3.PrintablePosition);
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

    /// <summary>
    /// 125 on the demo FTB-810 instrument (109 on the 8100G3 stand-in, the SONET/SDH BERT template): the Traces Labels
    /// page's expected trace goes to the instrument through the receive section's injection and comes back in it; the
    /// Performance page's section counts come from the instrument.
    /// </summary>
    [Collection("DemoOptionStores")]
    public class TFSonetSdhOnTheInstrumentTests
    {
        /// <summary>Delivers the receive section's object of the id to the check, on the started instrument.</summary>
        private static void WithReceiveSection(Func<ITARsRx, IDbObjectID> id, Action<ITARsRx, Func<IDbObject>> check)
        {
            WithReceiveSection(id, (template, portal, rs, delivered) => check(rs, delivered));
        }

        internal static void WithReceiveSection(Func<ITARsRx, IDbObjectID> id,
            Action<Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes.ITTSonetSdhBertSetupCtrl, Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.ICtrlTestPortal, ITARsRx, Func<IDbObject>> check)
        {
            WithTemplate(template => id(template.Rx.SonetSdh.RsMs.Rs), (template, portal, delivered) => check(template, portal, template.Rx.SonetSdh.RsMs.Rs, delivered));
        }

        /// <summary>Delivers the object of the id to the check, on the started instrument's SONET/SDH BERT template.</summary>
        internal static void WithTemplate(Func<Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes.ITTSonetSdhBertSetupCtrl, IDbObjectID> id,
            Action<Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes.ITTSonetSdhBertSetupCtrl, Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.ICtrlTestPortal, Func<IDbObject>> check)
        {
            WithTemplate(null, id, check);
        }

        /// <summary>The same on the template of the given id (null: the instrument's first).</summary>
        internal static void WithTemplate<T>(string templateID, Func<T, IDbObjectID> id,
            Action<T, Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.ICtrlTestPortal, Func<IDbObject>> check)
        {
            const string Registration = "Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBert.template.xml";
            string registration = System.IO.Path.Combine(ModuleDetection81x880Tests.DetectionDirectory, Registration);
            System.IO.File.Copy(System.IO.Path.Combine(ModuleDetection81x880Tests.DetectionDirectory, "..", "..", "..", "..", "..",
                "086_RalsanexProtocolInstrumentTTSone", Registration), registration, true);
            var manifest = (Ralsanex.Kernos.Platform.Detection.ModuleManifest)new Ralsanex.Protocol.ModuleDetection81x880.ModuleIdentifier81x880(
                Ralsanex.Protocol.ModuleDetection81x880.ModuleIdentifier81x880.Ftb810ModelName).IdentifyDemo();
            try
            {
                using (var instrument = new Ralsanex.Product81x880.Instrument.InstrumentDotNet81x880(null, manifest, true, false))
                {
                    InstrumentFrameworkTests.WaitFor(() => instrument.State == Ralsanex.Kernos.Instrument.State.Operational);
                    var portal = ((Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument.IProtocolInstrument)instrument).CtrlTestPortal;
                    var setup = (Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.ICtrlTestPortalSetup)portal;
                    if (templateID != null)
                        setup.SetCurrentTestTemplate(templateID);
                    var template = setup.GetCurrentTestTemplateTyped<T>();
                    var ids = new System.Collections.Generic.List<IDbObjectID> { id(template) };
                    var receiver = new InstrumentFrameworkTests.Receiver();
                    var account = portal.ObjectShipmentManager.OpenAccount(
                        Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery.ObjectShipmentConfiguration.InstantDelivery, receiver);
                    portal.ObjectShipmentManager.AddObjectsToShipment(account, ids);
                    Func<IDbObject> delivered = () => receiver.Get<IDbObject>(ids[0]);
                    InstrumentFrameworkTests.WaitFor(() => delivered() != null);
                    check(template, portal, delivered);
                    portal.ObjectShipmentManager.RemoveObjectsFromShipment(account, ids);
                    portal.ObjectShipmentManager.CloseAccount(account);
                }
            }
            finally
            {
                System.IO.File.Delete(registration);
                System.IO.File.Delete(BootSnapshot);
            }
        }

        /// <summary>
        /// The demo instrument's test, saved in the user's data 10 s after a change (its periodic save): a test that ran
        /// longer left it there, and each instrument started after it restored it first (seconds on the stand-in).
        /// </summary>
        internal static readonly string BootSnapshot = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "ProtocolInstrument", "DEMO", "ServerFiles", "InstrumentPersistencyBoot.cfg");

        [Fact]
        public void DefaultAllOhPutsTheSentOverheadBytesBackToTheirDefaults()
        {
            WithTemplate(template => template.Tx.SonetSdh.RsMs.Ms.MsOhInjectionID[0], (template, portal, delivered) =>
            {
                Func<IDbMsOhInjection> sent = () => (IDbMsOhInjection)delivered();
                IDbMsOhInjectionCtrl injection = template.Tx.SonetSdh.RsMs.Ms.MsOhInjectionOperation[0];
                injection.SetOverheadByteValue(MsOverheadByteId.K1, 0xDE);
                InstrumentFrameworkTests.WaitFor(() => sent().OverheadByteValues[MsOverheadByteId.K1].Value == 0xDE);

                // The OH page's Default all OH resets the multiplex section's group (command 201, without a value).
                template.Tx.SonetSdh.RsMs.Ms.MsOhGroupInjectionOperation.ResetAllOhByteValuesToDefault();
                InstrumentFrameworkTests.WaitFor(() => sent().OverheadByteValues[MsOverheadByteId.K1].Value == sent().OverheadByteDefaultValues[MsOverheadByteId.K1]);
            });
        }

        [Fact]
        public void TheExpectedSectionTraceIsKeptByTheInstrumentForItsFormat()
        {
            WithReceiveSection(rs => rs.RsInjectionID, (rs, delivered) =>
            {
                Func<IDbRsInjectionRx> injection = () => (IDbRsInjectionRx)delivered();
                var trace = new Ralsanex.Protocol.Instrument.FrameworkTypes.Database.StringContainerT50 { StringEncoded = "c2l0ZTE=", Length = 5, MaxLength = 15 };
                rs.RsInjectionOperation.SetExpectedTraceMessage(TraceFormat._16Bytes, trace);

                // The page shows the entry of the current format, editable, with the trace the instrument keeps.
                InstrumentFrameworkTests.WaitFor(() => injection().ExpectedTraceMessages[TraceFormat._16Bytes].Value.StringEncoded == "c2l0ZTE=");
                Assert.Equal(DataState.Editable, injection().ExpectedTraceMessages[TraceFormat._16Bytes].State);
                Assert.Equal(string.Empty, injection().ExpectedTraceMessages[TraceFormat._64Bytes].Value.StringEncoded);
            });
        }

        [Fact]
        public void TheLoopedSectionReceivesTheSentTraceAndCountsTheErrorsSentByHand()
        {
            WithReceiveSection(rs => rs.RsStatisticID, (template, portal, rs, delivered) =>
            {
                Func<IDbRsStatisticRx> received = () => (IDbRsStatisticRx)delivered();
                IDbRsInjectionCtrl sent = template.Tx.SonetSdh.RsMs.Rs.RsInjectionOperation;
                sent.SetTraceMessage(TraceFormat._16Bytes, new Ralsanex.Protocol.Instrument.FrameworkTypes.Database.StringContainerT50 { StringEncoded = "c2l0ZUE=", Length = 5, MaxLength = 15 });
                InstrumentFrameworkTests.WaitFor(() => received().TraceMessage.Value.StringEncoded == "c2l0ZUE=");

                // While the test runs, the FAS errors sent by hand (two at a time) are counted on the receiving side.
                portal.TestCaseHandler.TestActivationCtrl.StartTest();
                sent.ManualErrorType = SdhRsLayerErrorType.Fas;
                sent.AmountOfManualErrors = 2;
                sent.SendManualError();
                InstrumentFrameworkTests.WaitFor(() => received().Errors[SdhRsLayerErrorType.Fas].Value.Count == 2);
                portal.TestCaseHandler.TestActivationCtrl.StopTest();
            });
        }

        [Fact]
        public void TheLoopedPathCountsThePointerAdjustmentsSent()
        {
            WithTemplate(template => template.Rx.SonetSdh.Ho.Fg.PtrAdjStatisticID, (template, portal, delivered) =>
            {
                Func<IDbPtrStatisticRx> received = () => (IDbPtrStatisticRx)delivered();
                IDbPtrInjectionCtrl sent = template.Tx.SonetSdh.Ho.Fg.PtrAdjInjectionOperation;

                // While the test runs, the Pointer Adjustment page's increments (three at a time) and a decrement are
                // counted on the receiving side, and so is the new pointer its Inject sends with the new data flag,
                // whose value is then received.
                portal.TestCaseHandler.TestActivationCtrl.StartTest();
                sent.AmountOfPtrIncrement = 3;
                sent.SendPointerIncrement();
                sent.SendPointerDecrement();
                InstrumentFrameworkTests.WaitFor(() => received().Errors[PointerId.Increment].Value.Count == 3
                    && received().Errors[PointerId.Decrement].Value.Count == 1 && received().CumulativePtrOffset.Value == 2);
                sent.NewPtrValue = 500;
                sent.NewDataFlagStatus = true;
                sent.SendNewPointerValue();
                InstrumentFrameworkTests.WaitFor(() => received().Errors[PointerId.NewPtrNdf].Value.Count == 1 && received().PtrValue.Value == 500);
                Assert.Equal(0ul, received().Errors[PointerId.NewPtrNoNdf].Value.Count);
                portal.TestCaseHandler.TestActivationCtrl.StopTest();
            });
        }

        [Fact]
        public void ThePointerInjectionOffersTheTimesOfTheSequenceChosen()
        {
            WithTemplate(template => template.Tx.SonetSdh.Ho.Fg.PtrAdjInjectionID, (template, portal, delivered) =>
            {
                Func<IDbPtrInjection> injection = () => (IDbPtrInjection)delivered();
                IDbPtrInjectionCtrl sent = template.Tx.SonetSdh.Ho.Fg.PtrAdjInjectionOperation;

                // The Sequence page lays T4 to T6 over T1 to T3: a burst takes T4 to T6, a regular plus double pointer T1 to T3.
                sent.PointerSequence = PointerSequenceId.BurstPointerAdjustment;
                sent.T4 = 5000;
                InstrumentFrameworkTests.WaitFor(() => injection().T4.Value == 5000);
                Assert.Equal(new[] { DataState.Unavailable, DataState.Editable }, new[] { injection().T1.State, injection().T4.State });
                sent.PointerSequence = PointerSequenceId.RegularPointerPlusDouble;
                InstrumentFrameworkTests.WaitFor(() => injection().T1.State == DataState.Editable && injection().T4.State == DataState.Unavailable);
            });
        }

        [Fact]
        public void ThePatternErrorsSentByHandShowTheirRateAgainstTheLineRate()
        {
            WithTemplate(template => template.Rx.Pattern.TA.StatisticID, (template, portal, delivered) =>
            {
                Func<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IErrorContainer> errors = () =>
                    ((Ralsanex.Protocol.Instrument.TFPatternTypes.IDbPatternStatisticRx)delivered()).Errors[Ralsanex.Protocol.Instrument.TFPatternTypes.PatternErrorType.BitError].Value;
                var sent = template.Tx.Pattern.TA.InjectionOperation;
                portal.TestCaseHandler.TestActivationCtrl.StartTest();
                sent.ManualErrorType = Ralsanex.Protocol.Instrument.TFPatternTypes.PatternErrorType.BitError;
                sent.AmountOfManualErrors = 2;
                sent.SendManualError();
                InstrumentFrameworkTests.WaitFor(() => errors().Count == 2);
                double rate = errors().Rate;
                portal.TestCaseHandler.TestActivationCtrl.StopTest();

                // The template's OC-3 line carries 155.52 Mbit/s: two errors over the few seconds the test has run.
                Assert.InRange(rate * 155.52e6, 2.0 / 10, 2.0);
            });
        }

        [Fact]
        public void ThePatternsPerformanceCountsTheErrorsSentByHand()
        {
            WithTemplate(template => template.Rx.Pattern.TA.EpmsStatisticG821NearID, (template, portal, delivered) =>
            {
                Func<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbEpmsStatisticRx> counts = () =>
                    (Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbEpmsStatisticRx)delivered();
                var sent = template.Tx.Pattern.TA.InjectionOperation;
                portal.TestCaseHandler.TestActivationCtrl.StartTest();
                sent.ManualErrorType = Ralsanex.Protocol.Instrument.TFPatternTypes.PatternErrorType.BitError;
                sent.AmountOfManualErrors = 2;
                sent.SendManualError();

                // The G.821 table: the two errors in one errored second, the other seconds of the test free of errors.
                InstrumentFrameworkTests.WaitFor(() => counts().Ec.Value == 2 && counts().Es.Value == 1 && counts().Efs.Value >= 1);
                var last = counts();
                portal.TestCaseHandler.TestActivationCtrl.StopTest();
                Assert.Equal(last.As.Value, last.Es.Value + last.Efs.Value);
                Assert.Equal(1.0 / last.As.Value, last.Esr.Value, 6);
            });
        }

        [Fact]
        public void AnRdiOrAReiSentCountsOnTheFarEnd()
        {
            WithTemplate(template => template.Rx.SonetSdh.RsMs.Ms.EpmsStatisticG829IsmFarID, (template, portal, delivered) =>
            {
                Func<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbEpmsStatisticRx> far = () =>
                    (Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbEpmsStatisticRx)delivered();
                var sent = template.Tx.SonetSdh.RsMs.Ms.MsInjectionOperation;
                portal.TestCaseHandler.TestActivationCtrl.StartTest();
                sent.AlarmType = SdhMsLayerAlarmType.Rdi;
                sent.AlarmGenerationStatus = true;

                // The RDI reports the far end's defect: the far end's seconds with it are severely errored.
                InstrumentFrameworkTests.WaitFor(() => far().Ses.Value >= 1 && far().Es.Value == far().Ses.Value);
                sent.AlarmGenerationStatus = false;

                // The REI reports the far end's errors: they are the far end's errored blocks.
                sent.ManualErrorType = SdhMsLayerErrorType.Rei;
                sent.AmountOfManualErrors = 3;
                sent.SendManualError();
                InstrumentFrameworkTests.WaitFor(() => far().Ec.Value == 3 && far().Bbe.Value == 3);
                portal.TestCaseHandler.TestActivationCtrl.StopTest();
            });
        }

        [Fact]
        public void TheSectionsTableCountsTheSecondsOfItsTraceMismatchAndOfTheLineLost()
        {
            WithReceiveSection(rs => rs.EpmsStatisticG829IsmNearID, (template, portal, rs, delivered) =>
            {
                Func<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbEpmsStatisticRx> near = () =>
                    (Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbEpmsStatisticRx)delivered();
                // The Alarm Error page reads the section's alarms, which the instrument evaluates.
                portal.ObjectShipmentManager.AddObjectsToShipment(portal.ObjectShipmentManager.OpenAccount(
                    Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery.ObjectShipmentConfiguration.InstantDelivery, new InstrumentFrameworkTests.Receiver()),
                    new System.Collections.Generic.List<IDbObjectID> { rs.RsStatisticID });
                portal.TestCaseHandler.TestActivationCtrl.StartTest();

                // The TIM the receive side finds (its expected J0 is another) is the section's defect.
                rs.RsInjectionOperation.ExpectedTraceFormat = TraceFormat._16Bytes;
                rs.RsInjectionOperation.SetExpectedTraceMessage(TraceFormat._16Bytes, new Ralsanex.Protocol.Instrument.FrameworkTypes.Database.StringContainerT50 { StringEncoded = "V1JPTkctSjA=", Length = 8, MaxLength = 15 });
                rs.RsInjectionOperation.EnableTim = true;
                InstrumentFrameworkTests.WaitFor(() => near().Ses.Value >= 1);
                rs.RsInjectionOperation.EnableTim = false;
                System.Threading.Thread.Sleep(1500);
                uint severe = near().Ses.Value;

                // So is the LOS of the optical line.
                var line = template.Tx.Connector.Optical.InjectionOperation;
                line.AlarmType = Ralsanex.Protocol.Instrument.TFConnectorTypes.OpticalAlarmTypeRx.Los;
                line.AlarmGenerationStatus = true;
                InstrumentFrameworkTests.WaitFor(() => near().Ses.Value >= severe + 2 && near().Es.Value == near().Ses.Value);
                portal.TestCaseHandler.TestActivationCtrl.StopTest();
            });
        }

        [Fact]
        public void AnExpectedTraceOrLabelOtherThanTheOneReceivedRaisesTimAndPlmAndTheNextTestStartsWithoutThem()
        {
            WithTemplate(template => template.Rx.SonetSdh.Ho.Fg.StatisticID, (template, portal, delivered) =>
            {
                Func<IDbBasePathStatisticRx> received = () => (IDbBasePathStatisticRx)delivered();
                IDbBasePathInjectionRxCtrl expected = template.Rx.SonetSdh.Ho.Fg.InjectionOperation;
                portal.TestCaseHandler.TestActivationCtrl.StartTest();
                expected.ExpectedTraceFormat = TraceFormat._16Bytes;
                expected.SetExpectedTraceMessage(TraceFormat._16Bytes, new Ralsanex.Protocol.Instrument.FrameworkTypes.Database.StringContainerT50 { StringEncoded = "V1JPTkctSjE=", Length = 8, MaxLength = 15 });
                expected.TimMonitoringStatus = true;
                expected.ExpectedPathSignalLabel = PathSignalLabel._0x04;
                expected.PlmMonitoringStatus = true;
                InstrumentFrameworkTests.WaitFor(() => received().Alarms[SdhPathAlarmType.Tim].Value.Current == AlarmState.Present
                    && received().Alarms[SdhPathAlarmType.Plm].Value.Current == AlarmState.Present && received().Alarms[SdhPathAlarmType.Plm].Value.Second >= 1);

                // Monitored no more, they end; the next test starts with no history of them.
                expected.TimMonitoringStatus = false;
                expected.PlmMonitoringStatus = false;
                InstrumentFrameworkTests.WaitFor(() => received().Alarms[SdhPathAlarmType.Tim].Value.Current == AlarmState.Absent
                    && received().Alarms[SdhPathAlarmType.Tim].Value.History == AlarmState.Present);
                portal.TestCaseHandler.TestActivationCtrl.StopTest();
                portal.TestCaseHandler.TestActivationCtrl.StartTest();
                InstrumentFrameworkTests.WaitFor(() => received().Alarms[SdhPathAlarmType.Tim].Value.History == AlarmState.Absent
                    && received().Alarms[SdhPathAlarmType.Plm].Value.History == AlarmState.Absent);
                portal.TestCaseHandler.TestActivationCtrl.StopTest();
            });
        }

        [Fact]
        public void TheDefectTheSetupNamesDisruptsTheServiceForItsSecondsAndEndsWithItsTest()
        {
            WithTemplate(template => template.Rx.Pattern.Sdt.StatisticID, (template, portal, delivered) =>
            {
                Func<Ralsanex.Protocol.Instrument.TFPatternTypes.IDbSdtStatisticRx> sdt = () => (Ralsanex.Protocol.Instrument.TFPatternTypes.IDbSdtStatisticRx)delivered();
                var sent = template.Tx.SonetSdh.RsMs.Ms.MsInjectionOperation;
                template.Rx.Pattern.Sdt.ConfigurationOperation.Trigger = Ralsanex.Protocol.Instrument.TFPatternTypes.SdtTriggerType.MsAis;
                portal.TestCaseHandler.TestActivationCtrl.StartTest();

                // Another alarm than the one the setup names disrupts nothing.
                sent.AlarmType = SdhMsLayerAlarmType.Rdi;
                sent.AlarmGenerationStatus = true;
                System.Threading.Thread.Sleep(2500);
                Assert.Equal(0ul, sdt().TotalDisruptionCount.Value);
                sent.AlarmGenerationStatus = false;
                sent.AlarmType = SdhMsLayerAlarmType.Ais;
                sent.AlarmGenerationStatus = true;
                InstrumentFrameworkTests.WaitFor(() => sdt().TotalDisruptionCount.Value == 1 && sdt().LongestDisruptionTime.Value >= 2000000);
                Assert.Equal(sdt().TotalDisruptionTime.Value, sdt().LongestDisruptionTime.Value);

                // Stopped with the alarm on: the alarm ends with the test, and the next one is not disrupted.
                portal.TestCaseHandler.TestActivationCtrl.StopTest();
                portal.TestCaseHandler.TestActivationCtrl.StartTest();
                InstrumentFrameworkTests.WaitFor(() => sdt().TotalDisruptionCount.Value == 0);
                System.Threading.Thread.Sleep(2500);
                Assert.Equal(0ul, sdt().TotalDisruptionCount.Value);
                portal.TestCaseHandler.TestActivationCtrl.StopTest();
            });
        }

        [Fact]
        public void TheS1BitsAndSyncStatusMessageSetAreSentInTheS1Byte()
        {
            WithTemplate(template => template.Rx.SonetSdh.RsMs.Ms.MsOhStatisticID[0], (template, portal, delivered) =>
            {
                Func<IDbMsOhStatisticRx> received = () => (IDbMsOhStatisticRx)delivered();
                IDbMsOhInjectionCtrl sent = template.Tx.SonetSdh.RsMs.Ms.MsOhInjectionOperation[0];
                // Global's S1 TNC (message 4) under the bits 1: the looped receive side reads S1 0x14.
                sent.S1Bits = 1;
                sent.SyncStatusMessage = SyncStatusMessage._4;
                InstrumentFrameworkTests.WaitFor(() => received().OverheadByteValues[MsOverheadByteId.S1Z1].Value == 0x14);
            });
        }

        [Fact]
        public void GlobalsS1IsSavedAndLoadedWithTheTest()
        {
            // The MS overhead injection was left out of the saved test: a restart or a configuration loaded read STU.
            WithTemplate(template => template.Tx.SonetSdh.RsMs.Ms.MsOhInjectionID[0], (template, portal, delivered) =>
            {
                Func<SyncStatusMessage> s1 = () => ((IDbMsOhInjection)delivered()).SyncStatusMessage.Value;
                IDbMsOhInjectionCtrl sent = template.Tx.SonetSdh.RsMs.Ms.MsOhInjectionOperation[0];
                var operation = portal.TestCaseHandler.TestOperationCtrl;
                sent.SyncStatusMessage = SyncStatusMessage._1;
                InstrumentFrameworkTests.WaitFor(() => s1() == SyncStatusMessage._1);
                byte[] saved = operation.SaveTest();
                sent.SyncStatusMessage = SyncStatusMessage._0;
                InstrumentFrameworkTests.WaitFor(() => s1() == SyncStatusMessage._0);

                operation.LoadTest(saved);

                InstrumentFrameworkTests.WaitFor(() => s1() == SyncStatusMessage._1);
            });
        }

        [Fact]
        public void TheCoupledTestReceivesThePatternTheSignalTabSends()
        {
            WithTemplate(template => template.Rx.Pattern.TA.ConfigurationID, (template, portal, delivered) =>
            {
                // The Signal tab sets the transmit pattern; the test's nodes are linked in both directions.
                template.Tx.Pattern.TA.ConfigurationOperation.Pattern = Ralsanex.Protocol.Instrument.TFPatternTypes.PatternID.Pattern2e15;
                InstrumentFrameworkTests.WaitFor(() => ((Ralsanex.Protocol.Instrument.TFPatternTypes.IDbPatternConfigurationRx)delivered()).Pattern.Value
                    == Ralsanex.Protocol.Instrument.TFPatternTypes.PatternID.Pattern2e15);
            });
        }

        [Fact]
        public void TheSectionsPerformanceCountsAreTheInstrumentsToRead()
        {
            WithReceiveSection(rs => rs.EpmsStatisticG829IsmNearID, (rs, delivered) =>
            {
                var counts = (Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbEpmsStatisticRx)delivered();

                // The G.829 table shows the seconds counted (none: the demo signal brings no error), not "--".
                Assert.Equal(DataState.Readonly, counts.Es.State);
                Assert.Equal(0u, counts.Es.Value);
                Assert.Equal(DataState.Readonly, counts.Ses.State);
            });
        }
    }
}
