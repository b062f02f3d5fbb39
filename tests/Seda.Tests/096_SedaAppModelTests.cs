using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Seda.AppModel;
using Xunit;
using SingleEndedCD = Ralsanex.Otdr.CD.SingleEndedCD;

namespace Seda.Tests
{
    /// <summary>
    /// 096, the CD/PMD application model of the SEDA program (089): acquisition on the simulator, cable files and
    /// the HTML report.
    /// </summary>
    public class SedaAppModelTests
    {
        private static SingleEndedCD Measure(double dispersion)
        {
            var cd = new SingleEndedCD { FiberLength = new MeasureValue(25000), Dispersion = new MeasureValue(dispersion), Coefficient = new MeasureValue(dispersion / 25000) };
            cd.Thresholds = new CDThresholds { Name = "Custom", Dispersion = 4e-10, DispersionEnabled = true };
            return cd;
        }

        /// <summary>
        /// The simulator's CD run also builds the PMD result (PMD enabled): its range is the setup's wavelengths as
        /// frequencies in Hz, as the module gives them, and a polarization-maintaining fiber's coefficient is its PMD
        /// over its length.
        /// </summary>
        [Fact]
        public void EmptyAddressAcquiresOnTheSimulator()
        {
            var ready = new ManualResetEvent(false);
            var done = new ManualResetEvent(false);
            FiberCouplingType usage = AppModel.Setup.SetupAcquisition.FiberUsage;
            bool pmdEnabled = AppModel.ApplicationState.Pmd;
            AppModel.StartInstrument(string.Empty);
            try
            {
                Assert.Equal("InstrumentSimulator", AppModel.Instrument.GetType().Name);
                AppModel.Instrument.InitializationCompleted += (s, e) => ready.Set();
                AppModel.Instrument.CDMeasureCompleted += (s, e) => done.Set();
                Assert.True(ready.WaitOne(10000));
                AppModel.ApplicationState.Cd = true;
                AppModel.ApplicationState.Pmd = true;
                AppModel.Setup.SetupAcquisition.FiberUsage = FiberCouplingType.PolarizationMaintaining;
                AppModel.Instrument.StartMeasureCd();
                Assert.True(done.WaitOne(30000));

                SingleEndedCD cd = AppModel.Instrument.CDMeasureResults;
                Assert.InRange(cd.FiberLength.Value, 27540, 27550);
                Assert.Equal(8, cd.RgdDatas.Count);
                Assert.Equal(cd.Dispersion.Value, cd.RgdDatas[3].Dispersion.Value);
                Assert.True(cd.Dispersion.Value > 0);

                var pmd = AppModel.Instrument.PmdMeasureResults;
                Assert.Equal(pmd.Pmd.Value * 1e12, pmd.Coefficient.Value * pmd.FiberLength.Value * 1e12, 9);
                Assert.Equal(AppModel.Setup.SetupAcquisition.MinimumMeasurementRange * 1e9, Ralsanex.Kernos.Convert.ToUnit(pmd.FrequencyStop, Unit.Hz, Unit.m) * 1e9, 6);
                Assert.Equal(AppModel.Setup.SetupAcquisition.MaximumMeasurementRange * 1e9, Ralsanex.Kernos.Convert.ToUnit(pmd.FrequencyStart, Unit.Hz, Unit.m) * 1e9, 6);
            }
            finally
            {
                AppModel.Setup.SetupAcquisition.FiberUsage = usage;
                AppModel.ApplicationState.Pmd = pmdEnabled;
                AppModel.DisposeInstrument();
            }
        }

