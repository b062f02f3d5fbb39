using System;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// UI item view used to present Per-Port status 
	/// </summary>
	public interface IPerPortStatusView : IApplicationViewContent
	{
		#region Properties

		/// <summary>
		/// Returns the Port Name indicator Text
		/// </summary>
		string PortNameIndicatorText { set; }

		/// <summary>
		/// Returns the Interface rate indicator Text
		/// </summary>
		string InterfaceRateIndicatorText { set; }

		/// <summary>
		/// Returns the Port Name indicator Text index
		/// </summary>
		int PortNameIndicatorIndex { set; }

		/// <summary>
		/// Returns the Interface rate indicator Text Index
		/// </summary>
		int InterfaceRateIndicatorIndex { set; }

		#endregion
	}
}
