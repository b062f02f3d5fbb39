/*
 * Shows a session's live measurement, swapping in a device-specific view and resetting toolbar
 * items on the main thread whenever the view model's LiveMeasurement changes. Appearing resumes
 * the measurement's updates and disappearing pauses them.
 */
using System.ComponentModel;
using Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ralsanex.Opm.MobileApp.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LiveMeasurementPage : SafeContentPage
	{
		public LiveMeasurementPage(SessionViewModel viewModel)
		{
			BindingContext = viewModel;
			// The constructor never calls the handler itself, so the device view is only filled
			// when LiveMeasurement changes later.
			viewModel.PropertyChanged += ViewModelOnPropertyChanged;
			
			InitializeComponent();
		}
		
		private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			if (args.PropertyName == nameof(SessionViewModel.LiveMeasurement))
			{
				// View and toolbar edits run on the main thread, whatever thread raised the event.
				Device.BeginInvokeOnMainThread(() =>
				{
					if (sender is SessionViewModel viewModel)
					{
						// Cleared first so items from the previous view do not linger; only the
						// PPM view is handed the collection.
						ToolbarItems.Clear();
						
						switch (viewModel.LiveMeasurement)
						{
							case Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements.PpmLiveMeasurementViewModel _:
								DeviceView.Content = new PpmLiveMeasurementView(ToolbarItems);
								break;
							
							case MpcLiveMeasurementViewModel _:
								DeviceView.Content = new MpcLiveMeasurementView();
								break;
							
							// A null or unrecognised measurement leaves the device area empty.
							default:
								DeviceView.Content = null;
								break;
						}
					}
				});
			}
		}
		
		protected override void OnAppearing()
		{
			base.OnAppearing();
			
			if (BindingContext is SessionViewModel sessionViewModel)
			{
				// With no measurement set, nothing is resumed.
				sessionViewModel.LiveMeasurement?.ResumeUpdates();
			}
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			
			if (BindingContext is SessionViewModel sessionViewModel)
			{
				sessionViewModel.LiveMeasurement?.PauseUpdates();
			}
		}
	}
}
