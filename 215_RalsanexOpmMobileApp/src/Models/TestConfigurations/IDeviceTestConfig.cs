/*
 * Declares a test configuration as seen from a device, raising property-change notifications for
 * its stored, applied and applicable state, with asynchronous apply and delete.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using Ralsanex.Opm.TestConfigurations;

namespace Ralsanex.Opm.MobileApp.Models.TestConfigurations
{
    public interface IDeviceTestConfig : INotifyPropertyChanged
    {
        ITestConfig TestConfig { get; }

        bool IsStoredOnDevice { get; }
        bool IsAppliedOnDevice { get; }
        bool IsApplicableOnDevice { get; }

        Task ApplyTestConfig();
        Task Delete();
    }
}
