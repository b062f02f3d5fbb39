using System;
using System.Threading;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Otdr.Instrument.SelfTest
{
    /// <summary>
    /// Runs self-tests on a 7000 instrument in the background. The connector loss test reads the
    /// first event on the OTDR port (the connector) at each wavelength and checks its loss and
    /// reflectance against the limits of the connector type.
    /// </summary>
    public class OtdrSelfTest
    {
        /// <summary>Highest connector loss [dB] that passes.</summary>
        public const double MaximumConnectorLoss = 0.5;

        /// <summary>Highest reflectance [dB] that passes for an angled (APC) connector.</summary>
        public const double MaximumApcReflectance = -55;

        /// <summary>Highest reflectance [dB] that passes for a flat (UPC) connector.</summary>
        public const double MaximumUpcReflectance = -45;

        private const double WavelengthEpsilon = 1E-11;

        private readonly Instrument7000 instrument;
        private readonly double[] wavelengths;
        private readonly SelfTestName[] selfTests;
        private Thread thread;

        /// <summary>
        /// Constructs the self-tests.
        /// </summary>
        /// <param name="instrument">The instrument tested.</param>
        /// <param name="wavelengths">The wavelengths [m] to test at; null for every wavelength of the instrument.</param>
        /// <param name="selfTests">The tests to run.</param>
        public OtdrSelfTest(Instrument7000 instrument, double[] wavelengths, SelfTestName[] selfTests)
        {
            if (instrument == null)
                throw new ArgumentNullException("instrument");
            if (selfTests == null)
                throw new ArgumentNullException("selfTests");
            this.instrument = instrument;
            this.wavelengths = wavelengths;
            this.selfTests = selfTests;
            ConnectorType = ConnectorType.APC;
        }

        /// <summary>
        /// Gets or sets the type of the connector on the OTDR port; it sets the reflectance limit.
        /// </summary>
        public ConnectorType ConnectorType { get; set; }

        /// <summary>
        /// Gets the report of the last run (complete once WaitSelfTestsComplete returns).
        /// </summary>
        public SelfTestReport Report { get; private set; }

        /// <summary>
        /// Starts the tests. Returns false, starting nothing, when the instrument is not ready.
        /// </summary>
        public bool RunSelfTests()
        {
            if (instrument.State != State.Ready)
                return false;

            Report = new SelfTestReport { Date = DateTime.Now };
            thread = new Thread(Run) { IsBackground = true, Name = "OtdrSelfTest" };
            thread.Start();
            return true;
        }

        /// <summary>
        /// Waits until the tests started by RunSelfTests are done.
        /// </summary>
        public void WaitSelfTestsComplete()
        {
            if (thread != null)
                thread.Join();
        }

        private void Run()
        {
            double[] testedWavelengths = wavelengths;
            if (testedWavelengths == null)
            {
                var all = new System.Collections.Generic.List<double>();
                foreach (SettingsValidator.WavelengthInfo wavelengthInfo in instrument.SettingsValidator.Wavelengths)
                    all.Add(wavelengthInfo.Wavelength);
                testedWavelengths = all.ToArray();
            }

            foreach (SelfTestName selfTest in selfTests)
            {
                foreach (double wavelength in testedWavelengths)
                {
                    var results = new ConnectorLossSelfTestResults();
                    try
                    {
                        MeasureConnector(wavelength, results);
                    }
                    catch (Exception e)
                    {
                        results.Loss = double.NaN;
                        results.Reflectance = double.NaN;
                        results.LossAccuracy = ValueAccuracy.NotMeasured;
                        results.ReflectanceAccuracy = ValueAccuracy.NotMeasured;
                        results.TestStatusCode = SelfTestStatusCode.STATUS_CODE_ERROR;
                        results.TestStatus = "Error";
                        results.TestStatusCodeMessage = e.Message;
                        if (Report.Error == null)
                            Report.Error = new SelfTestError(e);
                    }
                    Report.Data.Add(new SelfTestData(selfTest, new SelfTestSettings(wavelength), results));
                }
            }
        }

        /// <summary>
        /// Reads the first event on the port (the connector) and gives the verdict: a pass needs
        /// the loss and the reflectance at most at the limits; the rating loses a star per tenth
        /// of the loss limit used.
        /// </summary>
        private void MeasureConnector(double wavelength, ConnectorLossSelfTestResults results)
        {
            bool available = false;
            foreach (SettingsValidator.WavelengthInfo wavelengthInfo in instrument.SettingsValidator.Wavelengths)
                available |= Math.Abs(wavelengthInfo.Wavelength - wavelength) < WavelengthEpsilon;
            if (!available)
                throw new InvalidOperationException(string.Format("The instrument has no {0} nm wavelength.", Math.Round(wavelength * 1E9)));

            PhysicalEvent connector = null;
            foreach (PhysicalEvent physicalEvent in instrument.OtdrCurrentConfiguration.PhysicalEvents)
            {
                if (connector == null || physicalEvent.Position < connector.Position)
                    connector = physicalEvent;
            }

            if (connector == null)
            {
                results.Loss = double.NaN;
                results.Reflectance = double.NaN;
                results.LossAccuracy = ValueAccuracy.NotMeasured;
                results.ReflectanceAccuracy = ValueAccuracy.NotMeasured;
                results.TestStatusCode = SelfTestStatusCode.STATUS_CODE_FAIL;
                results.TestStatus = "Fail";
                results.TestStatusCodeMessage = "No connector found on the port.";
                return;
            }

            results.Loss = connector.Loss;
            results.Reflectance = connector.Reflectance;
            double maximumReflectance = IsApc(ConnectorType) ? MaximumApcReflectance : MaximumUpcReflectance;
            if (connector.Loss > MaximumConnectorLoss)
            {
                results.TestStatusCode = SelfTestStatusCode.STATUS_CODE_FAIL;
                results.TestStatusCodeMessage = string.Format("Connector loss above {0} dB: clean or replace the connector.", MaximumConnectorLoss);
            }
            else if (connector.Reflectance > maximumReflectance)
            {
                results.TestStatusCode = SelfTestStatusCode.STATUS_CODE_FAIL;
                results.TestStatusCodeMessage = string.Format("Connector reflectance above {0} dB: clean or replace the connector.", maximumReflectance);
            }
            else
            {
                results.TestStatusCode = SelfTestStatusCode.STATUS_CODE_PASS;
                results.TestStatusCodeMessage = string.Empty;
            }
            results.TestStatus = results.TestStatusCode == SelfTestStatusCode.STATUS_CODE_PASS ? "Pass" : "Fail";
            results.TestPerformance = results.TestStatusCode == SelfTestStatusCode.STATUS_CODE_PASS
                ? SelfTestBase.MaximumPerformance - (int)Math.Floor(Math.Max(0, connector.Loss) / (MaximumConnectorLoss / SelfTestBase.MaximumPerformance))
                : 0;
        }

        private static bool IsApc(ConnectorType connectorType)
        {
            return connectorType == ConnectorType.APC || connectorType == ConnectorType.SC_APC || connectorType == ConnectorType.EUR_SC_APC;
        }
    }
}
