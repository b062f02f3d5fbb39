using System;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// UI item view used to present an operational range status 
	/// </summary>
	public interface IOperationalRangeViewItem : ITextViewItem
	{
		#region Properties

		/// <summary>
		/// Sets the background color of the item to present a range indication
		/// </summary>
		void SetBackground(PowerLevelOperationalRangeEnum viewItemRange);

		/// <summary>
		/// Sets the Text of the Operational Range Status
		/// </summary>
		void SetText(String degradableLabelText);

		#endregion
	}
}
