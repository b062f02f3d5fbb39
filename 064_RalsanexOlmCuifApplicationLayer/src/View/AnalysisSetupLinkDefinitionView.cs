/*
 * Hosts the link definition page of the analysis setup dialog: IOR and backscatter text boxes,
 * three splitter-ratio combo boxes mirrored in a splitter diagram, and a custom identifier editor.
 * The presenter pushes data elements in through the Set* methods, and each control keeps its
 * element in its Tag. The Validating, KeyPress and SelectionChangeCommitted handlers read that Tag
 * and write user input back through ValidateAndSaveData, showing any error in a message box.
 * Because those handlers depend on Tag, edits have no effect until the presenter has called the
 * matching Set* method. A page-level Validating handler runs the presenter's second-level
 * validation unless the parent dialog reports a cancel-close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Data;
using static Ralsanex.Olm.Cuif.ApplicationLayer.OLMAppModel;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;


namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public partial class AnalysisSetupLinkDefinitionView : Ralsanex.Kernos.UI.Framework.Page, IMvpViewAnalysisSetupLinkDefinition
    {
        #region MEMBERS
        /// <summary>
        /// Letter limit is set for IDENTIFIER_CHAR_LENGTH_FOR_SCROLLBAR to show vertical scrollbar.
        /// </summary>
        private const int IDENTIFIER_CHAR_LENGTH_FOR_SCROLLBAR = 160;
        /// <summary>
        /// Applied as the fore colour of the read-only identifier info box by
        /// setIdentifierBoxStyle.
        /// </summary>
        private readonly System.Drawing.Color IDENTIFIER_BOX_COLOR = System.Drawing.Color.DarkBlue;

        /// <summary>
        /// Holds the presenter passed through MvpPresenter; handlers call it directly, so it must
        /// be set before RestoreDefault or page validation can run.
        /// </summary>
        private Ralsanex.Olm.Cuif.ApplicationLayer.Presenter.IMvpPresenterSettingsLinkDefinition presenter;
        #endregion MEMBERS

        #region CONSTRUCTOR
        public AnalysisSetupLinkDefinitionView()
            : base()
        {
            this.InitializeComponent();

            // The resource values must be integer text, otherwise Convert.ToInt32 throws and the
            // page cannot be constructed.
            this.customIdentifier.Size = new System.Drawing.Size(
                                            Convert.ToInt32(Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.IdentifierControlWidth),
                                            Convert.ToInt32(Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.IdentifierControlHeight));

            setControlLabels();

            setIdentifierBoxStyle();

            // These identifier handlers are attached here rather than in the designer: per-control
            // validation, second-level error display, and the info text shown below the editor.
            customIdentifier.Validating += new System.ComponentModel.CancelEventHandler(customIdentifier_Validating);
            customIdentifier.SecondLevelValidating += new Ralsanex.Olm.Cuif.Windows.Controls.Identifier.ErrorHandler(customIdentifier_SecondLevelValidating);
            customIdentifier.IdentifierInfoChanged += new Ralsanex.Olm.Cuif.Windows.Controls.Identifier.IdentifierInfoChangedHandler(customIdentifier_IdentifierInfoChanged);

            // Validating commits typed IOR and backscatter text to the data elements; KeyPress
            // below filters characters and handles pasting.
            xtxtIOR.Validating += new System.ComponentModel.CancelEventHandler(xtxtIOR_Validating);
            xtxtBackscatter.Validating += new System.ComponentModel.CancelEventHandler(xtxtBackscatter_Validating);

            xtxtIOR.KeyPress += new KeyPressEventHandler(xtxtIOR_KeyPress);
            xtxtBackscatter.KeyPress += new KeyPressEventHandler(xtxtBackscatter_KeyPress);
            
            // The splitter diagram only displays values; it is updated by the
            // SetSplitterRatioStage*Filter methods, so it is disabled and skipped by Tab.
            splitterControl.Enabled = false;
            splitterControl.TabStop = false;

            // Caps typed input at 8 characters for IOR and 6 for backscatter.
            xtxtIOR.MaxLength = 8;
            xtxtBackscatter.MaxLength = 6;

            // This page-level handler is detached again by ProcessCmdKey when Escape is pressed
            // while the navigable zone is active.
            this.Validating += new System.ComponentModel.CancelEventHandler(AnalysisSetupLinkDefinitionView_Validating);

            xtxtIdentifierInfo.GotFocus += new EventHandler(xtxtIdentifierInfo_GotFocus);

            // Fixed captions for the diagram's unit box and its three splitter stages.
            this.splitterControl.SplitterBoxStageValue = "iOLM";
            this.splitterControl.SplitterBox1StageValue = "#1";
            this.splitterControl.SplitterBox2StageValue = "#2";
            this.splitterControl.SplitterBox3StageValue = "#3";
        }
        #endregion CONSTRUCTOR

        #region IMPLEMENT MVP VIEW
        public Ralsanex.Olm.Cuif.MvpBase.IMvpPresenter MvpPresenter
        {
            get
            {
                return this.presenter;
            }
            set
            {
                // The as-cast means a presenter that does not implement
                // IMvpPresenterSettingsLinkDefinition is stored as null.
                this.presenter = value as IMvpPresenterSettingsLinkDefinition;
            }
        }

        /// <summary>
        /// Exposes the page itself as the control the MVP framework hosts.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get
            {
                return this;
            }
        }
        #endregion IMPLEMENT MVP VIEW

        #region EVENTHANDLER
        /// <summary>
        /// Runs when the whole page is validated; errorMessage is discarded here and
        /// validationOnSaveButton is passed as true.
        /// </summary>
        private void AnalysisSetupLinkDefinitionView_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage = string.Empty;

            // Skipped when the parent dialog is closing for cancel, so no error is raised for
            // input the user is abandoning.
            if (false == cancelValidation())
            {
                presenter.SecondLevelOfValidation(out errorMessage, validationOnSaveButton: true);
            }
        }

        /// <summary>
        /// The combo SelectionChangeCommitted handlers are not wired in the designer; they are
        /// first attached in the finally block of the matching Set* method.
        /// </summary>
        private void xcmbSplitterRatio1_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Detached while validateFilters runs so a re-entrant commit on this combo cannot
            // start a second validation, then attached again.
            xcmbSplitterRatio1.SelectionChangeCommitted -= new EventHandler(xcmbSplitterRatio1_SelectionChangeCommitted);

            // This handler does not update splitterControl itself; the diagram text changes only
            // when SetSplitterRatioStage1Filter runs again.
            validateFilters(xcmbSplitterRatio1);

            xcmbSplitterRatio1.SelectionChangeCommitted += new EventHandler(xcmbSplitterRatio1_SelectionChangeCommitted);
        }

        private void xcmbSplitterRatio2_SelectionChangeCommitted(object sender, EventArgs e)
        {
            xcmbSplitterRatio2.SelectionChangeCommitted -= new EventHandler(xcmbSplitterRatio2_SelectionChangeCommitted);

            validateFilters(xcmbSplitterRatio2);

            xcmbSplitterRatio2.SelectionChangeCommitted += new EventHandler(xcmbSplitterRatio2_SelectionChangeCommitted);
        }

        private void xcmbSplitterRatio3_SelectionChangeCommitted(object sender, EventArgs e)
        {
            xcmbSplitterRatio3.SelectionChangeCommitted -= new EventHandler(xcmbSplitterRatio3_SelectionChangeCommitted);

            validateFilters(xcmbSplitterRatio3);

            xcmbSplitterRatio3.SelectionChangeCommitted += new EventHandler(xcmbSplitterRatio3_SelectionChangeCommitted);
        }

        /// <summary>
        /// Filters typed characters for the IOR box and validates Ctrl-V pastes before they reach
        /// the text.
        /// </summary>
        private void xtxtIOR_KeyPress(object sender, KeyPressEventArgs e)
        {
            string errorMessage = string.Empty;
            // The clipboard is read on every key press, not just on paste.
            string pastedData = Clipboard.GetText().Trim();
           
            VariableDataElement<double> iorDataElement = xtxtIOR.Tag as VariableDataElement<double>;
            // Character 22 is Ctrl-V.
            if (e.KeyChar == 22)
            {
                if (!string.IsNullOrEmpty(pastedData))
                {
                    // A paste is checked and saved through the data element first; invalid text
                    // shows the error and restores the formatted stored value.
                    if (!iorDataElement.ValidateAndSaveData(iorDataElement, pastedData, out errorMessage))
                    {
                        MessageBox.ShowWithKeypadNavigation(errorMessage,
                    Properties.Resources.APPLICATION_TITLE, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK,
                                                                        Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);

                        xtxtIOR.Text = OtdrFormatter.CurrentFormatter.FormatIor(iorDataElement.Value);
                        xtxtIOR.Focus();

                        e.Handled = true;
                        return;
                    }

                    // After a valid paste the trimmed text is written back to the clipboard and
                    // the key is marked handled, while the element already holds the new value.
                    Clipboard.SetText(pastedData);
                    e.Handled = true;
                }
                else
                {
                    // An empty or whitespace-only clipboard makes Ctrl-V do nothing.
                    e.Handled = true;
                }
            }
            else if (e.KeyChar == 3) // Ctrl-C Key
            {
                // Let the event go
            }
            else if (System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator.Contains(e.KeyChar.ToString()))
            {
                // Let the event go
            }
            else if (e.KeyChar >= ',' && e.KeyChar <= '9' && e.KeyChar != 47 //  '/'
                && e.KeyChar != 45 // '-'
                && e.KeyChar != 44 // ','
                && e.KeyChar != 46 // '.'
                )
            {
                // Let the event go
            }
            else if (e.KeyChar != 8) // Backspace
            {
                // Any other key except Backspace is dropped. The range ',' to '9' minus '/', '-',
                // ',' and '.' leaves only the digits 0-9, so for IOR the accepted keys are digits,
                // the culture's decimal separator, Ctrl-C and Backspace; for example with a comma
                // separator, ',' passes through the separator check even though it is excluded
                // from the range.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same filter as the IOR box, formatted with FormatRbs, but '-' is not excluded from the
        /// range here, so a minus sign can be typed for backscatter.
        /// </summary>
        private void xtxtBackscatter_KeyPress(object sender, KeyPressEventArgs e)
        {
            string errorMessage = string.Empty;
            string pastedData = Clipboard.GetText().Trim();

            VariableDataElement<double> backscatterDataElement = xtxtBackscatter.Tag as VariableDataElement<double>;
            if (e.KeyChar == 22)
            {
                if (!string.IsNullOrEmpty(pastedData))
                {
                    if (!backscatterDataElement.ValidateAndSaveData(backscatterDataElement, pastedData, out errorMessage))
                    {
                        MessageBox.ShowWithKeypadNavigation(errorMessage,
                    Properties.Resources.APPLICATION_TITLE, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK,
                                                                        Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);

                        xtxtBackscatter.Text = OtdrFormatter.CurrentFormatter.FormatRbs(backscatterDataElement.Value);
                        xtxtBackscatter.Focus();

                        e.Handled = true;
                        return;
                    }

                    Clipboard.SetText(pastedData);
                    e.Handled = true;
                }
                else
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyChar == 3) // Ctrl-C Key
            {
                // Let the event go
            }
            else if (System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator.Contains(e.KeyChar.ToString()))
            {
                // Let the event go
            }
            else if (e.KeyChar >= ',' && e.KeyChar <= '9' && e.KeyChar != 47 //  '/'
               && e.KeyChar != 44 // ','
               && e.KeyChar != 46 // '.'
               )
            {
                // Let the event go
            }
            else if (e.KeyChar != 8) // Backspace
            {
                // Digits, '-', the culture's decimal separator, Ctrl-C and Backspace pass;
                // everything else is swallowed.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Commits typed IOR text when focus leaves the box; nothing is done until SetIOR has
        /// stored an element in Tag.
        /// </summary>
        private void xtxtIOR_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            VariableDataElement<double> iorDataElement = xtxtIOR.Tag as VariableDataElement<double>; 
            if (null != iorDataElement)
            {
                string errorMessage;
                // Skipped while the parent dialog is closing for cancel.
                if (false == cancelValidation())
                {
                    if (!iorDataElement.ValidateAndSaveData(iorDataElement, xtxtIOR.Text, out errorMessage))
                    {
                        MessageBox.ShowWithKeypadNavigation(errorMessage,
                    Properties.Resources.APPLICATION_TITLE, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK,
                                                                        Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);

                        iorDataElement.Value = iorDataElement.Value;
                        xtxtIOR.Focus();

                        // Cancelling keeps focus in the box until the text is valid.
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same commit-on-leave flow as the IOR handler, for backscatter.
        /// </summary>
        private void xtxtBackscatter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            VariableDataElement<double> backscatterDataElement = xtxtBackscatter.Tag as VariableDataElement<double>;
            if (null != backscatterDataElement)
            {
                string errorMessage;
                if (false == cancelValidation())
                {
                    if (!backscatterDataElement.ValidateAndSaveData(backscatterDataElement, xtxtBackscatter.Text, out errorMessage))
                    {
                        MessageBox.ShowWithKeypadNavigation(errorMessage,
                            Properties.Resources.APPLICATION_TITLE, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK,
                                                                                                      Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);

                        backscatterDataElement.Value = backscatterDataElement.Value;
                        xtxtBackscatter.Focus();

                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// The designer sets CausesValidation false on this button, so clicking it does not
        /// validate the focused field first.
        /// </summary>
        private void xbtnRestoreDefault_Click(object sender, EventArgs e)
        {
            // Identifier validation is suppressed only for the duration of RestoreDefaults, so
            // resetting identifiers does not raise identifier errors midway.
            customIdentifier.SuppressValidation = true;
            presenter.RestoreDefaults();
            customIdentifier.SuppressValidation = false;
        }


        /// <summary>
        /// Raised by the identifier editor with its second-level error; this view only shows it.
        /// </summary>
        private void customIdentifier_SecondLevelValidating(string errorMessage)
        {
            MessageBox.ShowWithKeypadNavigation(errorMessage,
                                        Properties.Resources.APPLICATION_TITLE, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK,
                                                                                                  Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
        }

        /// <summary>
        /// Saves the identifier list from the editor into its data element when the editor is
        /// validated.
        /// </summary>
        private void customIdentifier_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            VariableDataElement<List<Ralsanex.Olm.Cuif.Windows.Controls.CustomIdentifier>> customIdentifierDataElement =
                customIdentifier.Tag as VariableDataElement<List<Ralsanex.Olm.Cuif.Windows.Controls.CustomIdentifier>>;
            
            if (null != customIdentifierDataElement)
            {
                string errorMessage;

                // GetData reads the current list from the editor; ValidateAndSaveData both checks
                // it and stores it.
                if (!customIdentifierDataElement.ValidateAndSaveData(customIdentifierDataElement, customIdentifier.GetData(), out errorMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errorMessage,
                                                Properties.Resources.APPLICATION_TITLE, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK,
                                                                                                          Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);

                    customIdentifierDataElement.Value = customIdentifierDataElement.Value;
                    // Focus is moved back to the editor, but e.Cancel is not set here, unlike the
                    // IOR and backscatter handlers.
                    customIdentifier.Focus();
                }
            }
        }

        /// <summary>
        /// Shows the info text from the identifier editor in the read-only box and hides the box
        /// when the text is null or empty.
        /// </summary>
        private void customIdentifier_IdentifierInfoChanged(string identifierInfo)
        {
            if (!string.IsNullOrEmpty(identifierInfo))
            {
                xtxtIdentifierInfo.Visible = true;

                // Longer text gets a vertical scroll bar: 200 characters exceeds 160 and scrolls
                // vertically, while 100 characters gets a horizontal bar.
                if (identifierInfo.Length > IDENTIFIER_CHAR_LENGTH_FOR_SCROLLBAR)
                {
                    xtxtIdentifierInfo.ScrollBars = ScrollBars.Vertical;
                }
                else
                {
                    xtxtIdentifierInfo.ScrollBars = ScrollBars.Horizontal;
                }
                xtxtIdentifierInfo.Text = identifierInfo;
            }
            else
            {
                xtxtIdentifierInfo.Visible = false;
            }
        }

        private void xtxtIdentifierInfo_GotFocus(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(xtxtIdentifierInfo.Text.Trim()))
            {
                // Clears the selection and puts the caret at the start, so the read-only text is
                // not highlighted when the box receives focus.
                xtxtIdentifierInfo.Select(0, 0);
            }
        }
        #endregion EVENTHANDLER

        #region PRIVATE METHODS
        /// <summary>
        /// Label texts come from resources; the IOR and backscatter labels get a colon appended.
        /// </summary>
        private void setControlLabels()
        {
            xbtnRestoreDefault.Text = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.BTN_RESTORE_DEFAULT;
            xlblSplitterRatiostage1.Text = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_LBLSPLITTER_RATIO_STAGE1;
            xlblSplitterRatiostage2.Text = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_LBLSPLITTER_RATIO_STAGE2;
            xlblSplitterRatStage3.Text = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_LBLSPLITTER_RATIO_STAGE3;
            xlblIOR.Text = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_LBLIOR + Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SYMBOL_COLON;
            xlblBackscatter.Text = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_LBLBACKSCATTER + Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SYMBOL_COLON;
            xlblUnit.Text = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.UNIT_DB;
        }
        
        /// <summary>
        /// The info box starts hidden and is shown only by customIdentifier_IdentifierInfoChanged.
        /// </summary>
        private void setIdentifierBoxStyle()
        {
            xtxtIdentifierInfo.Visible = false;
            xtxtIdentifierInfo.ForeColor = IDENTIFIER_BOX_COLOR;
        }
        
        /// <summary>
        /// EDataElementStateEditable and FIXED both leave the combo enabled. Only EDataElementStateReadonly disables it, and any other
        /// state leaves Enabled as it was.
        /// </summary>
        private static void refreshMinMaxElement(EDataElementState dataElementState, XComboBox elementComboBoxControl)
        {
            switch (dataElementState)
            {
                case EDataElementState.EDataElementStateEditable:
                    elementComboBoxControl.Enabled = true;
                    break;
                case EDataElementState.EDataElementStateReadonly:
                    elementComboBoxControl.Enabled = false;
                    break;
                case EDataElementState.FIXED:
                    elementComboBoxControl.Enabled = true;
                    break;
                default:
                    // Do nothing
                    break;
            }
        }

        /// <summary>
        /// Saves the selected ratio text into the FixedDataElement stored in the combo's Tag and
        /// shows any validation error.
        /// </summary>
        private static void validateFilters(XComboBox filterCombo)
        {
            FixedDataElement<OLMAppModel.SplitterRatio> filterDataElement = filterCombo.Tag as FixedDataElement<OLMAppModel.SplitterRatio>;
            string errorMessage = null;

            // Does nothing if the presenter has not yet stored an element in Tag or if nothing is
            // selected.
            if ((null != filterDataElement) && (null != filterCombo.SelectedItem))
            {
                // The items are the option strings added by the Set* methods, so the selection is
                // passed as its display string.
                string newFilterValue = (string)filterCombo.SelectedItem;
                if (!filterDataElement.ValidateAndSaveData(filterDataElement, newFilterValue, out errorMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errorMessage,
                                                Properties.Resources.APPLICATION_TITLE, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK,
                                                                                                          Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Returns true only when the page sits on a parent form and that form, cast to
        /// AnalysisSetupDialogView, reports a cancel-close; with no parent form the result is
        /// false.
        /// </summary>
        private bool cancelValidation()
        {
            bool cancelValidation = false;

            if (null != this.ParentForm)
            {
                cancelValidation = (this.ParentForm as AnalysisSetupDialogView).CloseForCancelValidation();
            }

            return cancelValidation;
        }
        #endregion PRIVATE METHODS

        #region IMPLEMENT MVP VIEW ANALYSIS SETUP LINK DEFINITION

        /// <summary>
        /// The element is kept in Tag so that the KeyPress, Validating and Escape paths can find it
        /// again.
        /// </summary>
        public void SetIOR(VariableDataElement<double> ior)
        {
            xtxtIOR.Text = OtdrFormatter.CurrentFormatter.FormatIor(ior.Value);
            xtxtIOR.Tag = ior;
        }

        public void SetBackScatter(VariableDataElement<double> backScatter)
        {
            // Displays the backscatter value formatted by FormatRbs, passing false as its second
            // argument.
            xtxtBackscatter.Text = OtdrFormatter.CurrentFormatter.FormatRbs(backScatter.Value, false);
            xtxtBackscatter.Tag = backScatter;
        }


        /// <summary>
        /// Rebuilds the stage 1 combo from the element's options and selects the entry keyed by the
        /// element's current value.
        /// </summary>
        public void SetSplitterRatioStage1Filter(FixedDataElement<SplitterRatio> splitterRatioStage1Filters)
        {
            // The commit handler is detached while items and selection change, and the finally
            // block attaches it again even if filling fails.
            xcmbSplitterRatio1.SelectionChangeCommitted -= new EventHandler(xcmbSplitterRatio1_SelectionChangeCommitted);

            xcmbSplitterRatio1.Items.Clear();
            // Sized so that every option is visible at once; for example, four options give four
            // visible rows. WinForms accepts only 1 to 100 here, so the element must offer at
            // least one option.
            xcmbSplitterRatio1.MaxDropDownItems = splitterRatioStage1Filters.OptionsWithKeyValue.Count;

            try
            {
                foreach (string ratio in splitterRatioStage1Filters.OptionsWithKeyValue.Values)
                {
                    xcmbSplitterRatio1.Items.Add(ratio);
                }
                // The selection is found by looking up the element's Value in OptionsWithKeyValue,
                // so that value must be one of its keys.
                xcmbSplitterRatio1.SelectedItem = splitterRatioStage1Filters.OptionsWithKeyValue[splitterRatioStage1Filters.Value].ToString();

                // Applied after selecting, so a read-only state disables the combo only once it
                // holds the current value.
                refreshMinMaxElement(splitterRatioStage1Filters.DataState, xcmbSplitterRatio1);
                xcmbSplitterRatio1.Tag = splitterRatioStage1Filters;

                // Copies the selected ratio text into box 1 of the splitter diagram.
                splitterControl.SplitterBox1Value = xcmbSplitterRatio1.SelectedItem.ToString();
            }
            finally
            {
                // Restore event handler even[t!!!]ually
                xcmbSplitterRatio1.SelectionChangeCommitted += new EventHandler(xcmbSplitterRatio1_SelectionChangeCommitted);
            }
        }

        public void SetSplitterRatioStage2Filter(FixedDataElement<SplitterRatio> splitterRatioStage2Filters)
        {
            xcmbSplitterRatio2.SelectionChangeCommitted -= new EventHandler(xcmbSplitterRatio2_SelectionChangeCommitted);

            xcmbSplitterRatio2.Items.Clear();
            xcmbSplitterRatio2.MaxDropDownItems = splitterRatioStage2Filters.OptionsWithKeyValue.Count;

            try
            {
                foreach (string ratio in splitterRatioStage2Filters.OptionsWithKeyValue.Values)
                {
                    xcmbSplitterRatio2.Items.Add(ratio);
                }
                xcmbSplitterRatio2.SelectedItem =
                    splitterRatioStage2Filters.OptionsWithKeyValue[splitterRatioStage2Filters.Value].ToString();

                refreshMinMaxElement(splitterRatioStage2Filters.DataState, xcmbSplitterRatio2);
                xcmbSplitterRatio2.Tag = splitterRatioStage2Filters;

                splitterControl.SplitterBox2Value = xcmbSplitterRatio2.SelectedItem.ToString();
            }
            finally
            {
                // Restore event handler even[t!!!]ually

                xcmbSplitterRatio2.SelectionChangeCommitted += new EventHandler(xcmbSplitterRatio2_SelectionChangeCommitted);
            }
        }

        /// <summary>
        /// Same as the stage 1 setter for combo 3 and diagram box 3, except that clearing and
        /// sizing happen inside the try block.
        /// </summary>
        public void SetSplitterRatioStage3Filter(FixedDataElement<SplitterRatio> splitterRatioStage3Filters)
        {
            xcmbSplitterRatio3.SelectionChangeCommitted -= new EventHandler(xcmbSplitterRatio3_SelectionChangeCommitted);

            try
            {
                xcmbSplitterRatio3.Items.Clear();
                xcmbSplitterRatio3.MaxDropDownItems = splitterRatioStage3Filters.OptionsWithKeyValue.Count;
                foreach (string ratio in splitterRatioStage3Filters.OptionsWithKeyValue.Values)
                {
                    xcmbSplitterRatio3.Items.Add(ratio);
                }
                xcmbSplitterRatio3.SelectedItem =
                    splitterRatioStage3Filters.OptionsWithKeyValue[splitterRatioStage3Filters.Value].ToString();

                refreshMinMaxElement(splitterRatioStage3Filters.DataState, xcmbSplitterRatio3);
                xcmbSplitterRatio3.Tag = splitterRatioStage3Filters;

                splitterControl.SplitterBox3Value = xcmbSplitterRatio3.SelectedItem.ToString();
            }
            finally
            {
                // Restore event handler even[t!!!]ually
                xcmbSplitterRatio3.SelectionChangeCommitted += new EventHandler(xcmbSplitterRatio3_SelectionChangeCommitted);
            }
        }

        /// <summary>
        /// Recognises only the listed names; any other name is ignored. "SplitterControl" hides or
        /// shows the whole diagram rather than a single box.
        /// </summary>
        public void SetSplitterRatioStageVisibility(string name, bool visibility)
        {
            switch (name)
            {
                case "Stage1SplitterRatio":
                    splitterControl.SplitterBox1Visible = visibility;
                    break;
                case "Stage2SplitterRatio":
                    splitterControl.SplitterBox2Visible = visibility;
                    break;
                case "Stage3SplitterRatio":
                    splitterControl.SplitterBox3Visible = visibility;
                    break;
                case "SplitterControl":
                    splitterControl.Visible = visibility;
                    break;
                default:
                    // Do nothing
                    break;
            }
        }

        /// <summary>
        /// Shows or hides the button that calls the presenter's RestoreDefaults.
        /// </summary>
        public void SetRestoreDefaultVisibilty(bool visible)
        {
            xbtnRestoreDefault.Visible = visible;
        }

        /// <summary>
        /// Overrides per-combo enabling; a later Set*Filter call can change a combo's Enabled again
        /// through refreshMinMaxElement.
        /// </summary>
        public void SetEditable(bool editable)
        {
            xcmbSplitterRatio1.Enabled = editable;
            xcmbSplitterRatio2.Enabled = editable;
            xcmbSplitterRatio3.Enabled = editable;
            xtxtBackscatter.Enabled = editable;
            xtxtIOR.Enabled = editable;
            customIdentifier.Enabled = editable;
        }

        /// <summary>
        /// Loads the list into the editor and keeps the element in Tag for
        /// customIdentifier_Validating.
        /// </summary>
        public void SetCustomIdentifiers(VariableDataElement<List<Ralsanex.Olm.Cuif.Windows.Controls.CustomIdentifier>> customIdentifiers)
        {
            customIdentifier.SetData(customIdentifiers.Value);
            customIdentifier.Tag = customIdentifiers;
        }

        /// <summary>
        /// Hands the error to the editor, which uses it to set focus on the field in error.
        /// </summary>
        public void SetCustomIdentifierError(Ralsanex.Olm.Cuif.Windows.Controls.Error error)
        {
            customIdentifier.SetErrorFocus(error);
        }

        /// <summary>
        /// Delegates to the static Identifier.ValidateCustomIdentifier, so the result depends only
        /// on the list passed in and not on the editor's contents.
        /// </summary>
        public bool ValidateCustomIdentifier(List<Ralsanex.Olm.Cuif.Windows.Controls.CustomIdentifier> customIdentifierList, out Ralsanex.Olm.Cuif.Windows.Controls.Error error)
        {
            error = null;
            return Ralsanex.Olm.Cuif.Windows.Controls.Identifier.ValidateCustomIdentifier(customIdentifierList, out error);
        }

        #endregion IMPLEMENT MVP VIEW ANALYSIS SETUP LINK DEFINITION

        #region OVERIDE METHODS
        public override void OnCreateView(Ralsanex.Kernos.UI.Framework.ViewID ID, object tag)
        {
            base.OnCreateView(ID, tag);

            navigableZone.ZonePriority = 2;
            // Joins this page's zone to the dialog's shared zone activation manager, taken from
            // the static workspace root, with priority 2.
            navigableZone.ZoneActivationManager = AnalysisSetupDialogView.analysisSetupDialogWorkspaceRoot.ZoneActivationManager;
        }

        /// <summary>
        /// Runs at load because ParentForm is not yet available during construction.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (null != this.ParentForm)
            {
                // Gives the identifier editor the dialog's cancel button.
                this.customIdentifier.CloseButton = (this.ParentForm as AnalysisSetupDialogView).xbtnCancel;
            }
        }

        /// <summary>
        /// Notifies the presenter before the base class tears the view down.
        /// </summary>
        public override void DestroyView()
        {
            if (null != presenter)
            {
                presenter.ViewUnloaded();
            }

            base.DestroyView();
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Escape on the navigable zone detaches the page-level Validating handler; nothing
            // shown attaches it again afterwards.
            if (keyData == Keys.Escape)
            {
                // when Escape key is pressed
                if (ActiveControl == navigableZone)
                {
                    // we do not need to check for the textbox values on the OnValidating event
                    this.Validating -= new System.ComponentModel.CancelEventHandler(AnalysisSetupLinkDefinitionView_Validating);
                }
                else if (ActiveControl is TextBox)
                {
                    TextBox activeTextBox = ActiveControl as TextBox;
                    // Matches are made by control Name, which the designer sets to the field name,
                    // so renaming either text box in the designer also requires changing these
                    // strings.
                    if (activeTextBox.Name.Equals("xtxtIOR"))
                    {
                        // Reapplying the element from Tag replaces the typed text with the stored
                        // value, so Escape discards the edit.
                        SetIOR(activeTextBox.Tag as VariableDataElement<double>);
                    }
                    else if (activeTextBox.Name.Equals("xtxtBackscatter"))
                    {
                        SetBackScatter(activeTextBox.Tag as VariableDataElement<double>);                
                    }

                    // Returning false skips base.ProcessCmdKey, so Escape in a text box is not
                    // processed further as a command key here.
                    return false;
                }
                
            }

            // Every other key, and Escape outside a text box, goes through the normal command key
            // processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion OVERIDE METHODS
    }
}
