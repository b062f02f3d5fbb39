/*
 * Builds the ad hoc measurement page in code, showing or hiding result views, the spinner and the
 * test-type popup through bindings on the page's data.
 */
using CommunityToolkit.Maui.Converters;
using Microsoft.AppCenter.Analytics;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Ralsanex.CalvaVel.App.Converters;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Pages.Views;
using Ralsanex.CalvaVel.App.Resources;

namespace Ralsanex.CalvaVel.App.Pages;

public partial class OpticalRouteAdhocPage
{
    private ActivityIndicator MeasurementActivity;
    private TestParametersDrawerView TestDrawer;
    private Border TestTypePopup;
    private VerticalStackLayout TestTypesSelection;

    /// <summary>
    /// The start hint shows only while DisplayHrd, DisplayViewer and TestRunning are all false, and
    /// the dimming overlay follows the popup's visibility.
    /// </summary>
    private void InitializeComponent()
    {
        var enumBooleanConverter = new EnumBooleanConverter();
        var noneTrueConverter = new VariableMultiValueConverter { ConditionType = MultiBindingCondition.None };
        var testTypeRadioTemplate = new ControlTemplate(LoadTestTypeRadioTemplate);

        Resources = new ResourceDictionary();
        Resources.Add("EnumBooleanConverter", enumBooleanConverter);
        Resources.Add("OpticalRouteTypeBooleanConverter", new OpticalRouteTypeToBooleanConverter());
        Resources.Add("NoneTrueConverter", noneTrueConverter);
        Resources.Add("TestTypeRadioTemplate", testTypeRadioTemplate);

        Title = Localization.TITLE_ADHOC;
        SetDynamicResource(BackgroundColorProperty, "PrimaryPageBackgroundColor");
        Shell.SetNavBarHasShadow(this, false);

        var mainGrid = new Grid
        {
            RowSpacing = 0,
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star)
            }
        };

        var subHeader = new SubHeaderView();
        subHeader.SetBinding(SubHeaderView.TextProperty, new Binding("Route.Name"));
        subHeader.SetValue(SubHeaderView.HeaderNameProperty, Localization.TITLE_ADHOC);
        Grid.SetRow(subHeader, 0);
        mainGrid.Children.Add(subHeader);

        var connectionView = new ConnectionView();
        Grid.SetRow(connectionView, 1);
        mainGrid.Children.Add(connectionView);

        var measurementError = new MeasurementErrorView();
        measurementError.SetBinding(IsVisibleProperty, new Binding("DisplayMeasurementError"));
        Grid.SetRow(measurementError, 2);
        mainGrid.Children.Add(measurementError);

        var contentGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Star),
                new RowDefinition(new GridLength(60))
            }
        };
        Grid.SetRow(contentGrid, 3);

        MeasurementActivity = new ActivityIndicator
        {
            AutomationId = "MeasurementActivity",
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            Margin = new Thickness(30),
            Color = (Color)Application.Current.Resources["SecondaryTextColor"]
        };
        MeasurementActivity.SetBinding(IsVisibleProperty, new Binding("TestRunning"));
        MeasurementActivity.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("TestRunning"));
        contentGrid.Children.Add(MeasurementActivity);

        var tapStartLabel = new Label
        {
            Text = Localization.LABEL_TAP_START_TO_LAUNCH_A_MEASUREMENT,
            HorizontalTextAlignment = TextAlignment.Center,
            Margin = new Thickness(30),
            VerticalOptions = LayoutOptions.StartAndExpand
        };
        tapStartLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
        Grid.SetRow(tapStartLabel, 0);
        tapStartLabel.SetBinding(IsVisibleProperty, new MultiBinding
        {
            Converter = noneTrueConverter,
            Bindings =
            {
                new Binding("DisplayHrd"),
                new Binding("DisplayViewer"),
                new Binding("TestRunning")
            }
        });
        contentGrid.Children.Add(tapStartLabel);

        var hrdResult = new HRDResultView();
        hrdResult.SetBinding(IsVisibleProperty, new Binding("DisplayHrd"));
        Grid.SetRow(hrdResult, 0);
        contentGrid.Children.Add(hrdResult);

        var iolmResult = new IolmResultView();
        iolmResult.SetBinding(IsVisibleProperty, new Binding("DisplayViewer"));
        iolmResult.SetBinding(IolmResultView.IolmBriefJsonProperty, new Binding("TestResult.Json"));
        Grid.SetRow(iolmResult, 0);
        contentGrid.Children.Add(iolmResult);

        TestDrawer = new TestParametersDrawerView
        {
            VerticalOptions = LayoutOptions.End
        };
        TestDrawer.SetValue(TestParametersDrawerView.DisplayLinkRouteProperty, false);
        Grid.SetRowSpan(TestDrawer, 2);
        TestDrawer.SetBinding(TestParametersDrawerView.CurrentStartTestButtonStateProperty, new Binding("CurrentStartTestButtonState"));
        contentGrid.Children.Add(TestDrawer);

        TestTypePopup = new Border
        {
            Margin = new Thickness(25, 0, 25, 0),
            Padding = new Thickness(0, 20, 0, 15),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(4) },
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            WidthRequest = 340
        };

        var popupOverlay = new Grid
        {
            BackgroundColor = Colors.Black,
            Opacity = 0.5
        };
        popupOverlay.SetBinding(IsVisibleProperty, new Binding("IsVisible", source: TestTypePopup));
        Grid.SetRowSpan(popupOverlay, 2);
        contentGrid.Children.Add(popupOverlay);

        TestTypePopup.SetBinding(IsVisibleProperty, new Binding("DisplayTestTypeSelection"));
        TestTypePopup.SetDynamicResource(BackgroundColorProperty, "PopupBackgroundColor");
        Grid.SetRowSpan(TestTypePopup, 2);

        var popupContent = new VerticalStackLayout { Spacing = 0 };

        var selectTestTypeLabel = new Label
        {
            Text = Localization.LABEL_SELECT_TEST_TYPE,
            FontSize = 18,
            Margin = new Thickness(30, 0, 0, 15)
        };
        selectTestTypeLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
        popupContent.Children.Add(selectTestTypeLabel);

        var topSeparator = new BoxView { HeightRequest = 1, Margin = new Thickness(0) };
        topSeparator.SetDynamicResource(BackgroundColorProperty, "SecondarySystemFillColor");
        popupContent.Children.Add(topSeparator);

        TestTypesSelection = new VerticalStackLayout
        {
            Spacing = 0,
            Padding = new Thickness(30, 20, 30, 30)
        };
        RadioButtonGroup.SetGroupName(TestTypesSelection, "TestTypes");

        RadioButton CreateTestTypeRadioButton(string value, TestType testType, string title, string description)
        {
            var radioButton = new RadioButton
            {
                ControlTemplate = testTypeRadioTemplate,
                Value = value
            };
            radioButton.SetBinding(RadioButton.IsCheckedProperty, new Binding("TestType", BindingMode.TwoWay, enumBooleanConverter, testType));

            var radioContent = new VerticalStackLayout { Margin = new Thickness(6, 0, 0, 0) };

            var titleLabel = new Label { Text = title, FontSize = 16 };
            titleLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
            radioContent.Children.Add(titleLabel);

            var descriptionLabel = new Label { Text = description, FontSize = 12 };
            descriptionLabel.SetDynamicResource(Label.TextColorProperty, "SecondaryTextColor");
            radioContent.Children.Add(descriptionLabel);

            radioButton.Content = radioContent;
            return radioButton;
        }

        TestTypesSelection.Children.Add(CreateTestTypeRadioButton("HRD", TestType.HRD, Localization.TEST_TYPE_HRD, Localization.DESC_HRD));
        TestTypesSelection.Children.Add(CreateTestTypeRadioButton("RemoteiOLM", TestType.RemoteiOLM, Localization.TEST_TYPE_REMOTE_IOLM, Localization.DESC_REMOTE));

        var standardRadio = CreateTestTypeRadioButton("StandardiOLM", TestType.StandardiOLM, Localization.TEST_TYPE_STANDARD_IOLM, Localization.DESC_STANDARD);
        standardRadio.HorizontalOptions = LayoutOptions.Fill;
        TestTypesSelection.Children.Add(standardRadio);

        var fastRtuRadio = CreateTestTypeRadioButton("FastRTU", TestType.FastRTU, Localization.TEST_TYPE_FAST_RTU, Localization.DESC_FAST_RTU);
        fastRtuRadio.HorizontalOptions = LayoutOptions.Fill;
        TestTypesSelection.Children.Add(fastRtuRadio);

        popupContent.Children.Add(TestTypesSelection);

        var bottomSeparator = new BoxView { HeightRequest = 1, Margin = new Thickness(0) };
        bottomSeparator.SetDynamicResource(BackgroundColorProperty, "SecondarySystemFillColor");
        popupContent.Children.Add(bottomSeparator);

        var popupButtons = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.End,
            Spacing = 20,
            Margin = new Thickness(0, 10, 40, 0)
        };

        var cancelLabel = new Label
        {
            Text = Localization.LABEL_CANCEL,
            FontSize = 14,
            Padding = new Thickness(10, 5),
            FontAttributes = FontAttributes.Bold
        };
        cancelLabel.SetDynamicResource(Label.TextColorProperty, "TertiaryTextColor");
        var cancelTap = new TapGestureRecognizer();
        cancelTap.Tapped += HideTestTypeSelection;
        cancelLabel.GestureRecognizers.Add(cancelTap);
        popupButtons.Children.Add(cancelLabel);

        var okLabel = new Label
        {
            Text = Localization.LABEL_OK,
            FontSize = 14,
            Padding = new Thickness(10, 5),
            FontAttributes = FontAttributes.Bold
        };
        okLabel.SetDynamicResource(Label.TextColorProperty, "TertiaryTextColor");
        var okTap = new TapGestureRecognizer();
        okTap.Tapped += OnConfirm;
        okLabel.GestureRecognizers.Add(okTap);
        popupButtons.Children.Add(okLabel);

        popupContent.Children.Add(popupButtons);

        TestTypePopup.Content = popupContent;
        contentGrid.Children.Add(TestTypePopup);

        mainGrid.Children.Add(contentGrid);
        Content = mainGrid;
    }
}
