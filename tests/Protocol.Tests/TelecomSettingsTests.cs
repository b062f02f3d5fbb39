using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Product81x880.Instrument;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;
using Ralsanex.Protocol.ModuleDetection81x880;
using Xunit;
using IProtocolInstrument = Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument.IProtocolInstrument;

namespace Protocol.Tests
{
    /// <summary>
    /// The SONET/SDH BERT's settings on the demo FTB-810 instrument (109 on the 8100G3 stand-in), as the Clock and
    /// Signal pages set them: the clock feature's (039) clock-in interface and the pattern feature's (054) user pattern.
    /// </summary>
    [Collection("DemoOptionStores")]
    public class TelecomSettingsTests
    {
        private const string Registration = "Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBert.template.xml";

        private static void OnTheInstrument(Action<ICtrlTestPortal, ITTSonetSdhBertSetupCtrl> job)
        {
            string registration = Path.Combine(ModuleDetection81x880Tests.DetectionDirectory, Registration);
            File.Copy(Path.Combine(ModuleDetection81x880Tests.DetectionDirectory, "..", "..", "..", "..", "..",
                "086_RalsanexProtocolInstrumentTTSone", Registration), registration, true);
            var manifest = (ModuleManifest)new ModuleIdentifier81x880(ModuleIdentifier81x880.Ftb810ModelName).IdentifyDemo();
            try
            {
                using (var instrument = new InstrumentDotNet81x880(null, manifest, true, false))
                {
                    InstrumentFrameworkTests.WaitFor(() => instrument.State == State.Operational);
                    ICtrlTestPortal portal = ((IProtocolInstrument)instrument).CtrlTestPortal;
                    job(portal, ((ICtrlTestPortalSetup)portal).GetCurrentTestTemplateTyped<ITTSonetSdhBertSetupCtrl>());
                }
            }
            finally
            {
                File.Delete(registration);
                File.Delete(TFSonetSdhOnTheInstrumentTests.BootSnapshot);
            }
        }

        private static Func<T> Receive<T>(ICtrlTestPortal portal, IDbObjectID id) where T : class
        {
            var receiver = new InstrumentFrameworkTests.Receiver();
            ObjectShipmentAccountID account = portal.ObjectShipmentManager.OpenAccount(ObjectShipmentConfiguration.InstantDelivery, receiver);
            portal.ObjectShipmentManager.AddObjectsToShipment(account, new List<IDbObjectID> { id });
            InstrumentFrameworkTests.WaitFor(() => receiver.Get<T>(id) != null);
            return () => receiver.Get<T>(id);
        }

        [Fact]
        public void TheClockInInterfaceIsOfferedAndSetOnTheInstrument()
        {
            OnTheInstrument((portal, template) =>
            {
                ITAExternalTimingRx clockIn = template.TAExternalTimingRx;
                Func<IDbExternalTimingConfigurationRx> configuration = Receive<IDbExternalTimingConfigurationRx>(portal, clockIn.ConfigurationID);
                Assert.Equal(DataState.Editable, configuration().InterfaceType.State);
                Assert.Contains(ClockInterfaceType.Ds1, configuration().InterfaceType.AvailableList);

                clockIn.ConfigurationOperation.InterfaceType = ClockInterfaceType.Ds1;
                InstrumentFrameworkTests.WaitFor(() => configuration().InterfaceType.Value == ClockInterfaceType.Ds1);
            });
        }

        [Fact]
        public void TheUserPatternTakesAFourByteValueOnTheInstrument()
        {
            OnTheInstrument((portal, template) =>
            {
                ITAPatternTx pattern = template.Tx.Pattern.TA;
                Func<IDbPatternConfigurationTx> configuration = Receive<IDbPatternConfigurationTx>(portal, pattern.ConfigurationID);
                Assert.Equal(uint.MaxValue, configuration().CurrentUserPatternValue.Max);

                pattern.ConfigurationOperation.CurrentUserPatternValue = 0x12AB0000;
                InstrumentFrameworkTests.WaitFor(() => configuration().CurrentUserPatternValue.Value == 0x12AB0000);
            });
        }

