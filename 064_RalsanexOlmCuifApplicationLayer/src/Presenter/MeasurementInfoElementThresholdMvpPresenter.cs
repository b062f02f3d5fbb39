/*
 * Binds the per-element pass/fail thresholds (splice loss, connector loss, connector reflectance
 * and splitter loss) of a shared settings model to a view. The thresholds are keyed by wavelength
 * and splitter ratio. SetWorkContext must run first to fetch the model; ViewLoaded then pushes
 * every element to the view and only afterwards attaches update handlers and validator delegates.
 * When the user picks another wavelength or ratio, the validators first write the editors' current
 * values back into the old key's BasicThreshold. The update handlers then load the new key's
 * stored values into the same editors. RestoreDefaults rebuilds the whole Thresholds dictionary
 * from defaults and link settings.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using SplitterRatio = Ralsanex.Olm.Cuif.ApplicationLayer.OLMAppModel.SplitterRatio;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    /// <summary>
    /// Presenter for the element-threshold page; its only state is the view reference and the
    /// shared model, and the model's Thresholds dictionary is the store that all edits are copied
    /// into.
    /// </summary>
    public class MeasurementInfoElementThresholdMvpPresenter : IMvpPresenterMeasurementInfoElementThrshold
    {
        /// <summary>
        /// Holds null when MvpView was given a view that does not implement the element-threshold
        /// interface, because the setter casts with "as".
        /// </summary>
        private IMvpViewMeasurementInfoElementThreshold viewElementThreshold;

        /// <summary>
        /// Comes from MeasurementInfoSettingsModel.GetInstance in SetWorkContext; every other
        /// member dereferences it, so it must be set before the view is loaded.
        /// </summary>
        private MeasurementInfoSettingsModel model;

        /// <summary>
        /// Reads the model's flag on each call, so it always reflects the current model state
        /// rather than a cached value.
        /// </summary>
        public bool IsDataEditable
        {
            get { return this.model.DataEditable; }
        }

        #region IMvpPresenter Members
        /// <summary>
        /// Exposes the view through the general IMvpView interface while storing it typed for the
        /// Set* calls below.
        /// </summary>
        public IMvpView MvpView
        {
            get
            {
                return this.viewElementThreshold;
            }

            set
            {
                this.viewElementThreshold = value as IMvpViewMeasurementInfoElementThreshold;
            }
        }

        /// <summary>
        /// Runs after the splitter-ratio element reports an update: it loads, or creates, the
        /// splitter loss for the new ratio under the currently selected wavelength, then refreshes
        /// the ratio control.
        /// </summary>
        private void SplitterRatios_DataElementUpdated(object sender, System.EventArgs e)
        {
            var dataElementSplitterRatio = sender as FixedDataElement<SplitterRatio>;
            this.getNextSplitterRatioData(dataElementSplitterRatio.Value, this.model.WavelengthsSupportedForElements.Value);
            this.viewElementThreshold.SetSplitterRatio(this.model.SplitterRatios);
        }

        /// <summary>
        /// The any-wavelength entry has no per-wavelength data to load, so for it the editors keep
        /// whatever values they already show; the wavelength control is refreshed in both cases.
        /// </summary>
        private void WavelengthsSupported_DataElementUpdated(object sender, System.EventArgs e)
        {
            var dataElementWavelength = sender as FixedDataElement<string>;
            if (dataElementWavelength.Value != Properties.Resources.SC_ANY_WAVELENGTH)
            {
                this.getNextWavelengthData(dataElementWavelength.Value);
            }
            this.viewElementThreshold.SetWavelength(this.model.WavelengthsSupportedForElements);
        }

        /// <summary>
        /// The four handlers below only push the changed model element back to its view control;
        /// they load and save no thresholds.
        /// </summary>
        private void ConnectorReflectance_DataElementUpdated(object sender, System.EventArgs e)
        {
            this.viewElementThreshold.SetConnectorReflectance(this.model.ConnectorReflectance);
        }

        private void SpliceLoss_DataElementUpdated(object sender, System.EventArgs e)
        {
            this.viewElementThreshold.SetSpliceLoss(this.model.SpliceLoss);
        }

        private void ConnectorLoss_DataElementUpdated(object sender, System.EventArgs e)
        {
            this.viewElementThreshold.SetConnectorLoss(this.model.ConnectorLoss);
        }

        private void SplitterLoss_DataElementUpdated(object sender, System.EventArgs e)
        {
            this.viewElementThreshold.SetSplitterLoss(this.model.SplitterLoss);
        }

        /// <summary>
        /// Pairs each element's update event with its refresh handler and its validator delegate.
        /// The three loss elements share validateLoss, which tells them apart through
        /// getControlName. unregisterEvents later detaches only the event handlers; the validator
        /// delegates stay assigned.
        /// </summary>
        private void registerEvents()
        {
            this.model.SplitterLoss.DataElementUpdated += new System.EventHandler(this.SplitterLoss_DataElementUpdated);
            this.model.SplitterLoss.ValidateAndSaveData = this.validateLoss;

            this.model.ConnectorLoss.DataElementUpdated += new System.EventHandler(this.ConnectorLoss_DataElementUpdated);
            this.model.ConnectorLoss.ValidateAndSaveData = this.validateLoss;

            this.model.SpliceLoss.DataElementUpdated += new System.EventHandler(this.SpliceLoss_DataElementUpdated);
            this.model.SpliceLoss.ValidateAndSaveData = this.validateLoss;

            this.model.ConnectorReflectance.DataElementUpdated += new System.EventHandler(this.ConnectorReflectance_DataElementUpdated);
            this.model.ConnectorReflectance.ValidateAndSaveData = this.validateConnectorReflectance;

            this.model.WavelengthsSupportedForElements.DataElementUpdated += new System.EventHandler(this.WavelengthsSupported_DataElementUpdated);
            this.model.WavelengthsSupportedForElements.ValidateAndSaveData = this.validateWavelength;

            this.model.SplitterRatios.DataElementUpdated += new System.EventHandler(this.SplitterRatios_DataElementUpdated);
            this.model.SplitterRatios.ValidateAndSaveData = this.validateSplitterRatio;
        }

        /// <summary>
        /// Looks up the threshold for the wavelength; with no entry nothing changes. Every matching
        /// ratio is visited (no break), so with duplicates the last match sets SplitterLoss. For
        /// example, ratio EEight becomes 8; if the list holds only 2, 4 and 16, SplitterLoss is
        /// reset to its default and a new ratio-8 entry with that default fail value is appended,
        /// so later saves and loads find it.
        /// </summary>
        private void getNextSplitterRatioData(SplitterRatio splitterRatio, string wavelength)
        {
            BasicThreshold threshold = null;
            bool isSplitterRatioFound = false;
            this.model.Thresholds.TryGetValue(wavelength, out threshold);
            if (threshold != null)
            {
                int splitterRatioValue = convertRatio(splitterRatio);
                foreach (SplitterThreshold splitterThreshold in threshold.SplitterTypes)
                {
                    if (splitterThreshold.Ratio == splitterRatioValue)
                    {
                        isSplitterRatioFound = true;
                        this.model.SplitterLoss.Value = splitterThreshold.Loss.Fail;
                    }
                }

                if (!isSplitterRatioFound)
                {
                    this.model.SplitterLoss.Value = this.model.SplitterLoss.DefaultValue;
                    SplitterThreshold splitterThreshold = new SplitterThreshold();
                    splitterThreshold.Loss = new ThresholdValue();
                    splitterThreshold.Loss.Fail = this.model.SplitterLoss.DefaultValue;
                    splitterThreshold.Ratio = splitterRatioValue;
                    // The new entry is marked applicable only while element pass/fail thresholds
                    // are switched on; otherwise its Applicable flag keeps the value a fresh
                    // ThresholdValue starts with.
                    if (this.model.ApplyElementPassFailThresholds.Value)
                    {
                        splitterThreshold.Loss.Applicable = true;
                    }

                    threshold.SplitterTypes.Add(splitterThreshold);
                }
            }
        }

        /// <summary>
        /// Copies the stored fail values for the new wavelength into the editors. An unknown
        /// wavelength leaves all editors unchanged. The splitter loss comes from the entry matching
        /// the currently selected ratio. Unlike getNextSplitterRatioData, no entry is added when
        /// none matches, so SplitterLoss then keeps the previous wavelength's value.
        /// </summary>
        private void getNextWavelengthData(string nextWavelength)
        {
            BasicThreshold basicThreshold = null;
            this.model.Thresholds.TryGetValue(nextWavelength, out basicThreshold);
            if (basicThreshold != null)
            {
                this.model.SpliceLoss.Value = basicThreshold.SpliceLoss.Fail;
                this.model.ConnectorLoss.Value = basicThreshold.ConnectorLoss.Fail;
                this.model.ConnectorReflectance.Value = basicThreshold.Reflectance.Fail;

                int splitterRatioValue = convertRatio(this.model.SplitterRatios.Value);
                foreach (SplitterThreshold splitterThreshold in basicThreshold.SplitterTypes)
                {
                    if (splitterThreshold.Ratio == splitterRatioValue)
                    {
                        this.model.SplitterLoss.Value = splitterThreshold.Loss.Fail;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the ratio enum to the integer port count used as SplitterThreshold.Ratio, for
        /// example ESixteen gives 16. EUnknown, and any value not listed such as ENone, gives 0.
        /// </summary>
        private static int convertRatio(SplitterRatio splitterRatio)
        {
            int splitterRatioValue = 0;
            switch (splitterRatio)
            {
                case SplitterRatio.ETwo:
                    splitterRatioValue = 2;
                    break;
                case SplitterRatio.EFour:
                    splitterRatioValue = 4;
                    break;
                case SplitterRatio.EEight:
                    splitterRatioValue = 8;
                    break;
                case SplitterRatio.ESixteen:
                    splitterRatioValue = 16;
                    break;
                case SplitterRatio.EThirtyTwo:
                    splitterRatioValue = 32;
                    break;
                case SplitterRatio.ESixtyFour:
                    splitterRatioValue = 64;
                    break;
                case SplitterRatio.EOneTwentyEight:
                    splitterRatioValue = 128;
                    break;
                case SplitterRatio.EUnknown:
                    splitterRatioValue = 0;
                    break;
            }

            return splitterRatioValue;
        }

        /// <summary>
        /// Accepts only a string found among the element's displayed option values. Before the new
        /// ratio is set, the current splitter loss is stored under the old ratio for the current
        /// wavelength. Reversing that order would file the editor's loss under the new ratio. A
        /// non-string input or an unexpected sender returns false with a null message.
        /// </summary>
        private bool validateSplitterRatio(object sender, object data, out string message)
        {
            var varDataElementLoss = sender as FixedDataElement<SplitterRatio>;
            bool isValidData = false;
            message = null;
            var strData = data as string;
            if ((strData != null) && (varDataElementLoss != null))
            {
                if (varDataElementLoss.OptionsWithKeyValue.ContainsValue(strData))
                {
                    isValidData = true;
                    this.savePreviousSplitterRatioData(varDataElementLoss.Value, this.model.WavelengthsSupportedForElements.Value);
                    varDataElementLoss.Value = setRatio(strData);
                }
                else
                {
                    message = Properties.Resources.MSG_INVALID_DATA;
                }
            }

            return isValidData;
        }

        /// <summary>
        /// Parses the displayed "1:N" text back into the enum, so "1:32" gives EThirtyTwo and "1:0"
        /// gives EUnknown. The match is exact: any other text, including "1:32 " with a trailing
        /// space, gives ENone.
        /// </summary>
        private static SplitterRatio setRatio(string splitterRatio)
        {
            SplitterRatio selectedRatio = SplitterRatio.ENone;
            switch (splitterRatio)
            {
                case "1:2":
                    selectedRatio = SplitterRatio.ETwo;
                    break;
                case "1:4":
                    selectedRatio = SplitterRatio.EFour;
                    break;
                case "1:8":
                    selectedRatio = SplitterRatio.EEight;
                    break;
                case "1:16":
                    selectedRatio = SplitterRatio.ESixteen;
                    break;
                case "1:32":
                    selectedRatio = SplitterRatio.EThirtyTwo;
                    break;
                case "1:64":
                    selectedRatio = SplitterRatio.ESixtyFour;
                    break;
                case "1:128":
                    selectedRatio = SplitterRatio.EOneTwentyEight;
                    break;
                case "1:0":
                    selectedRatio = SplitterRatio.EUnknown;
                    break;
                default:
                    selectedRatio = SplitterRatio.ENone;
                    break;
            }

            return selectedRatio;
        }

        /// <summary>
        /// Writes the editor's splitter loss into the first entry whose ratio matches, then stops.
        /// If the wavelength or the ratio has no entry, the value is not stored anywhere. The
        /// entry's Applicable flag is not touched here.
        /// </summary>
        private void savePreviousSplitterRatioData(SplitterRatio splitterRatio, string previousWavelength)
        {
            BasicThreshold threshold = null;
            int splitterRatioValue = 0;
            this.model.Thresholds.TryGetValue(previousWavelength, out threshold);
            if (threshold != null)
            {
                splitterRatioValue = convertRatio(splitterRatio);
                foreach (SplitterThreshold splitterThreshold in threshold.SplitterTypes)
                {
                    if (splitterThreshold.Ratio == splitterRatioValue)
                    {
                        splitterThreshold.Loss.Fail = this.model.SplitterLoss.Value;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A value passes only if its ToString text is one of the element's Options. The editors
        /// are saved into the outgoing wavelength before the new value is set, mirroring
        /// validateSplitterRatio. Null data returns false with a null message.
        /// </summary>
        private bool validateWavelength(object sender, object data, out string message)
        {
            var varDataElementWavelength = sender as FixedDataElement<string>;
            bool isValidData = false;
            message = null;
            if ((data != null) && (varDataElementWavelength != null))
            {
                if (varDataElementWavelength.Options.Contains(data.ToString()))
                {
                    isValidData = true;
                    this.savePreviousWavelengthData(varDataElementWavelength.Value);
                    varDataElementWavelength.Value = data.ToString();
                }
                else
                {
                    message = Properties.Resources.MSG_INVALID_DATA;
                }
            }

            return isValidData;
        }

        /// <summary>
        /// Saves the three element editors into the outgoing wavelength's entry. It sets their
        /// Applicable flags to match the apply-thresholds switch, true or false. The splitter loss
        /// goes into the entry of the current ratio, whose Applicable flag is left as it is. An
        /// outgoing key absent from Thresholds, such as the any-wavelength entry if it has no key,
        /// saves nothing.
        /// </summary>
        private void savePreviousWavelengthData(string previousWavelength)
        {
            BasicThreshold basicThreshold = null;
            this.model.Thresholds.TryGetValue(previousWavelength, out basicThreshold);
            if (basicThreshold != null)
            {
                basicThreshold.SpliceLoss.Fail = this.model.SpliceLoss.Value;
                basicThreshold.ConnectorLoss.Fail = this.model.ConnectorLoss.Value;
                basicThreshold.Reflectance.Fail = this.model.ConnectorReflectance.Value;

                if (this.model.ApplyElementPassFailThresholds.Value)
                {
                    basicThreshold.SpliceLoss.Applicable = true;
                    basicThreshold.ConnectorLoss.Applicable = true;
                    basicThreshold.Reflectance.Applicable = true;
                }
                else
                {
                    basicThreshold.SpliceLoss.Applicable = false;
                    basicThreshold.ConnectorLoss.Applicable = false;
                    basicThreshold.Reflectance.Applicable = false;
                }

                int splitterRatioValue = convertRatio(this.model.SplitterRatios.Value);
                foreach (SplitterThreshold splitterThreshold in basicThreshold.SplitterTypes)
                {
                    if (splitterThreshold.Ratio == splitterRatioValue)
                    {
                        splitterThreshold.Loss.Fail = this.model.SplitterLoss.Value;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Loading comes before registration, so the Set* calls in loadElementThresholds cannot
        /// trigger the update handlers.
        /// </summary>
        public void ViewLoaded()
        {
            this.loadElementThresholds();
            this.registerEvents();
        }

        /// <summary>
        /// SetEditable(false) comes last, so every control starts read-only after being filled.
        /// </summary>
        private void loadElementThresholds()
        {
            this.viewElementThreshold.SetApplyPassFailThreshold(this.model.ApplyElementPassFailThresholds);
            this.viewElementThreshold.SetSpliceLoss(this.model.SpliceLoss);
            this.viewElementThreshold.SetConnectorLoss(this.model.ConnectorLoss);
            this.viewElementThreshold.SetConnectorReflectance(this.model.ConnectorReflectance);
            this.viewElementThreshold.SetSplitterLoss(this.model.SplitterLoss);
            this.viewElementThreshold.SetWavelength(this.model.WavelengthsSupportedForElements);
            this.viewElementThreshold.SetSplitterRatio(this.model.SplitterRatios);
            this.viewElementThreshold.SetEditable(false);
        }

        /// <summary>
        /// Each -= builds a new delegate, but C# delegates compare equal by target and method, so
        /// this removes the handler that registerEvents added.
        /// </summary>
        private void unregisterEvents()
        {
            this.model.SplitterLoss.DataElementUpdated -= new System.EventHandler(this.SplitterLoss_DataElementUpdated);
            this.model.ConnectorLoss.DataElementUpdated -= new System.EventHandler(this.ConnectorLoss_DataElementUpdated);
            this.model.SpliceLoss.DataElementUpdated -= new System.EventHandler(this.SpliceLoss_DataElementUpdated);
            this.model.ConnectorReflectance.DataElementUpdated -= new System.EventHandler(this.ConnectorReflectance_DataElementUpdated);
            this.model.WavelengthsSupportedForElements.DataElementUpdated -= new System.EventHandler(this.WavelengthsSupported_DataElementUpdated);
            this.model.SplitterRatios.DataElementUpdated -= new System.EventHandler(this.SplitterRatios_DataElementUpdated);
        }

        /// <summary>
        /// Detaches the handlers and then removes this presenter from the shared model, undoing
        /// SetWorkContext's registration.
        /// </summary>
        public void ViewUnloaded()
        {
            this.unregisterEvents();
            this.model.UnRegisterMvpPresenter(this);
        }

        /// <summary>
        /// Parses with NumberStyles.AllowDecimalPoint only, so digits and the culture's decimal
        /// separator are accepted but a sign, thousands separator or surrounding whitespace makes
        /// TryParse fail. A value outside the element's range is replaced by the nearest bound
        /// through SilentValueSet, and the method still returns false with an out-of-range message.
        /// An empty string gives the blank-value message instead.
        /// </summary>
        private bool validateConnectorReflectance(object sender, object data, out string message)
        {
            var varDataElementConnectorReflectance = sender as VariableDataElement<double>;
            bool isValidData = false;
            message = string.Empty;
            var strData = data as string;
            if ((strData != null) && (varDataElementConnectorReflectance != null))
            {
                if (!string.IsNullOrEmpty(strData))
                {
                    double dataValue;

                    // Application.CurrentCulture decides the decimal separator, so "0,5" parses in
                    // a comma-decimal culture but fails in an invariant-style one.
                    if (double.TryParse(strData, NumberStyles.AllowDecimalPoint, Application.CurrentCulture.NumberFormat, out dataValue))
                    {
                        if (dataValue < varDataElementConnectorReflectance.MinValue)
                        {
                            varDataElementConnectorReflectance.SilentValueSet(varDataElementConnectorReflectance.MinValue);
                            message = string.Format(Properties.Resources.MSG_VALUE_OUT_OF_RANGE, Properties.Resources.SC_CONNECTORREFLECTENCE, OtdrFormatter.CurrentFormatter.FormatReflectance(varDataElementConnectorReflectance.MinValue, false), OtdrFormatter.CurrentFormatter.FormatReflectance(varDataElementConnectorReflectance.MaxValue, false), Properties.Resources.UNIT_DB);
                        }
                        else if (dataValue > varDataElementConnectorReflectance.MaxValue)
                        {
                            varDataElementConnectorReflectance.SilentValueSet(varDataElementConnectorReflectance.MaxValue);
                            message = string.Format(Properties.Resources.MSG_VALUE_OUT_OF_RANGE, Properties.Resources.SC_CONNECTORREFLECTENCE, OtdrFormatter.CurrentFormatter.FormatReflectance(varDataElementConnectorReflectance.MinValue, false), OtdrFormatter.CurrentFormatter.FormatReflectance(varDataElementConnectorReflectance.MaxValue, false), Properties.Resources.UNIT_DB);
                        }
                        else
                        {
                            isValidData = true;
                            varDataElementConnectorReflectance.Value = dataValue;
                        }
                    }
                    else
                    {
                        message = string.Format(Properties.Resources.MSG_INVALID_DATA_RANGE, OtdrFormatter.CurrentFormatter.FormatReflectance(varDataElementConnectorReflectance.MinValue, false), OtdrFormatter.CurrentFormatter.FormatReflectance(varDataElementConnectorReflectance.MaxValue, false), Properties.Resources.UNIT_DB);
                    }
                }
                else
                {
                    message = string.Format(Properties.Resources.MSG_ERROR_VALUE_BLANK, Properties.Resources.SC_CONNECTORREFLECTENCE, OtdrFormatter.CurrentFormatter.FormatReflectance(varDataElementConnectorReflectance.MinValue, false), OtdrFormatter.CurrentFormatter.FormatReflectance(varDataElementConnectorReflectance.MaxValue, false), Properties.Resources.UNIT_DB);
                }
            }

            return isValidData;
        }

        /// <summary>
        /// Follows the same steps as validateConnectorReflectance but formats bounds with
        /// FormatLoss and names the field through getControlName. For example, with MinValue 0 and
        /// MaxValue 5, input "7" stores 5, returns false and reports the range; input "2.5"
        /// (dot-decimal culture) stores 2.5 and returns true.
        /// </summary>
        private bool validateLoss(object sender, object data, out string message)
        {
            var varDataElementLoss = sender as VariableDataElement<double>;
            string controlName = MeasurementInfoElementThresholdMvpPresenter.getControlName(varDataElementLoss);
            bool isValidData = false;
            message = string.Empty;
            var strData = data as string;

            if ((strData != null) && (varDataElementLoss != null))
            {
                if (!string.IsNullOrEmpty(strData))
                {
                    double dataValue;

                    if (double.TryParse(strData, NumberStyles.AllowDecimalPoint, Application.CurrentCulture.NumberFormat, out dataValue))
                    {
                        if (dataValue < varDataElementLoss.MinValue)
                        {
                            varDataElementLoss.SilentValueSet(varDataElementLoss.MinValue);
                            message = string.Format(Properties.Resources.MSG_VALUE_OUT_OF_RANGE, controlName, OtdrFormatter.CurrentFormatter.FormatLoss(varDataElementLoss.MinValue), OtdrFormatter.CurrentFormatter.FormatLoss(varDataElementLoss.MaxValue), Properties.Resources.UNIT_DB);
                        }
                        else if (dataValue > varDataElementLoss.MaxValue)
                        {
                            varDataElementLoss.SilentValueSet(varDataElementLoss.MaxValue);
                            message = string.Format(Properties.Resources.MSG_VALUE_OUT_OF_RANGE, controlName, OtdrFormatter.CurrentFormatter.FormatLoss(varDataElementLoss.MinValue), OtdrFormatter.CurrentFormatter.FormatLoss(varDataElementLoss.MaxValue), Properties.Resources.UNIT_DB);
                        }
                        else
                        {
                            isValidData = true;
                            varDataElementLoss.Value = dataValue;
                        }
                    }
                    else
                    {
                        // This parse-failure message carries only the range and unit, not the
                        // field name used by the other messages.
                        message = string.Format(Properties.Resources.MSG_INVALID_DATA_RANGE, OtdrFormatter.CurrentFormatter.FormatLoss(varDataElementLoss.MinValue), OtdrFormatter.CurrentFormatter.FormatLoss(varDataElementLoss.MaxValue), Properties.Resources.UNIT_DB);
                    }
                }
                else
                {
                    message = string.Format(Properties.Resources.MSG_ERROR_VALUE_BLANK, controlName, OtdrFormatter.CurrentFormatter.FormatLoss(varDataElementLoss.MinValue), OtdrFormatter.CurrentFormatter.FormatLoss(varDataElementLoss.MaxValue), Properties.Resources.UNIT_DB);
                }
            }

            return isValidData;
        }

        /// <summary>
        /// Matches the element's Name against three fixed literal names; any other name yields an
        /// empty string, which then appears empty in the formatted messages.
        /// </summary>
        private static string getControlName(VariableDataElement<double> loss)
        {
            string controlName = string.Empty;
            switch (loss.Name)
            {
                case "Splice Loss":
                    controlName = Properties.Resources.SC_SPLICELOSS;
                    break;
                case "Connector Loss":
                    controlName = Properties.Resources.SC_CONNECTOR_LOSS;
                    break;
                case "Splitter Loss":
                    controlName = Properties.Resources.SC_SPLITTERLOSS;
                    break;
            }

            return controlName;
        }

        /// <summary>
        /// Reports success unconditionally and writes nothing itself; accepted edits already reach
        /// the model through the validator delegates.
        /// </summary>
        public bool Save(out string message, out DialogResult dialogResult)
        {
            message = string.Empty;
            dialogResult = DialogResult.OK;
            return true;
        }

        /// <summary>
        /// Must be called before ViewLoaded. The model instance comes from the work context, so
        /// presenters sharing a context share one model; the registration is undone in
        /// ViewUnloaded.
        /// </summary>
        public void SetWorkContext(Kernos.Framework.Core.IWorkContext workContext)
        {
            this.model = MeasurementInfoSettingsModel.GetInstance(workContext);
            this.model.RegisterMvpPresenter(this);
        }

        public void SetFocus()
        {
        }

        /// <summary>
        /// Always passes; per-field checking happens in the validator delegates as each value is
        /// entered.
        /// </summary>
        public bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Resets the four element editors and the apply-thresholds switch to their defaults. It
        /// then copies Thresholds into BackupThresholds, clearing the backup first so it holds only
        /// the current entries. Thresholds is rebuilt with one new BasicThreshold per backed-up
        /// key. The link ORL and link loss helpers read BackupThresholds[wavelength], which is why
        /// the backup is filled before Thresholds is cleared.
        /// </summary>
        public void RestoreDefaults()
        {
            this.model.SplitterLoss.Value = this.model.SplitterLoss.DefaultValue;
            this.model.ConnectorLoss.Value = this.model.ConnectorLoss.DefaultValue;
            this.model.ConnectorReflectance.Value = this.model.ConnectorReflectance.DefaultValue;
            this.model.SpliceLoss.Value = this.model.SpliceLoss.DefaultValue;
            this.model.ApplyElementPassFailThresholds.Value = this.model.ApplyElementPassFailThresholds.DefaultValue;
            this.model.BackupThresholds.Clear();
            foreach (var currentKey in this.model.Thresholds)
            {
                this.model.BackupThresholds.Add(currentKey.Key, currentKey.Value);
            }

            this.model.Thresholds.Clear();
            BasicThreshold basicThreshold;
            foreach (string wavelength in this.model.BackupThresholds.Keys)
            {
                basicThreshold = new BasicThreshold();
                basicThreshold.Wavelength = Convert.ToUnit(System.Convert.ToDouble(wavelength), Unit.nm, Unit.m);
                this.insertMinimumSpanLength(basicThreshold);
                this.insertMaximumSpanLength(basicThreshold);
                this.insertLinkOrl(wavelength, basicThreshold);
                this.insertMinLinkLoss(wavelength, basicThreshold);
                this.insertMaxLinkLoss(wavelength, basicThreshold);
                this.insertConnectorLoss(basicThreshold);
                this.insertReflectance(basicThreshold);
                this.insertSpliceLoss(basicThreshold);
                this.insertSplitterRatios(basicThreshold);
                this.model.Thresholds.Add(wavelength, basicThreshold);
            }
        }

        /// <summary>
        /// The fail value comes from the link length maximum. It is marked applicable for the
        /// min-max or max-only mode; otherwise Applicable keeps the fresh ThresholdValue's initial
        /// value.
        /// </summary>
        private void insertMaximumSpanLength(BasicThreshold threshold)
        {
            threshold.MaximumSpanLength = new ThresholdValue();
            threshold.MaximumSpanLength.Fail = this.model.LinkLengthMax.Value;
            if ((this.model.LinkLengthThreshold.Value == Properties.Resources.CMB_ITEM_MIN_MAX) || (this.model.LinkLengthThreshold.Value == Properties.Resources.CMB_ITEM_MAX_ONLY))
            {
                threshold.MaximumSpanLength.Applicable = true;
            }
        }

        /// <summary>
        /// Mirror of insertMaximumSpanLength: it uses the link length minimum and turns on for the
        /// min-max or min-only mode.
        /// </summary>
        private void insertMinimumSpanLength(BasicThreshold threshold)
        {
            threshold.MinimumSpanLength = new ThresholdValue();
            threshold.MinimumSpanLength.Fail = this.model.LinkLengthMin.Value;
            if ((this.model.LinkLengthThreshold.Value == Properties.Resources.CMB_ITEM_MIN_MAX) || (this.model.LinkLengthThreshold.Value == Properties.Resources.CMB_ITEM_MIN_ONLY))
            {
                threshold.MinimumSpanLength.Applicable = true;
            }
        }

        /// <summary>
        /// Clones the previous maximum span loss, so its fail value survives the reset. Because of
        /// the clone, a mode other than min-max or max-only does not clear an Applicable flag that
        /// was already true.
        /// </summary>
        private void insertMaxLinkLoss(string wavelength, BasicThreshold threshold)
        {
            threshold.MaximumSpanLoss = (ThresholdValue)this.model.BackupThresholds[wavelength].MaximumSpanLoss.Clone();
            if ((this.model.LinkLossActivated.Value == Properties.Resources.CMB_ITEM_MIN_MAX) || (this.model.LinkLossActivated.Value == Properties.Resources.CMB_ITEM_MAX_ONLY))
            {
                threshold.MaximumSpanLoss.Applicable = true;
            }
        }

        /// <summary>
        /// Same as insertMaxLinkLoss for the minimum span loss; it turns on for the min-max or
        /// min-only mode and otherwise keeps the cloned flag.
        /// </summary>
        private void insertMinLinkLoss(string wavelength, BasicThreshold threshold)
        {
            threshold.MinimumSpanLoss = (ThresholdValue)this.model.BackupThresholds[wavelength].MinimumSpanLoss.Clone();
            if ((this.model.LinkLossActivated.Value == Properties.Resources.CMB_ITEM_MIN_MAX) || (this.model.LinkLossActivated.Value == Properties.Resources.CMB_ITEM_MIN_ONLY))
            {
                threshold.MinimumSpanLoss.Applicable = true;
            }
        }

        /// <summary>
        /// Clones the previous link ORL threshold; only the max-only option turns it on, and any
        /// other option keeps the cloned Applicable flag.
        /// </summary>
        private void insertLinkOrl(string wavelength, BasicThreshold threshold)
        {
            threshold.SpanOrl = (ThresholdValue)this.model.BackupThresholds[wavelength].SpanOrl.Clone();
            if (this.model.LinkOrlActivated.Value == Properties.Resources.CMB_ITEM_MAX_ONLY)
            {
                threshold.SpanOrl.Applicable = true;
            }
        }

        /// <summary>
        /// Builds a fresh collection with seven entries for ratios 2, 4, 8, 16, 32, 64 and 128,
        /// each at the default splitter loss; EUnknown (ratio 0) gets no entry.
        /// </summary>
        private void insertSplitterRatios(BasicThreshold threshold)
        {
            threshold.SplitterTypes = new SplitterThresholdCollection();
            this.insertSplitterRatio(threshold, SplitterRatio.ETwo);
            this.insertSplitterRatio(threshold, SplitterRatio.EFour);
            this.insertSplitterRatio(threshold, SplitterRatio.EEight);
            this.insertSplitterRatio(threshold, SplitterRatio.ESixteen);
            this.insertSplitterRatio(threshold, SplitterRatio.EThirtyTwo);
            this.insertSplitterRatio(threshold, SplitterRatio.ESixtyFour);
            this.insertSplitterRatio(threshold, SplitterRatio.EOneTwentyEight);
        }

        /// <summary>
        /// Creates one ratio entry with the default splitter loss and appends it. Applicable is not
        /// set, so restored splitter entries are not marked applicable by this step.
        /// </summary>
        private SplitterThreshold insertSplitterRatio(BasicThreshold threshold, SplitterRatio splitRatio)
        {
            var splitterRatio = new SplitterThreshold();
            splitterRatio.Ratio = MeasurementInfoElementThresholdMvpPresenter.convertRatio(splitRatio);
            splitterRatio.Loss = new ThresholdValue();
            splitterRatio.Loss.Fail = this.model.SplitterLoss.DefaultValue;
            threshold.SplitterTypes.Add(splitterRatio);
            return splitterRatio;
        }

        /// <summary>
        /// The three element helpers below store only the default fail value. Their Applicable
        /// flags stay unset until savePreviousWavelengthData copies the switch state into them on
        /// the next wavelength change.
        /// </summary>
        private void insertSpliceLoss(BasicThreshold threshold)
        {
            threshold.SpliceLoss = new ThresholdValue();
            threshold.SpliceLoss.Fail = this.model.SpliceLoss.DefaultValue;
        }

        private void insertReflectance(BasicThreshold threshold)
        {
            threshold.Reflectance = new ThresholdValue();
            threshold.Reflectance.Fail = this.model.ConnectorReflectance.DefaultValue;
        }

        private void insertConnectorLoss(BasicThreshold threshold)
        {
            threshold.ConnectorLoss = new ThresholdValue();
            threshold.ConnectorLoss.Fail = this.model.ConnectorLoss.DefaultValue;
        }

        #endregion
    }
}
