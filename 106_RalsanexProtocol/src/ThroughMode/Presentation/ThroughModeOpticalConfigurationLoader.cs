/*
 * Adjusts a freshly built ThroughModeOpticalPageModel by assigning a DoubleFormatter to the power
 * level elements of both ports. The constructor stores the operation confirmation it is given.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
	public class ThroughModeOpticalConfigurationLoader : IConfigurationLoader<ThroughModeOpticalPageModel, ProtocolInstrument>
	{
		private IOperationConfirmation m_confirmation;

		/// <summary>
		/// Creates a new instance of ThroughModeOpticalConfigurationLoader
		/// </summary>
		/// <param name="operationConfirmation">Indicates the operation confirmation implementation used to
		/// confirm configuration changes.</param>
		public ThroughModeOpticalConfigurationLoader(IOperationConfirmation operationConfirmation)
		{
			m_confirmation = operationConfirmation;
		}

		#region IConfigurationLoader<ThroughModeOpticalPageModel,ProtocolInstrument> Members

		/// <summary>
		/// This is an explicit interface implementation, so it can only be called through
		/// IConfigurationLoader. Each cast throws if the port's power level property does not
		/// return a DoubleModelElement at runtime.
		/// </summary>
		void IConfigurationLoader<ThroughModeOpticalPageModel, ProtocolInstrument>.LoadConfiguration(ThroughModeOpticalPageModel pageModel)
		{
			((DoubleModelElement)pageModel.Port1PowerLevel).Formatter = new DoubleFormatter(0);
			((DoubleModelElement)pageModel.Port2PowerLevel).Formatter = new DoubleFormatter(0);
		}
		#endregion
	}
}
