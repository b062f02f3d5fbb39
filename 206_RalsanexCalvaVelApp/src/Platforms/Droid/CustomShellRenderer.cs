/*
 * Replaces the Android Shell renderer's toolbar appearance tracker with one whose only work is
 * tinting the toolbar's overflow icon with a color resource; resetting and disposing do nothing.
 */
using Android.Content;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Handlers.Compatibility;
using Microsoft.Maui.Controls.Platform.Compatibility;
using AndroidX.Core.Content;
using AndroidX.AppCompat.Widget;

namespace Ralsanex.CalvaVel.App.Platforms.Droid;

public class CustomShellRenderer : ShellRenderer
{
    public CustomShellRenderer(Context context) : base(context)
    {
    }

    /// <summary>
    /// The base ShellRenderer calls this to get the tracker it applies to each toolbar appearance
    /// change.
    /// </summary>
    protected override IShellToolbarAppearanceTracker CreateToolbarAppearanceTracker()
    {
        return new CustomToolbarAppearanceTracker();
    }
}

class CustomToolbarAppearanceTracker : IShellToolbarAppearanceTracker
{
    public void Dispose() { }
    public void ResetAppearance(AndroidX.AppCompat.Widget.Toolbar toolbar, IShellToolbarTracker toolbarTracker) { }
    public void SetAppearance(AndroidX.AppCompat.Widget.Toolbar toolbar, IShellToolbarTracker toolbarTracker, ShellAppearance appearance)
    {
        // The color is resolved against Platform.CurrentActivity, so a current activity must exist
        // when the appearance is set.
        toolbar.OverflowIcon.SetTint(ContextCompat.GetColor(Platform.CurrentActivity, 2131034441));
    }
}
