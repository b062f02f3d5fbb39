namespace Ralsanex.CalvaVel.App.Resources.Styles;

public partial class Colors : Microsoft.Maui.Controls.ResourceDictionary
{
	public Colors()
	{
		InitializeComponent();
	}
}
