/*
 * Base contract for every presenter here: it reports whether a view is attached and lets callers
 * attach or detach that view.
 */
namespace Ralsanex.Protocol.Application.ModelServices
{

	//**********************************************************************
	//
	// Interface definition
	//
	//**********************************************************************

	public interface IViewItemPresenter
	{

		// Properties
		// ==========

		bool IsViewConnected { get; }

		// Methods
		// =======

		void ConnectView();
		void DisconnectView();
	}

}
