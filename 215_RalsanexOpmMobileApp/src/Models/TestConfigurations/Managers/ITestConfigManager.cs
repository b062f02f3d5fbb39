/*
 * Declares a disposable, change-notifying manager exposing device test configurations grouped
 * under string keys, with an Initialize step and imports from raw bytes, either generic or
 * specific to Ppm or Mpc.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ralsanex.Opm.Devices;

namespace Ralsanex.Opm.MobileApp.Models.TestConfigurations.Managers
{
    public interface ITestConfigManager : INotifyPropertyChanged, IDisposable
    {       
        IReadOnlyList<IGrouping<string, IDeviceTestConfig>> TestConfigsByType { get; }

        Task Initialize();
        Task TryImportTestConfigs(byte[] content);
        Task ImportPpmTestConfigs(byte[] content);
        Task ImportMpcTestConfigs(byte[] content);
    }
}
