using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr.Threshold;
using Xunit;
using Status = Ralsanex.FastReporter.LinkViewData.LinkViewData.Status;

namespace Olm.Tests
{
    /// <summary>
    /// The OLM link view (209) as 064's link view model takes it: the builder of one OLM measurement.
    /// </summary>
    public class OlmUILinkViewTests
    {
        /// <summary>
        /// The link view's builder of an OLM measurement lists its link elements in link order.
        /// </summary>
        [Fact]
        public void OlmMeasurementDataBuilderListsElementsInLinkOrder()
        {
            var measurement = new OlmMeasurement { LaunchFiberLength = 100, ReceiveFiberLength = 100, LinkLength = 5000, WavelengthsUsed = new[] { 1310.0 } };
            double[] positions = { 0, 1500, 3200, 5000 };
            for (int i = 0; i < positions.Length; i++)
            {
                var element = new LinkElement { Position = positions[i], Type = LinkElementType.Connector };
                element.Status = i == 0 ? LinkElementStatus.LinkStart : i == positions.Length - 1 ? LinkElementStatus.LinkEnd : LinkElementStatus.None;
                if (i > 0)
                {
                    element.PreviousFiberSection = new OlmFiberSection { Length = positions[i] - positions[i - 1] };
                }

                measurement.LinkElements.Add(element);
            }

            var builder = new OlmMeasurementDataBuilder(new MeasurementPair(measurement));
            builder.SetElements();

            List<double> listed = builder.LinkViewSpecific.ElementsLinkedList.Select(group => group[0].Position.Value).ToList();
            Assert.Equal(positions, listed);
        }

