/*
 * Maps a DataState to whether a view item is enabled and whether it is visible. It also supplies
 * texts for unavailable, unsupported and pending data.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{

	//**********************************************************************
	//
	// Interface definition
	//
	//**********************************************************************

	public interface IViewItemPresenterDataStateManagementHelper
	{

		// Properties
		// ==========

		string UnavailableText { get; }
		string UnsupportedText { get; }
		string PendingText { get; }

		// Methods
		// =======

		bool GetEnableStatusForState(DataState state);
		/// <summary>
		/// Enabled and visible are asked for separately, so the same state can get different
		/// answers for each.
		/// </summary>
		bool GetVisibleStatusForState(DataState state);
	}

}
