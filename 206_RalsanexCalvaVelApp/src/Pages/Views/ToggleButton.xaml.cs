/*
 * Declares bindable toggle state, label text and tap command for a partial view class, each
 * wrapped in a CLR property over GetValue and SetValue so markup and view models can bind to them.
 */
using System.Windows.Input;

namespace Ralsanex.CalvaVel.App.Pages.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ToggleButton
{
    /// <summary>
    /// Two-way by default, so a change made inside the view flows back to the bound source; the
    /// value starts as false.
    /// </summary>
    public static readonly BindableProperty IsToggledProperty =
        BindableProperty.Create(
            nameof(IsToggled),
            typeof(bool),
            typeof(ToggleButton),
            defaultBindingMode: BindingMode.TwoWay,
            defaultValue: false);


    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(ToggleButton),
            defaultBindingMode: BindingMode.TwoWay,
            defaultValue: string.Empty);

    /// <summary>
    /// No default value is given, so the command stays null until it is bound or set.
    /// </summary>
    public static readonly BindableProperty ButtonTappedProperty =
        BindableProperty.Create(
            nameof(ButtonTapped),
            typeof(ICommand),
            typeof(ToggleButton),
            defaultBindingMode: BindingMode.TwoWay);

    public bool IsToggled
    {
        get => (bool)GetValue(IsToggledProperty);
        set => SetValue(IsToggledProperty, value);
    }

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public ICommand ButtonTapped
    {
        get => (ICommand)GetValue(ButtonTappedProperty);
        set => SetValue(ButtonTappedProperty, value);
    }


    public ToggleButton()
    {
        // Loads the compiled markup half of this partial class; it must run before any element
        // defined in markup is used.
        InitializeComponent();
    }
}
