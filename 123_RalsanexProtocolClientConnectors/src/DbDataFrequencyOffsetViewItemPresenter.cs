/*
 * Shows a frequency offset as text on a text view item. SetupText reads the container's Units
 * entry for the stored unit and formats it with the double translator. The unit can be changed
 * after construction, and the change takes effect on the next SetupText.
 */
#region Using

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

#endregion

namespace Ralsanex.Protocol.Client.Connectors {

    internal sealed class DbDataFrequencyOffsetViewItemPresenter
        :   DbDataValueTextViewItemPresenter<Instrument.TFConnectorTypes.IFrequencyOffsetContainer>,
            IDbDataFrequencyOffsetViewItemPresenter {

        readonly ValueTranslatorDouble m_doubleTranslator;
     
        FrequencyOffsetUnit m_frequencyOffsetUnit;

        #region Constructor

        public DbDataFrequencyOffsetViewItemPresenter (
            ITextViewItem viewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            ValueTranslatorDouble doubleTranslator,
            FrequencyOffsetUnit frequencyOffsetUnit)
        :
            base (
                viewItem,
                dataStateManagementHelper,
                userInputBlocker)
        {
            Guard.ThrowIfParamNull (doubleTranslator, "doubleTranslator");
            Guard.ThrowIfParamNull (frequencyOffsetUnit, "frequencyOffsetUnit");

            m_doubleTranslator = doubleTranslator;
            m_frequencyOffsetUnit = frequencyOffsetUnit;
        }

        #endregion

        #region IDbDataFrequencyOffsetViewItemPresenter Members

        /// <summary>
        /// The text already on the view item is not refreshed, so it stays in the old unit until
        /// SetupText runs again.
        /// </summary>
        public void SetFrequencyOffsetUnit (FrequencyOffsetUnit frequencyOffsetUnit) {

            m_frequencyOffsetUnit = frequencyOffsetUnit;
        }

        #endregion

        protected override void SetupText (IDbData<Instrument.TFConnectorTypes.IFrequencyOffsetContainer> offsetContainer) {

            ITextViewItem viewItem = ViewItem;

            // With no view item the text is left unchanged.
            if (viewItem != null) {

                // The same container gives different numbers depending on the unit, so the unit
                // must be set before this call to show the intended one.
                double value = offsetContainer.Value.Units[m_frequencyOffsetUnit].Value;

                viewItem.Text = m_doubleTranslator.ValueToString (value);
            }
        }
    }
}
