using System;
using System.IO;
using System.Linq;
using System.Threading;
using Ralsanex.Olm;
using Ralsanex.Olm.Instrument;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Xunit;

namespace Olm.Tests
{
    // The OLM instrument (097) on the OTDR 7000 simulator, created as the OLM application creates it.
    public class OlmInstrumentTests
    {
        [Fact]
        public void TheSimulatedModulesSingleModeLasersAreOfferedOnTheDarkPort()
        {
            using (OlmInstrument instrument = new OlmInstrument("simulator:FTB-730", null, null))
            {
                // The simulated calibration holds unfiltered 1310 and 1550 nm single-mode lasers: both
                // go to the dark port, alone and as a pair; nothing is offered on the live port.
                double[] dark = instrument.DarkPortWavelengths;
                Array.Sort(dark);
                Assert.Equal(2, dark.Length);
                Assert.Equal(1.31e-6, dark[0], 12);
                Assert.Equal(1.55e-6, dark[1], 12);
                Assert.Equal(3, instrument.DarkPortWavelengthsSelections.Count);
                Assert.Empty(instrument.LivePortWavelengths);
            }
        }

        /// <summary>
        /// The sequences ask the module for acquisition settings at fixed pulse widths (the wavelength sort at 1 us, the
        /// connection check at 30 ns): the simulated module's calibration holds them, and its receiver gives each a
        /// usable noise floor.
        /// </summary>
        [Fact]
        public void TheSimulatedModuleGivesSettingsForThePulseWidthsTheSequencesAskFor()
        {
            Instrument7000 otdr = new Instrument7000("simulator:FTB-730", null);
            try
            {
                foreach (double pulse in new[] { 1e-6, 3e-8 })
                {
                    AcquisitionSettingsQuery query = new AcquisitionSettingsQuery
                    {
                        Wavelength = 1.55e-6, AcquisitionTime = TimeSpan.FromSeconds(10), MinSamplesPerPulse = 4, MaxSamplesPerPulse = 8,
                        MinTauPerPulse = 3, MinSamplesPerTau = 1, NumberOfSamplesLimit = 20000, RepetitionPeriod = 3e-3,
                        Mode = AcquisitionSettingsQueryMode.SinglePulse, Pulse = pulse
                    };
                    AcquisitionSpecCollection specs = otdr.GenerateAcquisitionSpecs(query);
                    Assert.NotEmpty(specs);
                    Assert.Equal(pulse, specs[0].PipelineSettings.Pulse, 12);
                    Assert.InRange(specs.MaxRmsNoiseLinkLoss, 10, 80);
                }
            }
            finally
            {
                otdr.Dispose();
            }
        }

        /// <summary>
        /// Start on an opened measurement (Data/simulated-link.iolm: an 800 m link with a splice at 300 m), as the window sends
        /// it, at 1550 nm: the simulated module measures that link and the sequence completes with its elements, the OTDR
        /// connector first and tagged the link start, each on the link, the splice and the end (which the echo finder took for
        /// an echo), and nothing between them (a partial acquisition summed into a longer trace made a step at 534 m); the
        /// connector measured (no loss or gain: the simulator has none there) and the splice where and as the link has it;
        /// the end found as the link end (which the analysis itself tags not on the link), so the link has its length and loss;
        /// the connectors typed as connectors and the splice as a splice, as the element limits and the element table take them.
        /// </summary>
        [Fact]
        public void AMeasurementOfTheSimulatedLinkCompletesWithItsElements()
        {
            OlmMeasurement measurement = OlmStorage.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "simulated-link.iolm")).OlmMeasures[0];
            measurement.WavelengthsUsed = new[] { 1550e-9 };
            using (OlmInstrument instrument = new OlmInstrument("simulator:FTB-730", null, null))
            {
                AcquisitionCompletedEventArgs completed = null;
                Exception error = null;
                ManualResetEvent done = new ManualResetEvent(false);
                instrument.AsyncError += (sender, e) => error = e.Error;
                instrument.AcquisitionCompleted += (sender, e) => { completed = e; done.Set(); };
                instrument.StartAcquisition(measurement);
                Assert.True(done.WaitOne(TimeSpan.FromSeconds(240)));
                Assert.Null(error);
                Assert.False(completed.Aborted);
                LinkElementCollection elements = instrument.Measurement.LinkElements;
                Assert.InRange(elements.Count, 3, 6);
                Assert.InRange(elements[0].Position, -1, 1);
                Assert.Equal(LinkElementStatus.LinkStart, elements[0].Status & LinkElementStatus.LinkStart);
                Assert.Equal(LinkElementStatus.None, elements[0].Status & LinkElementStatus.OtdrConnectorFail);
                Assert.InRange(elements[0].PhysicalEvents[0].PhysicalEvent.Loss, -0.2, 0.2);
                Assert.Equal(LinkElementType.Connector, elements[0].Type);
                bool splice = false, end = false;
                foreach (LinkElement element in elements)
                {
                    if (Math.Abs(element.Position - 300) < 15)
                    {
                        Assert.InRange(element.Position, 297, 303);
                        Assert.InRange(element.PhysicalEvents[0].PhysicalEvent.Loss, 0.4, 0.6);
                        Assert.Equal(LinkElementType.Splice, element.Type);
                    }
                    splice |= Math.Abs(element.Position - 300) < 15;
                    end |= Math.Abs(element.Position - 800) < 15 && (element.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd && element.Type == LinkElementType.Connector;
                    Assert.False(element.Position > 320 && element.Position < 790, "no element at " + element.Position);
                    if ((element.Status & LinkElementStatus.LinkEnd) == 0)
                        Assert.Equal(LinkElementStatus.None, element.Status & LinkElementStatus.NotOnLink);
                }
                Assert.True(splice && end);
                Assert.InRange(instrument.Measurement.LinkLength, 790, 810);
                Assert.InRange(instrument.Measurement.LinkResults.FindByWavelength(1550e-9).Loss, 0.5, 0.9);
                // Each reflection is detected once, though the wider second reflectance pass finds it again.
                foreach (SinglePulseTrace trace in instrument.Measurement.SinglePulseTraces)
                    foreach (PhysicalEvent physicalEvent in trace.PhysicalEvents)
                        Assert.Equal(physicalEvent.SubEvents.Count, physicalEvent.SubEvents.Select(subEvent => subEvent.PositionIndex).Distinct().Count());
            }
        }

