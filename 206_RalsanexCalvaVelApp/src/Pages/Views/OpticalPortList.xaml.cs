/*
 * A reusable view that takes a list of optical device ports and a command from its parent through
 * two bindable properties, so the page can bind port data and a navigation action into this view's
 * XAML.
 */
using Ralsanex.CalvaVel.App.Models;
using System.Collections.Generic;
using System.Windows.Input;

namespace Ralsanex.CalvaVel.App.Pages.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class OpticalPortList : ContentView
{
  public OpticalPortList()
  {
    // Loads the compiled XAML; it must run before any named element from the markup is used.
    InitializeComponent();
  }

  public List<FmsOpticalDevicePort> OpticalPorts
  {
      get => (List<FmsOpticalDevicePort>)GetValue(OpticalPortsProperty);
      set => SetValue(OpticalPortsProperty, value);
  }

  /// <summary>
  /// Bindings to this property default to two-way, so a list assigned inside the view flows back to
  /// the bound source.
  /// </summary>
  public static readonly BindableProperty OpticalPortsProperty =
      BindableProperty.Create(
          nameof(OpticalPorts),
          typeof(List<FmsOpticalDevicePort>),
          typeof(OpticalPortList),
          defaultValue: new List<FmsOpticalDevicePort>(),
          defaultBindingMode: BindingMode.TwoWay);
  public ICommand GoToTestDetailsCommand
{
    get => (ICommand)GetValue(GoToTestDetailsCommandProperty);
    set => SetValue(GoToTestDetailsCommandProperty, value);
}

/// <summary>
/// No default value is given, so the command is null until a parent binds one.
/// </summary>
public static readonly BindableProperty GoToTestDetailsCommandProperty =
    BindableProperty.Create(
        nameof(GoToTestDetailsCommand),
        typeof(ICommand),
        typeof(OpticalPortList),
        defaultBindingMode: BindingMode.TwoWay);

}
