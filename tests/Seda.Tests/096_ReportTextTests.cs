using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Seda.AppModel;
using Xunit;
using SingleEndedCD = Ralsanex.Otdr.CD.SingleEndedCD;

namespace Seda.Tests
{
    /// <summary>
    /// The texts of 096's HTML report (Properties/Resources.resx, written for the build).
    /// </summary>
    public class SedaReportTextTests
    {
        /// <summary>
        /// The CD list's title names the wavelength grid set up, each of its rows reads Wavelength and λ, and a
        /// polarization-maintaining fiber's PMD setting and coefficient threshold read as such, in ps/√km.
        /// </summary>
        [Fact]
        public void TheReportNamesItsWavelengthGridUnitsAndFiberType()
        {
            var cd = new SingleEndedCD { FiberLength = new MeasureValue(25000), Dispersion = new MeasureValue(4e-10), Coefficient = new MeasureValue(4e-10 / 25000) };
            cd.RgdDatas.Add(new RgdData { Wavelength = 1550e-9, Dispersion = new MeasureValue(4e-10) });
            var pmd = new Ralsanex.Otdr.Pmd.SingleEndedPmd { FiberCouplingType = FiberCouplingType.PolarizationMaintaining };
            pmd.Pmd.Value = 0.3835e-12;
            pmd.PmdSecondOrder.Value = 0;
            pmd.FiberLength.Value = 24602;
            pmd.Coefficient.Value = pmd.Pmd.Value / pmd.FiberLength.Value;
            pmd.Thresholds = new PmdThresholds { Name = "Custom", PmdCoefficient = 1e-12, PmdCoefficientEnabled = true };
            var data = new OpticalData();
            data.Measures.Add(cd);
            data.Measures.Add(pmd);
            SetupApplication.DispalyCd grid = AppModel.Setup.SetupApplication.DisplayCdValues;
            string xml = Path.GetTempFileName(), html = Path.GetTempFileName();
            try
            {
                AppModel.Setup.SetupApplication.DisplayCdValues = SetupApplication.DispalyCd.MeasuredWavelength;
                new ConverterToHtml().ConvertToHTML(new List<ConverterToHtml.OpticalDataWithFile> { new ConverterToHtml.OpticalDataWithFile(data, "C:\\data\\span7.cdpmd") },
                    Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CDPMD report.xsl"), xml, html);
                string report = File.ReadAllText(html);
                Assert.Contains("<h3>Measure @ wavelengths</h3>", report);
                Assert.Contains("<h3>Wavelength</h3>", report);
                Assert.Contains("<td>λ</td>", report);
                Assert.Contains("Polarization Maintaining Fiber", report);
                Assert.Contains(" ps/√km", report);
            }
            finally
            {
                AppModel.Setup.SetupApplication.DisplayCdValues = grid;
                File.Delete(html);
            }
        }
    }
}
