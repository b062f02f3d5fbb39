/*
 * Code-behind for a MAUI page that uses one TestConfigurationViewModel as its binding context and
 * changes that view model's state from UI events. Tapping a list item keeps exactly one
 * TestConfigDetail marked selected. Each time the page appears it starts a test if the command
 * allows, then scrolls to the selected item. On leaving, it hides the test type selection, cancels
 * any running test and clears errors.
 */
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.ViewModels;
using System.ComponentModel;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;

namespace Ralsanex.CalvaVel.App.Pages;

public partial class TestConfigurationPage : ContentPage
{
    /// <summary>
    /// Same instance as BindingContext, so property changes made here reach the bound UI.
    /// </summary>
    private readonly TestConfigurationViewModel _viewModel;

    public TestConfigurationPage(TestConfigurationViewModel vm)
    {
        InitializeComponent();

        BindingContext = _viewModel = vm;

        // Enable SafeArea on this page
        On<iOS>().SetUseSafeArea(true);
    }

    private void TestConfigListView_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        // Unselect all items
        foreach (TestConfigDetail testConfig in TestConfigListView.ItemsSource)
        {
            testConfig.IsSelected = false;
        }

        _viewModel.SelectedItem = (TestConfigDetail)e.Item;
        _viewModel.SelectedItem.IsSelected = true;
    }

    protected override void OnAppearing()
    {
        if (_viewModel.StartTestCommand.CanExecute(null))
        {
            _viewModel.StartTestCommand.Execute(null);
        }

        // Ensure that every time the page appears, the selected item is visible in the list.

        foreach (TestConfigDetail testConfig in TestConfigListView.ItemsSource)
        {
            // If several items are flagged, each is scrolled to in turn, so the last one ends up
            // visible.
            if (testConfig.IsSelected)
            {
                TestConfigListView.ScrollTo(testConfig, ScrollToPosition.MakeVisible, false);
            }
        }

        base.OnAppearing();
    }

    protected override void OnDisappearing()
    {
        _viewModel.DisplayTestTypeSelection = false;

        // Cancelling only when the command allows it avoids running cancel when no test is active.
        if (_viewModel.CancelTestCommand.CanExecute(null))
        {
            _viewModel.CancelTestCommand.Execute(null);
        }

        _viewModel.RemoveErrorMessageAndHideErrorPanel();

        base.OnDisappearing();
    }

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        TestConfigDetail? testConfig = (TestConfigDetail)((TappedEventArgs)e).Parameter;

        string detailText = $"{Localization.LABEL_TEST_CONFIG} : {testConfig.Name}\n\n";
        detailText += $"{Localization.LABEL_DESCRIPTION} : {testConfig.Description}\n\n";
        detailText += $"{Localization.LABEL_DEFAULT} : {testConfig.IsDefault.ToString()}\n\n";

        // The alert is not awaited, so the handler returns while the dialog is still shown.
        DisplayAlert(Localization.TITLE_TEST_CONFIG_DETAILS, detailText, null, Localization.LABEL_CANCEL);
    }
}
