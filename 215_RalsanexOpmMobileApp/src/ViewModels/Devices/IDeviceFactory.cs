/*
 * Declares creation of a device view model for a detected nearby device and of a live measurement
 * view model.
 */
using Ralsanex.Opm.Devices.Detection;
using Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements;

namespace Ralsanex.Opm.MobileApp.ViewModels.Devices
{
    public interface IDeviceFactory
    {
        DeviceViewModel CreateDeviceViewModel(INearbyDevice device);

        LiveMeasurementViewModel CreateLiveMeasurementViewModel();
    }
}
