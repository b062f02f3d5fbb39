/*
 * A MAUI resource dictionary whose entries come from its paired XAML markup.
 */
using Microsoft.Maui.Controls.Shapes;

namespace Ralsanex.CalvaVel.App.Resources.Styles;

public partial class LightTheme : Microsoft.Maui.Controls.ResourceDictionary
{
	public LightTheme()
	{
		// Without this call the dictionary stays empty.
		InitializeComponent();
	}
}