        [Fact]
        public void TheNiCsuDs1LoopbackActivatedByHandIsReportedActiveByTheInstrument()
        {
            // As NI/CSU emulation's Activate and Release (052's DbNICSUDs1LoopbackCtrl) set the DS1 loop code injection.
            OnTheInstrument((portal, template) =>
            {
                var setup = (ICtrlTestPortalSetup)portal;
                setup.SetCurrentTestTemplate("TTNiCsuEmulation");
                try
                {
                    var ds1 = setup.GetCurrentTestTemplateTyped<ITTNiCsuEmulationSetupCtrl>().Rx.DsnPdh.Ds1;
                    var statistic = Receive<Ralsanex.Protocol.Instrument.TFDsnTypes.IDbDs1LoopcodeStatisticRx>(portal, ds1.LoopcodeStatisticID);
                    Assert.False(statistic().LoopbackActiveStatus.Value);

                    ds1.LoopcodeInjectionOperation.LoopbackActive = true;
                    InstrumentFrameworkTests.WaitFor(() => statistic().LoopbackActiveStatus.Value);
                    ds1.LoopcodeInjectionOperation.LoopbackActive = false;
                    InstrumentFrameworkTests.WaitFor(() => !statistic().LoopbackActiveStatus.Value);
                }
                finally
                {
                    setup.SetCurrentTestTemplate("TTSonetSdhBert");
                }
            });
        }

        [Fact]
        public void TheNiCsuManualLoopbackHoldsALineOrPayloadType()
        {
            // 052's DbNICSUDs1LoopbackCtrl shows the manual Type as Line or Payload, the injection's loopback types; the
            // injection held None (its enumeration's first name) and the Type list showed nothing chosen.
            OnTheInstrument((portal, template) =>
            {
                var setup = (ICtrlTestPortalSetup)portal;
                setup.SetCurrentTestTemplate("TTNiCsuEmulation");
                try
                {
                    var ds1 = setup.GetCurrentTestTemplateTyped<ITTNiCsuEmulationSetupCtrl>().Rx.DsnPdh.Ds1;
                    var injection = Receive<Ralsanex.Protocol.Instrument.TFDsnTypes.IDbDs1LoopcodeInjectionRx>(portal, ds1.LoopcodeInjectionID);
                    Assert.Equal(Ralsanex.Protocol.Instrument.TFDsnTypes.LoopbackType.Line, injection().LoopbackType.Value);
                    Assert.DoesNotContain(Ralsanex.Protocol.Instrument.TFDsnTypes.LoopbackType.None, injection().LoopbackType.AvailableList);

                    ds1.LoopcodeInjectionOperation.LoopbackType = Ralsanex.Protocol.Instrument.TFDsnTypes.LoopbackType.Payload;
                    InstrumentFrameworkTests.WaitFor(() => injection().LoopbackType.Value == Ralsanex.Protocol.Instrument.TFDsnTypes.LoopbackType.Payload);
                }
                finally
                {
                    setup.SetCurrentTestTemplate("TTSonetSdhBert");
                }
            });
        }

        [Fact]
        public void TheNiCsuDs1LoopbackInAutoResponseHoldsALoopCodeOfItsTable()
        {
            // As NI/CSU emulation's Mode (052's DbNICSUDs1LoopbackCtrl) sets auto response, then shows the up and down
            // codes of the loop code chosen, from the injection's table.
            OnTheInstrument((portal, template) =>
            {
                var setup = (ICtrlTestPortalSetup)portal;
                setup.SetCurrentTestTemplate("TTNiCsuEmulation");
                try
                {
                    var ds1 = setup.GetCurrentTestTemplateTyped<ITTNiCsuEmulationSetupCtrl>().Rx.DsnPdh.Ds1;
                    var injection = Receive<Ralsanex.Protocol.Instrument.TFDsnTypes.IDbDs1LoopcodeInjectionRx>(portal, ds1.LoopcodeInjectionID);

                    ds1.LoopcodeInjectionOperation.LoopbackAutoConfigurationEnable = true;
                    InstrumentFrameworkTests.WaitFor(() => injection().LoopbackAutoConfigurationEnable.Value);
                    Assert.Contains(injection().LoopcodeId.Value, injection().Loopcodes.Value.Keys);
                }
                finally
                {
                    setup.SetCurrentTestTemplate("TTSonetSdhBert");
                }
            });
        }

        [Fact]
        public void TheNiCsuAutoResponseLoopCodeHoldsItsLoopUpAndDownCodes()
        {
            // NI/CSU emulation's Loop Up and Loop Down boxes (052's DbNICSUDs1LoopbackCtrl) show the codes of the loop
            // code chosen, from the injection's table.
            OnTheInstrument((portal, template) =>
            {
                var setup = (ICtrlTestPortalSetup)portal;
                setup.SetCurrentTestTemplate("TTNiCsuEmulation");
                try
                {
                    var ds1 = setup.GetCurrentTestTemplateTyped<ITTNiCsuEmulationSetupCtrl>().Rx.DsnPdh.Ds1;
                    var injection = Receive<Ralsanex.Protocol.Instrument.TFDsnTypes.IDbDs1LoopcodeInjectionRx>(portal, ds1.LoopcodeInjectionID);
                    var code = injection().Loopcodes.Value[injection().LoopcodeId.Value];
                    Assert.NotEmpty(code.LoopUpCodeValue.BinaryString);
                    Assert.NotEmpty(code.LoopDownCodeValue.BinaryString);
                }
                finally
                {
                    setup.SetCurrentTestTemplate("TTSonetSdhBert");
                }
            });
        }

