using System;
using Ralsanex.FastReporter.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
	using Ralsanex.FastReporter.LinkViewData.LinkViewData;

	/// <summary>
	/// Provides data for the linkview sound event
	/// </summary> 
	public class SoundEventArgs : EventArgs
	{
		#region Public Properties

		/// <summary>
		/// Defines the curent sound mode of the linkview at the moment of the event creation
		/// </summary>
		public SoundMode SoundMode { get; set; }

		#endregion Public Properties

		/// <summary>
		/// Constructs a sound event argument type with the specified sound mode  
		/// </summary>
		/// <param name="currentSoundMode"></param>
		#region Public Constructors

		public SoundEventArgs(SoundMode currentSoundMode) => SoundMode = currentSoundMode;

		#endregion Public Constructors
	}
}
