/*
 * Shows a button whose text is the selected item's display value. A click opens a
 * platform-specific picker over Items. Changes to SelectedItem or DisplayMemberPath rebuild the
 * button-text binding, and a DisplayMemberPath change also rebuilds the picker's item display. On
 * iOS a separate page is pushed, and its ItemSelected event writes back to SelectedItem. Because
 * SelectedItem is two-way, that write reaches the bound source. On Android the embedded Picker is
 * focused instead.
 */
using System;
using System.Collections;
using System.Linq;
using Ralsanex.Common.Mobile.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ralsanex.Opm.MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PickerButton : StackLayout
    {
        /// <summary>
        /// Holds the page pushed on the last iOS click, which is replaced by each new click.
        /// </summary>
        private ModalPickerIosPage _currentModalPickerIosPage;

        public static readonly BindableProperty ItemsProperty = BindableProperty.Create(
            nameof(Items), typeof(IEnumerable), typeof(PickerButton), Enumerable.Empty<object>(),
            BindingMode.OneWay);

        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(
            nameof(SelectedItem), typeof(object), typeof(PickerButton), null,
            BindingMode.TwoWay, propertyChanged: OnSelectedItemPropertyChanged);

        public static readonly BindableProperty DisplayMemberPathProperty = BindableProperty.Create(
            nameof(DisplayMemberPath), typeof(string), typeof(PickerButton), string.Empty,
            BindingMode.OneWay, propertyChanged: OnDisplayMemberPathPropertyChanged);

        /// <summary>
        /// Uses its own property rather than the layout's, so the colour goes to the button through
        /// the change handler instead of to the StackLayout.
        /// </summary>
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(
            nameof(BackgroundColor), typeof(Color), typeof(PickerButton), Color.Transparent,
            BindingMode.OneWay, propertyChanged: OnBackgroundColorPropertyChanged);

        public IEnumerable Items
        {
            get => (IEnumerable)GetValue(ItemsProperty);
            set => SetValue(ItemsProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public string DisplayMemberPath
        {
            get => (string)GetValue(DisplayMemberPathProperty);
            set => SetValue(DisplayMemberPathProperty, value);
        }

        /// <summary>
        /// The <see cref="BackgroundColor"/> bindable property.
        /// </summary>
        public new Color BackgroundColor
        {
            get => (Color)GetValue(BackgroundColorProperty);
            set => SetValue(BackgroundColorProperty, value);
        }

        /// <summary>
        /// Both bindings are built after InitializeComponent because they need the named child
        /// controls. This also applies the "." fallback when no display path is set.
        /// </summary>
        public PickerButton()
        {
            InitializeComponent();

            UpdateLabelBinding();
            UpdatePickerBinding();
        }

        private static void OnDisplayMemberPathPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((PickerButton)bindable).UpdateLabelBinding();
            ((PickerButton)bindable).UpdatePickerBinding();
        }

        private static void OnSelectedItemPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((PickerButton)bindable).UpdateLabelBinding();
        }

        /// <summary>
        /// Uses SelectedItem as the binding source, so the binding has to be rebuilt whenever the
        /// selection changes. With an empty path, "." shows the item itself.
        /// </summary>
        private void UpdateLabelBinding()
        {
            string path = !string.IsNullOrEmpty(DisplayMemberPath) ? DisplayMemberPath : ".";
            ExtendedButton.SetBinding(Button.TextProperty, new Binding(path, BindingMode.OneWay, source: SelectedItem));
        }

        private void UpdatePickerBinding()
        {
            string path = !string.IsNullOrEmpty(DisplayMemberPath) ? DisplayMemberPath : ".";
            // Has no source, so the Picker evaluates the path against each item in its list.
            Picker.ItemDisplayBinding = new Binding(path, BindingMode.OneWay);
        }

        private static void OnBackgroundColorPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // Pattern checks skip values that are not colours rather than throwing on a cast.
            if (bindable is PickerButton obj && newvalue is Color color)
            {
                obj.ExtendedButton.BackgroundColor = color;
            }
        }

        /// <summary>
        /// On any platform other than iOS or Android, a click does nothing.
        /// </summary>
        private async void OnButtonClicked(object sender, EventArgs e)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    _currentModalPickerIosPage = new ModalPickerIosPage(Items, SelectedItem, DisplayMemberPath);
                    _currentModalPickerIosPage.ItemSelected += OnItemSelected;
                    await Application.Current.MainPage.Navigation.PushAsync(_currentModalPickerIosPage);
                    break;
                case Device.Android:
                    Picker.Focus();
                    break;
            }
        }

        /// <summary>
        /// Setting the property runs OnSelectedItemPropertyChanged, which refreshes the button
        /// text.
        /// </summary>
        private void OnItemSelected(object sender, object selectedItem)
        {
            SelectedItem = selectedItem;
        }
    }
}
