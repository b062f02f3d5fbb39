using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// UI item view used to present Per-Port status 
    /// for the Transport Electrical configurations
	/// </summary>
	public interface ITransportElectricalPerPortStatusView : ITransportPerPortStatusView
	{
		#region Properties

		/// <summary>
		/// Returns the voltage level indicator Text
		/// </summary>
		string VoltageLevelText { set; }

		/// <summary>
		/// Returns the voltage level indicator Text index
		/// </summary>
		int VoltageLevelTextindex { set; }
		
		#endregion
	}
}