        [Fact]
        public void CableFiberSavedReopensWithItsState()
        {
            string path = Path.Combine(Path.GetTempPath(), "seda-" + Guid.NewGuid().ToString("N"));
            var fiber = new Fiber { AcquisitionCd = Measure(5e-10) };
            Assert.DoesNotContain(fiber, AppModel.FileManager.Fibers);
            AppModel.SaveAs(fiber, path);
            path += AppModel.GetFileAppExtension();
            try
            {
                Assert.Contains(fiber, AppModel.FileManager.Fibers);
                var fibers = new Fibers();
                AppModel.FileManager.OpenFile(path, fibers);
                Assert.Single(fibers);
                Assert.Equal(5e-10, fibers[0].AcquisitionCd.Dispersion.Value);
                Assert.Equal(MeasureState.Fail, fibers[0].AcquisitionCd.State);
                Assert.Null(fibers[0].AcquisitionPmd);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void OpenedFibersMakeAnHtmlReport()
        {
            var data = new OpticalData();
            data.Measures.Add(Measure(3e-10));
            string xml = Path.GetTempFileName();
            string html = Path.GetTempFileName();
            try
            {
                new ConverterToHtml().ConvertToHTML(new List<ConverterToHtml.OpticalDataWithFile> { new ConverterToHtml.OpticalDataWithFile(data, "C:\\data\\span7.cdpmd") },
                    Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CDPMD report.xsl"), xml, html);
                string report = File.ReadAllText(html);
                Assert.Contains("<html>", report);
                Assert.Contains("span7.cdpmd", report);
                Assert.Contains("CD Result", report);
                Assert.False(File.Exists(xml));
            }
            finally
            {
                File.Delete(html);
            }
        }

        /// <summary>
        /// A polarization-maintaining fiber's PMD coefficient is its PMD over its length (0.3835 ps over 24.602 km),
        /// which the report prints in ps/km.
        /// </summary>
        [Fact]
        public void PmFibersReportReadsItsPmdOverItsLengthInPsByKm()
        {
            var pmd = new Ralsanex.Otdr.Pmd.SingleEndedPmd { FiberCouplingType = FiberCouplingType.PolarizationMaintaining };
            pmd.Pmd.Value = 0.3835e-12;
            pmd.PmdSecondOrder.Value = 0;
            pmd.FiberLength.Value = 24602;
            pmd.Coefficient.Value = pmd.Pmd.Value / pmd.FiberLength.Value;
            var data = new OpticalData();
            data.Measures.Add(pmd);
            string xml = Path.GetTempFileName();
            string html = Path.GetTempFileName();
            try
            {
                new ConverterToHtml().ConvertToHTML(new List<ConverterToHtml.OpticalDataWithFile> { new ConverterToHtml.OpticalDataWithFile(data, "C:\\data\\pm.cdpmd") },
                    Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CDPMD report.xsl"), xml, html);
                Assert.Contains("0.0156 ps/km", File.ReadAllText(html));
            }
            finally
            {
                File.Delete(html);
            }
        }

        /// <summary>
        /// A fiber setup is saved with its fiber type's and fit's names and read back by them, so each fiber and
        /// Sellmeier fit comes back as it was saved.
        /// </summary>
        [Fact]
        public void FiberSetupSavedByNameReadsBackItsFiberAndFit()
        {
            var doc = new XmlDocument();
            foreach (var saved in new[] { new SetupFiber { Name = "G.652", Fiber = FiberType.G652NondispersionShifted, Fit = CDEquationFit.ThreeTermSellmeier },
                new SetupFiber { Name = "G.653", Fiber = FiberType.G653DispersionShifted, Fit = CDEquationFit.FiveTermSellmeier } })
            {
                XmlNode node = doc.CreateElement("Fiber");
                saved.SaveXml(doc, node);
                var read = new SetupFiber();
                read.LoadXml(node);
                Assert.Equal(saved.Fiber, read.Fiber);
                Assert.Equal(saved.Fit, read.Fit);
            }
        }

        /// <summary>
        /// A length unit saved in kilometers reads back as kilometers under a culture whose upper case of i is not I.
        /// </summary>
        [Fact]
        public void ApplicationSetupReadsItsLengthUnitBackUnderTurkishCulture()
        {
            var doc = new XmlDocument();
            XmlNode node = doc.CreateElement("Application");
            new SetupApplication { LengthUnit = SetupApplication.LengthUnits.kilometer }.SaveXml(doc, node);
            var read = new SetupApplication();
            System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
            try
            {
                read.LoadXml(node);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(SetupApplication.LengthUnits.kilometer, read.LengthUnit);
        }
    }
}
