/*
 * Clears a ListView's selected item as soon as one is selected. Rows therefore do not remain
 * selected, and tapping the same row again raises ItemSelected again.
 */
using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Views.Behaviors
{
    public class ListViewNoSelectionBehavior : Xamarin.Forms.Behavior<ListView>
    {
        protected override void OnAttachedTo(ListView listview)
        {
            listview.ItemSelected += OnItemSelected;
            base.OnAttachedTo(listview);
        }

        protected override void OnDetachingFrom(ListView listview)
        {
            listview.ItemSelected -= OnItemSelected;
            base.OnDetachingFrom(listview);
        }

        private void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            ((ListView)sender).SelectedItem = null;
        }
    }
}
