using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// UI item view used to present General Datacom status 
	/// </summary>
	public interface IDatacomGeneralStatusIndicatorView : IGeneralStatusIndicatorView
	{
        #region Properties

        /// <summary>
        /// Returns the DTS indicator Icon
        /// </summary>
        Image DtsIndicatorIcon { set; }

		#endregion
	}
}
