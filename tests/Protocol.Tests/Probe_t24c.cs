using System;
using System.IO;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Stream.Instrument;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Xunit;
using Xunit.Abstractions;

namespace Protocol.Tests
{
    public class ProbeT24c
    {
        private readonly ITestOutputHelper o;
        public ProbeT24c(ITestOutputHelper o) { this.o = o; Environment.SetEnvironmentVariable("OLE32_MANIFESTS", Path.Combine(Path.GetDirectoryName(typeof(ProbeT24c).Assembly.Location), "Instrument.8500G2axs.manifest")); }
        [Fact]
        public void Probe()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var pm = new TrafficGenMultiStreamConfigPageModel(Castle.DynamicProxy.ProxyUtil.IsProxy(this) ? null : new Castle.DynamicProxy.ProxyGenerator().CreateInterfaceProxyWithoutTarget<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(TrafficGenMultiStreamConfigPageModel), 1),
                    new TrafficGenStringLoader(new Castle.DynamicProxy.ProxyGenerator().CreateInterfaceProxyWithoutTarget<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(new S())),
                    null, new TrafficGenMultiStreamConfigInterfaceLoader(true), true);
                pm.Invokable = new Castle.DynamicProxy.ProxyGenerator().CreateInterfaceProxyWithoutTarget<IInvokable>(new S());
                pm.Initialize();
                pm.Connect(instrument);
            }
        }
        class S : Castle.DynamicProxy.IInterceptor { public void Intercept(Castle.DynamicProxy.IInvocation i) { i.ReturnValue = i.Method.ReturnType == typeof(string) ? "t" : (i.Method.ReturnType.IsValueType && i.Method.ReturnType != typeof(void) ? Activator.CreateInstance(i.Method.ReturnType) : null); } }
    }
}
