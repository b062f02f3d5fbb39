using System;
using System.Threading;
using System.Windows.Forms;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 118's start (Ftb8xx.exe /demo) as the runner joins it: the components of the work context's container reach the
    /// services the Kernos host registers through the work context, and the model deliveries of the instruments' threads
    /// are posted to the main form's thread while its Load runs (the resources are awaited there).
    /// </summary>
    public class Ftb8xxTests
    {
        public interface IHostService
        {
        }

        private sealed class HostService : IHostService
        {
        }

        public sealed class UsesHostService
        {
            public UsesHostService(IHostService hostService)
            {
                HostService = hostService;
            }

            public IHostService HostService { get; private set; }
        }

        [Fact]
        public void AComponentGetsTheServiceTheHostRegisteredInTheWorkContextOrItsParent()
        {
            var host = new WindsorWorkContext(new WindsorWorkContextFactory());
            var unit = new WindsorWorkContext(new WindsorWorkContextFactory(), host);
            var service = new HostService();
            host.Services.RegisterService(service, typeof(IHostService), "HostService");
            unit.Container().Register(Component.For<UsesHostService>());

            Assert.Same(service, unit.Container().Resolve<UsesHostService>().HostService);
            Assert.Same(service, host.Container().Kernel.Resolve<IHostService>());
            Assert.False(host.Container().Kernel.HasComponent(typeof(IDisposable)));
            unit.Dispose();
            host.Dispose();
        }

        [Fact]
        public void DeliveriesFromOtherThreadsArePostedToTheMainFormWhileItsLoadRuns()
        {
            var invoker = new MainUIThreadInvoker();
            bool requiredFromWorker = false;
            bool requiredOnMainThread = true;
            using (var mainForm = new Form())
            {
                mainForm.Load += delegate
                {
                    invoker.SetMainForm(mainForm);
                    requiredOnMainThread = invoker.InvokeRequired;
                    var worker = new Thread(() => requiredFromWorker = invoker.InvokeRequired);
                    worker.Start();
                    worker.Join();
                    mainForm.BeginInvoke(new MethodInvoker(mainForm.Close));
                };
                Application.Run(mainForm);
            }

            Assert.True(requiredFromWorker);
            Assert.False(requiredOnMainThread);
        }
    }
}
