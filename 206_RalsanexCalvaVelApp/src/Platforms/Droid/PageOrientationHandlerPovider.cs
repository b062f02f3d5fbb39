/*
 * Android orientation provider that locks or unlocks rotation by setting the requested orientation
 * on MainActivity.Instance, and reports the current orientation from the default display's
 * rotation. MainActivity.OnCreate must have run first, or Instance is null.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Ralsanex.CalvaVel.App.Providers.RequestProvider;
using SurfaceOrientation = Android.Views.SurfaceOrientation;

namespace Ralsanex.CalvaVel.App.Platforms.Droid;

public class PageOrientationHandlerPovider : INativeOrientationProvider
{
    public PageOrientationHandlerPovider() { }

    public void DisableRotation()
    {
        MainActivity.Instance.RequestedOrientation = ScreenOrientation.Portrait;
    }

    public void EnableRotation()
    {
        // FullSensor lets the sensor choose any of the four orientations, including upside-down
        // portrait.
        MainActivity.Instance.RequestedOrientation = ScreenOrientation.FullSensor;
    }

    public DeviceOrientation GetOrientation()
    {
        var windowManager = Android.App.Application.Context.GetSystemService(Context.WindowService).JavaCast<Android.Views.IWindowManager>();
        var orientation = windowManager.DefaultDisplay.Rotation;

        // A quarter turn either way (90 or 270) maps to Landscape; 0 and 180 map to Portrait.
        return orientation == SurfaceOrientation.Rotation90 || orientation == SurfaceOrientation.Rotation270
            ? DeviceOrientation.Landscape
            : DeviceOrientation.Portrait;
    }
}
