/*
 * Receives the browser redirect after web authentication: VIEW intents using CALLBACK_SCHEME reach
 * this activity, and the WebAuthenticator base class completes the pending login.
 */
using Android.App;
using Android.Content.PM;

using Microsoft.Maui.Authentication;

namespace Ralsanex.CalvaVel.App.Platforms.Droid;

[Activity(
	NoHistory = true,
	LaunchMode = LaunchMode.SingleTop,
	Exported = true)]
[IntentFilter(new[] { Android.Content.Intent.ActionView },
	Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable },
	DataScheme = CALLBACK_SCHEME)]

public class WebAuthenticationCallbackActivity : WebAuthenticatorCallbackActivity
{
    const string CALLBACK_SCHEME = "ponxplorer";
}
