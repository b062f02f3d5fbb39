using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument;


namespace Ralsanex.Protocol.ThroughMode.Presentation
{
        /// <summary>
        /// This class is used to Load the configuration for Port 1 settings.
        /// </summary>
        public class MacPort1ConfigurationLoader : IConfigurationLoader<MacPort1PageModel, ProtocolInstrument>
        {
            private IOperationConfirmation m_confirmation;

            /// <summary>
            /// Constructor to initialize the required Instance
            /// </summary>
            /// <param name="operationConfirmation">Operation Confirmation</param>
            public MacPort1ConfigurationLoader(IOperationConfirmation
                                                operationConfirmation)
            {
                m_confirmation = operationConfirmation;

            }

            /// <summary>
            /// Configures the pause time formatters of the page model.
            /// </summary>
            /// <param name="pageModel">MacPort1PageModel Instance</param>
            void IConfigurationLoader<MacPort1PageModel, ProtocolInstrument>.LoadConfiguration(MacPort1PageModel pageModel)
            {
                // to change the format of the GroupElement input to show 7 digits after the decimal
                ((PauseTimeModelElement)pageModel.TotalPauseTimeTyped).SecondFormatter = new DoubleFormatter(7);

                // Both pause time fields get a formatter with 7 decimal places so small values are
                // not rounded away on screen; for example 0.0000512 still shows as 0.0000512.
                ((PauseTimeModelElement)pageModel.MaximumPauseTimeTyped).SecondFormatter = new DoubleFormatter(7);
            }

            
        }

        
}
