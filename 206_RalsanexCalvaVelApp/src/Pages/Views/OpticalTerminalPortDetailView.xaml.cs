/*
 * A MAUI view for a single optical device port that reacts to taps in one of two ways: it either
 * toggles the port's Checked flag or runs a navigation command with the port as its parameter. The
 * hosting page supplies the port, the command and the mode through three bindable properties, and
 * the tap handler reads them at tap time.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Ralsanex.CalvaVel.App.Models;

namespace Ralsanex.CalvaVel.App.Pages.Views;

[ExcludeFromCodeCoverage]
[XamlCompilation(XamlCompilationOptions.Compile)]
[SuppressMessage("ReSharper", "UnusedMember.Global")]
[SuppressMessage("ReSharper", "UnusedMember.Local")]
[SuppressMessage("ReSharper", "UnusedMemberInSuper.Global")]
public partial class OpticalTerminalPortDetailView : ContentView
{
    public static readonly BindableProperty SelectableOpticalDevicePortProperty =
        BindableProperty.Create(nameof(SelectableOpticalDevicePort), typeof(SelectableOpticalDevicePort),
            typeof(OpticalTerminalPortDetailView));

    public static readonly BindableProperty GoToPortDetailCommandProperty =
        BindableProperty.Create(nameof(GoToPortDetailCommand), typeof(ICommand),
            typeof(OpticalTerminalPortDetailView));

    /// <summary>
    /// Defaults to false, so a tap goes down the command path unless the host enables selection.
    /// </summary>
    public static readonly BindableProperty IsPortSelectableProperty =
        BindableProperty.Create(nameof(IsPortSelectable), typeof(bool), typeof(OpticalTerminalPortDetailView),
            false);


    public OpticalTerminalPortDetailView()
    {
        InitializeComponent();
    }

    public bool IsPortSelectable
    {
        get => (bool)GetValue(IsPortSelectableProperty);
        set => SetValue(IsPortSelectableProperty, value);
    }

    public SelectableOpticalDevicePort SelectableOpticalDevicePort
    {
        get => (SelectableOpticalDevicePort)GetValue(SelectableOpticalDevicePortProperty);
        set => SetValue(SelectableOpticalDevicePortProperty, value);
    }

    public ICommand GoToPortDetailCommand
    {
        get => (ICommand)GetValue(GoToPortDetailCommandProperty);
        set => SetValue(GoToPortDetailCommandProperty, value);
    }

    private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
    {
        // Selection mode takes priority, and in that mode the command is never invoked.
        if (IsPortSelectable)
        {
            // Writes to the bound port object itself, so a second tap restores the original value.
            SelectableOpticalDevicePort.Checked = !SelectableOpticalDevicePort.Checked;
        }
        else if (GoToPortDetailCommand.CanExecute(SelectableOpticalDevicePort))
        {
            // Runs only after CanExecute has accepted this same port.
            GoToPortDetailCommand.Execute(SelectableOpticalDevicePort);
        }
    }
}
