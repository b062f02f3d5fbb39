/*
 * Configuration loader for the EtherSAM VLAN page model: it requires the globalization services at
 * construction, and when the page model is configured it gives three boolean elements a formatter
 * that shows enabled or disabled text.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Protocol.EtherSam.Presentation
{
    /// <summary>
    /// Configuration handler for the VLAN page model 
    /// </summary>
    public class EtherSamVLanConfigurationLoader : IConfigurationLoader<EtherSamVLanPageModel, ProtocolInstrument>
    {
        #region Constructor

        public EtherSamVLanConfigurationLoader(IOperationConfirmation operationConfirmation, IGlobalizationServices globalizationServices)
        {
            // Only globalizationServices goes through Guard.ThrowIfParamNull, and
            // LoadConfiguration builds every formatter from it.
            Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");
            GlobalizationServices = globalizationServices;
        }

        #endregion

        #region Private Properties
        private IGlobalizationServices GlobalizationServices { get; set; }
        #endregion

        #region Implementation of IConfigurationLoader<EtherSamVLanPageModel,ProtocolInstrument>

        /// <summary>
        /// Each element is cast to IValueModelElementConfiguration&lt;bool&gt; to reach its
        /// Formatter setter; an element that does not implement that interface makes the cast throw
        /// InvalidCastException. Every element gets its own formatter instance.
        /// </summary>
        void IConfigurationLoader<EtherSamVLanPageModel, ProtocolInstrument>.LoadConfiguration(EtherSamVLanPageModel pageModel)
        {
            ((IValueModelElementConfiguration<bool>)pageModel.FrameTransmission).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
            ((IValueModelElementConfiguration<bool>)pageModel.Vlan2EligibleBitStatus).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
            ((IValueModelElementConfiguration<bool>)pageModel.Vlan1EligibleBitStatus).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
        }

        #endregion
    }
}
