/*
 * Builds in code the landscape row template for a results list, where each row is a horizontally
 * scrollable grid of labels and icons bound to properties of the row's data item.
 * CreateLandscapeHrdCell assembles the row and uses CreateValueLabel for the plain right-aligned
 * value columns. FindConverter looks up value converters by resource key, first in the page's
 * resources and then in the application's. RegisterName records each named control in a name scope
 * that belongs to that one cell.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class HRDSummaryDetailsPage : OrientationContentPage
{
    // ── Landscape row template ───────────────────────────────────────────────
    // One row of the landscape results list, bound to an HRDSummaryModel.
    private ViewCell CreateLandscapeHrdCell()
    {
        var cell = new ViewCell();
        // Each cell gets its own name scope, so every row can register the same names, such as
        // "labelLoss", without clashing with other rows.
        var nameScope = new Microsoft.Maui.Controls.Internals.NameScope();
        Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(cell, nameScope);

        // The fixed columns need more width than some screens give them, so the row scrolls
        // sideways. The widths sum to 605, plus 8 gaps of 3, 5 of margin and 4 of padding, for
        // about 638 units.
        var scrollView = new ScrollView
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            Orientation = ScrollOrientation.Horizontal,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Default
        };

        var stackLayout = new StackLayout();

        // This one-unit line sits above every row. Its colour follows the theme resource, because
        // a dynamic resource updates when the resource changes.
        var separator = new BoxView { HeightRequest = 1 };
        separator.SetDynamicResource(VisualElement.BackgroundColorProperty, "SecondarySystemFillColor");
        stackLayout.Children.Add(separator);

        var gridLandscapeBody = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(5, 0, 0, 0),
            Padding = new Thickness(2, 0, 2, 0),
            ColumnSpacing = 3,
            RowSpacing = 2
        };
        gridLandscapeBody.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
        // Column order: 0 status icon, 1 port name, 2 position, 3 loss, 4 deviation, 5 verdict
        // icon, 6 peak, 7 budget, 8 limit. The column indexes passed below must match this list.
        gridLandscapeBody.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
        gridLandscapeBody.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(140) });
        gridLandscapeBody.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });
        gridLandscapeBody.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(56) });
        gridLandscapeBody.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(56) });
        gridLandscapeBody.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(17) });
        gridLandscapeBody.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(72) });
        gridLandscapeBody.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(72) });
        gridLandscapeBody.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(72) });
        RegisterName(nameScope, "gridLandscapeBody", gridLandscapeBody);

        // HRD status icon (permanent / temporary)
        var imgHRDStatus = new Image
        {
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center,
            HeightRequest = 16,
            IsVisible = false
        };
        Grid.SetRow(imgHRDStatus, 0);
        Grid.SetColumn(imgHRDStatus, 0);
        // The icon starts hidden, and each trigger shows it with its own image only when HRDStatus
        // equals the matching localized label. Any other status, including null, leaves the icon
        // invisible.
        imgHRDStatus.Triggers.Add(new DataTrigger(typeof(Image))
        {
            Binding = new Binding("HRDStatus"),
            Value = Localization.LABEL_PERMANENT,
            Setters =
            {
                new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("ic_hrd_perm") },
                new Setter { Property = VisualElement.IsVisibleProperty, Value = true }
            }
        });
        imgHRDStatus.Triggers.Add(new DataTrigger(typeof(Image))
        {
            Binding = new Binding("HRDStatus"),
            Value = Localization.LABEL_TEMPORARY,
            Setters =
            {
                new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("ic_hrd_temp") },
                new Setter { Property = VisualElement.IsVisibleProperty, Value = true }
            }
        });
        RegisterName(nameScope, "imgHRDStatus", imgHRDStatus);
        gridLandscapeBody.Children.Add(imgHRDStatus);

        // Port name (tappable)
        var labelPortName = new Label
        {
            LineBreakMode = LineBreakMode.MiddleTruncation,
            TextDecorations = TextDecorations.Underline,
            HorizontalOptions = LayoutOptions.StartAndExpand,
            VerticalOptions = LayoutOptions.StartAndExpand,
            VerticalTextAlignment = TextAlignment.Start,
            FontSize = 16
        };
        labelPortName.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
        labelPortName.SetBinding(Label.TextProperty, new Binding("PortName"));
        Grid.SetRow(labelPortName, 0);
        Grid.SetColumn(labelPortName, 1);
        // When PortName is the "-" placeholder, the underline is removed. The tap recognizer below
        // is still attached, so the label still responds to taps.
        labelPortName.Triggers.Add(new DataTrigger(typeof(Label))
        {
            Binding = new Binding("PortName"),
            Value = "-",
            Setters =
            {
                new Setter { Property = Label.TextDecorationsProperty, Value = TextDecorations.None }
            }
        });
        // The tap handler gets the row's Id through CommandParameter, and it is the same handler
        // for every row. The binding resolves against the cell's data item.
        var portTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
        portTap.Tapped += TapGestureRecognizer_Tapped;
        portTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("Id"));
        labelPortName.GestureRecognizers.Add(portTap);
        gridLandscapeBody.Children.Add(labelPortName);

        // Position and loss use the shared value-label layout. Empty values are shown through the
        // dash converter.
        var labelPosition = CreateValueLabel(2, "FormattedDistance", "NullOrEmptyToDashConverter");
        RegisterName(nameScope, "labelPosition", labelPosition);
        gridLandscapeBody.Children.Add(labelPosition);

        var labelLoss = CreateValueLabel(3, "FormattedLoss", "NullOrEmptyToDashConverter");
        RegisterName(nameScope, "labelLoss", labelLoss);
        gridLandscapeBody.Children.Add(labelLoss);

        // Deviation, coloured by its verdict
        var labelDeviation = new Label
        {
            FontSize = 16,
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.End
        };
        Grid.SetRow(labelDeviation, 0);
        Grid.SetColumn(labelDeviation, 4);
        // Unlike the other value labels, the text colour comes from the deviation verdict through
        // a converter rather than from the theme colour resource.
        labelDeviation.SetBinding(Label.TextColorProperty,
            new Binding("DeviationVerdict", converter: FindConverter("MeasurementStatusToColor")));
        labelDeviation.SetBinding(Label.TextProperty,
            new Binding("FormattedDeviation", converter: FindConverter("NullOrEmptyToDashConverter")));
        RegisterName(nameScope, "labelDeviation", labelDeviation);
        gridLandscapeBody.Children.Add(labelDeviation);

        // Deviation verdict icon
        var imageStatus = new Image
        {
            HeightRequest = 16,
            WidthRequest = 16,
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetRow(imageStatus, 0);
        Grid.SetColumn(imageStatus, 5);
        // The verdict drives both the icon image and its visibility, so the two converters have to
        // agree on which verdicts show an icon.
        imageStatus.SetBinding(Image.SourceProperty,
            new Binding("DeviationVerdict", converter: FindConverter("MeasurementStatusToImageSource")));
        imageStatus.SetBinding(VisualElement.IsVisibleProperty,
            new Binding("DeviationVerdict", converter: FindConverter("MeasurementStatusToVisiblility")));
        RegisterName(nameScope, "ImageStatus", imageStatus);
        gridLandscapeBody.Children.Add(imageStatus);

        var labelPeak = CreateValueLabel(6, "FormattedPeakLevel", "NullOrEmptyToDashConverter");
        RegisterName(nameScope, "labelPeak", labelPeak);
        gridLandscapeBody.Children.Add(labelPeak);

        var labelBudget = CreateValueLabel(7, "FormattedBudget", "NullOrEmptyToDashConverter");
        RegisterName(nameScope, "labelBudget", labelBudget);
        gridLandscapeBody.Children.Add(labelBudget);

        // Limit is bound to the raw value and rounded by its converter rather than pre-formatted.
        // It is centred vertically, while the other value labels align to the bottom.
        var labelLimit = CreateValueLabel(8, "Limit", "DoubleToTwoDecimalRound");
        labelLimit.VerticalTextAlignment = TextAlignment.Center;
        RegisterName(nameScope, "labelLimit", labelLimit);
        gridLandscapeBody.Children.Add(labelLimit);

        stackLayout.Children.Add(gridLandscapeBody);
        scrollView.Content = stackLayout;
        cell.View = scrollView;
        return cell;
    }

    /// <summary>
    /// Builds a right- and bottom-aligned 16-point label in row 0 of the given column. Its text is
    /// bound to path through the converter found under converterKey. The caller still has to add
    /// the label to the grid and register its name.
    /// </summary>
    private Label CreateValueLabel(int column, string path, string converterKey)
    {
        var label = new Label
        {
            FontSize = 16,
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.End,
            VerticalTextAlignment = TextAlignment.End
        };
        label.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
        label.SetBinding(Label.TextProperty, new Binding(path, converter: FindConverter(converterKey)));
        Grid.SetRow(label, 0);
        Grid.SetColumn(label, column);
        return label;
    }

    private IValueConverter? FindConverter(string key)
    {
        // The page's own resources win over the application's. If the page holds the key but the
        // value is not a converter, the result is null and the application resources are not
        // checked.
        if (Resources.TryGetValue(key, out var value))
        {
            return value as IValueConverter;
        }

        // When neither dictionary has the key, the binding gets a null converter and shows the
        // bound value without conversion.
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
        {
            return value as IValueConverter;
        }

        return null;
    }

    /// <summary>
    /// Registers the element under name in the cell's scope and copies the name into StyleId. A
    /// StyleId that is already set is kept.
    /// </summary>
    private static void RegisterName(Microsoft.Maui.Controls.Internals.INameScope scope, string name, Element element)
    {
        scope.RegisterName(name, element);
        if (element.StyleId == null)
        {
            element.StyleId = name;
        }
    }
}
