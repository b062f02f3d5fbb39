/*
 * Configures the cable test page model after loading by replacing the formatter on its length
 * threshold value.
 */
namespace Ralsanex.Protocol.CableTest.Presentation
{
    using Design.Presentation;
    using Design.Instrument;

    // Disable warning for missing XML comment
#pragma warning disable 1591
    public class CableTestConfigurationLoader : IConfigurationLoader<CableTestPageModel, ProtocolInstrument>
    {
        IOperationConfirmation m_confirmation;


        public CableTestConfigurationLoader(IOperationConfirmation operationConfirmation)
            :base()
        {
            this.m_confirmation = operationConfirmation;
        }

        /// <summary>
        /// The length threshold is cast to its configuration interface because the formatter can
        /// only be set through that interface.
        /// </summary>
        void IConfigurationLoader<CableTestPageModel, ProtocolInstrument>.LoadConfiguration(CableTestPageModel pageModel)
        {
            ((IValueModelElementConfiguration<double>)pageModel.LengthThreshold).Formatter = new DoubleFormatter(1);
        }
    }
}
