/*
 * Shows and edits the VLAN settings of one Ethernet port by mirroring an EthernetPortPageModel
 * into a set of combo boxes and two ID text boxes. OnInitializeView fetches and requests the
 * model, binds integer input managers to the ID boxes, then fills and selects every control. Each
 * model change re-runs the same fill-then-select pass, and each committed combo box change writes
 * straight back into the model, with errors passed to the client exception handler. The mode combo
 * box carries an extra leading None entry, so its indices are offset by one from the model's
 * StackedVlan list. Dispose releases the model that OnInitializeView requested.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Services.UI.Controls;


namespace Ralsanex.Protocol.A300.Ethernet.Features.VLAN
{
    public class VlanPage : ProtocolPage
    {

        #region Private members

        /// <summary>
        /// Assigned only in OnInitializeView and set back to null in Dispose; every refresh, label,
        /// validation and commit handler dereferences it, so none of them may run before
        /// initialization or after disposal.
        /// </summary>
        private EthernetPortPageModel m_portPageModel;        
        /// <summary>
        /// Shared by both ID validation callbacks; it must exist before SetVirtualKeyboard binds
        /// those callbacks, which is why OnInitializeView creates it first.
        /// </summary>
        private VirtualKBValidator m_virtualKbValidator;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public VlanPage()
        {
            // Builds the controls and wires their SelectionChangeCommitted handlers; no model data
            // is loaded here because the model is only fetched in OnInitializeView.
            InitializeComponent();
        }

        #endregion

        // This method is called after everything in the UI is initialized
        // and it is appropriate to register all of the controls for automation.
        protected override void RegisterControlsForAutomation()
        {

            // Only the nine input controls are registered; the labels and group boxes are left
            // out.
            base.RegisterControl((IAvsControlRegistrationEntry)m_cbVlan1Drop);
            base.RegisterControl((IAvsControlRegistrationEntry)m_cbVlan1Priority);
            base.RegisterControl((IAvsControlRegistrationEntry)m_cbVlan1Type);
            
            base.RegisterControl((IAvsControlRegistrationEntry)m_cbVlan2Drop);
            base.RegisterControl((IAvsControlRegistrationEntry)m_cbVlan2Priority);
            base.RegisterControl((IAvsControlRegistrationEntry)m_cbVlan2Type);
            
            base.RegisterControl((IAvsControlRegistrationEntry)m_cbVlanMode);

            base.RegisterControl((IAvsControlRegistrationEntry)m_txtVlan1Id);
            base.RegisterControl((IAvsControlRegistrationEntry)m_txtVlan2Id);


            // The base registration runs after this page's own entries have been added.
            base.RegisterControlsForAutomation();
        }

        #region Protocol Page Overrides

        /// <summary>
        /// Registers for the page model events.
        /// </summary>
        protected override void RegisterForEvents()
        {
            // In case we are re-entering the page, force a complete refresh
            Invalidate();
            Update();

            // Paired with the removal in UnregisterForEvents; subscribing again without
            // unregistering would make each model change refresh the controls twice.
            this.m_portPageModel.ModelChanged += m_portPageModel_ModelChanged;
        }

        /// <summary>
        /// Un-registers  for the page model events.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            // The model requested once in OnInitializeView is released in Dispose.
            this.m_portPageModel.ModelChanged -= m_portPageModel_ModelChanged;
        }

        private void m_portPageModel_ModelChanged(object sender, EventArgs e)
        {
            // Rebuilds the item lists as well as the selections, so any change to the model's
            // option lists shows up too.
            this.UpdateEthernetPortControls();
        }

        #endregion

        #region UI related
        
        private void UpdateEthernetPortControls()
        {
            // Lists must be filled before selections are applied, or the indices set in
            // SetEthernetPortControls could point past the end of an empty or stale list.
            this.LoadEthernetPortControls();

            this.SetEthernetPortControls();
        }

        private void LoadEthernetPortControls()
        {
            // VLAN modes
            ReadOnlyCollection<string> modeValues = m_portPageModel.StackedVlan.Items;
            // Index 0 is reserved for the None entry that stands for VLAN turned off; the model's
            // stacked modes follow it.
            List<string> modeOptions = new List<string>();

            modeOptions.Add(m_portPageModel.StringLoader.None);
            // Example: Items {A, B} gives the list [None, A, B], so model index 1 maps to combo
            // index 2.
            for (int i = 0; i < modeValues.Count; ++i)
            {
                modeOptions.Add(modeValues[i]);
            }
            // The remaining combo boxes take the model's item lists directly, so their indices
            // match the model's one for one.
            m_cbVlanMode.FillFromList(new ReadOnlyCollection<string>(modeOptions));
           
            m_cbVlan1Type.FillFromList(m_portPageModel.Vlan1Type.Items);
            m_cbVlan1Priority.FillFromList(m_portPageModel.Vlan1Priority.Items);
            
            m_cbVlan2Type.FillFromList(m_portPageModel.Vlan2Type.Items);
            m_cbVlan2Priority.FillFromList(m_portPageModel.Vlan2Priority.Items);
            
            // Suppose to be hardcoded, no need to create model element exposed from driver.

            m_cbVlan1Drop.Items.Clear();
            // Exactly two entries, Max then Min, and the commit handler writes the chosen string
            // back as the model value.
            m_cbVlan1Drop.Items.Add(m_portPageModel.Vlan1EligibleBitStatus.Max);
            m_cbVlan1Drop.Items.Add(m_portPageModel.Vlan1EligibleBitStatus.Min);
            
            m_cbVlan2Drop.Items.Clear();
            m_cbVlan2Drop.Items.Add(m_portPageModel.Vlan2EligibleBitStatus.Max);
            m_cbVlan2Drop.Items.Add(m_portPageModel.Vlan2EligibleBitStatus.Min);
                        
        }

        private void SetEthernetPortControls()
        {
            //Vlan mode
            m_cbVlanMode.DisplayState = m_portPageModel.VlanStatus.DisplayState;
            // A false VLAN status selects None at index 0; otherwise the model index is shifted
            // past None, so StackedVlan index 0 becomes combo index 1.
            if (m_portPageModel.VlanStatusTyped.Value)
            {
                m_cbVlanMode.SelectedIndex = m_portPageModel.StackedVlan.SelectedIndex + 1;
            }
            else
            {
                m_cbVlanMode.SelectedIndex = 0;
            }

            //Vlan 1
            m_txtVlan1Id.DisplayState = m_portPageModel.Vlan1Id.DisplayState;
            m_txtVlan1Id.Text = m_portPageModel.Vlan1Id.Value;

            m_cbVlan1Priority.DisplayState = m_portPageModel.Vlan1Priority.DisplayState;
            m_cbVlan1Priority.SelectedIndex = m_portPageModel.Vlan1Priority.SelectedIndex;

            m_cbVlan1Type.DisplayState = m_portPageModel.Vlan1Type.DisplayState;
            m_cbVlan1Type.SelectedIndex = m_portPageModel.Vlan1Type.SelectedIndex;

            m_cbVlan1Drop.DisplayState = m_portPageModel.Vlan1EligibleBitStatus.DisplayState;
            // Selected by value rather than by index, because the model holds drop eligibility as
            // one of the two strings loaded above.
            m_cbVlan1Drop.SafeSelectedItem = m_portPageModel.Vlan1EligibleBitStatus.Value;

            //Vlan 2
            m_txtVlan2Id.DisplayState = m_portPageModel.Vlan2Id.DisplayState;
            m_txtVlan2Id.Text = m_portPageModel.Vlan2Id.Value;

            m_cbVlan2Priority.DisplayState = m_portPageModel.Vlan2Priority.DisplayState;
            m_cbVlan2Priority.SelectedIndex = m_portPageModel.Vlan2Priority.SelectedIndex;

            m_cbVlan2Type.DisplayState = m_portPageModel.Vlan2Type.DisplayState;
            m_cbVlan2Type.SelectedIndex = m_portPageModel.Vlan2Type.SelectedIndex;
            
            m_cbVlan2Drop.DisplayState = m_portPageModel.Vlan2EligibleBitStatus.DisplayState;
            m_cbVlan2Drop.SafeSelectedItem = m_portPageModel.Vlan2EligibleBitStatus.Value;


        }

        #endregion
        
        #region Strings Load
        /// <summary>
        /// Loads the strings.
        /// </summary>
        protected override void LoadStrings()
        {
            // Captions come from the model, not from designer text; the separate m_lbl label
            // controls keep their designer text.
            this.m_cbVlan1Drop.LabelText = m_portPageModel.Vlan1EligibleBitStatus.Label;
            this.m_cbVlan1Priority.LabelText = m_portPageModel.Vlan1Priority.Label;
            this.m_cbVlan1Type.LabelText = m_portPageModel.Vlan1Type.Label;
            this.m_cbVlan2Drop.LabelText = m_portPageModel.Vlan2EligibleBitStatus.Label;
            this.m_cbVlan2Priority.LabelText = m_portPageModel.Vlan2Priority.Label;
            this.m_cbVlan2Type.LabelText = m_portPageModel.Vlan2Type.Label;
            this.m_cbVlanMode.LabelText = m_portPageModel.StackedVlan.Label;
            this.m_txtVlan1Id.LabelText = m_portPageModel.Vlan1Id.Label;
            this.m_txtVlan2Id.LabelText = m_portPageModel.Vlan2Id.Label;
        }
        #endregion

        #region Virtual Keyboard/Validation Related

        private void ValidateVlan1Id(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // The arguments are passed by ref so the validator can record its verdict, checking
            // the input against the Vlan1Id model element.
            m_virtualKbValidator.ValidateInputValue(m_portPageModel.Vlan1Id, ref textInputValidationArgs);
        }

        private void ValidateVlan2Id(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_portPageModel.Vlan2Id, ref textInputValidationArgs);
        }

        /// <summary>
        /// Creates the validation masks and sets them into the text and combo box controls.
        /// </summary>
        private void SetVirtualKeyboard()
        {
            VirtualKeyboardFactory virtualKeyboardFactory = new VirtualKeyboardFactory();

            // The accepted range is the model's Min to Max, and Convert.ToInt32 throws if either
            // cannot be converted to an int; the label doubles as the input prompt, and
            // ValidateVlan1Id runs on each entry.
            m_txtVlan1Id.TextInputManager = virtualKeyboardFactory.CreateIntegerTextInputManager(MaskStrings.SevenDigitsMask,
              Convert.ToInt32(m_portPageModel.Vlan1Id.Min), Convert.ToInt32(m_portPageModel.Vlan1Id.Max),
                  m_portPageModel.Vlan1Id.Label, new TextInputValidationMethod(this.ValidateVlan1Id));

            // Same as the VLAN 1 box, but bound to the Vlan2Id element and its own callback.
            m_txtVlan2Id.TextInputManager = virtualKeyboardFactory.CreateIntegerTextInputManager(MaskStrings.SevenDigitsMask,
                Convert.ToInt32(m_portPageModel.Vlan2Id.Min), Convert.ToInt32(m_portPageModel.Vlan2Id.Max),
                    m_portPageModel.Vlan2Id.Label, new TextInputValidationMethod(this.ValidateVlan2Id));
        }
        #endregion


        #region UI event

        private void m_cbVlanMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Any index other than the leading None entry means stacked VLAN is on. Example:
                // choosing index 2 sets the status true and StackedVlan.SelectedIndex to 1.
                bool stacked = m_cbVlanMode.SelectedIndex != 0;
                m_portPageModel.VlanStatusTyped.Value = stacked;
                // Choosing None only clears the status; the model's StackedVlan selection is left
                // as it was.
                if (stacked)
                {
                    m_portPageModel.StackedVlan.SelectedIndex = m_cbVlanMode.SelectedIndex - 1;
                }
            }
            catch(Exception exception)
            {
                // Failures from the model setter are routed here instead of escaping the UI event,
                // and the control keeps the user's choice until the next model refresh.
                this.ClientExceptionHandler.Handle(exception);
            }
        }

        private void m_cbVlan1Priority_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The indices match directly because this list was filled straight from
                // Vlan1Priority.Items.
                m_portPageModel.Vlan1Priority.SelectedIndex = m_cbVlan1Priority.SelectedIndex;
            }
            catch (Exception exception)
            {
                this.ClientExceptionHandler.Handle(exception);
            }
        }

        private void m_cbVlan2Priority_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_portPageModel.Vlan2Priority.SelectedIndex = m_cbVlan2Priority.SelectedIndex;
            }
            catch (Exception exception)
            {
                this.ClientExceptionHandler.Handle(exception);
            }
        }

        private void m_cbVlan1Type_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_portPageModel.Vlan1Type.SelectedIndex = m_cbVlan1Type.SelectedIndex;
            }
            catch (Exception exception)
            {
                this.ClientExceptionHandler.Handle(exception);
            }
        }

        private void m_cbVlan2Type_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_portPageModel.Vlan2Type.SelectedIndex = m_cbVlan2Type.SelectedIndex;
            }
            catch (Exception exception)
            {
                this.ClientExceptionHandler.Handle(exception);
            }
        }

        private void m_cbVlan1Drop_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The item is always one of the Max/Min strings added in LoadEthernetPortControls,
                // so the cast to string holds.
                m_portPageModel.Vlan1EligibleBitStatus.Value = (string)m_cbVlan1Drop.SelectedItem;
            }
            catch (Exception exception)
            {
                this.ClientExceptionHandler.Handle(exception);
            }
        }

        private void m_cbVlan2Drop_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_portPageModel.Vlan2EligibleBitStatus.Value = (string)m_cbVlan2Drop.SelectedItem;
            }
            catch (Exception exception)
            {
                this.ClientExceptionHandler.Handle(exception);
            }
        }

        #endregion

        #region Initialization and Disposal

        /// <summary>
        /// Handles initialization of the UI view.
        /// </summary>
        protected override void OnInitializeView()
        {
            // Looks up the shared model for this page type with instance number 1 and casts it to
            // the concrete type its members need.
            this.m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), 1));
            // Pairs with the Release call in Dispose.
            this.m_portPageModel.Request();
            this.m_virtualKbValidator = new VirtualKBValidator(this.ClientExceptionHandler); 

            // Model and validator are in place before base initialization, and the controls are
            // filled only after it.
            base.OnInitializeView();

            SetVirtualKeyboard();
            // First fill and selection; later refreshes come from ModelChanged once
            // RegisterForEvents has subscribed.
            UpdateEthernetPortControls();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if disposing</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // This page model gets registered when the navigation panel is 
            // realized, so call release here to make sure it gets freed from
            // the dependency injection container.
            if (disposing && (this.m_portPageModel != null))
            {
                // The field is cleared afterwards so a second Dispose call skips the release.
                this.m_portPageModel.Release();
                this.m_portPageModel = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support 
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gpVlan2 = new A200CompUIGroupBox();
            this.m_txtVlan2Id = new A200CompUITextBox();
            this.m_cbVlan2Drop = new A200CompUIComboBox();
            this.m_cbVlan2Type = new A200CompUIComboBox();
            this.m_cbVlan2Priority = new A200CompUIComboBox();
            this.m_lblVlan2Id = new A200CompUILabel();
            this.m_lblVlan2Drop = new A200CompUILabel();
            this.m_lblVlan2Type = new A200CompUILabel();
            this.m_lblVlan2Priority = new A200CompUILabel();
            this.m_gpVlan1 = new A200CompUIGroupBox();
            this.m_txtVlan1Id = new A200CompUITextBox();
            this.m_cbVlan1Drop = new A200CompUIComboBox();
            this.m_cbVlan1Type = new A200CompUIComboBox();
            this.m_cbVlan1Priority = new A200CompUIComboBox();
            this.m_lblVlan1Drop = new A200CompUILabel();
            this.m_lblVlan1Type = new A200CompUILabel();
            this.m_lblVlan1Priority = new A200CompUILabel();
            this.m_lblVlan1Id = new A200CompUILabel();
            this.m_cbVlanMode = new A200CompUIComboBox();
            this.m_lblVlanMode = new A200CompUILabel();
            this.m_gpVlan2.SuspendLayout();
            this.m_gpVlan1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gpVlan2
            // 
            this.m_gpVlan2.AvsRegistrationName = null;
            this.m_gpVlan2.ControlIDString = "a200CompUIGroupBox1";
            this.m_gpVlan2.Controls.Add(this.m_txtVlan2Id);
            this.m_gpVlan2.Controls.Add(this.m_cbVlan2Drop);
            this.m_gpVlan2.Controls.Add(this.m_cbVlan2Type);
            this.m_gpVlan2.Controls.Add(this.m_cbVlan2Priority);
            this.m_gpVlan2.Controls.Add(this.m_lblVlan2Id);
            this.m_gpVlan2.Controls.Add(this.m_lblVlan2Drop);
            this.m_gpVlan2.Controls.Add(this.m_lblVlan2Type);
            this.m_gpVlan2.Controls.Add(this.m_lblVlan2Priority);
            this.m_gpVlan2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpVlan2.Location = new System.Drawing.Point(4, 183);
            this.m_gpVlan2.Name = "m_gpVlan2";
            this.m_gpVlan2.Size = new System.Drawing.Size(457, 143);
            this.m_gpVlan2.TabIndex = 21;
            this.m_gpVlan2.TabStop = false;
            this.m_gpVlan2.Text = "VLAN #2 (S-VLAN)";
            // 
            // m_txtVlan2Id
            // 
            this.m_txtVlan2Id.AvsRegistrationName = null;
            this.m_txtVlan2Id.ControlIDString = "m_txtVlan2Id";
            this.m_txtVlan2Id.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtVlan2Id.Label = null;
            this.m_txtVlan2Id.Location = new System.Drawing.Point(193, 20);
            this.m_txtVlan2Id.Name = "m_txtVlan2Id";
            this.m_txtVlan2Id.Size = new System.Drawing.Size(256, 22);
            this.m_txtVlan2Id.TabIndex = 14;
            // 
            // m_cbVlan2Drop
            // 
            this.m_cbVlan2Drop.AvsRegistrationName = null;
            this.m_cbVlan2Drop.ControlIDString = "m_cbVlan2Drop";
            this.m_cbVlan2Drop.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlan2Drop.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbVlan2Drop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlan2Drop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbVlan2Drop.FormattingEnabled = true;
            this.m_cbVlan2Drop.Label = null;
            this.m_cbVlan2Drop.Location = new System.Drawing.Point(193, 112);
            this.m_cbVlan2Drop.Name = "m_cbVlan2Drop";
            this.m_cbVlan2Drop.Size = new System.Drawing.Size(256, 23);
            this.m_cbVlan2Drop.TabIndex = 13;
            this.m_cbVlan2Drop.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan2Drop_SelectionChangeCommitted);
            // 
            // m_cbVlan2Type
            // 
            this.m_cbVlan2Type.AvsRegistrationName = null;
            this.m_cbVlan2Type.ControlIDString = "m_cbVlan2Type";
            this.m_cbVlan2Type.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlan2Type.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbVlan2Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlan2Type.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbVlan2Type.FormattingEnabled = true;
            this.m_cbVlan2Type.Label = null;
            this.m_cbVlan2Type.Location = new System.Drawing.Point(193, 81);
            this.m_cbVlan2Type.Name = "m_cbVlan2Type";
            this.m_cbVlan2Type.Size = new System.Drawing.Size(256, 23);
            this.m_cbVlan2Type.TabIndex = 12;
            this.m_cbVlan2Type.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan2Type_SelectionChangeCommitted);
            // 
            // m_cbVlan2Priority
            // 
            this.m_cbVlan2Priority.AvsRegistrationName = null;
            this.m_cbVlan2Priority.ControlIDString = "m_cbVlan2Priority";
            this.m_cbVlan2Priority.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlan2Priority.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbVlan2Priority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlan2Priority.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbVlan2Priority.FormattingEnabled = true;
            this.m_cbVlan2Priority.Label = null;
            this.m_cbVlan2Priority.Location = new System.Drawing.Point(193, 50);
            this.m_cbVlan2Priority.Name = "m_cbVlan2Priority";
            this.m_cbVlan2Priority.Size = new System.Drawing.Size(256, 23);
            this.m_cbVlan2Priority.TabIndex = 11;
            this.m_cbVlan2Priority.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan2Priority_SelectionChangeCommitted);
            // 
            // m_lblVlan2Id
            // 
            this.m_lblVlan2Id.AvsRegistrationName = null;
            this.m_lblVlan2Id.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblVlan2Id.ControlIDString = "m_lblVlan2Id";
            this.m_lblVlan2Id.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan2Id.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan2Id.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblVlan2Id.Location = new System.Drawing.Point(8, 20);
            this.m_lblVlan2Id.Name = "m_lblVlan2Id";
            this.m_lblVlan2Id.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan2Id.TabIndex = 6;
            this.m_lblVlan2Id.Text = "ID";
            this.m_lblVlan2Id.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlan2Drop
            // 
            this.m_lblVlan2Drop.AvsRegistrationName = null;
            this.m_lblVlan2Drop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblVlan2Drop.ControlIDString = "m_lblVlan2Drop";
            this.m_lblVlan2Drop.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan2Drop.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan2Drop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblVlan2Drop.Location = new System.Drawing.Point(8, 112);
            this.m_lblVlan2Drop.Name = "m_lblVlan2Drop";
            this.m_lblVlan2Drop.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan2Drop.TabIndex = 5;
            this.m_lblVlan2Drop.Text = "Drop Eligible";
            this.m_lblVlan2Drop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlan2Type
            // 
            this.m_lblVlan2Type.AvsRegistrationName = null;
            this.m_lblVlan2Type.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblVlan2Type.ControlIDString = "m_lblVlan2Type";
            this.m_lblVlan2Type.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan2Type.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan2Type.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblVlan2Type.Location = new System.Drawing.Point(8, 81);
            this.m_lblVlan2Type.Name = "m_lblVlan2Type";
            this.m_lblVlan2Type.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan2Type.TabIndex = 4;
            this.m_lblVlan2Type.Text = "Type";
            this.m_lblVlan2Type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlan2Priority
            // 
            this.m_lblVlan2Priority.AvsRegistrationName = null;
            this.m_lblVlan2Priority.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblVlan2Priority.ControlIDString = "m_lblVlan2Priority";
            this.m_lblVlan2Priority.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan2Priority.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan2Priority.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblVlan2Priority.Location = new System.Drawing.Point(8, 50);
            this.m_lblVlan2Priority.Name = "m_lblVlan2Priority";
            this.m_lblVlan2Priority.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan2Priority.TabIndex = 3;
            this.m_lblVlan2Priority.Text = "Priority";
            this.m_lblVlan2Priority.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_gpVlan1
            // 
            this.m_gpVlan1.AvsRegistrationName = null;
            this.m_gpVlan1.ControlIDString = "a200CompUIGroupBox1";
            this.m_gpVlan1.Controls.Add(this.m_txtVlan1Id);
            this.m_gpVlan1.Controls.Add(this.m_cbVlan1Drop);
            this.m_gpVlan1.Controls.Add(this.m_cbVlan1Type);
            this.m_gpVlan1.Controls.Add(this.m_cbVlan1Priority);
            this.m_gpVlan1.Controls.Add(this.m_lblVlan1Drop);
            this.m_gpVlan1.Controls.Add(this.m_lblVlan1Type);
            this.m_gpVlan1.Controls.Add(this.m_lblVlan1Priority);
            this.m_gpVlan1.Controls.Add(this.m_lblVlan1Id);
            this.m_gpVlan1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpVlan1.Location = new System.Drawing.Point(4, 34);
            this.m_gpVlan1.Name = "m_gpVlan1";
            this.m_gpVlan1.Size = new System.Drawing.Size(457, 143);
            this.m_gpVlan1.TabIndex = 20;
            this.m_gpVlan1.TabStop = false;
            this.m_gpVlan1.Text = "VLAN #1 (C-VLAN)";
            // 
            // m_txtVlan1Id
            // 
            this.m_txtVlan1Id.AvsRegistrationName = null;
            this.m_txtVlan1Id.ControlIDString = "m_txtVlan1Id";
            this.m_txtVlan1Id.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtVlan1Id.Label = null;
            this.m_txtVlan1Id.Location = new System.Drawing.Point(193, 20);
            this.m_txtVlan1Id.Name = "m_txtVlan1Id";
            this.m_txtVlan1Id.Size = new System.Drawing.Size(256, 22);
            this.m_txtVlan1Id.TabIndex = 14;
            // 
            // m_cbVlan1Drop
            // 
            this.m_cbVlan1Drop.AvsRegistrationName = null;
            this.m_cbVlan1Drop.ControlIDString = "m_cbVlan1Drop";
            this.m_cbVlan1Drop.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlan1Drop.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbVlan1Drop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlan1Drop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbVlan1Drop.FormattingEnabled = true;
            this.m_cbVlan1Drop.Label = null;
            this.m_cbVlan1Drop.Location = new System.Drawing.Point(193, 112);
            this.m_cbVlan1Drop.Name = "m_cbVlan1Drop";
            this.m_cbVlan1Drop.Size = new System.Drawing.Size(256, 23);
            this.m_cbVlan1Drop.TabIndex = 10;
            this.m_cbVlan1Drop.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan1Drop_SelectionChangeCommitted);
            // 
            // m_cbVlan1Type
            // 
            this.m_cbVlan1Type.AvsRegistrationName = null;
            this.m_cbVlan1Type.ControlIDString = "m_cbVlan1Type";
            this.m_cbVlan1Type.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlan1Type.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbVlan1Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlan1Type.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbVlan1Type.FormattingEnabled = true;
            this.m_cbVlan1Type.Label = null;
            this.m_cbVlan1Type.Location = new System.Drawing.Point(193, 81);
            this.m_cbVlan1Type.Name = "m_cbVlan1Type";
            this.m_cbVlan1Type.Size = new System.Drawing.Size(256, 23);
            this.m_cbVlan1Type.TabIndex = 10;
            this.m_cbVlan1Type.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan1Type_SelectionChangeCommitted);
            // 
            // m_cbVlan1Priority
            // 
            this.m_cbVlan1Priority.AvsRegistrationName = null;
            this.m_cbVlan1Priority.ControlIDString = "m_cbVlan1Priority";
            this.m_cbVlan1Priority.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlan1Priority.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbVlan1Priority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlan1Priority.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbVlan1Priority.FormattingEnabled = true;
            this.m_cbVlan1Priority.Label = null;
            this.m_cbVlan1Priority.Location = new System.Drawing.Point(193, 50);
            this.m_cbVlan1Priority.Name = "m_cbVlan1Priority";
            this.m_cbVlan1Priority.Size = new System.Drawing.Size(256, 23);
            this.m_cbVlan1Priority.TabIndex = 9;
            this.m_cbVlan1Priority.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan1Priority_SelectionChangeCommitted);
            // 
            // m_lblVlan1Drop
            // 
            this.m_lblVlan1Drop.AvsRegistrationName = null;
            this.m_lblVlan1Drop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblVlan1Drop.ControlIDString = "m_lblVlan1Drop";
            this.m_lblVlan1Drop.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan1Drop.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan1Drop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblVlan1Drop.Location = new System.Drawing.Point(8, 112);
            this.m_lblVlan1Drop.Name = "m_lblVlan1Drop";
            this.m_lblVlan1Drop.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan1Drop.TabIndex = 5;
            this.m_lblVlan1Drop.Text = "Drop Eligible";
            this.m_lblVlan1Drop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlan1Type
            // 
            this.m_lblVlan1Type.AvsRegistrationName = null;
            this.m_lblVlan1Type.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblVlan1Type.ControlIDString = "m_lblVlan1Type";
            this.m_lblVlan1Type.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan1Type.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan1Type.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblVlan1Type.Location = new System.Drawing.Point(8, 81);
            this.m_lblVlan1Type.Name = "m_lblVlan1Type";
            this.m_lblVlan1Type.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan1Type.TabIndex = 4;
            this.m_lblVlan1Type.Text = "Type";
            this.m_lblVlan1Type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlan1Priority
            // 
            this.m_lblVlan1Priority.AvsRegistrationName = null;
            this.m_lblVlan1Priority.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblVlan1Priority.ControlIDString = "m_lblVlan1Priority";
            this.m_lblVlan1Priority.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan1Priority.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan1Priority.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblVlan1Priority.Location = new System.Drawing.Point(8, 50);
            this.m_lblVlan1Priority.Name = "m_lblVlan1Priority";
            this.m_lblVlan1Priority.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan1Priority.TabIndex = 3;
            this.m_lblVlan1Priority.Text = "Priority";
            this.m_lblVlan1Priority.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVlan1Id
            // 
            this.m_lblVlan1Id.AvsRegistrationName = null;
            this.m_lblVlan1Id.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblVlan1Id.ControlIDString = "m_lblVlan1Id";
            this.m_lblVlan1Id.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlan1Id.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlan1Id.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblVlan1Id.Location = new System.Drawing.Point(8, 20);
            this.m_lblVlan1Id.Name = "m_lblVlan1Id";
            this.m_lblVlan1Id.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlan1Id.TabIndex = 2;
            this.m_lblVlan1Id.Text = "ID";
            this.m_lblVlan1Id.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbVlanMode
            // 
            this.m_cbVlanMode.AvsRegistrationName = null;
            this.m_cbVlanMode.ControlIDString = "m_cbVlanMode";
            this.m_cbVlanMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVlanMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbVlanMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVlanMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbVlanMode.FormattingEnabled = true;
            this.m_cbVlanMode.Label = null;
            this.m_cbVlanMode.Location = new System.Drawing.Point(197, 8);
            this.m_cbVlanMode.Name = "m_cbVlanMode";
            this.m_cbVlanMode.Size = new System.Drawing.Size(256, 23);
            this.m_cbVlanMode.TabIndex = 19;
            this.m_cbVlanMode.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlanMode_SelectionChangeCommitted);
            // 
            // m_lblVlanMode
            // 
            this.m_lblVlanMode.AvsRegistrationName = null;
            this.m_lblVlanMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblVlanMode.ControlIDString = "m_lblVlanMode";
            this.m_lblVlanMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVlanMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVlanMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblVlanMode.Location = new System.Drawing.Point(8, 8);
            this.m_lblVlanMode.Name = "m_lblVlanMode";
            this.m_lblVlanMode.Size = new System.Drawing.Size(100, 23);
            this.m_lblVlanMode.TabIndex = 18;
            this.m_lblVlanMode.Text = "VLAN";
            this.m_lblVlanMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VlanPage
            // 
            this.Controls.Add(this.m_gpVlan2);
            this.Controls.Add(this.m_gpVlan1);
            this.Controls.Add(this.m_cbVlanMode);
            this.Controls.Add(this.m_lblVlanMode);
            this.Name = "VlanPage";
            this.Size = new System.Drawing.Size(616, 360);
            this.m_gpVlan2.ResumeLayout(false);
            this.m_gpVlan1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Designer-managed controls, all created in InitializeComponent; the automation
        /// registration and the handlers above refer to them by these names.
        /// </summary>
        A200CompUIGroupBox m_gpVlan2;
        A200CompUITextBox m_txtVlan2Id;
        A200CompUIComboBox m_cbVlan2Drop;
        A200CompUIComboBox m_cbVlan2Type;
        A200CompUIComboBox m_cbVlan2Priority;
        A200CompUILabel m_lblVlan2Id;
        A200CompUILabel m_lblVlan2Drop;
        A200CompUILabel m_lblVlan2Type;
        A200CompUILabel m_lblVlan2Priority;
        A200CompUIGroupBox m_gpVlan1;
        A200CompUITextBox m_txtVlan1Id;
        A200CompUIComboBox m_cbVlan1Drop;
        A200CompUIComboBox m_cbVlan1Type;
        A200CompUIComboBox m_cbVlan1Priority;
        A200CompUILabel m_lblVlan1Drop;
        A200CompUILabel m_lblVlan1Type;
        A200CompUILabel m_lblVlan1Priority;
        A200CompUILabel m_lblVlan1Id;
        A200CompUIComboBox m_cbVlanMode;
        A200CompUILabel m_lblVlanMode;
    }
}
