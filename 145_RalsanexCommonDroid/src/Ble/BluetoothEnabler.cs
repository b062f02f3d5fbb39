/*
 * Asks the user to switch Bluetooth on through the system enable-request screen, then requests the
 * sensor permission group. A refused request or denied permissions both surface as
 * BluetoothDisabledException. The activity-result callback completes a task kept in a field, which
 * turns the request into something that can be awaited. The current activity must implement
 * IStartActivityForResult for this to work.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Bluetooth;
using Android.OS;
using Ralsanex.Common.Ble;
using Ralsanex.Common.Droid.Activities;
using Ralsanex.Common.Droid.Apps;
using Ralsanex.Common.Permissions;
using Plugin.CurrentActivity;

namespace Ralsanex.Common.Droid.Ble
{
    public class BluetoothEnabler : IBluetoothEnabler
    {
        private const int EnableBluetoothRequestCode = 444;
        private const PermissionGroup BluetoothPermissionGroup = PermissionGroup.Sensors;

        private readonly IPermitter _permitter;
        /// <summary>
        /// The pending enable request. OnEnableBluetoothRequestResult completes it, and each new
        /// request replaces it.
        /// </summary>
        private TaskCompletionSource<object> _enableBluetoothTcs;

        public BluetoothEnabler(IPermitter permitter)
        {
            _permitter = permitter;
        }

        /// <summary>
        /// Permission is asked only after the enable step finishes without throwing, so a refusal
        /// skips the permission request.
        /// </summary>
        public async Task EnableBluetooth()
        {
            await EnableBluetoothInternal();
            await PermitBluetooth();
        }

        private async Task EnableBluetoothInternal()
        {
            if (!(CrossCurrentActivity.Current.Activity is IStartActivityForResult activity))
            {
                throw new BluetoothDisabledException();
            }

            // On an emulator no enable screen is shown and this returns at once, leaving only the
            // permission step.
            if (AppHelper.IsRunningOnEmulator())
            {
                return;
            }

            // An earlier request that is still pending is cancelled, so its awaiter gets a
            // TaskCanceledException instead of waiting forever.
            _enableBluetoothTcs?.TrySetCanceled();
            _enableBluetoothTcs = new TaskCompletionSource<object>();

            activity.RegisterActivityResultCallback(EnableBluetoothRequestCode, OnEnableBluetoothRequestResult);

            var intent = new Android.Content.Intent(BluetoothAdapter.ActionRequestEnable);
            activity.StartActivityForResult(intent, EnableBluetoothRequestCode);

            await _enableBluetoothTcs.Task;
        }

        private void OnEnableBluetoothRequestResult(int requestCode, Result result, Android.Content.Intent data, IStartActivityForResult activity)
        {
            // The callback removes itself, so later results for this request code are no longer
            // routed here.
            activity.UnregisterActivityResultCallback(EnableBluetoothRequestCode);
            if (result == Result.Ok)
            {
                _enableBluetoothTcs.TrySetResult(new object());
            }
            else
            {
                _enableBluetoothTcs.TrySetException(new BluetoothDisabledException());
            }
        }

        private async Task PermitBluetooth()
        {
            try
            {
                await _permitter.Permit(BluetoothPermissionGroup);
            }
            catch (PermissionsDeniedException e)
            {
                // The denial is kept as the inner exception, so callers handle a single exception
                // type for every failure.
                throw new BluetoothDisabledException(e.Message, e);
            }
        }
    }
}
