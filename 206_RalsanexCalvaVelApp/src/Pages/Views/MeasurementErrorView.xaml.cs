/*
 * Code-behind for a view that only loads its XAML content.
 */
namespace Ralsanex.CalvaVel.App.Pages.Views;

public partial class MeasurementErrorView : ContentView
{
    public MeasurementErrorView()
    {
        InitializeComponent();
    }
}
