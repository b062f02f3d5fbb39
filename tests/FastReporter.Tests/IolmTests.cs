using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.iOLM.Classes;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 167, the iOLM core: the verdict an iOLM file shows in the Files window comes from its measurements' verdicts.
    /// </summary>
    public class IolmTests
    {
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
