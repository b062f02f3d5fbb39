using System.Drawing;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Interface definition for a connector
	/// </summary>
	public interface IConnector
	{
		#region IConnector Members

		/// <summary>
		/// Get/set the image for the connector
		/// </summary>
		Image Image { get; set; }

		/// <summary>
		/// Get/set the bounding rectangle of the connector 
		/// </summary>
		Rectangle Bounds { get; set; }
		
		#endregion
	}
}