        /// <summary>
        /// Start on a link whose splice at 350 m loses 0.20 dB at 1310 nm and 1.30 dB at 1550 nm, measured at both with
        /// macrobend testing on (the setup's default): the element loses far more at the longer wavelength, so it is typed a
        /// macrobend (208 skipped every element while a flag nothing sets, its macrobend test disabled, read as set).
        /// </summary>
        [Fact]
        public void AnElementLosingFarMoreAtTheLongerWavelengthIsTypedAMacrobend()
        {
            OlmMeasurement measurement = OlmStorage.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "simulated-link.iolm")).OlmMeasures[0];
            LinkElement splice = measurement.LinkElements[0];
            splice.Position = 350;
            foreach (OlmPhysicalEvent physicalEvent in splice.PhysicalEvents)
            {
                physicalEvent.PhysicalEvent.Position = 350;
                physicalEvent.PhysicalEvent.Loss = physicalEvent.Wavelength > 1.4e-6 ? 1.30 : 0.20;
            }
            using (OlmInstrument instrument = new OlmInstrument("simulator:FTB-730", null, null))
            {
                AcquisitionCompletedEventArgs completed = null;
                ManualResetEvent done = new ManualResetEvent(false);
                instrument.AcquisitionCompleted += (sender, e) => { completed = e; done.Set(); };
                instrument.StartAcquisition(measurement);
                Assert.True(done.WaitOne(TimeSpan.FromSeconds(300)));
                Assert.False(completed.Aborted);
                LinkElement element = instrument.Measurement.LinkElements.Cast<LinkElement>().Single(e => Math.Abs(e.Position - 350) < 15);
                Assert.Equal(LinkElementType.Macrobend, element.Type);
            }
        }

        /// <summary>
        /// Tc measure... on a test configuration holding a 1000 m cord with a reflective end, as the fiber calibration dialog
        /// starts it: the simulated module measures the cord and the calibration gives its length with no report (the Fresnel
        /// stage measured at 20 us saw no end within its range, so the cord's end was out of range; the launch calibration kept
        /// the link start on the OTDR connector, so the cord had no free length; the receive calibration found no fiber end).
        /// </summary>
        [Theory]
        [InlineData(CalibrationType.LaunchFiber)]
        [InlineData(CalibrationType.ReceiveFiber)]
        public void ACalibrationOfA1000MetreCordGivesItsLength(CalibrationType calibration)
        {
            OlmMeasurement measurement = OlmStorage.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "simulated-link.iolm")).OlmMeasures[0];
            LinkElement end = new LinkElement { Position = 1000 };
            foreach (double wavelength in measurement.WavelengthsUsed)
                end.PhysicalEvents.Add(new OlmPhysicalEvent { Wavelength = wavelength, PhysicalEvent = new PhysicalEvent { Position = 1000, Loss = 60, Reflectance = -40 } });
            measurement.LinkElements.Clear();
            measurement.LinkElements.Add(end);
            using (OlmInstrument instrument = new OlmInstrument("simulator:FTB-730", null, null))
            {
                Exception error = null;
                ManualResetEvent done = new ManualResetEvent(false);
                instrument.AsyncError += (sender, e) => error = e.Error;
                instrument.CalibrationCompleted += (sender, e) => done.Set();
                instrument.StartCalibration(measurement, calibration);
                Assert.True(done.WaitOne(TimeSpan.FromSeconds(240)));
                Assert.Null(error);
                OlmMeasurement result = instrument.CalibrationMeasurement;
                Assert.Empty(result.LinkReports);
                Assert.InRange(calibration == CalibrationType.LaunchFiber ? result.LaunchFiberLength : result.ReceiveFiberLength, 995, 1005);
            }
        }

        /// <summary>
        /// Start with the window's default setup (no link defined): the simulated module measures its open port, the overview
        /// finds no end of link (OverviewLength NaN) and the sequence still completes with the program's own result.
        /// </summary>
        [Fact]
        public void AMeasurementWithTheDefaultSetupOnTheOpenPortCompletes()
        {
            OlmMeasurement measurement = OlmStorage.Load(Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.DefaultSetup).OlmMeasures[0];
            measurement.WavelengthsUsed = new[] { 1550e-9 };
            using (OlmInstrument instrument = new OlmInstrument("simulator:FTB-730", null, null))
            {
                AcquisitionCompletedEventArgs completed = null;
                Exception error = null;
                ManualResetEvent done = new ManualResetEvent(false);
                instrument.AsyncError += (sender, e) => error = e.Error;
                instrument.AcquisitionCompleted += (sender, e) => { completed = e; done.Set(); };
                instrument.StartAcquisition(measurement);
                Assert.True(done.WaitOne(TimeSpan.FromSeconds(240)));
                Assert.Null(error);
                Assert.False(completed.Aborted);
                Assert.NotNull(instrument.Measurement);
            }
        }

        /// <summary>
        /// Replay of a stored measurement on the simulator (OperatorB "AcquisitionSimulatorStep") at 1310 and 1550 nm whose
        /// only stored result is at 1625 nm: each wavelength gets a result of its own with the stored loss, and the stored
        /// result keeps its wavelength (the stored object was relabelled and added once a wavelength).
        /// </summary>
        [Fact]
        public void AReplayWithoutStoredResultsAtItsWavelengthsGivesEachItsOwnResult()
        {
            OlmMeasurement measurement = OlmStorage.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "simulated-link.iolm")).OlmMeasures[0];
            measurement.WavelengthsUsed = new[] { 1310e-9, 1550e-9 };
            measurement.OperatorB = "AcquisitionSimulatorStep";
            measurement.LinkResults.Clear();
            measurement.LinkResults.Add(new LinkResult { Wavelength = 1625e-9, Loss = 2.5, Orl = 40 });
            using (OlmInstrument instrument = new OlmInstrument("simulator:FTB-730", null, null))
            {
                ManualResetEvent done = new ManualResetEvent(false);
                instrument.AcquisitionCompleted += (sender, e) => done.Set();
                instrument.StartAcquisition(measurement);
                Assert.True(done.WaitOne(TimeSpan.FromSeconds(120)));
                Assert.Equal(2.5, instrument.Measurement.LinkResults.FindByWavelength(1310e-9).Loss);
                Assert.Equal(2.5, instrument.Measurement.LinkResults.FindByWavelength(1550e-9).Loss);
                Assert.Equal(1625e-9, measurement.LinkResults[0].Wavelength);
            }
        }

        /// <summary>
        /// Stop during a measurement (the window's Stop button): the sequence ends at its next step and reports the
        /// measurement as aborted.
        /// </summary>
        [Fact]
        public void StopEndsARunningMeasurementAsAborted()
        {
            using (OlmInstrument instrument = new OlmInstrument("simulator:FTB-730", null, null))
            {
                AcquisitionCompletedEventArgs completed = null;
                ManualResetEvent done = new ManualResetEvent(false);
                instrument.AcquisitionCompleted += (sender, e) => { completed = e; done.Set(); };
                instrument.StartAcquisition(new OlmMeasurement());
                Thread.Sleep(500);
                instrument.Stop();
                Assert.True(done.WaitOne(TimeSpan.FromSeconds(120)));
                Assert.True(completed.Aborted);
            }
        }

        /// <summary>
        /// A configuration whose fault location on a failed HRD measurement is turned off keeps it off through
        /// serialization.
        /// </summary>
        [Fact]
        public void AConfigurationKeepsFaultLocationOffThroughSerialization()
        {
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            var stream = new MemoryStream();
            formatter.Serialize(stream, new Ralsanex.Olm.Instrument.Configuration { LocateFaultIfHrdFail = false });
            stream.Position = 0;
            Assert.False(((Ralsanex.Olm.Instrument.Configuration)formatter.Deserialize(stream)).LocateFaultIfHrdFail);
        }
    }
}
