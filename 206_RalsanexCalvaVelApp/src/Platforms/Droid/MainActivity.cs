/*
 * Android launcher activity for the MAUI app, fixed to portrait. It keeps a static reference to
 * the first created instance, lets the window resize for the soft keyboard, and sets font scale 1
 * on the base context's configuration before attaching it.
 */
using System.Diagnostics.CodeAnalysis;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Views;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Handlers.Compatibility;

namespace Ralsanex.CalvaVel.App.Platforms.Droid;

[ExcludeFromCodeCoverage]
[Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.KeyboardHidden, ScreenOrientation = ScreenOrientation.Portrait)]
public class MainActivity : MauiAppCompatActivity
{
	/// <summary>
	/// Set only by the first OnCreate and never cleared, so later instances do not replace it; the
	/// orientation provider reads it to change the requested orientation.
	/// </summary>
	internal static MainActivity Instance { get; private set; }
    protected override void OnCreate(Bundle savedInstanceState)
	{
        if (Instance == null)
        {
            Instance = this;
        }

		base.OnCreate(savedInstanceState);
		// AdjustResize shrinks the window content when the soft keyboard opens instead of panning
		// it.
		Window?.SetSoftInputMode(SoftInput.AdjustResize);
		RegisterTypes();
	}

	protected override void OnResume()
	{
		base.OnResume();
	}

	private void RegisterTypes()
    {
    }

	protected override void AttachBaseContext(Context @base)
	{
        Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration();
        configuration = @base.Resources.Configuration;
        // SetToDefaults resets every field of this configuration object, not just the font scale.
        configuration.SetToDefaults();
        configuration.FontScale = 1;
        @base.CreateConfigurationContext(configuration);

        base.AttachBaseContext(@base);
    }
}
