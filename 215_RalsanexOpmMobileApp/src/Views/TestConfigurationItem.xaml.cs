/*
 * Code-behind for a reusable view that only loads its XAML layout.
 */
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views
{
	public partial class TestConfigurationItem : ContentView
	{
		public TestConfigurationItem()
		{
			InitializeComponent();
		}
	}
}
