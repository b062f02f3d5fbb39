/*
 * Lists the valid electrical termination modes. Each of the three modes is paired with a localized
 * display label, and the list is built in the order Bridge, Monitor, Terminal.
 */
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Connectors.Properties;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class ValidListReferenceTerminationMode : ValidListReference<ElectricalTerminationMode>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidListReferenceTerminationMode"/> class.
        /// </summary>
        public ValidListReferenceTerminationMode()
        {
            // The order of these Add calls sets the order of the entries in the list.
            Add(ElectricalTerminationMode.Bridge, LanguageResources.TerminationMode_Bridge);
            Add(ElectricalTerminationMode.Monitor, LanguageResources.TerminationMode_Monitor);
            Add(ElectricalTerminationMode.Terminal, LanguageResources.TerminationMode_Terminal);
        }
    }
}