        /// <summary>
        /// A test configuration whose maximum link loss at 1310 nm is 0.6 dB, saved and read back as Tc modify and Tc
        /// select do, judges a 0.780 dB link loss a fail (and the link with it) and a 0.500 dB one a pass; the ORL, with no
        /// value to judge, is no fail, and the link length, within its limits, passes.
        /// </summary>
        [Fact]
        public void LinkLossPastTheMaximumOfASavedTestConfigurationFailsTheLink()
        {
            OlmData setup = OlmStorage.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "simulated-link.iolm"));
            var threshold = (BasicThreshold)setup.OlmMeasures[0].Thresholds.Otdr[0].Clone();
            threshold.Wavelength = 1310e-9;
            threshold.MaximumSpanLoss = new ThresholdValue { Fail = 0.6, Applicable = true };
            setup.OlmMeasures[0].Thresholds.Otdr.Add(threshold);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".iolmcfg");
            OlmStorage.Save(setup, file);
            OlmMeasurement measurement = OlmStorage.Load(file).OlmMeasures[0];
            File.Delete(file);
            measurement.CompletionStatus = CompletionStatus.Completed;
            measurement.LinkLength = 800;
            var result = new Ralsanex.Olm.LinkResult { Wavelength = 1310e-9, Loss = 0.78, Orl = double.NaN };
            measurement.LinkResults.Add(result);

            foreach (var expected in new[] { Tuple.Create(0.78, Status.Fail), Tuple.Create(0.5, Status.Pass) })
            {
                result.Loss = expected.Item1;
                var builder = new OlmMeasurementDataBuilder(new MeasurementPair(measurement));
                builder.SetElements();
                var information = builder.LinkViewSpecific.LinkInformation;
                Assert.Equal(expected.Item2, information.TotalOlm[0].Loss.Status);
                Assert.Equal(expected.Item2, information.GlobalStatusFromMeasurement);
                Assert.NotEqual(Status.Fail, information.TotalOlm[0].Orl.Status);
                Assert.Equal(Status.Pass, information.Length.Status);
            }
        }

        /// <summary>
        /// link.iolm (a 1.182 dB splice at 1550 nm) with its thresholds enabled: a splice limit of 0.300 dB fails the
        /// splice's loss (the element table's cell), the splice in the link view and the verdict; one of 1.500 dB passes them.
        /// </summary>
        [Fact]
        public void ASpliceLossPastItsLimitFailsTheElementAndTheLinkAndOneWithinPasses()
        {
            foreach (var expected in new[] { Tuple.Create(0.3, MeasureState.Fail, Status.Fail), Tuple.Create(1.5, MeasureState.Pass, Status.Pass) })
            {
                OlmMeasurement measurement = OlmStorage.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm")).OlmMeasures[0];
                measurement.Thresholds.Enabled = true;
                ((BasicThreshold)measurement.Thresholds.Otdr[0]).SpliceLoss = new ThresholdValue { Fail = expected.Item1, Applicable = true };
                LinkElement splice = measurement.LinkElements[1];

                var validator = new Ralsanex.Olm.ThresholdsValidator(measurement.Thresholds, 1550e-9, measurement);
                Assert.Equal(expected.Item2, validator.ValidateLoss(splice, splice.PhysicalEvents.FindByWavelength(1550e-9).PhysicalEvent.Loss));
                var builder = new OlmMeasurementDataBuilder(new MeasurementPair(measurement));
                builder.SetElements();
                Assert.Equal(expected.Item3, builder.LinkViewSpecific.ElementsLinkedList.ElementAt(1)[0].Status);
                Assert.Equal(expected.Item3, builder.LinkViewSpecific.LinkInformation.GlobalStatusFromMeasurement);
            }
        }

        /// <summary>
        /// The OLM application's power meter quick save (an OLM measurement without results and a 1270 nm reading in the
        /// power meter's own unit, dB, under its default limits, -45 and 15 dBm), saved and opened through 207's OlmStorage
        /// and shown as 064's link view model builds it: a reading past either limit fails its value and the verdict, one
        /// within them passes.
        /// </summary>
        [Fact]
        public void APowerMeterReadingPastALimitFailsItsValueAndTheLinkAndOneWithinPasses()
        {
            foreach (var expected in new[] { Tuple.Create(-50.0, Status.Fail), Tuple.Create(20.0, Status.Fail), Tuple.Create(-20.0, Status.Pass) })
            {
                double watts = Math.Pow(10, expected.Item1 / 10) / 1000;
                var pm = new Ralsanex.Kernos.Optical.PMMeasure { DetectorType = Ralsanex.Kernos.Optical.DetectorType.InGaAs };
                pm.Measures.Add(new Ralsanex.Kernos.Optical.PMMeasureData
                {
                    Wavelength = 1270e-9,
                    MeasurementUnit = Unit.dB,
                    Power = new Ralsanex.Kernos.Optical.PMMeasureValue { Value = watts, CorrectedValue = watts },
                });
                var limits = new BasicPMThreshold
                {
                    Wavelength = 1270e-9,
                    MinimumPower = new ThresholdValue { Fail = 3.16227766016838e-08, Applicable = true },
                    MaximumPower = new ThresholdValue { Fail = 0.0316227766016838, Applicable = true },
                };
                pm.Thresholds = new BasicPMThresholdGroup { Elements = new BasicPMThresholdCollection { limits } };
                var data = new OlmData();
                data.Measures.Add(new OlmMeasurement { CompletionStatus = CompletionStatus.Completed });
                data.Measures.Add(pm);
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".iolm");
                OlmStorage.Save(data, file);
                data = OlmStorage.Load(file);
                File.Delete(file);

                var builder = new OlmMeasurementDataBuilder(new MeasurementPair(data.OlmMeasures[0], data.PMMeasures.Cast<Ralsanex.Umm.IMeasure>().ToList()));
                builder.SetElements();
                Assert.Equal(expected.Item2, builder.LinkViewSpecific.LinkInformation.TotalPm[0].Loss.Status);
                Assert.Equal(expected.Item2, builder.LinkViewSpecific.LinkInformation.GlobalStatusFromMeasurement);
            }
        }

        /// <summary>
        /// link.iolm with its thresholds enabled (its splice within a 1.500 dB limit) and the 300 m section before its splice
        /// at 1550 nm attenuating 0.200 dB/km: a fiber attenuation limit of 0.100 dB/km fails the section, the splice and the
        /// verdict; one of 1.000 dB/km passes them.
        /// </summary>
        [Fact]
        public void AFiberSectionPastItsAttenuationLimitFailsItsElementAndTheLinkAndOneWithinPasses()
        {
            foreach (var expected in new[] { Tuple.Create(0.0001, MeasureState.Fail, Status.Fail), Tuple.Create(0.001, MeasureState.Pass, Status.Pass) })
            {
                OlmMeasurement measurement = OlmStorage.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm")).OlmMeasures[0];
                measurement.Thresholds.Enabled = true;
                var threshold = (BasicThreshold)measurement.Thresholds.Otdr[0];
                threshold.SpliceLoss = new ThresholdValue { Fail = 1.5, Applicable = true };
                threshold.FiberSectionAttenuation = new ThresholdValue { Fail = expected.Item1, Applicable = true };
                LinkElement splice = measurement.LinkElements[1];
                OlmPhysicalEvent physicalEvent = splice.PhysicalEvents.FindByWavelength(1550e-9);
                physicalEvent.PreviousFiberSection = new Ralsanex.Otdr.FiberSection { Length = 300, Loss = 0.06 };

                var validator = new Ralsanex.Olm.ThresholdsValidator(measurement.Thresholds, 1550e-9, measurement);
                Assert.Equal(expected.Item2, validator.ValidateAttenuation(splice, physicalEvent.PreviousFiberSection.Attenuation));
                var builder = new OlmMeasurementDataBuilder(new MeasurementPair(measurement));
                builder.SetElements();
                Assert.Equal(expected.Item3, builder.LinkViewSpecific.ElementsLinkedList.ElementAt(1)[0].Status);
                Assert.Equal(expected.Item3, builder.LinkViewSpecific.LinkInformation.GlobalStatusFromMeasurement);
            }
        }

        /// <summary>
        /// link.iolm shown in the link view and shown again (as each refresh of 064's link view page does): every element and
        /// section control of the first drawing is disposed, not every other one.
        /// </summary>
        [Fact]
        public void ALinkViewDrawnAgainDisposesEveryElementControlOfTheFirstDrawing()
        {
            OlmMeasurement measurement = OlmStorage.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm")).OlmMeasures[0];
            var builder = new OlmMeasurementDataBuilder(new MeasurementPair(measurement));
            builder.SetElements();
            using (var view = new Ralsanex.Olm.UI.LinkView.LinkView { Size = new System.Drawing.Size(800, 200) })
            {
                view.SetElements(builder);
                IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control c) => c.Controls.Cast<System.Windows.Forms.Control>().SelectMany(x => All(x).Prepend(x));
                var first = All(view).Where(c => c.GetType().Name.StartsWith("LinkElement")).ToList();
                view.SetElements(builder);
                Assert.True(first.Count > 1);
                Assert.All(first, c => Assert.True(c.IsDisposed));
            }
        }

        /// <summary>
        /// A bidirectional OLM result whose link elements are all hidden is refreshed, as after a threshold change, to an
        /// empty link view instead of ending with an exception.
        /// </summary>
        [Fact]
        public void ABidirectionalResultWithOnlyHiddenElementsIsRefreshed()
        {
            var measurement = new OlmMeasurement { LinkLength = 5000, WavelengthsUsed = new[] { 1310.0 } };
            var bidirectional = new OlmBidirectionalMeasurement(measurement, measurement) { LinkLength = 5000 };
            bidirectional.LinkElements.Add(new LinkElement { Type = LinkElementType.Connector, Hidden = true });

            var builder = new OlmBiDirectionalMeasurementDataBuilder(new MeasurementPair(bidirectional));
            builder.SetElements();
            builder.RefreshMeasurements();
            Assert.True(builder.LinkViewSpecific.ElementsLinkedList.IsEmpty);
        }
    }
}
