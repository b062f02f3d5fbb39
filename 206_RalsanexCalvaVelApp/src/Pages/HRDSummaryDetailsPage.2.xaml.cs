/*
 * Builds in code the row template for a list of HRD summary items. Each row is a horizontally
 * scrollable cell: a separator line sits above a six-column grid holding a status icon, a tappable
 * port name, distance, loss, deviation and a verdict icon. Every value comes from a binding to the
 * row's item. Several bindings use converters that FindConverter looks up by key. Tapping the port
 * name raises TapGestureRecognizer_Tapped with the item's Id as command parameter.
 */
using Microsoft.Extensions.Configuration;
using Ralsanex.CalvaVel.Common.Models;
using Ralsanex.CalvaVel.App.Pages.Popups;
using Ralsanex.CalvaVel.App.Enums;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.Services;
using Ralsanex.CalvaVel.App.DependencyServices;
using Ralsanex.CalvaVel.App.Helpers;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.ViewModels;
using Ralsanex.CalvaVel.App.Models.Enums;


namespace Ralsanex.CalvaVel.App.Pages;

public partial class HRDSummaryDetailsPage : OrientationContentPage
{
    private DataTemplate CreateHRDSummaryItemTemplate()
    {
        // The factory lambda runs for each cell the list creates, so every row gets its own
        // controls, triggers and tap recognizer.
        return new DataTemplate(() =>
        {
            var separator = new BoxView { HeightRequest = 1 };
            // SetDynamicResource keeps the colour tied to the resource key, so replacing
            // SecondarySystemFillColor at run time recolours rows already on screen.
            separator.SetDynamicResource(VisualElement.BackgroundColorProperty, "SecondarySystemFillColor");

            var gridPortraitViewBody = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(5, 0, 0, 0),
                Padding = new Thickness(2, 0, 2, 0),
                ColumnSpacing = 3,
                RowSpacing = 2
            };
            gridPortraitViewBody.RowDefinitions.Add(new RowDefinition(GridLength.Star));
            // The fixed widths add up to 40+140+80+56+53+17 = 386. Five column gaps of 3 (15),
            // padding of 4 and a left margin of 5 bring a row to 410 units. A narrower screen
            // relies on the outer horizontal ScrollView to reach the right-hand columns.
            gridPortraitViewBody.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(40)));
            gridPortraitViewBody.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(140)));
            gridPortraitViewBody.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(80)));
            gridPortraitViewBody.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(56)));
            gridPortraitViewBody.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(53)));
            gridPortraitViewBody.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(17)));

            // HRD status icon
            var imgHRDStatus = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 16,
                IsVisible = false
            };

            // The image starts hidden. Each trigger fires only when HRDStatus equals a localized
            // label text, and then sets the icon and shows it. Any other value, including null,
            // keeps it hidden. HRDStatus must therefore hold the label text in the current
            // language.
            var permanentTrigger = new DataTrigger(typeof(Image))
            {
                Binding = new Binding("HRDStatus"),
                Value = Localization.LABEL_PERMANENT
            };
            permanentTrigger.Setters.Add(new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("ic_hrd_perm") });
            permanentTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            imgHRDStatus.Triggers.Add(permanentTrigger);

            var temporaryTrigger = new DataTrigger(typeof(Image))
            {
                Binding = new Binding("HRDStatus"),
                Value = Localization.LABEL_TEMPORARY
            };
            temporaryTrigger.Setters.Add(new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("ic_hrd_temp") });
            temporaryTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            imgHRDStatus.Triggers.Add(temporaryTrigger);

            gridPortraitViewBody.Add(imgHRDStatus, 0, 0);

            // Port name, tappable
            var labelPortName = new Label
            {
                TextDecorations = TextDecorations.Underline,
                LineBreakMode = LineBreakMode.MiddleTruncation,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                VerticalTextAlignment = TextAlignment.Start,
                FontSize = 16
            };
            labelPortName.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
            labelPortName.SetBinding(Label.TextProperty, "PortName");

            // A port name of exactly "-" drops the underline, so a missing name does not look like
            // a link.
            var noPortNameTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("PortName"),
                Value = "-"
            };
            noPortNameTrigger.Setters.Add(new Setter { Property = Label.TextDecorationsProperty, Value = TextDecorations.None });
            labelPortName.Triggers.Add(noPortNameTrigger);

            var portNameTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            portNameTap.Tapped += TapGestureRecognizer_Tapped;
            // Binding CommandParameter to Id lets the shared Tapped handler tell which item's port
            // name was tapped, since TappedEventArgs.Parameter carries that value.
            portNameTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "Id");
            labelPortName.GestureRecognizers.Add(portNameTap);

            gridPortraitViewBody.Add(labelPortName, 1, 0);

            // Distance
            var labelPosition = new Label
            {
                FontSize = 16,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End,
                VerticalTextAlignment = TextAlignment.End
            };
            labelPosition.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
            // FindConverter can return null. The binding then runs without a converter and shows
            // the raw FormattedDistance value.
            labelPosition.SetBinding(Label.TextProperty, "FormattedDistance", converter: FindConverter("NullOrEmptyToDashConverter"));
            gridPortraitViewBody.Add(labelPosition, 2, 0);

            // Loss
            var labelLoss = new Label
            {
                FontSize = 16,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End,
                VerticalTextAlignment = TextAlignment.End
            };
            labelLoss.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
            labelLoss.SetBinding(Label.TextProperty, "FormattedLoss", converter: FindConverter("NullOrEmptyToDashConverter"));
            gridPortraitViewBody.Add(labelLoss, 3, 0);

            // Deviation, coloured by verdict
            var labelDeviation = new Label
            {
                FontSize = 16,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End
            };
            // Unlike the other labels, the deviation colour is not a theme resource but comes from
            // DeviationVerdict through a converter.
            labelDeviation.SetBinding(Label.TextColorProperty, "DeviationVerdict", converter: FindConverter("MeasurementStatusToColor"));
            labelDeviation.SetBinding(Label.TextProperty, "FormattedDeviation", converter: FindConverter("NullOrEmptyToDashConverter"));
            gridPortraitViewBody.Add(labelDeviation, 4, 0);

            // Verdict icon
            var imageStatus = new Image
            {
                HeightRequest = 16,
                WidthRequest = 16,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            imageStatus.SetBinding(Image.SourceProperty, "DeviationVerdict", converter: FindConverter("MeasurementStatusToImageSource"));
            // The icon's image and its visibility both follow DeviationVerdict, each through its
            // own converter.
            imageStatus.SetBinding(VisualElement.IsVisibleProperty, "DeviationVerdict", converter: FindConverter("MeasurementStatusToVisiblility"));
            gridPortraitViewBody.Add(imageStatus, 5, 0);

            var stackLayout = new StackLayout();
            stackLayout.Children.Add(separator);
            stackLayout.Children.Add(gridPortraitViewBody);

            // The separator and grid are stacked inside the scroll view, so they scroll sideways
            // together and the scroll bar is always shown.
            var scrollView = new ScrollView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Orientation = ScrollOrientation.Horizontal,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Always,
                Content = stackLayout
            };

            // ViewCell is the cell type list views expect, so the scroll view is wrapped as its
            // View.
            return new ViewCell { View = scrollView };
        });
    }

    /// <summary>
    /// Looks up a value converter by resource key for the bindings above, returning null when none
    /// is usable.
    /// </summary>
    private IValueConverter FindConverter(string key)
    {
        // The page's own Resources are searched first, then the application's. With no current
        // Application, the ?. yields a null bool?, and "== true" treats that as not found. A key
        // that exists but holds something other than an IValueConverter also yields null through
        // the "as" cast.
        if (Resources.TryGetValue(key, out var value) || Application.Current?.Resources.TryGetValue(key, out value) == true)
            return value as IValueConverter;
        return null;
    }
}
