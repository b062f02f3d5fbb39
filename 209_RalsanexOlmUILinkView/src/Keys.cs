/*
 * Defines two event argument types that carry the pressed key combination, and the before-press
 * variant adds an internal composite view index.
 */
using System;
using System.Windows.Forms;

namespace Ralsanex.Olm.UI.LinkView
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Provides data for the linkview keypress and BeforeKeyPress event
	/// </summary>
	public class LinkViewKeyPressedEventArgs : EventArgs
	{
		#region Public Properties

		/// <summary>
		/// KeyData has a public setter here, so handlers can change it, while the before-press
		/// arguments expose it read-only.
		/// </summary>
		public Keys KeyData { get; set; }

		#endregion Public Properties

		#region Public Constructors

		public LinkViewKeyPressedEventArgs(Keys keys) => KeyData = keys;

		#endregion Public Constructors
	}

	public class LinkViewBeforeKeyPressedEventArgs : EventArgs
	{
		internal int CurrentCompositeViewIndex { get; }
		public Keys KeyData { get; }

		/// <summary>
		/// The constructor is internal, so only this assembly creates these arguments, and both
		/// values stay fixed afterwards.
		/// </summary>
		internal LinkViewBeforeKeyPressedEventArgs(int currentComportView, 
		                                           Keys keyData)
		{
			CurrentCompositeViewIndex = currentComportView;
			KeyData = keyData;
		}
	}
}
