/*
 * Prepares the expert mode RFC 2544 frame loss page model when its configuration is loaded,
 * capping the local and remote global threshold averages at three displayed decimals. The
 * operation confirmation given to the constructor is kept in a field.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class ExpertModeRfc2544FrameLossConfigurationLoader : IConfigurationLoader<ExpertModeRfc2544FrameLossPageModel, ProtocolInstrument>
    {
        private IOperationConfirmation m_confirmation = null;

        public ExpertModeRfc2544FrameLossConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        #region IConfigurationLoader<ExpertModeRfc2544FrameLossPageModel,ProtocolInstrument> Members

        /// <summary>
        /// Both casts assume the elements are DoubleModelElement instances whose Formatter is a
        /// DoubleFormatter; any other type throws InvalidCastException.
        /// </summary>
        void IConfigurationLoader<ExpertModeRfc2544FrameLossPageModel, ProtocolInstrument>.LoadConfiguration(ExpertModeRfc2544FrameLossPageModel pageModel)
        {
            ((DoubleFormatter)((DoubleModelElement)pageModel.GlobalThresholdAverage).Formatter).MaxDisplayDecimal = 3;
            ((DoubleFormatter)((DoubleModelElement)pageModel.GlobalThresholdAverageRemote).Formatter).MaxDisplayDecimal = 3;
        }

        #endregion
    }
}
