using System;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// UI item view used to present the StartStop View 
	/// </summary>
	public interface IStartStopView : IApplicationViewContent
	{
		#region Properties

		/// <summary>
		/// Sets the button State
		/// </summary>
		StartButtonState State { set; }

		#endregion
		
		#region Events
		
		/// <summary>
		/// Start Pressed
		/// </summary>
		event EventHandler StartPressed;

		/// <summary>
		/// Stop Pressed
		/// </summary>
		event EventHandler StopPressed;

		#endregion

        #region Properties

        /// <summary>
        /// Enable or Disable the Start Stop Button
        /// </summary>
        bool Enabled { get; set;}

        #endregion

	}
}
