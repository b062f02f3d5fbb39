/*
 * A list view cell that shows a title and the text of the current selection, and lets the user
 * choose a value from Items. Changes to SelectedItem rebind the label, and changes to
 * DisplayMemberPath rebind both the label and the way Picker displays each item. An empty path
 * falls back to ".", so the item itself is shown. On tap, iOS pushes a separate picker page whose
 * ItemSelected event writes back into SelectedItem, while Android focuses Picker.
 */
using Ralsanex.Opm.MobileApp.Views.Converters;
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views
{
    /// <summary>
    /// Элемент в ListView для выпадающего списка
    /// </summary>
    public partial class PickerCell : ViewCell
    {
        #region Поля

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create("Title", typeof(string), typeof(PickerCell), string.Empty);
        public static readonly BindableProperty ItemsProperty =
           BindableProperty.Create("Items", typeof(IEnumerable), typeof(PickerCell), Enumerable.Empty<object>());
        /// <summary>
        /// Two-way by default, so a choice made in the cell flows back to the bound source; the
        /// changed callback keeps the label text in step.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create("SelectedItem", typeof(object), typeof(PickerCell), default(object), BindingMode.TwoWay, propertyChanged: OnSelectedItemPropertyChanged);
        /// <summary>
        /// The changed callback refreshes both the label binding and the picker's item display
        /// binding.
        /// </summary>
        public static readonly BindableProperty DisplayMemberPathProperty =
             BindableProperty.Create("DisplayMemberPath", typeof(string), typeof(PickerCell), string.Empty, propertyChanged: OnDisplayMemberPathPropertyChanged);

        /// <summary>
        /// Holds the iOS picker page opened by the latest tap; each tap replaces it with a new
        /// page.
        /// </summary>
        ModalPickerIosPage _currentModalPickerIosPage;

        #endregion Поля

        #region Свойства

        /// <summary>
        /// Заголовок
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        /// <summary>
        /// Список выбора
        /// </summary>
        public System.Collections.IEnumerable Items
        {
            get { return (System.Collections.IEnumerable)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }
        /// <summary>
        /// Выбранное значение из списка
        /// </summary>
        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }
        /// <summary>
        /// Путь до отображаемого свойства
        /// </summary>
        public string DisplayMemberPath
        {
            get { return (string)GetValue(DisplayMemberPathProperty); }
            set { SetValue(DisplayMemberPathProperty, value); }
        }

        #endregion Свойства

        #region Конструктор

        public PickerCell()
        {
            // Must run before the update calls, because LblSelectedItem and Picker are only
            // available after it.
            InitializeComponent();
            // Sets the initial state before any property is assigned: the label shows a single
            // space and the picker displays items by ".".
            UpdateLabelBinding();
            UpdatePickerBinding();
        }

        #endregion Конструктор

        #region События с привязкой свойств

        /// <summary>
        /// Обработчик изменений пути отображаемого свойства
        /// </summary>
        static void OnDisplayMemberPathPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var element = (PickerCell)bindable;
            element.UpdateLabelBinding();
            element.UpdatePickerBinding();
        }

        /// <summary>
        /// Обработчик изменений выбранных значений
        /// </summary>
        private static void OnSelectedItemPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var element = (PickerCell)bindable;
            element.UpdateLabelBinding();
        }


        /// <summary>
        /// Обновить привязку лэйбла с выбранным значением
        /// </summary>
        private void UpdateLabelBinding()
        {
            if (SelectedItem == null)
            {
                // The old binding is removed first so it cannot overwrite the explicit text with
                // the previous item's value.
                LblSelectedItem.RemoveBinding(Label.TextProperty);
                LblSelectedItem.Text = " ";
            }
            else
            {
                // The binding source is SelectedItem itself, so a path of "Name" reads
                // SelectedItem.Name and "." shows the item, with the value passed through
                // NullOrEmptyToSpaceConverter.
                var displayMemberPath = !string.IsNullOrEmpty(DisplayMemberPath) ? DisplayMemberPath : ".";
                LblSelectedItem.SetBinding(Label.TextProperty, new Binding(displayMemberPath,
                    BindingMode.OneWay, new NullOrEmptyToSpaceConverter(), null, null,
                    SelectedItem));
            }
        }
        /// <summary>
        /// Обновить привязку пикера к пути
        /// </summary>
        private void UpdatePickerBinding()
        {
            var displayMemberPath = !string.IsNullOrEmpty(DisplayMemberPath) ? DisplayMemberPath : ".";
            // No source is given, so the path is applied to each entry in the picker's list.
            Picker.ItemDisplayBinding = new Binding(displayMemberPath, BindingMode.OneWay);
        }
        #endregion События привязки свойств

        /// <summary>
        /// Событие отображения списка
        /// </summary>
        /// <param name="sender">пикер</param>
        /// <param name="e">событие</param>
        private async void OnItemTapped(object sender, System.EventArgs e)
        {
            // Any other platform does nothing on tap.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    _currentModalPickerIosPage = new ModalPickerIosPage(Items, SelectedItem, DisplayMemberPath);
                    // The handler is attached to each newly created page.
                    _currentModalPickerIosPage.ItemSelected += OnItemSelected;
                    await Application.Current.MainPage.Navigation.PushAsync(_currentModalPickerIosPage);
                    break;
                case Device.Android:
                    Picker.Focus();
                    break;
            }
        }

        /// <summary>
        /// Событие выбора элемента в списке
        /// </summary>
        /// <param name="sender">пикер</param>
        /// <param name="selectedItem">выбранный элемент списка</param>
        private void OnItemSelected(object sender, object selectedItem)
        {
            // Assigning SelectedItem fires OnSelectedItemPropertyChanged, which rebinds the label,
            // and the two-way mode pushes the value to the bound source.
            SelectedItem = selectedItem;
        }
    }
}
