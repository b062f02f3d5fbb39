using System;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// UI item view used to present actions associated with OK and Cancel
	/// </summary>
	public interface IOKCancelView : IApplicationViewContent
	{
		#region Properties

		/// <summary>
		/// Returns the title bar label
		/// </summary>
		ITextViewItem TitleBarText { get; }

		#endregion
		
		#region Events
		
		/// <summary>
		/// Indicates the OK button has been clicked
		/// </summary>
		event EventHandler OkClicked;
		
		/// <summary>
		/// Indicates the Cancel button has been clicked
		/// </summary>
		event EventHandler CancelClicked;
		
		/// <summary>
		/// Indicates the Help button has been clicked
		/// </summary>
		event EventHandler HelpClicked;
		
		#endregion
	}
}
