/*
 * Code-behind that lets this XAML resource dictionary be created from code.
 */
namespace Ralsanex.CalvaVel.App.Pages.Views.DataTemplates;

public partial class TerminalItemTemplate : ResourceDictionary
{
	public TerminalItemTemplate ()
	{
        // Loads the resources declared in the paired XAML markup.
        InitializeComponent();
    }
}
