/*
 * Attaches display formatters to two elements of the EtherSAM overview page model. Test duration
 * is shown as days, hours, minutes and seconds, and direction coupling is shown as enabled or
 * disabled text built from the globalization services. The page model calls LoadConfiguration from
 * its own constructor, after it has created these elements.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    /// <summary>
    /// Loads Configuration of EtherSamOverview Page.
    /// </summary>
    public class EtherSamOverviewConfigurationLoader : IConfigurationLoader<EtherSamOverviewPageModel, ProtocolInstrument>
    {
        private IOperationConfirmation m_confirmation;

        /// <summary>
        /// Constructs the loader with all necessary dependencies.
        /// </summary>
        /// <param name="operationConfirmation">The confirmation object.</param>
        /// <param name="globalizationServices">The globalization services.</param>
        public EtherSamOverviewConfigurationLoader(IOperationConfirmation operationConfirmation, IGlobalizationServices globalizationServices)
        {
            // A null argument throws here when the loader is built, not later when the bool
            // formatter is created from it.
            Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");
            
            GlobalizationServices = globalizationServices;

            m_confirmation = operationConfirmation;
        }

        #region IConfigurationLoader<EtherSamOverviewPageModel, ProtocolInstrument> Members

        private IGlobalizationServices GlobalizationServices
        {
            get;
            set;
        }

        /// <summary>
        /// Each cast assumes the element behind the public property also implements the target
        /// type; if it does not, the cast throws InvalidCastException.
        /// </summary>
        void IConfigurationLoader<EtherSamOverviewPageModel, ProtocolInstrument>.LoadConfiguration(EtherSamOverviewPageModel pageModel)
        {
            ((ValueModelElement<int>)pageModel.TestDuration).Formatter = new Int32TimeSpanFormatter(TimeDurationStyle.DaysHoursMinutesSeconds);
            ((IValueModelElementConfiguration<bool>)pageModel.DirectionCoupling).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
        }

        #endregion
    }
}
