/*
 * Code-behind for a page compiled from XAML that only loads its markup.
 */
using Xamarin.Forms.Xaml;
using Ralsanex.Common;

namespace Ralsanex.Opm.MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MpcThresholdsPage : SafeContentPage
    {
        public MpcThresholdsPage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
