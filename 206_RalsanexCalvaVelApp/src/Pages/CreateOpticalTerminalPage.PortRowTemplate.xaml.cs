/*
 * Builds in code the row view for a port list: a three-column grid holding a checkbox, the port
 * number, and either the route name or a dash. Its data bindings read IsChecked and PortNumber
 * from the row's own binding context. RouteName and the tap command come from the nearest ancestor
 * whose binding context is a CreateOpticalTerminalViewModel. Tapping anywhere on the row sends the
 * row's PortNumber to that view model's ToggleCheckedForPortCommand.
 */
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Ralsanex.CalvaVel.App.Pages.Views;
using Ralsanex.CalvaVel.App.ViewModels;
using Ralsanex.CalvaVel.App.Resources;
#nullable disable
#pragma warning disable


namespace Ralsanex.CalvaVel.App.Pages;

public partial class CreateOpticalTerminalPage : ContentPage
{
    private sealed partial class PortRowTemplate
    {
        /// <summary>
        /// Returns a new grid on each call, so every row gets its own controls and bindings.
        /// </summary>
        internal object LoadDataTemplate()
        {
            var grid = new Grid();

            // Column1
            var column1ColDef = new ColumnDefinition();
            column1ColDef.SetValue(ColumnDefinition.WidthProperty, GridLength.Auto);
            grid.ColumnDefinitions.Add(column1ColDef);


            // Column2
            var column2ColDef = new ColumnDefinition();
            column2ColDef.SetValue(ColumnDefinition.WidthProperty, GridLength.Star);
            grid.ColumnDefinitions.Add(column2ColDef);


            // Column3
            var column3ColDef = new ColumnDefinition();
            // After the Auto column takes its width, the rest splits 1:2; with 300 units left, the
            // port column gets 100 and the route column 200.
            column3ColDef.SetValue(ColumnDefinition.WidthProperty, new GridLength(2, GridUnitType.Star));
            grid.ColumnDefinitions.Add(column3ColDef);

            var tapGestureRecognizer = new TapGestureRecognizer();
            // The command lives on the page's view model, not on the row item, so it is found by
            // walking up the ancestors' binding contexts.
            var viewModelSource = new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(CreateOpticalTerminalViewModel));
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ToggleCheckedForPortCommand", source: viewModelSource));
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("PortNumber"));
            grid.GestureRecognizers.Add(tapGestureRecognizer);


            // CheckBox1
            var checkBox1 = new CheckBox();
            checkBox1.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsChecked"));
            // Taps pass through the checkbox to the grid's tap recognizer, so the command is the
            // only path that changes IsChecked.
            checkBox1.SetValue(VisualElement.InputTransparentProperty, true);
            checkBox1.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
            checkBox1.SetValue(Grid.ColumnProperty, 0);
            grid.Children.Add(checkBox1);


            // Label1
            var label1 = new Label();
            label1.SetBinding(Label.TextProperty, new Binding("PortNumber"));
            label1.SetValue(Label.PaddingProperty, new Thickness(32, 0, 0, 0));
            label1.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            label1.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            label1.SetValue(Grid.ColumnProperty, 1);
            grid.Children.Add(label1);


            // Label2
            var routeNameSource = new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(CreateOpticalTerminalViewModel));
            var label2 = new Label();
            // Every checked row shows the same RouteName, read from the ancestor view model.
            label2.SetBinding(Label.TextProperty, new Binding("RouteName", source: routeNameSource));
            label2.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsChecked"));
            label2.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            label2.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            label2.SetValue(Grid.ColumnProperty, 2);
            grid.Children.Add(label2);


            // Label3
            var label3 = new Label();
            label3.SetValue(Label.TextProperty, @"-");
            // This label shares column 2 with the route label, and the inverted binding shows it
            // only while the route label is hidden. If no converter is found, the binding has
            // none, and both labels appear together on checked rows.
            label3.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsChecked", converter: FindConverter("InvertedBoolConverter")));
            label3.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            label3.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            label3.SetValue(Grid.ColumnProperty, 2);
            grid.Children.Add(label3);

            return grid;
        }

        /// <summary>
        /// Looks in the resources of each entry in parentValues first, then in application
        /// resources. It returns null when the key is absent.
        /// </summary>
        private IValueConverter FindConverter(string key)
        {
            if (parentValues != null)
            {
                foreach (var parent in parentValues)
                {
                    // The first element whose resources hold the key wins. A value that is not an
                    // IValueConverter yields null without checking the application.
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                        return value as IValueConverter;
                }
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                return appValue as IValueConverter;

            return null;
        }
    }
}
