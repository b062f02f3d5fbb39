/*
 * A reusable strip view that holds a status image source, category, date, text and a tap command
 * as bindable properties a page can fill by data binding; the constructor builds its visual tree
 * from the partial class's markup.
 */
using System.Windows.Input;

namespace Ralsanex.CalvaVel.App.Pages.Views;

public partial class TestStatusStrip : ContentView
{
    /// <summary>
    /// Empty-string default and one-way mode, so the strip takes values from its binding source and
    /// never writes back.
    /// </summary>
    public static readonly BindableProperty StatusImageSourceProperty = BindableProperty.Create(nameof(StatusImageSource), typeof(string), typeof(TestStatusStrip), string.Empty, BindingMode.OneWay);

    public static readonly BindableProperty TestCategoryProperty = BindableProperty.Create(nameof(TestCategory), typeof(string), typeof(TestStatusStrip), string.Empty, BindingMode.OneWay);

    public static readonly BindableProperty TestDateProperty = BindableProperty.Create(nameof(TestDate), typeof(string), typeof(TestStatusStrip), string.Empty, BindingMode.OneWay);

    /// <summary>
    /// Defaults to null, so anything using it must allow for no command being bound.
    /// </summary>
    public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(nameof(TappedCommand), typeof(ICommand), typeof(TestStatusStrip), null, BindingMode.OneWay);

    /// <summary>
    /// Has no default value or mode given, so Text starts as null rather than empty and binds
    /// one-way.
    /// </summary>
    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TestStatusStrip));

    /// <summary>
    /// The wrappers go through GetValue and SetValue, so values set directly and values set by
    /// bindings share one slot.
    /// </summary>
    public string TestCategory { get => (string)GetValue(TestCategoryProperty); set => SetValue(TestCategoryProperty, value); }

    public string TestDate { get => (string)GetValue(TestDateProperty); set => SetValue(TestDateProperty, value); }

    public string StatusImageSource { get => (string)GetValue(StatusImageSourceProperty); set => SetValue(StatusImageSourceProperty, value); }

    public ICommand TappedCommand { get => (ICommand)GetValue(TappedCommandProperty); set => SetValue(TappedCommandProperty, value); }

    public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

    public TestStatusStrip() => InitializeComponent();
}
