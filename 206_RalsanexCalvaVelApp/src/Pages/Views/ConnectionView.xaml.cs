/*
 * A MAUI stack layout whose children are declared in XAML.
 */
using Microsoft.Maui.Controls;
namespace Ralsanex.CalvaVel.App.Pages.Views;
public partial class ConnectionView : StackLayout
{
    /// <summary>
    /// InitializeComponent builds the XAML-declared children; without it the layout stays empty.
    /// </summary>
    public ConnectionView() => InitializeComponent();
}
