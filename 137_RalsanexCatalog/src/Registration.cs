/*
 * Registers the catalog's services in Context under fixed keys when the component loads and
 * removes them on unload. The platform service is also registered as the LED service when the
 * platform reports LEDs, and the job and account services are disposed before their keys are
 * removed.
 */
using System;

namespace Ralsanex.Catalog
{
    public class Registration : IComponentRegistration
    {
        private readonly ComponentLoader componentLoader;

        public Registration(ComponentLoader componentLoader)
        {
            this.componentLoader = componentLoader;
        }

        void IComponentRegistration.Register(ComponentSettings settings)
        {
            // One instance is registered under all three interfaces with the single key AppSvc.
            Context.Register(new ApplicationService(componentLoader), new Type[] { typeof(IApplicationService), typeof(IApplicationBuilderService), typeof(IStartSequence) }, "AppSvc");
            Context.Register(new LogService(settings), typeof(ILogService), "LogSvc");
            Context.Register(new WorkerTaskService(), typeof(IWorkerTaskService), "WkrTskSvc");
            PlatformService ps = new PlatformService(settings);
            Context.Register(ps, typeof(IPlatformService), "PlatformSvc");

            // Read back through Context rather than ps, so the test uses whatever instance is
            // registered for IPlatformService; the same ps object then also serves as ILedService.
            if (Context.Get<IPlatformService>().Platform != null && Context.Get<IPlatformService>().Platform.HasLeds)
                Context.Register(ps, typeof(ILedService), "LedSvc");
            
            Context.Register(SoftwareProductService.Get(), new Type[] { typeof(ISoftwareProductService), typeof(ISoftwareProductActivationService) }, "ProductSvc");
            Context.Register(new AccountService(), typeof(IAccountService), "AccountsService");
            Context.Register(new JobService(), typeof(IJobService), "JobService");
        }
        
        void IComponentRegistration.Unregister()
        {
            Context.Unregister("AppSvc");
            Context.Unregister("WkrTskSvc");
            Context.Unregister("LogSvc");

            IPlatformService ps = Context.Get<IPlatformService>();

            if (ps != null)
            {
                //Can be null  in simulator
                if (ps.Platform != null)
                {
                    // Accelerators are switched off while the platform object is still reachable,
                    // before the platform service is unregistered.
                    ps.Platform.RegisterAccelerators(false);  //Unregister the platform accelerators
                    if (ps.Platform.HasLeds)
                        Context.Unregister("LedSvc");
                }
                
                Context.Unregister("PlatformSvc", true);
            }
            
            Context.Unregister("ProductSvc");
            // Disposed while still registered: the job service resets its providers and stops
            // monitoring, and the account service drops its client and profile.
            Context.Get<IJobService>().Dispose();
            Context.Get<IAccountService>().Dispose();
            Context.Unregister("AccountsService");
            Context.Unregister("JobService");
        }

        bool IComponentRegistration.CanRegister()
        {
            return true;
        }
    }    
}
