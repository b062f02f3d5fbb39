namespace Ralsanex.CalvaVel.App.Pages.Views;

/// <summary>
/// The band under the navigation bar: a header name above the name of what the page shows.
/// </summary>
public class SubHeaderView : ContentView
{
    public static readonly BindableProperty HeaderNameProperty = BindableProperty.Create(nameof(HeaderName), typeof(string), typeof(SubHeaderView));
    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SubHeaderView));

    public string HeaderName { get => (string)GetValue(HeaderNameProperty); set => SetValue(HeaderNameProperty, value); }

    public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

    public SubHeaderView()
    {
        var header = new Label { FontSize = 12 };
        header.SetBinding(Label.TextProperty, new Binding(nameof(HeaderName), source: this));
        header.SetDynamicResource(Label.TextColorProperty, "SecondaryTextColor");
        var text = new Label { FontSize = 18, FontAttributes = FontAttributes.Bold };
        text.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
        text.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
        Content = new VerticalStackLayout { Padding = new Thickness(16, 8), Children = { header, text } };
        this.SetDynamicResource(BackgroundColorProperty, "SubHeaderBackgroundColor");
    }
}
