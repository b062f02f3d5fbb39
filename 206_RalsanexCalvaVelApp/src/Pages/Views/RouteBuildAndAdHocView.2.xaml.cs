/*
 * Builds, in code, a row template for optical terminal summaries shown in this view, next to the
 * XAML layout loaded by the constructor. Each time the template's factory runs, it builds a new
 * grid whose controls bind to one OpticalTerminalSummary item. Its two tap gestures bind to
 * commands on the enclosing RouteBuildAndAdHocViewModel and pass the item's Id. The status icon's
 * converter is resolved through FindResource, which searches this view's resources and then the
 * application's.
 */
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.ViewModels;
using Microsoft.Maui.Controls.Internals;

namespace Ralsanex.CalvaVel.App.Pages.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class RouteBuildAndAdHocView : ContentView
{

    public RouteBuildAndAdHocView()
    {
        // Loads the XAML-defined content, including any resources declared on this view that
        // FindResource checks first.
        InitializeComponent();
    }

    private DataTemplate CreateTerminalSummaryTemplate()
    {
        // The lambda runs once per materialized item, not when this method is called, so every row
        // gets its own grid, gesture recognizers and name scope.
        return new DataTemplate(() =>
        {
            var grid = new Grid
            {
                HorizontalOptions = LayoutOptions.Fill,
                Padding = new Thickness(0),
                Margin = new Thickness(0)
            };
            // Places the row in column 1 of whatever Grid hosts it; this attached value has no
            // effect when the parent is not a Grid.
            Grid.SetColumn(grid, 1);
            // A dynamic resource, so the background follows runtime changes to
            // SecondaryPageBackgroundColor.
            grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "SecondaryPageBackgroundColor");

            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            // Columns are 30 units for the status icon, the remaining width for name and summary,
            // and 70 units for the arrow area; the two star rows split the height equally.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70) });

            var portDetailsTap = new TapGestureRecognizer();
            // The item's own binding context is the terminal summary, so the command is found by
            // walking up to the nearest ancestor whose BindingContext is a
            // RouteBuildAndAdHocViewModel, while the parameter still binds to the item's Id.
            portDetailsTap.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("DisplayLinkedTerminalPortDetailsCommand",
                    source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(RouteBuildAndAdHocViewModel))));
            portDetailsTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(OpticalTerminalSummary.Id)));
            grid.GestureRecognizers.Add(portDetailsTap);

            var imageGlobalStatus = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 5, 0),
                HeightRequest = 25,
                WidthRequest = 25,
                StyleId = "ImageGlobalStatus"
            };
            // A new scope per row, so the name ImageGlobalStatus is registered once in each row's
            // grid and does not clash between rows.
            var scope = new NameScope();
            NameScope.SetNameScope(grid, scope);
            ((INameScope)scope).RegisterName("ImageGlobalStatus", imageGlobalStatus);
            // The converter turns the verdict into an image; if the key is missing or the resource
            // is not an IValueConverter, the cast yields null and the binding has no converter.
            imageGlobalStatus.SetBinding(Image.SourceProperty,
                new Binding(nameof(OpticalTerminalSummary.GlobalVerdict),
                    converter: FindResource("MeasurementStatusToImageSourceConverter") as IValueConverter));
            Grid.SetColumn(imageGlobalStatus, 0);
            Grid.SetRowSpan(imageGlobalStatus, 2);
            grid.Children.Add(imageGlobalStatus);

            var nameLabel = new Label
            {
                FontSize = 16,
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.MiddleTruncation,
                VerticalTextAlignment = TextAlignment.End
            };
            // The name is bottom-aligned in row 0 and the summary top-aligned in row 1, so the two
            // lines meet at the row's vertical middle.
            nameLabel.SetBinding(Label.TextProperty, new Binding(nameof(OpticalTerminalSummary.Name)));
            Grid.SetColumn(nameLabel, 1);
            Grid.SetRow(nameLabel, 0);
            grid.Children.Add(nameLabel);

            var summaryLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Start
            };
            summaryLabel.SetBinding(Label.TextProperty, new Binding(nameof(OpticalTerminalSummary.SummaryText)));
            Grid.SetColumn(summaryLabel, 1);
            Grid.SetRow(summaryLabel, 1);
            grid.Children.Add(summaryLabel);

            var detailsLayout = new StackLayout
            {
                Padding = new Thickness(35, 0, 10, 0),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetColumn(detailsLayout, 2);
            Grid.SetRowSpan(detailsLayout, 2);

            var terminalDetailsTap = new TapGestureRecognizer();
            // A second tap target limited to the arrow area in column 2, bound the same way but to
            // NavigateToTerminalDetailsCommand, whereas the grid-level tap opens port details.
            terminalDetailsTap.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("NavigateToTerminalDetailsCommand",
                    source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(RouteBuildAndAdHocViewModel))));
            terminalDetailsTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(OpticalTerminalSummary.Id)));
            detailsLayout.GestureRecognizers.Add(terminalDetailsTap);

            var arrowImage = new Image
            {
                Source = ImageSource.FromFile("ic_arrow_right"),
                HorizontalOptions = LayoutOptions.End,
                HeightRequest = 25,
                WidthRequest = 25,
                Margin = new Thickness(0)
            };
            detailsLayout.Children.Add(arrowImage);

            grid.Children.Add(detailsLayout);

            return grid;
        });
    }

    /// <summary>
    /// Returns the first match for key, from this view's resources and then the current
    /// application's; returns null when neither has it or Application.Current is null.
    /// </summary>
    private object FindResource(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
        {
            return value;
        }

        return null;
    }
}
