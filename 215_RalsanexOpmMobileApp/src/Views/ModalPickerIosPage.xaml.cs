/*
 * Shows a list of items on a page and reports the user's choice through the ItemSelected callback
 * property. The constructor that takes items fills the list, preselects the given item and builds
 * a text-cell template. Each selection change then passes the new item to that callback.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ralsanex.Opm.MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ModalPickerIosPage : SafeContentPage
    {
        public System.EventHandler<object> ItemSelected { get; set; }

        public ModalPickerIosPage()
        {
            InitializeComponent();
        }

        public ModalPickerIosPage(
            System.Collections.IEnumerable items,
            object selectedItem,
            string displayMemberPath) : this()
        {
            ItemsListView.ItemsSource = items;
            ItemsListView.SelectedItem = selectedItem;
            ItemsListView.ItemTemplate = CreateItemTemplate(displayMemberPath);
        }

        private DataTemplate CreateItemTemplate(string displayMemberPath)
        {
            return new DataTemplate(() =>
            {
                var textCell = new TextCell();
                // A null or empty path binds to "." so each cell shows the item itself rather than
                // one of its properties.
                textCell.SetBinding(TextCell.TextProperty, string.IsNullOrEmpty(displayMemberPath) ? "." : displayMemberPath);
                return textCell;
            });
        }

        private void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The page is passed as sender, and a subscriber left unset is skipped.
            ItemSelected?.Invoke(this, e.SelectedItem);
        }
    }
}
