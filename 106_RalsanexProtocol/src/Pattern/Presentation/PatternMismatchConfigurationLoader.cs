/*
 * Applies fixed display settings to a PatternMismatchPageModel: both mismatch counters are limited
 * to six display digits.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Pattern.Presentation
{
    public class PatternMismatchConfigurationLoader : IConfigurationLoader<PatternMismatchPageModel, ProtocolInstrument>
    {
        private IOperationConfirmation m_confirmation;

        public PatternMismatchConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        /// <summary>
        /// The casts require each CountFormatter to be an Int64Formatter; any other formatter type
        /// throws InvalidCastException.
        /// </summary>
        void IConfigurationLoader<PatternMismatchPageModel,ProtocolInstrument>.LoadConfiguration(PatternMismatchPageModel pageModel)
        {
            ((Int64Formatter)pageModel.Mismatch0.CountFormatter).MaxDisplayDigits = 6;
            ((Int64Formatter)pageModel.Mismatch1.CountFormatter).MaxDisplayDigits = 6;
        }
    }
}
