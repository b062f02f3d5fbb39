/*
 * Shows an optical terminal's details by binding the page to its view model and answering two of
 * its events with dialogs. A rename request opens a prompt whose result goes back through
 * ModifyTerminalName. A report that a port has no route opens an alert that can run
 * LinkPortToRouteCommand for that port.
 */
using System.Diagnostics.CodeAnalysis;
using Ralsanex.CalvaVel.App.ViewModels;
using Application = Microsoft.Maui.Controls.Application;
using Localization = Ralsanex.CalvaVel.App.Resources.Localization;

namespace Ralsanex.CalvaVel.App.Pages;

[ExcludeFromCodeCoverage]
public partial class OpticalTerminalDetailsPage
{
    private readonly OpticalTerminalDetailsViewModel _viewModel;
    
    public OpticalTerminalDetailsPage(
        OpticalTerminalDetailsViewModel vm
        )
    {
        // The same view model serves as binding source and event publisher, so it is stored before
        // the handlers subscribe.
        BindingContext = _viewModel = vm;
        _viewModel.OnModifyTerminalName += ViewModelOnOnModifyTerminalName;
        _viewModel.DisplayPortNotLinkedToRoute += ViewModelOnDisplayPortNotLinkedToRoute;
        InitializeComponent();
    }
    
    private async void ViewModelOnDisplayPortNotLinkedToRoute(object sender, 
        Models.SelectableOpticalDevicePort port)
    {
        var shouldLink = await Application.Current.MainPage.DisplayAlert(
                Localization.TITLE_ROUTE_DETAILS,
                Localization.MSG_TERMINAL_PORT_NOT_LINKED_TO_ROUTE, 
                Localization.LABEL_LINK_TO_ROUTE, 
                Localization.LABEL_CANCEL);
            
        if (shouldLink &&
            _viewModel.LinkPortToRouteCommand.CanExecute(
                null)
            )
        {
            _viewModel.LinkPortToRouteCommand.Execute(port);
        }
    }
    
    private async void ViewModelOnOnModifyTerminalName(object sender, string oldName)
    {
        // The prompt starts filled with the current name, and -1 leaves its length unlimited.
        var newName = await DisplayPromptAsync(
            Localization.LABEL_EDIT_TERMINAL_NAME,
            Localization.LABEL_ENTER_NEW_TERMINAL_NAME,
            Localization.LABEL_OK,
            Localization.BTN_CANCEL,
            null,
            -1,
            null,
            oldName
        );
        // Cancelling yields null and keeps the old name, but an empty entry is still passed on.
        if (newName != null)
        {
            _viewModel.ModifyTerminalName(newName);
        }
    }
}
