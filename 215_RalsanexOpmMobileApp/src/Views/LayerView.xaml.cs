/*
 * Code-behind for a Xamarin.Forms content view whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ralsanex.Opm.MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LayerView : ContentView
    {
        public LayerView()
        {
            // Builds the XAML-defined children; they exist only after this call.
            InitializeComponent();
        }
    }
}
