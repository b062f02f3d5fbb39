/*
 * Code-behind that only builds a Xamarin.Forms view from its XAML, which is compiled at build
 * time.
 */
using Ralsanex.Opm.MobileApp.Views.MarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ralsanex.Opm.MobileApp.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotConnectedView : ContentView {
        public NotConnectedView() {
            // Creates the child elements declared in XAML, and named element fields stay null
            // until this runs.
            InitializeComponent();
        }
    }
}
