using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages;

/// <summary>
/// Creates an optical terminal: its name, its number of ports and the ports linked to the route.
/// </summary>
public partial class CreateOpticalTerminalPage
{
    private readonly CreateOpticalTerminalViewModel _viewModel;

    public CreateOpticalTerminalPage(CreateOpticalTerminalViewModel vm)
    {
        BindingContext = _viewModel = vm;
        InitializeComponent();
    }

    private void OnNameTextChanged(object sender, TextChangedEventArgs e) => Execute(_viewModel.ValidateTerminalNameCommand);

    private void OnPortTextChanged(object sender, TextChangedEventArgs e) => Execute(_viewModel.ValidatePortNumberCommand);

    private static void Execute(System.Windows.Input.ICommand command)
    {
        if (command.CanExecute(null))
        {
            command.Execute(null);
        }
    }

    private sealed partial class PortRowTemplate
    {
        /// <summary>The elements above the template, nearest first, whose resources are searched.</summary>
        private object[] parentValues;
    }
}
