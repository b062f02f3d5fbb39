/*
 * Formats one field of an error container, Rate, Count or Second, as the text of a text view item.
 * The public constructors choose the field and supply the matching translator: Rate needs the
 * double translator, while Count and Second need the decimal one. The private constructor stores
 * both translators, so one of them is always null. SetupText, overriding the base presenter's
 * hook, writes the chosen field to the view item's Text.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// What to display for an IDbData of IErrorContainer
    /// </summary>
    public enum ErrorValueTypeToDisplay
    {
        /// <summary>
        /// Display "Rate" value
        /// </summary>
        Rate,
        /// <summary>
        /// Display "Count" value
        /// </summary>
        Count,
        /// <summary>
        /// Display "Second" value
        /// </summary>
        Second,
    }

    /// <summary>
    /// Presenter for Db Error data for which there is no timestamp simulation
    /// </summary>
    internal sealed class DbDataErrorViewItemPresenter : DbDataValueTextViewItemPresenter<IErrorContainer>, IDbDataErrorViewItemPresenter
    {
        /// <summary>
        /// Used for Count and Second; null when the presenter was built with the double-translator
        /// constructor.
        /// </summary>
        private readonly ValueTranslatorDecimal m_valueTranslatorDecimal;
        /// <summary>
        /// Used only for Rate; null unless the double-translator constructor was used.
        /// </summary>
        private readonly ValueTranslatorDouble m_valueTranslatorDouble;
        private readonly ErrorValueTypeToDisplay m_errorValueTypeToDisplay;

        /// <summary>
        /// Pairing a decimal translator with Rate is not rejected here; the missing double
        /// translator is only detected by SetupText, which then throws ApplicationException.
        /// </summary>
        public DbDataErrorViewItemPresenter(
            ITextViewItem textViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            ValueTranslatorDecimal valueTranslatorDecimal,
            ErrorValueTypeToDisplay errorValueTypeToDisplay
            )
            :
            this(textViewItem, dataStateManagementHelper, userInputBlocker, valueTranslatorDecimal, null, errorValueTypeToDisplay)
        { }

        /// <summary>
        /// Pairing this double translator with Count or Second is likewise accepted here and fails
        /// in SetupText, because the decimal translator stays null.
        /// </summary>
        public DbDataErrorViewItemPresenter(
            ITextViewItem textViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            ValueTranslatorDouble valueTranslatorDouble,
            ErrorValueTypeToDisplay errorValueTypeToDisplay
            )
            :
            this(textViewItem, dataStateManagementHelper, userInputBlocker, null, valueTranslatorDouble, errorValueTypeToDisplay)
        { }

        /// <summary>
        /// Defaults to Count, a field the decimal translator can format.
        /// </summary>
        public DbDataErrorViewItemPresenter(
            ITextViewItem textViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            ValueTranslatorDecimal valueTranslatorDecimal
            )
            :
            this(textViewItem, dataStateManagementHelper, userInputBlocker, valueTranslatorDecimal, null, ErrorValueTypeToDisplay.Count)
        { }

        /// <summary>
        /// The base receives a fresh ValueTranslator&lt;IErrorContainer&gt; of its own; the two
        /// translators stored here are read only by SetupText.
        /// </summary>
        private DbDataErrorViewItemPresenter(
            ITextViewItem textViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            ValueTranslatorDecimal valueTranslatorDecimal,
            ValueTranslatorDouble valueTranslatorDouble,
            ErrorValueTypeToDisplay errorValueTypeToDisplay
            )
            :
            base(textViewItem, dataStateManagementHelper, userInputBlocker, new ValueTranslator<IErrorContainer>())
        {
            m_valueTranslatorDecimal = valueTranslatorDecimal;
            m_valueTranslatorDouble = valueTranslatorDouble;
            m_errorValueTypeToDisplay = errorValueTypeToDisplay;
        }

        protected override void SetupText(IDbData<IErrorContainer> dbData)
        {
            // With no view item attached, nothing is written and the translator checks below do
            // not run.
            ITextViewItem t = ViewItem;
            if (t != null)
            {
                switch (m_errorValueTypeToDisplay)
                {
                    case ErrorValueTypeToDisplay.Rate:
                        // Translator presence is checked when text is produced rather than at
                        // construction, so a decimal-built presenter set to Rate constructs fine
                        // and throws on its first SetupText call.
                        Guard.ThrowIfTrue(
                            m_valueTranslatorDouble == null, new ApplicationException("Value translator was not provided for the display of Rate"));
                        t.Text = m_valueTranslatorDouble.ValueToString(dbData.Value.Rate);
                        break;
                    case ErrorValueTypeToDisplay.Count:
                        Guard.ThrowIfTrue(
                            m_valueTranslatorDecimal == null, new ApplicationException("Value translator was not provided for the display of Count"));
                        t.Text = m_valueTranslatorDecimal.ValueToString(dbData.Value.Count);
                        break;
                    case ErrorValueTypeToDisplay.Second:
                        Guard.ThrowIfTrue(
                            m_valueTranslatorDecimal == null, new ApplicationException("Value translator was not provided for the display of Second"));
                        t.Text = m_valueTranslatorDecimal.ValueToString(dbData.Value.Second);
                        break;
                    default:
                        // Reachable only for a value outside the three defined members, such as an
                        // integer cast to the enum.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
    }
}
