/*
 * A page bound to a reference view model; tapping a list item runs that model's edit command with
 * the tapped item and then clears the list's selection.
 */
namespace Ralsanex.Opm.MobileApp.Views {
	public partial class ReferencePage : Ralsanex.Opm.MobileApp.Views.SafeContentPage {
		
		public ReferencePage (Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements.ReferenceViewModel viewModel)
		{
			InitializeComponent ();
			// The tap handler casts BindingContext back to ReferenceViewModel, so it must stay
			// this type.
			BindingContext = viewModel;
		}
		
		private void OnReferenceTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            var listView = (Xamarin.Forms.ListView)sender;
            ((Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements.ReferenceViewModel)BindingContext).EditReferenceCommand.ExecuteIfCan(listView.SelectedItem);
            // Cleared only after the command has read SelectedItem.
            listView.SelectedItem = null;
        }
	}
}
