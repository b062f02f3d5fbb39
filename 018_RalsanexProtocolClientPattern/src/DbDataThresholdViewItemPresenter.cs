/*
 * Shows a threshold container value in a text view item and picks a text input manager that fits
 * the container's active unit. All text goes through a ValueTranslatorThreshold, whose unit is
 * switched to the active unit before text is written or a manager is chosen; switching the unit
 * also clears the view text. Managers are built on demand through the delegates given to the
 * second constructor, one each for count, rate and time, and are reused on later calls. With the
 * first constructor the delegates stay null, so SetupInputManager only updates the unit and
 * installs no manager.
 */
namespace Ralsanex.Protocol.Client.Pattern
{
    using System;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

    internal sealed class DbDataThresholdViewItemPresenter
        :
            DbDataValueTextViewItemPresenter<IThresholdContainer>,
            IDbDataThresholdViewItemPresenter
    {
        #region Private Fields

        /// <summary>
        /// Each manager is null until its unit family is first shown, then kept for reuse.
        /// </summary>
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings>
            m_rateTextInputManager;
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings>
            m_countTextInputManager;
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings>
            m_timeTextInputManager;

        private readonly string
            m_textInputValueLabel;
        /// <summary>
        /// Both delegates stay null when the first constructor is used.
        /// </summary>
        private readonly CreateDecimalTextInputManagerDelegate
            m_integerTextInputManagerDelegate;
        private readonly CreateDoubleTextInputManagerDelegate
            m_doubleTextInputManagerDelegate;

        #endregion

        #region Construction

        /// <summary>
        /// Display-only form: no operation handler and no input delegates, so no input manager is
        /// ever installed.
        /// </summary>
        public DbDataThresholdViewItemPresenter(
            ITextViewItem textViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            ThresholdUnit thresholdUnit)
            :
            base(
                textViewItem,
                dataStateManagementHelper,
                userInputBlocker,
                new ValueTranslatorThreshold(thresholdUnit))
        {
        }

        public DbDataThresholdViewItemPresenter(
            ITextViewItem textViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            ThresholdUnit thresholdUnit,
            PresenterOpHandler<IThresholdContainer> operationHandler,
            String textInputValueLabel,
            Ralsanex.Protocol.Application.ModelServices.CreateDecimalTextInputManagerDelegate integerTextInputManagerDelegate,
            CreateDoubleTextInputManagerDelegate doubleTextInputManagerDelegate)
            :
            base(
                textViewItem,
                dataStateManagementHelper,
                userInputBlocker,
                new ValueTranslatorThreshold(thresholdUnit),
                operationHandler)
        {
            Guard.ThrowIfParamNull(thresholdUnit, "thresholdUnit");
            Guard.ThrowIfParamNull(textInputValueLabel, "textInputValueLabel");
            Guard.ThrowIfParamNull(integerTextInputManagerDelegate, "integerTextInputManagerDelegate");
            Guard.ThrowIfParamNull(doubleTextInputManagerDelegate, "doubleTextInputManagerDelegate");

            m_textInputValueLabel = textInputValueLabel;
            m_integerTextInputManagerDelegate = integerTextInputManagerDelegate;
            m_doubleTextInputManagerDelegate = doubleTextInputManagerDelegate;
        }

        #endregion

        #region DbDataValueTextViewItemPresenter Overrides

        protected override void SetupInputManager(IDbData<IThresholdContainer> dbData)
        {
            // Set first so that the translator matches the active unit before any text is
            // formatted; this also clears the current text.
            this.ThresholdUnit =  dbData.Value.ActiveUnit;

            // Only the integer delegate is tested, and the second constructor guards both, so
            // whenever this branch runs the double delegate is set as well.
            if (this.m_integerTextInputManagerDelegate != null)
            {
                // Limits and value come from the entry for the active unit only.
                IThresholdUnitItem thresholdUnitItem =  dbData.Value.Units[this.ThresholdUnit];

                IConfigurableTextInputManager<IMaskRangeTextInputSettings> newInputManager = null;

                switch (this.ThresholdUnit)
                {
                    case ThresholdUnit.Count:
                        if (this.m_countTextInputManager == null)
                        {
                            // Count uses a Decimal range, so the Double limits of the unit item
                            // are cast.
                            var range = new DbDataValidRange<Decimal>
                            {
                                Max = (Decimal)thresholdUnitItem.Max,
                                Min = (Decimal)thresholdUnitItem.Min,
                                Value = (Decimal)thresholdUnitItem.Value,
                            };

                            this.m_countTextInputManager = (IConfigurableTextInputManager<IMaskRangeTextInputSettings>)m_integerTextInputManagerDelegate(
                                ((ValueTranslatorThreshold)base.ValueTranslator).CountValueTranslator,
                                range,
                                m_textInputValueLabel,
                                this.ValidateTextInput);
                        }
                        else
                        {
                            // On reuse only the limits are refreshed, as text; the starting value
                            // is not. Example: if the count maximum changes to 50, MaxValue
                            // becomes the translated string of 50.
                            this.m_countTextInputManager.Settings.MaxValue =
                                ((ValueTranslatorThreshold)base.ValueTranslator).MaskValueTranslator.ValueToString(thresholdUnitItem.Max);
                            this.m_countTextInputManager.Settings.MinValue =
                                ((ValueTranslatorThreshold)base.ValueTranslator).MaskValueTranslator.ValueToString(thresholdUnitItem.Min);
                        }

                        newInputManager = this.m_countTextInputManager;
                    break;
                    case ThresholdUnit.Rate:
                        if (this.m_rateTextInputManager == null)
                        {
                            var range = new DbDataValidRange<Double>
                            {
                                Max = thresholdUnitItem.Max,
                                Min = thresholdUnitItem.Min,
                                Value = thresholdUnitItem.Value,
                            };

                            // Rate values stay Double and are formatted with the mask translator,
                            // as is the refresh below.
                            this.m_rateTextInputManager = (IConfigurableTextInputManager<IMaskRangeTextInputSettings>)m_doubleTextInputManagerDelegate(
                                ((ValueTranslatorThreshold)base.ValueTranslator).MaskValueTranslator,
                                range,
                                m_textInputValueLabel,
                                this.ValidateTextInput);
                        }
                        else
                        {
                            this.m_rateTextInputManager.Settings.MaxValue =
                                ((ValueTranslatorThreshold)base.ValueTranslator).MaskValueTranslator.ValueToString(thresholdUnitItem.Max);
                            this.m_rateTextInputManager.Settings.MinValue =
                                ((ValueTranslatorThreshold)base.ValueTranslator).MaskValueTranslator.ValueToString(thresholdUnitItem.Min);
                        }

                        newInputManager = this.m_rateTextInputManager;
                    break;
                    // Milliseconds share the time manager with seconds.
                    case ThresholdUnit.Millisecond:
                    case ThresholdUnit.Second:
                        // On reuse the time manager keeps the range it was created with; its
                        // limits are not refreshed.
                        if (this.m_timeTextInputManager == null)
                        {
                            var range = new DbDataValidRange<Double>
                            {
                                Max = thresholdUnitItem.Max,
                                Min = thresholdUnitItem.Min,
                                Value = thresholdUnitItem.Value,
                            };

                            this.m_timeTextInputManager = (IConfigurableTextInputManager<IMaskRangeTextInputSettings>)m_doubleTextInputManagerDelegate(
                                ((ValueTranslatorThreshold)base.ValueTranslator).TimeValueTranslator,
                                range,
                                m_textInputValueLabel,
                                this.ValidateTextInput);
                        }

                        newInputManager = this.m_timeTextInputManager;
                    break;
                    // Any other unit throws through Guard, and no manager is installed.
                    default:
                        Guard.Throw(new ApplicationException(
                            "Unsupported ThresholdUnit!"));
                    break;
                }

                // The chosen manager is installed on every call, so a unit change swaps the view's
                // input behaviour.
                this.ViewItem.SetInputManager(newInputManager);
            }
        }

        /// <summary>
        /// Does nothing without a view item; otherwise the unit is switched before the whole
        /// container is formatted.
        /// </summary>
        protected override void SetupText(IDbData<IThresholdContainer> dbData)
        {
            var viewItem = this.ViewItem;

            if (viewItem != null)
            {
                this.ThresholdUnit = dbData.Value.ActiveUnit;

                viewItem.Text = this.ValueTranslator.ValueToString(dbData.Value);
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Reads and writes the unit held by the translator; the setter first clears the view text
        /// so text formatted for the previous unit is not left showing.
        /// </summary>
        public ThresholdUnit ThresholdUnit
        {
            get
            {
                return ((ValueTranslatorThreshold)base.ValueTranslator).ThresholdUnit;
            }
            private set
            {
                var viewItem = this.ViewItem;

                if (viewItem != null)
                {
                    viewItem.Text = String.Empty;
                }

                ((ValueTranslatorThreshold)base.ValueTranslator).ThresholdUnit = value;
            }
        }

        #endregion
    }
}
