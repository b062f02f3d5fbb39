/*
 * Shows one field of a counter container as text, formatted by either a double or a decimal
 * translator chosen at construction. The base class gets a plain ValueTranslator of
 * ICounterContainer. SetupText is overridden so the text comes from the field picked by
 * FramesRateOrCount through the supplied translator. The constructors that omit the mode default
 * to Rate.
 */
namespace Ralsanex.Protocol.Application.ModelServices
{
    using System;

    using Ralsanex.Kernos.Framework.Core;

    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

    internal sealed class DbDataCounterViewItemPresenter :
        DbDataValueTextViewItemPresenter<ICounterContainer>,
        IDbDataCounterViewItemPresenter
    {
        /// <summary>
        /// Each instance sets exactly one of these two translators; the other stays null, and
        /// SetupText chooses by testing the decimal one.
        /// </summary>
        private readonly ValueTranslatorDouble m_countTranslatordouble;
        private readonly ValueTranslatorDecimal m_countTranslatorDecimal;
        /// <summary>
        /// Fixed at construction; chooses which counter field SetupText shows.
        /// </summary>
        private readonly FramesRateOrCount m_frameRateOrCount;

        /// <summary>
        /// Defaults the mode to Rate, so the Counter field is shown.
        /// </summary>
        public DbDataCounterViewItemPresenter(
            ITextViewItem textViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            ValueTranslatorDouble countTranslator)
            : this(
            textViewItem,
            dataStateManagementHelper,
            userInputBlocker,
            countTranslator,
            FramesRateOrCount.Rate)
        {
        }

        public DbDataCounterViewItemPresenter(
            ITextViewItem textViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            ValueTranslatorDecimal countTranslator)
            : this(
            textViewItem,
            dataStateManagementHelper,
            userInputBlocker,
            countTranslator,
            FramesRateOrCount.Rate)
        {
        }

        /// <summary>
        /// The generic translator handed to the base is created here; the count translators below
        /// do the actual formatting.
        /// </summary>
        public DbDataCounterViewItemPresenter(
            ITextViewItem textViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            ValueTranslatorDouble countTranslator,
            FramesRateOrCount frameSizeOrRate)
            : base(
            textViewItem,
            dataStateManagementHelper,
            userInputBlocker,
            new ValueTranslator<ICounterContainer>())
        {
            // Only the translator actually passed must be non-null, since the other overloads
            // leave the opposite field null.
            Guard.ThrowIfParamNull(countTranslator, "countTranslator");

            m_countTranslatordouble = countTranslator;
            m_frameRateOrCount = frameSizeOrRate;
        }

        public DbDataCounterViewItemPresenter(
             ITextViewItem textViewItem,
             IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
             IUserInputBlocker userInputBlocker,
             ValueTranslatorDecimal countTranslator,
             FramesRateOrCount frameSizeOrRate)
            : base(
            textViewItem,
            dataStateManagementHelper,
            userInputBlocker,
            new ValueTranslator<ICounterContainer>())
        {
            Guard.ThrowIfParamNull(countTranslator, "countTranslator");

            m_countTranslatorDecimal = countTranslator;
            m_frameRateOrCount = frameSizeOrRate;
        }

        protected override void SetupText(IDbData<ICounterContainer> dbData)
        {
            ITextViewItem textViewItem = ViewItem;

            // With no view item nothing is written; a mode other than Rate or Count also leaves
            // the text unchanged.
            if (textViewItem != null)
            {
                // Rate shows the Counter property and Count shows CountRate. Whichever translator
                // was supplied is used here.
                if (m_frameRateOrCount == FramesRateOrCount.Rate)
                {
                    // The decimal translator takes the value directly; the double translator gets
                    // it cast to double.
                    textViewItem.Text = m_countTranslatorDecimal != null
                        ? m_countTranslatorDecimal.ValueToString(dbData.Value.Counter)
                        : m_countTranslatordouble.ValueToString((double)dbData.Value.Counter);
                }

                else if (m_frameRateOrCount == FramesRateOrCount.Count)
                {
                    // The same translator choice as in the Rate branch, applied to the CountRate
                    // field.
                    textViewItem.Text = m_countTranslatorDecimal != null
                        ? m_countTranslatorDecimal.ValueToString(dbData.Value.CountRate)
                        : m_countTranslatordouble.ValueToString((double)dbData.Value.CountRate);
                }
            }
        }
    }
}
