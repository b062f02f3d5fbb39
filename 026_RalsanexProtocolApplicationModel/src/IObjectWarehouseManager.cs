/*
 * Internal contract that creates warehouses for an IWarehouseConfiguration, wires each one to an
 * update receiver and a queue for its updates, and later releases them by that same configuration.
 */
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.ModelServices
{

	//**********************************************************************
	//
	// Interface definition
	//
	//**********************************************************************

	internal interface IObjectWarehouseManager
	{

		// Methods
		// =======

		IObjectWarehouse CreateWarehouse(IWarehouseConfiguration warehouseConfiguration, IObjectWarehouseUpdateReceiver objectWarehouseUpdateReceiver, IActionExecutionEngineQueue updateReceiverQueue);
		/// <summary>
		/// Release is keyed by configuration, so IWarehouseConfiguration equality decides which
		/// warehouse is meant.
		/// </summary>
		void ReleaseWarehouse(IWarehouseConfiguration warehouseConfiguration, IActionExecutionEngineQueue asyncCloseExecutionEngine);
		/// <summary>
		/// Lets a caller check before calling ReleaseWarehouse.
		/// </summary>
		bool CanReleaseWarehouse(IWarehouseConfiguration warehouseConfiguration);

	}

}
