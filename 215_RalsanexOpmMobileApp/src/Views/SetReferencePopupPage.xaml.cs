/*
 * Shows a popup that collects a typed reference value and returns it to the caller through an
 * awaitable task. Wavelength and Current are inputs for display, while Reference takes the entry's
 * text back. OK parses that text into a double and completes the task with true. Cancel or back
 * completes it with false and 0.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views
{
	public sealed partial class SetReferencePopupPage : PopupPage
	{
		public static readonly BindableProperty WavelengthProperty = BindableProperty.Create(nameof(Wavelength), typeof (int), typeof (SetReferencePopupPage), 0);
		public static readonly BindableProperty CurrentProperty = BindableProperty.Create(nameof(Current), typeof (string), typeof (SetReferencePopupPage), string.Empty);
		/// <summary>
		/// With its default TwoWay mode, text typed into a bound entry flows back into Reference.
		/// </summary>
		public static readonly BindableProperty ReferenceProperty = BindableProperty.Create(nameof(Reference), typeof (string), typeof (SetReferencePopupPage), string.Empty, BindingMode.TwoWay);

		public int Wavelength
		{
			get { return (int) GetValue(WavelengthProperty); }
			set { SetValue(WavelengthProperty, value); }
		}

		public string Current
		{
			get { return (string) GetValue(CurrentProperty); }
			set { SetValue(CurrentProperty, value); }
		}

		public string Reference
		{
			get { return (string) GetValue(ReferenceProperty); }
			set { SetValue(ReferenceProperty, value); }
		}

		/// <summary>
		/// Callers await this after showing the page to get (confirmed, value).
		/// </summary>
		public Task<(bool, double)> PageClosedTask => PageClosedTaskCompletionSource.Task;
		/// <summary>
		/// Completed once per page; a later OK, Cancel or back press leaves the first result.
		/// </summary>
		private TaskCompletionSource<(bool, double)> PageClosedTaskCompletionSource { get; }

		public SetReferencePopupPage()
		{
			InitializeComponent();

			PageClosedTaskCompletionSource = new TaskCompletionSource<(bool, double)>();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			Entry.Focus();
		}

		/// <summary>
		/// TrySetResult returns false instead of throwing when the task is already complete.
		/// </summary>
		private void OnOkButtonClicked(object sender, EventArgs e) => PageClosedTaskCompletionSource.TrySetResult((true, FormatReference(Reference)));
		private void OnCancelButtonClicked(object sender, EventArgs e) => PageClosedTaskCompletionSource.TrySetResult((false, 0));
		protected override bool OnBackButtonPressed()
		{
			PageClosedTaskCompletionSource.TrySetResult((false, 0));
			return base.OnBackButtonPressed();
		}

		private static double FormatReference(string reference)
		{
			// Either mark becomes the current culture's separator, so "1.5" and "1,5" both parse
			// as 1.5. "1,234.5" ends up with two separators and falls back to 0.
			reference = reference?.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			reference = reference?.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			// Null, empty or unparsable text returns 0, which looks the same as a typed 0.
			if (double.TryParse(reference, out var value))
			{
				return value;
			}
			return 0;
		}
	}
}
