using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM.Classes;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 167, the iOLM core: an .iolm file opens through its file services with its measurement, and the verdict an iOLM
    /// file shows in the Files window comes from its measurements' verdicts.
    /// </summary>
    public class IolmTests
    {
        [Fact]
        public void AnIolmFileOpensWithItsMeasurement()
        {
            string file = Path.Combine(Path.GetTempPath(), "fr-iolm-" + Guid.NewGuid().ToString("N") + ".iolm");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../Olm.Tests/Data/link.iolm"), file);
            try
            {
                var host = new CdPmdTests.Host();
                host.AddService(new Ralsanex.FastReporter.ProductManagement.FeatureController());
                host.AddService(Ralsanex.FastReporter.Common.Properties.Resources.ResourceManager);
                host.GetService<IReportSettings>().DistanceUnit = Ralsanex.Kernos.Unit.Kilometer;
                var plug = new OlmPlugService { FastReporterHaServiceProvider = host };
                plug.InitPlug();

                ITestFile testFile = null;
                var result = plug.FileServices.LoadFile(file, MeasurementDirection.AB, ref testFile);

                Assert.Equal(LoadFileResult.LoadedSuccessfully, result);
                Assert.NotEmpty(testFile.Measurements);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void FileVerdictFailWinsAndNotAvailableBeatsPass()
        {
            Assert.Equal(Verdict.Fail, OlmBaseFileProcessing.SetFileStatus(Measurements(Verdict.Pass, Verdict.Unknown, Verdict.Fail)));
            Assert.Equal(Verdict.Unknown, OlmBaseFileProcessing.SetFileStatus(Measurements(Verdict.Unknown, Verdict.Pass)));
            Assert.Equal(Verdict.Pass, OlmBaseFileProcessing.SetFileStatus(Measurements(Verdict.Pass, Verdict.Pass)));
        }

        private static List<IMeasurement> Measurements(params Verdict[] verdicts)
        {
            var measurements = new List<IMeasurement>();
            foreach (Verdict verdict in verdicts)
                measurements.Add((IMeasurement)new StatusOnly(verdict).GetTransparentProxy());
            return measurements;
        }

        // A measurement that answers only its verdict (Status), the one member the file verdict reads.
        private sealed class StatusOnly : RealProxy
        {
            private readonly Verdict status;

            internal StatusOnly(Verdict status) : base(typeof(IMeasurement))
            {
                this.status = status;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = ((MethodInfo)call.MethodBase).Name == "get_Status" ? (object)status : null;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
