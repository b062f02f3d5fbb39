/*
 * Base for managers that hold test configurations for both PPM and MPC devices and keep a grouped
 * view of them up to date. Imports decode raw bytes with the matching converter, refuse any Id
 * already stored, save each config and then publish TestConfigsUpdated on the message hub.
 * Initialize loads once through the subclass's Update and then subscribes, so every later publish,
 * from this manager or any other, reruns Update. Dispose releases the subscriptions collected in
 * messageHubSubscriptions.
 */
using Ralsanex.Common.Models;
using Ralsanex.Ppm.TestConfigurations.Repositories;
using Ralsanex.Mpc.TestConfigurations.Repositories;
using System.Collections.Generic;
using Easy.MessageHub;
using Ralsanex.Opm.TestConfigurations;
using Ralsanex.Ppm.TestConfigurations;
using Ralsanex.Ppm.TestConfigurations.Conversion;
using Ralsanex.Mpc.TestConfigurations;
using Ralsanex.Mpc.TestConfigurations.Conversion;
using System.Threading.Tasks;
using System.Linq;
using Ralsanex.Ppm.TestConfigurations.Services;
using System;
using Ralsanex.Common.Messages;

namespace Ralsanex.Opm.MobileApp.Models.TestConfigurations.Managers
{
    public abstract class TestConfigManager : BindableObject, ITestConfigManager
    {
        protected readonly IPpmTestConfigRepository ppmTestConfigRepository;
        protected readonly IMpcTestConfigRepository mpcTestConfigRepository;
        private readonly IPpmTestConfigConverter _ppmTestConfigConverter;
        private readonly IMpcTestConfigConverter _mpcTestConfigConverter;
        protected readonly IMessageHub messageHub;
        /// <summary>
        /// Subclasses may add their own subscriptions here; Dispose releases all of them.
        /// </summary>
        protected readonly List<IDisposable> messageHubSubscriptions;

        public abstract IReadOnlyList<System.Linq.IGrouping<string, IDeviceTestConfig>> TestConfigsByType { get; }

        protected TestConfigManager(
            IPpmTestConfigRepository ppmTestConfigRepository,
            IMpcTestConfigRepository mpcTestConfigRepository,
            IPpmTestConfigConverter ppmTestConfigConverter,
            IMpcTestConfigConverter mpcTestConfigConverter,
            IMessageHub messageHub)
        {
            this.ppmTestConfigRepository = ppmTestConfigRepository;
            this.mpcTestConfigRepository = mpcTestConfigRepository;
            _ppmTestConfigConverter = ppmTestConfigConverter;
            _mpcTestConfigConverter = mpcTestConfigConverter;
            this.messageHub = messageHub;
            this.messageHubSubscriptions = new List<IDisposable>();
        }

        public virtual async Task Initialize()
        {
            // Loads first and subscribes after, so an update published during the first load does
            // not start a second Update on this instance.
            await Update();

            messageHubSubscriptions.Add(messageHub.CreateSubscription<TestConfigsUpdated>(OnTestConfigsUpdated));
        }


        private async void OnTestConfigsUpdated(TestConfigsUpdated e)
        {
            await Update();
        }

        /// <summary>
        /// PPM decoding is tried first. A duplicate-Id error is rethrown so it is not mistaken for
        /// a format mismatch, while any other failure retries the bytes as MPC configs. A failure
        /// in the MPC import reaches the caller.
        /// </summary>
        public async Task TryImportTestConfigs(byte[] content)
        {
            try
            {
                await ImportPpmTestConfigs(content);
            }
            catch (TestConfigurationAlreadyExistsException)
            {
                throw;
            }
            catch (Exception)
            {
                await ImportMpcTestConfigs(content);
            }
        }

        public async Task ImportPpmTestConfigs(byte[] content)
        {
            var ppmTestConfigs = _ppmTestConfigConverter.ConvertToPpmTestConfigs(content);
            var persistedTestConfigs = await ppmTestConfigRepository.GetAll();
            // The duplicate check uses the list read before the loop. On a duplicate, configs
            // saved earlier in the loop stay saved and no update is published.
            foreach (var testConfigData in ppmTestConfigs)
            {
                if (persistedTestConfigs.Any(persistedConfig => persistedConfig.Id == testConfigData.Id))
                {
                    throw new TestConfigurationAlreadyExistsException();
                }
                var ppmTestConfig = new PpmTestConfig(testConfigData, ppmTestConfigRepository);
                await ppmTestConfig.Save();
            }

            messageHub.Publish(new TestConfigsUpdated());
        }

        public async Task ImportMpcTestConfigs(byte[] content)
        {
            var mpcTestConfigs = _mpcTestConfigConverter.ConvertToMpcTestConfigs(content);
            var persistedTestConfigs = await mpcTestConfigRepository.GetAll();
            foreach (var testConfigData in mpcTestConfigs)
            {
                if (persistedTestConfigs.Any(persistedConfig => persistedConfig.Id == testConfigData.Id))
                {
                    throw new TestConfigurationAlreadyExistsException();
                }
                // The false argument is passed to every imported MPC config, and its meaning is
                // set by MpcTestConfig.
                var ppmTestConfig = new MpcTestConfig(testConfigData, false, mpcTestConfigRepository);
                await ppmTestConfig.Save();
            }

            messageHub.Publish(new TestConfigsUpdated());
        }

        public abstract Task Update();

        public void Dispose()
        {
            messageHubSubscriptions.ForEach(subscription =>
            {
                subscription.Dispose();
            });
            // Clearing the list makes a second Dispose call do nothing.
            messageHubSubscriptions.Clear();
        }
    }
}
