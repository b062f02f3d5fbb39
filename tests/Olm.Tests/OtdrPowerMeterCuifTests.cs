using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Otdr.PowerMeter.Cuif;
using Ralsanex.Otdr.PowerMeter.Cuif.Model;
using Ralsanex.Otdr.PowerMeter.Cuif.Presenter.Classes;
using Xunit;

namespace Olm.Tests
{
    // The power meter plug-in (051) as the OLM application's PluginManager sets it up, on the power meter simulator (131).
    public class OtdrPowerMeterCuifTests
    {
        private static readonly IWorkContext PlugContext = new WorkContext<ServicesFactory>();

        // The plug-in is set up once a process, as the application's PluginManager does (its services register once).
        private static readonly Lazy<PlugServices> Plug = new Lazy<PlugServices>(() =>
        {
            PlugServices plug = new PlugServices();
            PlugContext.Services.RegisterService(plug, typeof(IPluginManagerService), "PowerMeterPlugInService");
            plug.SupportedPlugService = plug;
            plug.InitPlug(PlugContext, "simulator:FTB-700", SupportedUIPlatform.WindowsForms);
            return plug;
        });

        [Fact]
        public void AQuickSaveReadingPassesTheDefaultThresholdsAndFailsAMinimumAboveIt()
        {
            PlugServices plug = Plug.Value;
            // No saved thresholds: every wavelength gets the defaults, -45 to +15 dBm.
            plug.SetPowerMeterThresholdGroup(new BasicPMThresholdGroup { Elements = new BasicPMThresholdCollection() });

            // The simulator reads -(second * 1.1 + a fraction) dBm; seconds 10 to 35 give -11 to -40 dBm.
            while (DateTime.Now.Second < 10 || DateTime.Now.Second > 33)
            {
                Thread.Sleep(200);
            }
            List<IMeasurement> measurements = plug.GetPowerMeterQuickSaveMeasurements();
            Assert.Single(measurements);
            Assert.Equal(MeasureState.Success, measurements[0].Status);

            // A saved minimum of 0 dBm (1 mW) is kept for its wavelength and fails the same reading.
            BasicPMThresholdGroup saved = new BasicPMThresholdGroup();
            BasicPMThresholdCollection elements = new BasicPMThresholdCollection();
            foreach (BasicPMThreshold threshold in ((PMMeasure)measurements[0].MeasurementReaderObject).Thresholds.Elements)
            {
                BasicPMThreshold raised = (BasicPMThreshold)threshold.Clone();
                raised.MinimumPower.Fail = 1e-3;
                elements.Add(raised);
            }
            saved.Elements = elements;
            plug.SetPowerMeterThresholdGroup(saved);
            measurements = plug.GetPowerMeterQuickSaveMeasurements();
            Assert.Equal(MeasureState.Fail, measurements[0].Status);
        }

        // Test configuration > Modify > Power Meter, OK with a wavelength's minimum (-10 dBm) above its maximum (-20 dBm),
        // as 064 hands the thresholds in watts: the threshold page's check refuses it with a warning naming the wavelength.
        [Fact]
        public void AMinimumAboveTheMaximumIsRefusedNamingItsWavelength()
        {
            PlugServices plug = Plug.Value;
            plug.PowerMeterThresholds = new List<MeasureThresholdObject>
            {
                new MeasureThresholdObject(1310e-9, new List<ThresholdItem>
                {
                    new ThresholdItem("Minimum Power", new DataEntity(1e-4, "dBm"), true),
                    new ThresholdItem("Maximum Power", new DataEntity(1e-5, "dBm"), true),
                }, null),
            };
            PowerMeterThresholdMvpPresenter presenter = new PowerMeterThresholdMvpPresenter();
            presenter.SetWorkContext(PlugContext);
            string wavelength, message;

            Assert.False(presenter.ValidatePowerMeterRange(out wavelength, out message));
            Assert.Equal("1310", wavelength.Trim());
            Assert.EndsWith(": " + wavelength, message);
        }

        // The power meter tab as the plug-in shows it (its view's resources place the captions, readings, thresholds and
        // verdict panels that its code does not): each control stands inside the view, which the OLM window gives
        // 232 pixels of height, and apart from the others.
        [Fact]
        public void ThePowerMeterViewShowsItsControlsInsideItAndApart()
        {
            Assert.NotNull(Plug.Value);
            using (Form form = new Form())
            {
                Control view = new Ralsanex.Otdr.PowerMeter.Cuif.View.PowerMeterView();
                form.ClientSize = view.Size;
                form.Controls.Add(view);
                form.Show();
                Application.DoEvents();
                Assert.True(view.Height <= 232);
                Control zone = view.Controls[0];
                List<Control> shown = zone.Controls.Cast<Control>().Where(c => c.Visible).ToList();
                foreach (Control control in shown)
                {
                    Assert.True(zone.ClientRectangle.Contains(control.Bounds), control.Name + " " + control.Bounds);
                    Assert.DoesNotContain(shown, other => other != control && other.Bounds.IntersectsWith(control.Bounds));
                }
            }
        }

        // The status bar's verdict shows each state the builder gives a reading (a fail, no verdict) and paints after it.
        [Fact]
        public void ThePassFailStatusPaintsAFailAndANoVerdictReading()
        {
            PassFailStatus status = new PassFailStatus(MeasureState.Success);
            PictureBox image = status.Controls.OfType<PictureBox>().Single();
            foreach (MeasureState state in new[] { MeasureState.Fail, MeasureState.NotTested })
            {
                status.UpdateStatus(state);
                using (Bitmap bitmap = new Bitmap(image.Width, image.Height))
                {
                    image.DrawToBitmap(bitmap, new Rectangle(0, 0, image.Width, image.Height));
                }
            }
        }

        // The power meter tab's live readings: each live acquisition reaches the plug-in's measure model (that
        // raises the update its view's model adds to the readings shown).
        [Fact]
        public void ABestModeReadingReachesTheLivePowerMeterModel()
        {
            PMMeasureModel model = new PMMeasureModel();
            PMMeasure reading = new PMMeasure();
            bool updated = false;
            model.PmMeasureUpdated += (sender, e) => updated = true;

            model.SetPmMeasureDataObject(reading, ETraceMode.EAcquisitionModeTrace);

            Assert.True(updated);
            Assert.Same(reading, model.OriginalPMMeasure);
        }
    }
}
