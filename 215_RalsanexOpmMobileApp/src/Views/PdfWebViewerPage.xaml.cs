/*
 * Code-behind for a page with compiled XAML; construction only loads the controls declared in
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace  Ralsanex.Opm.MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PdfWebViewerPage : SafeContentPage
    {
        public PdfWebViewerPage()
        {
            // Without this call the controls declared in the XAML are never created, so the page
            // would be empty.
            this.InitializeComponent();
        }
    }
}
