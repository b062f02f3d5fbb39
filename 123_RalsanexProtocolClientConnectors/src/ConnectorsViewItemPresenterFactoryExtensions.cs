using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;
namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// Creates custom implemented viewitem presenters
    /// </summary>
    public static class ConnectorsViewItemPresenterFactoryExtensions
    {
        /// <summary>
        /// Creates the db data frequency offset view item presenter.
        /// </summary>
        /// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
        /// <param name="textViewItem">The text view item.</param>
        /// <param name="dataStateManagementHelper">The data state management helper.</param>
        /// <param name="userInputBlocker">The user input blocker.</param>
        /// <param name="valueTranslatorDouble">The value translator double.</param>
        /// <param name="frequencyOffsetUnit">The frequency offset unit.</param>
        /// <returns></returns>
        public static IDbDataFrequencyOffsetViewItemPresenter CreateDbDataFrequencyOffsetViewItemPresenter(this IViewItemPresenterFactory viewItemPresenterFactory, ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, ValueTranslatorDouble valueTranslatorDouble, FrequencyOffsetUnit frequencyOffsetUnit)
        {
            // The factory instance is only the extension target and is never used; the presenter
            // is built directly from the remaining arguments, so a decorated or replaced factory
            // has no effect on what is returned here.
            return new DbDataFrequencyOffsetViewItemPresenter( textViewItem, dataStateManagementHelper, userInputBlocker, valueTranslatorDouble, frequencyOffsetUnit);
        }
        /// <summary>
        /// Creates the db data frequency offset alarm view item presenter.
        /// </summary>
        /// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
        /// <param name="alarmViewItem">The alarm view item.</param>
        /// <param name="dataStateManagementHelper">The data state management helper.</param>
        /// <param name="userInputBlocker">The user input blocker.</param>
        /// <param name="valueTranslatorDouble">The value translator double.</param>
        /// <param name="frequencyOffsetUnit">The frequency offset unit.</param>
        /// <returns></returns>
        public static IDbDataFrequencyOffsetAlarmViewItemPresenter CreateDbDataFrequencyOffsetAlarmViewItemPresenter(this IViewItemPresenterFactory viewItemPresenterFactory, IAlarmViewItem alarmViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, ValueTranslatorDouble valueTranslatorDouble, FrequencyOffsetUnit frequencyOffsetUnit)
        {
            // As with the text presenter, the receiving factory is ignored and a new alarm
            // presenter is created on every call; the chosen frequency offset unit is passed
            // through unchanged so the alarm and text presenters can show offsets in the same unit
            // when given the same value.
            return new DbDataFrequencyOffsetAlarmViewItemPresenter(alarmViewItem, dataStateManagementHelper, userInputBlocker, valueTranslatorDouble, frequencyOffsetUnit);
        }
    }
}
