/*
 * Code-behind for a XAML view whose constructor only calls InitializeComponent to load its markup.
 */
using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages.Views;

public partial class HRDResultView
{
    public HRDResultView()
    {
        InitializeComponent();
    }
}
