/*
 * Prepares the back-to-back page model when its configuration is loaded by attaching a
 * DoubleFormatter built with 0 to the maximum burst duration element, so that value is rendered
 * through that formatter.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Kernos.UI.Framework.Controls;



namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class Rfc2544BackToBackConfigurationLoader : IConfigurationLoader<Rfc2544BackToBackPageModel, ProtocolInstrument>
    {
        private IOperationConfirmation m_confirmation;

        public Rfc2544BackToBackConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        /// <summary>
        /// This is an explicit interface implementation, so callers reach it only through
        /// IConfigurationLoader. The cast assumes MaxBurstDuration is a
        /// ValueModelElement&lt;double&gt; and throws InvalidCastException if it is not.
        /// </summary>
        void IConfigurationLoader<Rfc2544BackToBackPageModel, ProtocolInstrument>.LoadConfiguration(Rfc2544BackToBackPageModel pageModel)
        {
            ((ValueModelElement<double>)pageModel.MaxBurstDuration).Formatter = new DoubleFormatter(0);
        }
    }
}
