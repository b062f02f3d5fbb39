/*
 * Compiled XAML page whose code-behind adds no logic of its own beyond building the markup.
 */
using Ralsanex.Common.Mobile.Views.Behaviors;
using Ralsanex.Common.Mobile.Views.Controls;
using Ralsanex.Opm.MobileApp.Views.MarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Ralsanex.Common.Mobile.Views.Converters;

namespace Ralsanex.Opm.MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManageTestConfigurationsPage : SafeContentPage
    {
        public ManageTestConfigurationsPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
