/*
 * Internal lifecycle contract for a warehouse: it can be opened, asked whether it may be closed,
 * and closed.
 */
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.ModelServices
{

	//**********************************************************************
	//
	// Interface definition
	//
	//**********************************************************************

	internal interface IObjectWarehouseControl
	{

		// Properties
		// ==========

		bool IsClosable { get; }

		// Methods
		// =======

		void Open();
		/// <summary>
		/// Unlike Open, Close is handed an IActionExecutionEngineQueue by the caller.
		/// </summary>
		void Close(IActionExecutionEngineQueue asyncCloseExecutionEngine);

	}

}
