/*
 * Builds, in code, the item template for one test-result row and resolves the static resources
 * that template needs. Each row is a four-column grid showing the category, the type, the
 * formatted time and a verdict icon. Tapping a row runs a command taken from the enclosing
 * RouteBuildAndAdHocViewModel and passes it the row's result id. The icon's converter is fetched
 * through FindStaticResource.
 */
using Ralsanex.CalvaVel.App.Pages.Views.DesignViews;
using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class RouteBuildAndAdHocView : ContentView
{
    public RouteBuildAndAdHocView()
    {
        InitializeComponent();
    }

    private DataTemplate CreateTestResultItemTemplate()
    {
        // The factory runs once per realized item, so every row gets its own grid, gesture and
        // labels, and their bindings resolve against that item's BindingContext.
        return new DataTemplate(() =>
        {
            // The fixed 80 and 50 widths hold the category and type, the star column gives the
            // time whatever width is left, and the auto column fits the 18-wide icon plus its
            // margin.
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(new GridLength(80)),
                    new ColumnDefinition(new GridLength(50)),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto)
                },
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto)
                }
            };

            var tapGesture = new TapGestureRecognizer();
            // The item itself has no such command, so the binding climbs to the nearest ancestor
            // whose BindingContext is a RouteBuildAndAdHocViewModel.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("NavigateToTestResultCommand",
                    source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(RouteBuildAndAdHocViewModel))));
            // Unlike the command, the parameter binds against the row's own item, using the path
            // exactly as written.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("resultId"));
            grid.GestureRecognizers.Add(tapGesture);

            var categoryLabel = new Label
            {
                FontSize = 16,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start
            };
            categoryLabel.SetBinding(Label.TextProperty, new Binding("TestCategory"));
            Grid.SetColumn(categoryLabel, 0);
            grid.Children.Add(categoryLabel);

            var typeLabel = new Label
            {
                FontSize = 16,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            typeLabel.SetBinding(Label.TextProperty, new Binding("TestType"));
            Grid.SetColumn(typeLabel, 1);
            grid.Children.Add(typeLabel);

            var timeLabel = new Label
            {
                FontSize = 16,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.WordWrap
            };
            timeLabel.SetBinding(Label.TextProperty, new Binding("FormattedTestTime", BindingMode.OneWay));
            Grid.SetColumn(timeLabel, 2);
            grid.Children.Add(timeLabel);

            var verdictImage = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                HeightRequest = 18,
                WidthRequest = 18,
                Margin = new Thickness(0, 6, 8, 6)
            };
            // The converter is looked up each time a row is built. If the key is absent, the as
            // cast yields null and the binding hands the raw GlobalVerdict value to Source.
            verdictImage.SetBinding(Image.SourceProperty,
                new Binding("GlobalVerdict",
                    converter: FindStaticResource("MeasurementStatusToImageSourceConverter") as IValueConverter));
            Grid.SetColumn(verdictImage, 3);
            grid.Children.Add(verdictImage);

            return grid;
        });
    }

    /// <summary>
    /// Searches this view's own Resources first, then the application's, and returns null when
    /// neither holds the key. Resources of enclosing pages in between are not searched.
    /// </summary>
    private object FindStaticResource(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
        {
            return value;
        }

        return null;
    }
}
