using System;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UIActivityIndicator
{
	/// <summary>
	/// Generic interface of all <see cref="Form"/> directive activity indicator type.
	/// </summary>
	public interface IUIActivityIndicator : 
		IDisposable
	{
		/// <summary>
		/// Starts the activity indicator, e.g. the message box.
		/// The starting function will return only when the activity indicator stopped, or the operation context aborted.
		/// </summary>
		/// <param name="message">The message will be displayed while the operation continues.</param>
		/// <param name="owner">The parent window, will be used to get the thread context environment.</param>
		void StartActivityIndicator(string message, IWin32Window owner);


		/// <summary>
		/// Starts and updates the indication.
		/// </summary>
		/// <param name="owner">The owner of the indication.</param>
		void StartActivityIndicator(IWin32Window owner);


		/// <summary>
		/// Stops a currently running indicator.
		/// If the indicator is not running nothing will happen.
		/// </summary>
		void StopActivityIndicator();


		/// <summary>
		/// Updates the text of the message box.
		/// </summary>
		/// <param name="message">The message.</param>
		void UpdateActivity(string message);

		/// <summary>
		/// Refresh the form preventin Antialaising.
		/// </summary>
		void Refresh();
	}
}
