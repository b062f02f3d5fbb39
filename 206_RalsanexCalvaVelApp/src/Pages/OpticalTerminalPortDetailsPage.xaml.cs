/*
 * Builds this page's layout in code, stacking result views, drawer and test-type popup in one
 * cell.
 */
#region

using CommunityToolkit.Maui.Converters;
using Ralsanex.CalvaVel.App.Converters;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Pages.Views;
using Ralsanex.CalvaVel.App.Resources;
using Microsoft.Maui.Controls.Shapes;

#endregion

namespace Ralsanex.CalvaVel.App.Pages;

public partial class OpticalTerminalPortDetailsPage
{
    /// <summary>
    /// The dim overlay's visibility is bound to the popup's own visibility.
    /// </summary>
    private void InitializeComponent()
    {
        var enumBooleanConverter = new EnumBooleanConverter();
        var noneTrueConverter = new VariableMultiValueConverter { ConditionType = MultiBindingCondition.None };
        var testTypeRadioTemplate = new ControlTemplate(LoadTestTypeRadioTemplate);

        Resources = new ResourceDictionary
        {
            { "InverseBooleanConverter", new InverseBooleanConverter() },
            { "EnumBooleanConverter", enumBooleanConverter },
            { "NoneTrueConverter", noneTrueConverter },
            { "TestTypeRadioTemplate", testTypeRadioTemplate }
        };

        this.SetBinding(TitleProperty, "Title");
        SetDynamicResource(BackgroundColorProperty, "PrimaryPageBackgroundColor");
        Shell.SetNavBarHasShadow(this, false);

        var rootGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star)
            },
            RowSpacing = 0
        };

        var subHeader = new SubHeaderView();
        subHeader.SetBinding(SubHeaderView.TextProperty, "OpticalTerminalNamePortNumber");
        subHeader.SetValue(SubHeaderView.HeaderNameProperty, Localization.TITLE_OPTICAL_TERMINAL_PORT);
        rootGrid.Add(subHeader, 0, 0);

        rootGrid.Add(new ConnectionView(), 0, 1);

        var measurementError = new MeasurementErrorView { BackgroundColor = Colors.LightBlue };
        measurementError.SetBinding(IsVisibleProperty, "DisplayMeasurementError");
        rootGrid.Add(measurementError, 0, 2);

        var contentGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Star),
                new RowDefinition(new GridLength(60))
            }
        };

        MeasurementActivity = new ActivityIndicator
        {
            AutomationId = "MeasurementActivity",
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            Margin = new Thickness(30),
            Color = (Color)Application.Current!.Resources["SecondaryTextColor"]
        };
        MeasurementActivity.SetBinding(IsVisibleProperty, "TestRunning");
        MeasurementActivity.SetBinding(ActivityIndicator.IsRunningProperty, "TestRunning");
        contentGrid.Add(MeasurementActivity, 0, 0);

        var noLastTestLabel = new Label
        {
            Text = Localization.LABEL_NO_LAST_TEST,
            HorizontalTextAlignment = TextAlignment.Center,
            Margin = new Thickness(30),
            FontSize = 18,
            VerticalOptions = LayoutOptions.StartAndExpand
        };
        noLastTestLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
        noLastTestLabel.SetBinding(IsVisibleProperty, new MultiBinding
        {
            Converter = noneTrueConverter,
            Bindings =
            {
                new Binding("DisplayHrd"),
                new Binding("DisplayViewer"),
                new Binding("TestRunning")
            }
        });
        contentGrid.Add(noLastTestLabel, 0, 0);

        var hrdResult = new HRDResultView { VerticalOptions = LayoutOptions.Fill };
        hrdResult.SetBinding(IsVisibleProperty, "DisplayHrd");
        contentGrid.Add(hrdResult, 0, 0);

        var iolmResult = new IolmResultView();
        iolmResult.SetBinding(IsVisibleProperty, "DisplayViewer");
        iolmResult.SetBinding(IolmResultView.IolmBriefJsonProperty, "TestResult.Json");
        contentGrid.Add(iolmResult, 0, 0);

        TestDrawer = new TestParametersDrawerView { VerticalOptions = LayoutOptions.End };
        TestDrawer.SetValue(TestParametersDrawerView.DisplayLinkRouteProperty, true);
        Grid.SetRowSpan(TestDrawer, 2);
        TestDrawer.SetBinding(TestParametersDrawerView.CurrentStartTestButtonStateProperty, "CurrentStartTestButtonState");
        contentGrid.Add(TestDrawer);

        TestTypePopup = new Border
        {
            Margin = new Thickness(25, 0, 25, 0),
            Padding = new Thickness(0, 20, 0, 15),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(4) },
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            WidthRequest = 340
        };

        var overlay = new Grid
        {
            BackgroundColor = Colors.Black,
            Opacity = 0.5
        };
        overlay.SetBinding(IsVisibleProperty, new Binding("IsVisible", source: TestTypePopup));
        Grid.SetRowSpan(overlay, 2);
        contentGrid.Add(overlay);

        TestTypePopup.SetDynamicResource(BackgroundColorProperty, "PopupBackgroundColor");
        TestTypePopup.SetBinding(IsVisibleProperty, "DisplayTestTypeSelection");
        Grid.SetRowSpan(TestTypePopup, 2);

        var popupContent = new VerticalStackLayout { Spacing = 0 };

        var selectTestTypeLabel = new Label
        {
            Text = Localization.LABEL_SELECT_TEST_TYPE,
            FontSize = 18,
            Margin = new Thickness(30, 0, 0, 15)
        };
        selectTestTypeLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
        popupContent.Add(selectTestTypeLabel);

        popupContent.Add(CreateSeparator());

        TestTypesSelection = new VerticalStackLayout
        {
            Spacing = 0,
            VerticalOptions = LayoutOptions.Center,
            Padding = new Thickness(30, 20, 30, 30)
        };
        RadioButtonGroup.SetGroupName(TestTypesSelection, "TestTypes");
        TestTypesSelection.Add(CreateTestTypeRadioButton("HRD", TestType.HRD, Localization.TEST_TYPE_HRD, Localization.DESC_HRD));
        TestTypesSelection.Add(CreateTestTypeRadioButton("RemoteiOLM", TestType.RemoteiOLM, Localization.TEST_TYPE_REMOTE_IOLM, Localization.DESC_REMOTE));
        TestTypesSelection.Add(CreateTestTypeRadioButton("StandardiOLM", TestType.StandardiOLM, Localization.TEST_TYPE_STANDARD_IOLM, Localization.DESC_STANDARD));
        TestTypesSelection.Add(CreateTestTypeRadioButton("FastRTU", TestType.FastRTU, Localization.TEST_TYPE_FAST_RTU, Localization.DESC_FAST_RTU));
        popupContent.Add(TestTypesSelection);

        popupContent.Add(CreateSeparator());

        var buttonsLayout = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.End,
            Spacing = 20,
            Margin = new Thickness(0, 10, 40, 0)
        };

        var cancelTap = new TapGestureRecognizer();
        cancelTap.Tapped += HideTestTypeSelection;
        buttonsLayout.Add(CreateActionLabel(Localization.LABEL_CANCEL, cancelTap));

        var okTap = new TapGestureRecognizer();
        okTap.Tapped += OnConfirm;
        buttonsLayout.Add(CreateActionLabel(Localization.LABEL_OK, okTap));

        popupContent.Add(buttonsLayout);

        TestTypePopup.Content = popupContent;
        contentGrid.Add(TestTypePopup);

        rootGrid.Add(contentGrid, 0, 3);

        Content = rootGrid;

        BoxView CreateSeparator()
        {
            var separator = new BoxView
            {
                HeightRequest = 1,
                Margin = new Thickness(0)
            };
            separator.SetDynamicResource(BackgroundColorProperty, "SecondarySystemFillColor");
            return separator;
        }

        RadioButton CreateTestTypeRadioButton(string value, TestType testType, string title, string description)
        {
            var radioButton = new RadioButton
            {
                ControlTemplate = testTypeRadioTemplate,
                Value = value
            };
            radioButton.SetBinding(RadioButton.IsCheckedProperty,
                new Binding("TestType", BindingMode.TwoWay, enumBooleanConverter, testType));

            var titleLabel = new Label { Text = title, FontSize = 16 };
            titleLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");

            var descriptionLabel = new Label { Text = description, FontSize = 12 };
            descriptionLabel.SetDynamicResource(Label.TextColorProperty, "SecondaryTextColor");

            radioButton.Content = new VerticalStackLayout
            {
                Margin = new Thickness(6, 0, 0, 0),
                Children = { titleLabel, descriptionLabel }
            };
            return radioButton;
        }

        Label CreateActionLabel(string text, TapGestureRecognizer tapGesture)
        {
            var label = new Label
            {
                Text = text,
                FontSize = 14,
                Padding = new Thickness(10, 5),
                FontAttributes = FontAttributes.Bold,
                GestureRecognizers = { tapGesture }
            };
            label.SetDynamicResource(Label.TextColorProperty, "TertiaryTextColor");
            return label;
        }
    }
}
