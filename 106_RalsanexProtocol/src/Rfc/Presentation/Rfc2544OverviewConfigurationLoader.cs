/*
 * Prepares the RFC 2544 overview page so that its four test flags, for throughput, back-to-back,
 * frame loss and latency, show as localized enabled or disabled text. The constructor rejects null
 * globalization services, which every formatter it creates needs, while the confirmation service
 * is stored without a check.
 */
namespace Ralsanex.Protocol.Rfc.Presentation
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Design.Presentation;

    public class Rfc2544OverviewConfigurationLoader : IConfigurationLoader<Rfc2544OverviewPageModel, ProtocolInstrument>
    {
        private IOperationConfirmation m_confirmation;


        public Rfc2544OverviewConfigurationLoader(IOperationConfirmation operationConfirmation, IGlobalizationServices globalizationServices)
        {
            Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");

            GlobalizationServices = globalizationServices;
            m_confirmation = operationConfirmation;
        }

        private IGlobalizationServices GlobalizationServices
        {
            get; set;
        }

        #region IConfigurationLoader<Rfc2544OverviewPageModel,ProtocolInstrument> Members

        /// <summary>
        /// Each status element must be a BoolModelElement, because the cast throws
        /// InvalidCastException otherwise. Every element gets its own formatter instance built from
        /// the same globalization services.
        /// </summary>
        void IConfigurationLoader<Rfc2544OverviewPageModel, ProtocolInstrument>.LoadConfiguration(Rfc2544OverviewPageModel pageModel)
        {


            // the following section maps between a boolean and the localized enabled/disable state strings
            ((BoolModelElement)pageModel.ThroughputStatus).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
            ((BoolModelElement)pageModel.BackToBackStatus).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
            ((BoolModelElement)pageModel.FrameLossStatus).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
            ((BoolModelElement)pageModel.LatencyStatus).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
        }

     
        #endregion
    }
}
