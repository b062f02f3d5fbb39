using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// UI item view used to present Per-Port status 
	/// for the Datacom Electrical configurations
	/// </summary>
	public interface IDatacomElectricalPerPortStatusView : IDatacomPerPortStatusView
	{
		#region Properties

		/// <summary>
		/// Returns the voltage level indicator Text
		/// </summary>
		string VoltageStatusIndicatorText { set; }

		/// <summary>
		/// Returns the voltage level indicator Text index
		/// </summary>
		int VoltageStatusIndicatorTextIndex { set; }
		
		#endregion
	}
}
