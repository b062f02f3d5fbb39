using System;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// UI item view used to present actions associated with closing something
	/// </summary>
	public interface ICloseView : IApplicationViewContent
	{
		#region Properties

		/// <summary>
		/// Returns the title bar label
		/// </summary>
		ITextViewItem TitleBarText { get; }

		#endregion
		
		#region Events
		
		/// <summary>
		/// Indicates the Close button has been clicked
		/// </summary>
		event EventHandler CloseClicked;
		
		/// <summary>
		/// Indicates the Help button has been clicked
		/// </summary>
		event EventHandler HelpClicked;
		
		#endregion
	}
}
