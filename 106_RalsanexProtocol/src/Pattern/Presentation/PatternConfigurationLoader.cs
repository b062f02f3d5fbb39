/*
 * Sets up how a pattern page model's elements are shown. LoadConfiguration is reached only through
 * the IConfigurationLoader interface. It gives the invert flag an enabled/disabled formatter and
 * the user pattern a hexadecimal formatter, and it caps the digits of the bit error count. Each
 * element is cast to a concrete element or formatter type, and the cast throws
 * InvalidCastException if the page model holds another type.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Pattern.Presentation
{
    public class PatternConfigurationLoader : IConfigurationLoader<PatternPageModel, ProtocolInstrument>
    {
        #region Fields

        /// <summary>
        /// Limit written into the bit error count formatter's MaxDisplayDigits by
        /// LoadConfiguration.
        /// </summary>
        private const int MAX_DISPLAY_BIT_COUNT = 6;

        private IOperationConfirmation m_confirmation;

        #endregion

        #region Constructor

        public PatternConfigurationLoader(IOperationConfirmation operationConfirmation, IGlobalizationServices globalizationServices)
        {
            // Only the globalization services are checked, since the enabled/disabled formatter is
            // built from them; the confirmation object is stored as given.
            Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");

            GlobalizationServices = globalizationServices;

            m_confirmation = operationConfirmation;
        }
        #endregion

        #region Properties

        private IGlobalizationServices GlobalizationServices
        {
            get;
            set;
        }

        #endregion

        #region IConfigurationLoader Members

        //Apply all value configuration
        void IConfigurationLoader<PatternPageModel, ProtocolInstrument>.LoadConfiguration(PatternPageModel pageModel)
        {
            ((BoolModelElement)pageModel.InvertPattern).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);

            //initialize the hex formatter
            ((Int32ModelElement)pageModel.UserPattern).Formatter = new HexFormatter(HexStyle.Hexadecimal4x2);

            // truncate the pattern bit count display
            ((Int64Formatter)pageModel.BitError.CountFormatter).MaxDisplayDigits = MAX_DISPLAY_BIT_COUNT;
        }
        

        #endregion
    }
}