        [Fact]
        public void TheDsnPdhBertAppliedAtE1OffersTheE1LineCodingsAndHoldsHdb3()
        {
            // As Modify structure's OK applies the DSn/PDH BERT's candidate at the rate chosen (052's ModifyStructurePresenter).
            OnTheInstrument((portal, template) =>
            {
                var setup = (ICtrlTestPortalSetup)portal;
                setup.SetCurrentTestTemplate("TTDsnPdhBert");
                try
                {
                    var dsnPdh = setup.GetCurrentTestTemplateTyped<ITTDsnPdhBertSetupCtrl>();
                    var candidate = dsnPdh.GetCandidateTestTyped<ITTDsnPdhBertSetupCtrl>();
                    candidate.Main.Tx.Interface.Setup.InterfaceSelection = InterfaceType.E1;
                    dsnPdh.ApplyCandidateTest(candidate);
                    var configuration = Receive<IDbElecConnConfigurationTx>(portal, setup.GetCurrentTestTemplateTyped<ITTDsnPdhBertSetupCtrl>().Main.Tx.Connector.Electrical.ConfigurationID);
                    InstrumentFrameworkTests.WaitFor(() => configuration().LineCoding.Value == ElectricalLineCoding.Hdb3);
                    Assert.Equal(new[] { ElectricalLineCoding.Hdb3, ElectricalLineCoding.Ami }, configuration().LineCoding.AvailableList);
                }
                finally
                {
                    setup.SetCurrentTestTemplate("TTSonetSdhBert");
                }
            });
        }

        [Fact]
        public void TheSonetSdhBertAppliedAtSts1eOffersAndHoldsB3zs()
        {
            // As Modify structure's OK applies the SONET/SDH BERT's candidate at the electrical rate chosen (with its BNC
            // connector); the Interface page's and the report's Line Coding read what the port holds.
            OnTheInstrument((portal, template) =>
            {
                var candidate = template.GetCandidateTestTyped<ITTSonetSdhBertSetupCtrl>();
                candidate.Tx.Connector.Setup.ConnectorSelection = ConnectorType.Bnc;
                candidate.Tx.Interface.Setup.InterfaceSelection = InterfaceType.Sts1e;
                template.ApplyCandidateTest(candidate);
                var configuration = Receive<IDbElecConnConfigurationTx>(portal, template.Tx.Connector.Electrical.ConfigurationID);
                InstrumentFrameworkTests.WaitFor(() => configuration().LineCoding.Value == ElectricalLineCoding.B3zs);
                Assert.Equal(new[] { ElectricalLineCoding.B3zs }, configuration().LineCoding.AvailableList);
            });
        }

        [Fact]
        public void TheNiCsuElectricalPortReportsItsAlarmsClearAndCountsTheCodeViolationsSent()
        {
            // As Results' Interface box (123) shows the electrical connector's receive alarms and errors, and its
            // injection layer sends code violations by hand.
            OnTheInstrument((portal, template) =>
            {
                var setup = (ICtrlTestPortalSetup)portal;
                setup.SetCurrentTestTemplate("TTNiCsuEmulation");
                try
                {
                    var niCsu = setup.GetCurrentTestTemplateTyped<ITTNiCsuEmulationSetupCtrl>();
                    var received = Receive<IDbElecConnStatisticRx>(portal, niCsu.Rx.Connector.Electrical.StatisticID);
                    IDbElecConnInjectionCtrl sent = niCsu.Tx.Connector.Electrical.InjectionOperation;
                    portal.TestCaseHandler.TestActivationCtrl.StartTest();
                    try
                    {
                        sent.ManualErrorType = ElectricalErrorTypeTx.Cv;
                        sent.AmountOfManualErrors = 3;
                        sent.SendManualError();
                        InstrumentFrameworkTests.WaitFor(() => received().Errors[ElectricalErrorTypeRx.Cv].Value.Count == 3);
                    }
                    finally
                    {
                        portal.TestCaseHandler.TestActivationCtrl.StopTest();
                    }
                    Assert.Equal(DataState.Readonly, received().Alarms[ElectricalAlarmTypeRx.Frequency].State);
                    Assert.Equal(Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmState.Absent, received().Alarms[ElectricalAlarmTypeRx.Los].Value.Current);
                }
                finally
                {
                    setup.SetCurrentTestTemplate("TTSonetSdhBert");
                }
            });
        }
    }
}
