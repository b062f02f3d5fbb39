using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UIActivityIndicator
{
	/// <summary>
	/// Interface of all <see cref="Form"/> Progress directive activity indicator type.
	/// </summary>
	public interface IProgressUIActivityIndicator :
		IUIActivityIndicator
	{
		/// <summary>
		/// Starts the activity indicator, e.g. the message box.
		/// The starting function will return only when the activity indicator stopped, or the operation context aborted.
		/// </summary>
		/// <param name="message">The message will be displayed while the operation continues.</param>
		/// <param name="owner">The parent window, will be used to get the thread context environment.</param>
		/// <param name="minValue">The minimum value of the progress bar.</param>
		/// <param name="maxValue">The maximum value of the progress bar.</param>
		/// <param name="currentValue">The current value of the progress bar.</param>
		void StartActivityIndicator(string message, IWin32Window owner, int minValue, int maxValue, int currentValue);


		/// <summary>
		/// The progress bar style.
		/// </summary>
		ProgressBarStyle ProgressIndicatorStyle { set; }


		/// <summary>
		/// The speed of the progress bar animation.
		/// </summary>
		int MarqueeAnimationSpeed { set; }

		/// <summary>
		/// The max value of the progress bar.
		/// </summary>
		int Max { set; }


		/// <summary>
		/// The min value of the progress bar.
		/// </summary>
		int Min { set; }


		/// <summary>
		/// The value of the progress bar.
		/// </summary>
		int Value { set; }
	}
}
