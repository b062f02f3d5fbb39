/*
 * Code-behind that lets this XAML resource dictionary be created from code.
 */
namespace Ralsanex.CalvaVel.App.Pages.Views.DataTemplates;

public partial class RouteItemTemplate : ResourceDictionary
{
	public RouteItemTemplate ()
	{
        // Loads the resources declared in the paired XAML markup.
        InitializeComponent();
    }
}
