using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ralsanex.Opm.MobileApp.Views
{
    /// <summary>
    /// Page to modify the default identifiers.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DefaultIdentifiersPage : SafeContentPage
    {
        /// <summary>
        /// Sets no BindingContext, so Identifiers bindings resolve only once one is assigned.
        /// </summary>
        public DefaultIdentifiersPage()
            => InitializeComponent();
    }
}
