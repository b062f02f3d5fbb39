using Ralsanex.Protocol.Application.FrameworkTypes;
using System.Drawing;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// UI item view for the Test Application Indicator 
	/// </summary>
	public interface ITestApplicationIndicatorView : IApplicationViewContent
	{
		#region Properties

        /// <summary>
        /// Assigns the test application name
        /// </summary>
        string TestApplicationName{ set; }

        /// <summary>
        /// Assigns the TestApplicationIcon type
        /// </summary>
        Image TestApplicationIcon { set; }

		#endregion
	}
}
