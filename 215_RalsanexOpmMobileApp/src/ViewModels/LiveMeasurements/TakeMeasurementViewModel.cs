/*
 * Runs a measurement action supplied by the caller, shows whether it worked, and then closes its
 * own popup. A timeout, a device disconnect or an invalid live measurement each set the "not
 * taken" text. Any other exception leaves the method before IsCompleted is set or the popup is
 * popped.
 */
using System;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Ble;
using Ralsanex.Common.Mobile.ViewModels;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Mpc.Measurements.Services;
using Ralsanex.Ppm.LiveMeasurements.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements
{
    public class TakeMeasurementViewModel : SessionViewModelBase, ITakeMeasurementViewModel
    {
        private readonly INavigator _navigator;
        /// <summary>
        /// This is the delay between showing the result and closing the popup: half a second.
        /// </summary>
        private static readonly TimeSpan PopDelay = TimeSpan.FromMilliseconds(500);

        public bool IsCompleted
        {
            get => Get<bool>();
            private set => Set(value);
        }

        public string Result
        {
            get => Get<string>();
            private set => Set(value);
        }

        public TakeMeasurementViewModel(ISessionManager manager, Easy.MessageHub.IMessageHub hub,
            INavigator navigator) : base(manager, hub)
        {
            _navigator = navigator;
        }

        public async Task TakeMeasurement(Func<Task> takeMeasurementAction)
        {
            try
            {
                // The action is awaited here, so Result is set to "taken" only after it finishes
                // without an exception.
                await takeMeasurementAction();
                Result = AppResources.MeasurementTaken;
            }
            catch (TimeoutException)
            {
                Result = AppResources.MeasurementNotTaken;
            }
            catch (DisconnectedDeviceException)
            {
                Result = AppResources.MeasurementNotTaken;
            }
            catch (InvalidLiveMeasurementException)
            {
                Result = AppResources.MeasurementNotTaken;
            }

            
            // IsCompleted is set only after Result, so the result text is in place when the
            // completed state appears.
            IsCompleted = true;
            await Task.Delay(PopDelay);
            Device.BeginInvokeOnMainThread(async () =>
            {
                 // This view model is passed to PopPopupAsync as the popup to remove.
                 await _navigator.PopPopupAsync(this);
            });
            
        }
    }
}
