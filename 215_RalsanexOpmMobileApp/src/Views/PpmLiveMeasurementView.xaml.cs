/*
 * Keeps a host page's toolbar in step with a PpmLiveMeasurementViewModel. Each time the binding
 * context changes, it drops its handler from the previous view model, sets the upstream and VFL
 * button icons from the new one, subscribes to its PropertyChanged and adds the buttons to the
 * toolbar list passed into the constructor. Later property changes are posted to the main thread,
 * where the buttons are re-iconed, moved, added or removed. Clicking a button opens an action
 * sheet, and the chosen label is converted back to a status and sent to the view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements;
using Ralsanex.Opm.MobileApp.Views.Converters;
using Ralsanex.Opm.LiveMeasurements;
using Ralsanex.Opm.Measurements;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views
{
    public partial class PpmLiveMeasurementView
    {
        /// <summary>
        /// Converters are built once in the constructor and called from code rather than through
        /// XAML bindings; the icon converters map each status to an image name.
        /// </summary>
        private readonly VflStatusToStringConverter _vflStatusToStringConverter;
        private readonly VflStatusToIconConverter _vflStatusToIconConverter;
        private readonly UpstreamStatusToStringConverter _upstreamStatusToStringConverter;
        private readonly UpstreamStatusToIconConverter _upstreamToIconConverter;
        /// <summary>
        /// Both buttons are read from the page resources on every access, so they only exist after
        /// InitializeComponent has loaded the XAML.
        /// </summary>
        private ToolbarItem VflStatusButton => (ToolbarItem)Resources["VflStatusButton"];
        private ToolbarItem UpstreamStatusButton => (ToolbarItem)Resources["UpstreamStatusButton"];
        /// <summary>
        /// The caller owns this list; the view only adds, removes and reorders its two buttons in
        /// it.
        /// </summary>
        private readonly IList<ToolbarItem> _toolbarItems;
        /// <summary>
        /// This is the view model that currently holds the PropertyChanged handler, kept so the
        /// handler can be detached later; otherwise a replaced view model would go on changing this
        /// toolbar.
        /// </summary>
        private PpmLiveMeasurementViewModel _subscribedViewModel;

        public PpmLiveMeasurementView(IList<ToolbarItem> toolbarItems)
        {
            _toolbarItems = toolbarItems;
            _vflStatusToStringConverter = new VflStatusToStringConverter();
            _vflStatusToIconConverter = new VflStatusToIconConverter
            {
                VflStatusDisabledImage = "ic_menu_vfl_off",
                VflStatusCwImage = "ic_menu_vfl_on",
                VflStatusBurstImage = "ic_menu_vfl_blink"
            };
            _upstreamStatusToStringConverter = new UpstreamStatusToStringConverter();
            _upstreamToIconConverter = new UpstreamStatusToIconConverter
            {
                UpstreamEnabledImage = "ic_menu_stream_up_dn",
                UpstreamDisabledImage = "ic_menu_stream_dn"
            };
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            InitializeToolbarButtons();
        }

        private void InitializeToolbarButtons()
        {
            // The handler is detached first, so rebinding to another object, or to something that
            // is not this view model, leaves no old subscription behind.
            if (_subscribedViewModel != null)
            {
                _subscribedViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
                _subscribedViewModel = null;
            }
            if (BindingContext is PpmLiveMeasurementViewModel bindingContext)
            {
                UpstreamStatusButton.IconImageSource = ConvertUpstreamStatusToIcon(bindingContext.UpstreamStatus);
                VflStatusButton.IconImageSource = ConvertVflStatusToIcon(bindingContext.VflStatus);
                bindingContext.PropertyChanged += ViewModelOnPropertyChanged;
                _subscribedViewModel = bindingContext;
                
                // The Contains checks stop repeated binding-context changes from adding the same
                // button twice.
                if (!_toolbarItems.Contains(UpstreamStatusButton))
                {
                    _toolbarItems.Add(UpstreamStatusButton);
                }
                if (bindingContext.CanChangeVflStatus && !_toolbarItems.Contains(VflStatusButton))
                {
                    _toolbarItems.Add(VflStatusButton);
                }
            }
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // The cast holds because this handler is only attached to PpmLiveMeasurementViewModel
            // instances.
            var viewModel = (PpmLiveMeasurementViewModel)sender;
            if (propertyChangedEventArgs.PropertyName == nameof(PpmLiveMeasurementViewModel.UpstreamStatus))
            {
                // PropertyChanged may be raised off the UI thread, so toolbar edits are posted to
                // the main thread. The upstream button is removed, given its new icon and inserted
                // at index 0, which makes it the first toolbar item.
                Device.BeginInvokeOnMainThread(() =>
                {
                    _toolbarItems.Remove(UpstreamStatusButton);
                    UpstreamStatusButton.IconImageSource = ConvertUpstreamStatusToIcon(viewModel.UpstreamStatus);
                    _toolbarItems.Insert(0, UpstreamStatusButton);
                });
            }
            else if (propertyChangedEventArgs.PropertyName == nameof(PpmLiveMeasurementViewModel.CanChangeVflStatus))
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (viewModel.CanChangeVflStatus)
                    {
                        if (!_toolbarItems.Contains(VflStatusButton))
                        {
                            _toolbarItems.Add(VflStatusButton);
                        }
                    }
                    else
                    {
                        // Remove returns false when the button is absent, so hiding an already
                        // hidden button does nothing.
                        _toolbarItems.Remove(VflStatusButton);
                    }
                });
            }
            else if (propertyChangedEventArgs.PropertyName == nameof(PpmLiveMeasurementViewModel.VflStatus))
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The result of Remove records whether the button was showing. It is put back,
                    // at the end of the list, only in that case, so a VFL status change never
                    // brings back a button that CanChangeVflStatus has hidden.
                    var removed = _toolbarItems.Remove(VflStatusButton);
                    VflStatusButton.IconImageSource = ConvertVflStatusToIcon(viewModel.VflStatus);
                    if (removed)
                    {
                        _toolbarItems.Add(VflStatusButton);
                    }
                });
            }
        }

        private string ConvertUpstreamStatusToIcon(UpstreamStatus upstreamStatus)
        {
            // The converter is called directly with a null parameter and the current culture, and
            // its result is used as the image name.
            var convertedImageSource = (string)_upstreamToIconConverter.Convert(upstreamStatus, typeof(string), null, CultureInfo.CurrentCulture);
            return convertedImageSource;
        }

        private string ConvertVflStatusToIcon(VflStatus vflStatus)
        {
            var convertedImageSource = (string)_vflStatusToIconConverter.Convert(vflStatus, typeof(string), null, CultureInfo.CurrentCulture);
            return convertedImageSource;
        }

        private async void VflStatusButtonOnClicked(object sender, EventArgs e)
        {
            if (BindingContext is PpmLiveMeasurementViewModel viewModel && viewModel.CanChangeVflStatus)
            {
                // The title shows the current status in upper case, and the choices are the On,
                // Blink and Off labels in upper case. A dismissed sheet returns null, and the
                // Cancel button returns its own label; both cases are ignored.
                var selectedVflMode = await Application.Current.MainPage.DisplayActionSheet($"{AppResources.CurrentVflState}: {_vflStatusToStringConverter.ConvertVflStatusToString(viewModel.VflStatus).ToUpper()}", AppResources.Cancel, null, AppResources.On.ToUpper(), AppResources.Blink.ToUpper(), AppResources.Off.ToUpper());
                if (selectedVflMode != null && selectedVflMode != AppResources.Cancel)
                {
                    await viewModel.SetVflStatus(_vflStatusToStringConverter.ConvertStringToVflStatus(selectedVflMode));
                }
            }
        }

        private async void UpstreamStatusButtonOnClicked(object sender, EventArgs e)
        {
            // If the binding context is not the view model, or the test direction cannot be
            // changed, an error alert is shown instead of the sheet.
            if (BindingContext is PpmLiveMeasurementViewModel viewModel && viewModel.CanChangeUpstreamStatus)
            {
                var selectedUpstreamStatus = await Application.Current.MainPage.DisplayActionSheet($"{AppResources.SelectTestDirection}", AppResources.Cancel, null, AppResources.UpstreamAndDownstream, AppResources.DownstreamOnly);
                if ((selectedUpstreamStatus != null) && (selectedUpstreamStatus != AppResources.Cancel))
                {
                    await viewModel.SetTestDirections(_upstreamStatusToStringConverter.ConvertStringToUpstreamStatus(selectedUpstreamStatus));
                }
            }
            else
            {
                await Application.Current.MainPage.DisplayAlert(AppResources.Error, AppResources.PowerMeterImmutableTestDirectionMessage, AppResources.OK);
            }
        }
    }
}
