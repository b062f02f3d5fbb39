using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Interface definition for a connector which is actually an instance of 
	/// a control.
	/// </summary>
	public interface IConnectorControl : IConnector
	{
		#region IConnectorControl Members

		/// <summary>
		/// Returns the control
		/// </summary>
		Control GetControl();
		
		#endregion
	}
}
