/*
 * Content view exposing a command and a loader flag as bindable properties, so a page can set or
 * bind them in XAML or code.
 */
using System.Windows.Input;

namespace Ralsanex.CalvaVel.App.Pages.Views;

public partial class RoundImageButton : ContentView
{
    /// <summary>
    /// No default value is given, so TappedCommand reads as null until set.
    /// </summary>
    public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(
        nameof(TappedCommand),
        typeof(ICommand),
        typeof(RoundImageButton));

    public ICommand TappedCommand
    {
        get => (ICommand)GetValue(TappedCommandProperty);
        set => SetValue(TappedCommandProperty, value);
    }

    /// <summary>
    /// Without an explicit default, LoaderEnabled reads false until set.
    /// </summary>
    public static readonly BindableProperty LoaderEnabledProperty = BindableProperty.Create(
        nameof(LoaderEnabled),
        typeof(bool),
        typeof(RoundImageButton));

    public bool LoaderEnabled
    {
        get => (bool)GetValue(LoaderEnabledProperty);
        set => SetValue(LoaderEnabledProperty, value);
    }

    public RoundImageButton()
	{ 
		// Builds the child views from the XAML half of this partial class.
		InitializeComponent();
	}
}
