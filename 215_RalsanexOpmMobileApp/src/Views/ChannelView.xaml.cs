/*
 * A reusable Xamarin.Forms view whose layout comes from XAML and which exposes one bindable
 * boolean, HasBigLabels.
 */
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views {
        public partial class ChannelView : ContentView {
        /// <summary>
        /// Defaults to false, and the registered name must match the property name below for XAML
        /// bindings to resolve.
        /// </summary>
        public static readonly BindableProperty HasBigLabelsProperty = BindableProperty.Create("HasBigLabels", typeof(bool), typeof(ChannelView), default(bool));
        public bool HasBigLabels {
            get { return (bool)GetValue(HasBigLabelsProperty); }
            set { SetValue(HasBigLabelsProperty, value); }
        }
        public ChannelView ()
        {
            // Builds the XAML-defined children; without this call the view has no content.
            InitializeComponent ();
        }
    }
}
