/*
 * Extends the shared geolocation listener for Android. After the base stop succeeds, it uses
 * reflection to null out a private lastPosition field on the geolocator's runtime type.
 */
using Plugin.Geolocator.Abstractions;
using System;
using System.Reflection;
using System.Threading.Tasks;
using Ralsanex.Common.Permissions;

namespace Ralsanex.Common.Droid.GeolocationUtil
{
    internal class AndroidGeolocationListener : Common.GeolocationUtil.GeolocationListener
    {
        public AndroidGeolocationListener(IGeolocator geolocator, IPermitter permitter)
            : base(geolocator, permitter)
        {
        }

        protected override async Task<bool> TryStopListeningAsync()
        {
            try
            {
                bool tryStopListeningAsyncOk = await base.TryStopListeningAsync();

                if (tryStopListeningAsyncOk)
                {
                    FieldInfo fieldInfo = this._geolocator.GetType().GetField("lastPosition", BindingFlags.Instance | BindingFlags.NonPublic);
                    // If that runtime type has no such field, fieldInfo is null and this call
                    // throws. The catch then returns false even though listening has already
                    // stopped.
                    fieldInfo.SetValue(_geolocator, null);
                }

                return tryStopListeningAsyncOk;
            }
            catch (Exception ex)
            {
                // Any exception is only logged, and the method falls through to report failure.
                System.Console.WriteLine("IGeolocationListener: " + ex.Message);
            }

            return false;
        }
    }
}
