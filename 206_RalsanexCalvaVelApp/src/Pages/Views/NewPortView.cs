namespace Ralsanex.CalvaVel.App.Pages.Views;

/// <summary>
/// A port of a terminal being created: its number and a check box saying whether it is linked to the route.
/// </summary>
public class NewPortView : ContentView
{
    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(NewPortView));

    public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

    public NewPortView()
    {
        var check = new CheckBox();
        check.SetBinding(CheckBox.IsCheckedProperty, new Binding(nameof(Models.SelectablePortForNewTerminal.IsChecked), BindingMode.TwoWay));
        var number = new Label { VerticalOptions = LayoutOptions.Center };
        number.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
        number.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
        Content = new HorizontalStackLayout { Spacing = 8, Children = { check, number } };
    }
}
