using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Ralsanex.Selnerix.FiberScope
{
	/// <summary>
	/// Raised when the capture button of the probe is pressed.
	/// </summary>
	/// <param name="sender">The wrapper that saw the press.</param>
	internal delegate void Usb28xxBDAButtonPressedEventHandler(object sender);

	/// <summary>
	/// The capture button of the probe, read from the USB 28xx grabber's BDA driver (Usb28xxBDA.dll)
	/// by polling. Creating it throws DllNotFoundException when the driver's library is missing.
	/// </summary>
	internal class Usb28xxBDAWrapper : IDisposable
	{
		private Timer timer;
		private bool wasPressed;

		public Usb28xxBDAWrapper()
		{
			wasPressed = NativeMethods.Usb28xxBDA_GetButtonState() != 0;
		}

		public event Usb28xxBDAButtonPressedEventHandler ButtonPressed;

		/// <summary>
		/// Reads the button every <paramref name="interval"/> milliseconds; a press (released, then
		/// down) raises ButtonPressed on the timer's thread.
		/// </summary>
		public void StartCheckButtonState(int interval)
		{
			StopCheckButtonState();
			timer = new Timer(CheckButtonState, null, interval, interval);
		}

		public void StopCheckButtonState()
		{
			if (timer != null)
			{
				timer.Dispose();
				timer = null;
			}
		}

		public void Dispose()
		{
			StopCheckButtonState();
		}

		private void CheckButtonState(object state)
		{
			bool pressed = NativeMethods.Usb28xxBDA_GetButtonState() != 0;
			if (pressed && !wasPressed)
			{
				Usb28xxBDAButtonPressedEventHandler handler = ButtonPressed;
				if (handler != null)
					handler(this);
			}
			wasPressed = pressed;
		}

		private static class NativeMethods
		{
			[DllImport("Usb28xxBDA.dll")]
			internal static extern int Usb28xxBDA_GetButtonState();
		}
	}
}
