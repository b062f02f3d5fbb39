/*
 * Registers the Android implementations of the shared platform, Bluetooth, geolocation, permission
 * and database services in a DryIoc container, so shared code can resolve them by interface. The
 * plugin objects are registered as their existing current instances. The other services are built
 * once by the container and then reused.
 */
using DryIoc;
using MarcelloDB.Platform;
using MarcelloDB.netfx;
using Ralsanex.Common.Ble;
using Ralsanex.Common.Database;
using Ralsanex.Common.Droid.Ble;
using Ralsanex.Common.Droid.Database;
using Ralsanex.Common.Droid.GeolocationUtil;
using Ralsanex.Common.GeolocationUtil;
using Ralsanex.Common.Permissions;
using Plugin.BLE;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Plugin.Permissions;
using IPermissions = Plugin.Permissions.Abstractions.IPermissions;
using IGeolocator = Plugin.Geolocator.Abstractions.IGeolocator;

namespace Ralsanex.Common.Droid
{
    public static class AndroidCommonPlugin
    {
        /// <summary>
        /// Call this once at startup, before anything resolves these interfaces. BluetoothEnabler
        /// takes an IPermitter in its constructor, and the container supplies it from the Permitter
        /// registration.
        /// </summary>
        public static void Initialize(IContainer container)
        {
            container.Register<IPlatform, Platform>(Reuse.Singleton);
            container.UseInstance<IBluetoothLE>(CrossBluetoothLE.Current);
            container.UseInstance<IAdapter>(CrossBluetoothLE.Current.Adapter);
            container.UseInstance<IGeolocator>(CrossGeolocator.Current);
            container.UseInstance<IPermissions>(CrossPermissions.Current);
            container.Register<IBluetoothEnabler, BluetoothEnabler>(Reuse.Singleton);
            container.Register<IDbHelperService, DbHelperService>(Reuse.Singleton);
            container.Register<IGeolocationListener, AndroidGeolocationListener>(Reuse.Singleton);
            container.Register<IPermitter, Permitter>(Reuse.Singleton);
        }
    }
}
