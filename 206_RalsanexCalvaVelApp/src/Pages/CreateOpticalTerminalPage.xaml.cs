#nullable disable
using System.Collections.Generic;
using CommunityToolkit.Maui.Converters;
using Ralsanex.CalvaVel.App.Pages.Views;
using Ralsanex.CalvaVel.App.Resources;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;

namespace Ralsanex.CalvaVel.App.Pages;

public partial class CreateOpticalTerminalPage : ContentPage
{
    private Entry OpticalTerminalNameEntry;
    private Entry OpticalTerminalPortsEntry;
    private Grid grid;
    private ActivityIndicator LoadingCreatePort;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
    [System.Diagnostics.CodeAnalysis.MemberNotNull(nameof(OpticalTerminalNameEntry))]
    [System.Diagnostics.CodeAnalysis.MemberNotNull(nameof(OpticalTerminalPortsEntry))]
    [System.Diagnostics.CodeAnalysis.MemberNotNull(nameof(grid))]
    [System.Diagnostics.CodeAnalysis.MemberNotNull(nameof(LoadingCreatePort))]
    private void InitializeComponent()
    {
        object FindResource(string key)
        {
            if (this.Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }

        var nameEntry = new Entry();
        var portsEntry = new Entry();
        var portsGrid = new Grid();
        var loadingIndicator = new ActivityIndicator();

        INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
        NameScope.SetNameScope(this, nameScope);
        nameScope.RegisterName("OpticalTerminalNameEntry", nameEntry);
        if (nameEntry.StyleId is null)
            nameEntry.StyleId = "OpticalTerminalNameEntry";
        nameScope.RegisterName("OpticalTerminalPortsEntry", portsEntry);
        if (portsEntry.StyleId is null)
            portsEntry.StyleId = "OpticalTerminalPortsEntry";
        nameScope.RegisterName("grid", portsGrid);
        if (portsGrid.StyleId is null)
            portsGrid.StyleId = "grid";
        nameScope.RegisterName("LoadingCreatePort", loadingIndicator);
        if (loadingIndicator.StyleId is null)
            loadingIndicator.StyleId = "LoadingCreatePort";

        this.OpticalTerminalNameEntry = nameEntry;
        this.OpticalTerminalPortsEntry = portsEntry;
        this.grid = portsGrid;
        this.LoadingCreatePort = loadingIndicator;

        this.SetValue(Shell.PresentationModeProperty, PresentationMode.Modal);
        this.SetDynamicResource(VisualElement.BackgroundColorProperty, "PrimaryPageBackgroundColor");

        var isNotNullOrEmpty = new IsStringNotNullOrEmptyConverter();
        this.Resources.Add("IsNotNullOrEmpty", isNotNullOrEmpty);
        this.Resources.Add("InvertedBoolConverter", new InvertedBoolConverter());

        var rootGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Star },
                new RowDefinition { Height = GridLength.Auto },
            },
        };

        var connectionView = new ConnectionView();
        Grid.SetRow(connectionView, 0);

        var headerView = new ModalHeaderView();
        headerView.SetValue(ModalHeaderView.TitleProperty, Localization.LABEL_CREATE_OPTICAL_TERMINAL);
        Grid.SetRow(headerView, 1);

        var mainGrid = new Grid
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(16, 12, 16, 12),
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Star },
                new RowDefinition { Height = GridLength.Auto },
            },
        };
        Grid.SetRow(mainGrid, 2);

        var formGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Star },
            },
        };
        Grid.SetRow(formGrid, 0);

        var formStack = new StackLayout();

        var nameLabel = new Label
        {
            Padding = new Thickness(3, 0, 0, 0),
            Margin = new Thickness(0, 4, 0, 0),
            Text = Localization.LABEL_OPTICAL_TERMINAL_NAME,
            FontSize = 14,
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.End,
        };
        nameLabel.SetDynamicResource(Label.TextColorProperty, "SecondaryTextColor");
        formStack.Children.Add(nameLabel);

        nameEntry.AutomationId = "OpticalTerminalNameEntry";
        nameEntry.SetBinding(Entry.TextProperty, new Binding("OpticalTerminalName.Value", BindingMode.TwoWay));
        nameEntry.SetDynamicResource(Entry.TextColorProperty, "PrimaryTextColor");
        nameEntry.TextChanged += OnNameTextChanged;
        nameEntry.FontSize = 16;
        nameEntry.MaxLength = 250;
        nameEntry.ClearButtonVisibility = ClearButtonVisibility.WhileEditing;
        formStack.Children.Add(nameEntry);

        var nameErrorLabel = new Label
        {
            FontSize = 12,
            TextColor = Colors.Red,
        };
        nameErrorLabel.SetBinding(VisualElement.IsVisibleProperty, "OpticalTerminalName.HasError");
        nameErrorLabel.SetBinding(Label.TextProperty, "OpticalTerminalName.Error");
        formStack.Children.Add(nameErrorLabel);

        var portsLabel = new Label
        {
            Padding = new Thickness(3, 0, 0, 0),
            Margin = new Thickness(0, 4, 0, 0),
            Text = Localization.LABEL_NUMBER_PORTS,
            FontSize = 14,
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.End,
        };
        portsLabel.SetDynamicResource(Label.TextColorProperty, "SecondaryTextColor");
        formStack.Children.Add(portsLabel);

        portsEntry.AutomationId = "OpticalTerminalPortsEntry";
        portsEntry.SetBinding(Entry.TextProperty, new Binding("OpticalTerminalNumberOfPorts.Value", BindingMode.TwoWay));
        portsEntry.TextChanged += OnPortTextChanged;
        portsEntry.SetDynamicResource(Entry.TextColorProperty, "PrimaryTextColor");
        portsEntry.FontSize = 16;
        portsEntry.ClearButtonVisibility = ClearButtonVisibility.WhileEditing;
        portsEntry.VerticalOptions = LayoutOptions.Start;
        portsEntry.MaxLength = 3;
        portsEntry.Keyboard = Keyboard.Numeric;
        formStack.Children.Add(portsEntry);

        var portsErrorLabel = new Label
        {
            FontSize = 12,
            TextColor = Colors.Red,
        };
        portsErrorLabel.SetBinding(VisualElement.IsVisibleProperty, "OpticalTerminalNumberOfPorts.HasError");
        portsErrorLabel.SetBinding(Label.TextProperty, "OpticalTerminalNumberOfPorts.Error");
        formStack.Children.Add(portsErrorLabel);

        var routeNameSpan = new Span();
        routeNameSpan.SetBinding(Span.TextProperty, "RouteName");
        var routeLabel = new Label
        {
            LineBreakMode = LineBreakMode.WordWrap,
            Margin = new Thickness(0, 16, 0, 8),
            FormattedText = new FormattedString
            {
                Spans =
                {
                    new Span { Text = Localization.LABEL_THE_FOLLOWING_PORTS_WILL_BE_ADDED_TO_THE_ROUTE },
                    routeNameSpan,
                },
            },
        };
        routeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("RouteName", converter: isNotNullOrEmpty));
        formStack.Children.Add(routeLabel);

        formGrid.Children.Add(formStack);

        var portsHeaderGrid = new Grid
        {
            Margin = new Thickness(0, 0, 0, 8),
            HeightRequest = 40,
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) },
            },
        };
        portsHeaderGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("RouteName", converter: isNotNullOrEmpty));
        Grid.SetRow(portsHeaderGrid, 1);

        var selectAllButton = new ToggleButton();
        selectAllButton.SetBinding(ToggleButton.IsToggledProperty, "LinkAllPortsToRoute");
        selectAllButton.SetBinding(ToggleButton.ButtonTappedProperty, "ToggleLinkAllPortsToRouteCommand");
        selectAllButton.SetValue(ToggleButton.TextProperty, Localization.LABEL_SELECT_ALL);
        selectAllButton.SetValue(Microsoft.Maui.Controls.Compatibility.Layout.PaddingProperty, new Thickness(0, 6, 0, 6));
        selectAllButton.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
        Grid.SetColumn(selectAllButton, 0);
        portsHeaderGrid.Children.Add(selectAllButton);

        var portNumberTitleLabel = new Label
        {
            Text = Localization.LABEL_PORT_NUMBER_TITLE,
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalTextAlignment = TextAlignment.Center,
            Margin = new Thickness(12, 0, 0, 0),
        };
        Grid.SetColumn(portNumberTitleLabel, 1);
        portsHeaderGrid.Children.Add(portNumberTitleLabel);

        var routeTitleLabel = new Label
        {
            Text = Localization.LABEL_ROUTE,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
        };
        Grid.SetColumn(routeTitleLabel, 2);
        portsHeaderGrid.Children.Add(routeTitleLabel);

        formGrid.Children.Add(portsHeaderGrid);

        portsGrid.Padding = new Thickness(0, 0, 0, 0);
        portsGrid.Margin = new Thickness(0, 0, 0, 0);
        Grid.SetRow(portsGrid, 2);
        portsGrid.VerticalOptions = LayoutOptions.FillAndExpand;
        portsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

        var portsCollectionView = new CollectionView
        {
            Margin = new Thickness(0, 0, 0, 12),
            ItemTemplate = new DataTemplate(() =>
            {
                var portView = new NewPortView();
                portView.SetBinding(NewPortView.TextProperty, "Port.PortNumber");
                portView.SetBinding(BindableObject.BindingContextProperty, new Binding(".", BindingMode.TwoWay));
                return portView;
            }),
        };
        portsCollectionView.SetBinding(ItemsView.ItemsSourceProperty, "TerminalPortsToLink");
        portsCollectionView.SetBinding(VisualElement.IsVisibleProperty, new Binding("RouteName", converter: isNotNullOrEmpty));
        Grid.SetRow(portsCollectionView, 0);
        portsGrid.Children.Add(portsCollectionView);

        formGrid.Children.Add(portsGrid);
        mainGrid.Children.Add(formGrid);

        var createButton = new Button
        {
            AutomationId = "CreateOpticalTerminal",
            VerticalOptions = LayoutOptions.Start,
            TextColor = Colors.White,
            Text = Localization.BTN_CREATE,
        };
        createButton.SetBinding(Button.CommandProperty, "CreateOpticalTerminalCommand");
        Grid.SetRow(createButton, 1);

        var normalState = new VisualState { Name = "Normal" };
        normalState.Setters.Add(new Setter
        {
            Property = VisualElement.BackgroundProperty,
            Value = FindResource("DorlerexBlue"),
        });
        normalState.Setters.Add(new Setter
        {
            Property = VisualElement.BackgroundColorProperty,
            Value = new DynamicResource("DorlerexBlue"),
        });

        var disabledState = new VisualState { Name = "Disabled" };
        disabledState.Setters.Add(new Setter
        {
            Property = VisualElement.BackgroundProperty,
            Value = FindResource("DisabledItemBackgroundColor"),
        });
        disabledState.Setters.Add(new Setter
        {
            Property = VisualElement.BackgroundColorProperty,
            Value = new DynamicResource("DisabledItemBackgroundColor"),
        });

        var commonStates = new VisualStateGroup { Name = "CommonStates" };
        commonStates.States.Add(normalState);
        commonStates.States.Add(disabledState);
        createButton.SetValue(VisualStateManager.VisualStateGroupsProperty, new VisualStateGroupList { commonStates });
        mainGrid.Children.Add(createButton);

        loadingIndicator.AutomationId = "LoadingCreatePortId";
        loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, "DisplayLoading");
        loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "DisplayLoading");
        loadingIndicator.VerticalOptions = LayoutOptions.StartAndExpand;
        loadingIndicator.HorizontalOptions = LayoutOptions.CenterAndExpand;
        loadingIndicator.Margin = new Thickness(10);
        loadingIndicator.Color = (Color)FindResource("SecondaryTextColor");

        rootGrid.Children.Add(connectionView);
        rootGrid.Children.Add(headerView);
        rootGrid.Children.Add(mainGrid);
        rootGrid.Children.Add(loadingIndicator);

        this.Content = rootGrid;
    }
}
