/*
 * Binds the given view model as the page's data context, forwards close requests to subscribers
 * through MenuClosed, and sends an analytics event whenever the Model label's text becomes
 * non-empty.
 */
using System;
using System.ComponentModel;
using Ralsanex.Common.Mobile.Views;
using Ralsanex.Opm.MobileApp.ViewModels;
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ralsanex.Opm.MobileApp.Views {
    public partial class MenuPage : SafeContentPage {
        public event EventHandler MenuClosed;

        public MenuPage(MenuViewModel viewModel) {
            InitializeComponent();

            BindingContext = viewModel;
        }

        private void CloseMenu(object sender, EventArgs args) {
            // The original sender is replaced by this page, while the incoming args pass through
            // unchanged.
            MenuClosed?.Invoke(this, args);
        }

        private void ModelLabel_OnPropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Any other property change, and text cleared to empty, is ignored.
            if (e.PropertyName == "Text" && !string.IsNullOrEmpty(this.Model.Text)) {
                Analytics.TrackEvent($"{this.Model.Text} connected");
            }
        }
    }
}
