/*
 * Provides a popup page for one EtherSam stream's frame size settings: a type combo whose index 0
 * clears and index 1 sets the model's random frame size status, plus a text box for the frame
 * size. OnInitializeView fetches the shared profile page model and a persisted
 * "EtherSam_FrameType" setting, so it must run before RegisterForEvents uses them.
 * RegisterForEvents requests the model, fills the controls, attaches a range-limited integer
 * keyboard and subscribes to model changes; UnregisterForEvents unsubscribes and releases the
 * model. Committing a combo choice writes both the model and the setting, then fires a frame type
 * change. A small generic event-args type carrying one item is also defined.
 */
namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Windows.Forms;
    using Ralsanex.Kernos.UI.Automation;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Design.Presentation.CF;
    using Ralsanex.Protocol.Design.UI;
    using Ralsanex.Protocol.DetectionTypes;
    using Ralsanex.Protocol.EtherSam.Presentation;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.Services.UI;
    using Ralsanex.Protocol.Services.UI.Controls;

    /// <summary>
    /// Summary description for FrameSizeConfigPopup.
    /// </summary>
    public class FrameSizeConfigPopup : ProtocolPage
    {
        /// <summary>
        /// Shared page model; every value read or written here is keyed by SelectedStream.
        /// </summary>
        private ProfilePageModel m_profilePageModel;
        private VirtualKBValidator m_virtualKBValidator;
        /// <summary>
        /// Persisted combo index for the frame type, kept in step with the model's random status.
        /// </summary>
        private SuiSetting<int> m_frameTypeValue;
        private System.ComponentModel.IContainer components;
        private A200CompUIGroupBox m_gpFrameSize;
        private A200CompUILabel m_lblbytes;
        private A200CompUITextBox m_txtBytes;
        private A200CompUIComboBox m_cbtype;
        private A200CompUILabel m_lblType;
        private A200CompUILabel m_lblsize;


        #region [ Constructors ]
        public FrameSizeConfigPopup()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// The page is added to the container before its controls are built, so the container owns
        /// it.
        /// </summary>
        public FrameSizeConfigPopup(System.ComponentModel.IContainer container)
        {
            // This call is required by the Windows.Forms Designer.
            container.Add(this);
            InitializeComponent();
        }
        #endregion
        /// <summary>
        /// Read afresh on every access, so each get and set targets whichever stream the model
        /// currently has selected.
        /// </summary>
        public ETrafficStreamIdentifier SelectedStream
        {
            get { return m_profilePageModel.Stream.SelectedValue; }
        }
        #region Set AVS identifiers
        protected override void RegisterControlsForAutomation()
        {
            RegisterControl(m_cbtype);
            RegisterControl(m_lblbytes);
            RegisterControl(m_lblsize);
            RegisterControl(m_lblType);
            RegisterControl(m_txtBytes);
            base.RegisterControlsForAutomation();
        }
        #endregion
        protected override void RegisterForEvents()
        {
            // Request pairs with Release in UnregisterForEvents; the controls are filled once here
            // and afterwards only through ModelChanged.
            m_profilePageModel.Request();
            updateFrameSizeConfigPageControls();
            SetVirtualKeyboard();
            m_profilePageModel.ModelChanged += new System.EventHandler(m_profilePageModel_ModelChanged);
        }

        protected override void UnregisterForEvents()
        {
            // A newly built delegate still removes the earlier one, because delegates with the
            // same target and method compare equal.
            m_profilePageModel.ModelChanged -= new System.EventHandler(m_profilePageModel_ModelChanged);
            m_profilePageModel.Release();
        }

        private void m_profilePageModel_ModelChanged(object sender, EventArgs e)
        {
            updateFrameSizeConfigPageControls();
        }

        protected override void OnInitializeView()
        {
            base.OnInitializeView();
            // Asks the provider for the ProfilePageModel registered under id 1.
            var id = new PageModelID(typeof(ProfilePageModel), 1);
            m_profilePageModel = (ProfilePageModel)this.PageModelProvider.GetPageModel(id);
            m_virtualKBValidator = new VirtualKBValidator(this.ClientExceptionHandler);
            m_frameTypeValue = (SuiSetting<int>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("EtherSam_FrameType");
        }

        #region setFrameConfigPageControls
        private void updateFrameSizeConfigPageControls()
        {
            loadFrameSizeConfigPageControls();
            setFrameSizeConfigPageControls();
        }

        private void loadFrameSizeConfigPageControls()
        {
            m_cbtype.FillFromList(m_profilePageModel.GetAvailableFrameSizeType());
            // The stored index is applied first and then replaced from the model: a false random
            // status gives index 0, true gives index 1.
            m_cbtype.SelectedIndex = m_frameTypeValue.Value;
                if (!m_profilePageModel.RandomFrameSizeStatus.GetValue(this.SelectedStream))
                    m_cbtype.SelectedIndex =0;
                else
                    m_cbtype.SelectedIndex = 1;
        }

        private void setFrameSizeConfigPageControls()
        {
            // Display state comes from the model per stream, so the combo may become read-only or
            // hidden without any local logic.
            m_cbtype.DisplayState = m_profilePageModel.RandomFrameSizeStatus.GetDisplayState(this.SelectedStream);
            m_cbtype.SafeSelectedItem = m_profilePageModel.RandomFrameSizeStatus.GetValue(this.SelectedStream);
            m_txtBytes.DisplayState = m_profilePageModel.FrameSize.GetDisplayState(this.SelectedStream);
            m_txtBytes.Text = m_profilePageModel.FrameSize.GetValue(this.SelectedStream);
        }
        #endregion
        #region Combo Box Changes
        private void m_cbtype_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Any other index, such as -1 with nothing selected, changes neither value, yet the
            // change event below still fires.
            if (m_cbtype.SelectedIndex == 0)
            {
                m_profilePageModel.RandomFrameSizeStatus.SetValue(this.SelectedStream, false);
                m_frameTypeValue.Value=0;
            }
            else if (m_cbtype.SelectedIndex == 1)
            {
                m_profilePageModel.RandomFrameSizeStatus.SetValue(this.SelectedStream, true);
                m_frameTypeValue.Value = 1;
            }
            m_profilePageModel.Fire_FrameTypeElementChange();
        }
        #endregion
        #region Virtual Keyboard
        private void SetVirtualKeyboard()
        {
            // Set Virtual Keyboard for Frame Size
            VirtualKeyboardFactory virtualKBFactory = new VirtualKeyboardFactory();
            // The range is read from the model once, at registration, and is converted to int;
            // input is limited to a four-digit mask and checked by ValidateFrameSize.
            m_txtBytes.TextInputManager = virtualKBFactory.CreateIntegerTextInputManager
                                                (MaskStrings.FourDigitsMask, Convert.ToInt32(m_profilePageModel.FrameSize.GetMin(this.SelectedStream)), Convert.ToInt32(m_profilePageModel.FrameSize.GetMax(this.SelectedStream)),
                                                    m_profilePageModel.StringLoader.FrameSize, ValidateFrameSize); 
        }

        private void ValidateFrameSize(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // The arguments go by ref so the validator can set the outcome against the model's
            // frame size rules for the current stream.
            m_virtualKBValidator.ValidateInputValue(this.SelectedStream, m_profilePageModel.FrameSize, ref textInputValidationArgs);
        }

        #endregion


        #region Component Designer generated code

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each text box and combo is tied to its caption label; the text box starts with no input
        /// manager until SetVirtualKeyboard attaches one.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gpFrameSize = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_lblsize = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblbytes = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtBytes = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_cbtype = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblType = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gpFrameSize.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gpFrameSize
            // 
            this.m_gpFrameSize.AvsRegistrationName = null;
            this.m_gpFrameSize.ControlIDString = "m_gpFrameSize";
            this.m_gpFrameSize.Controls.Add(this.m_lblsize);
            this.m_gpFrameSize.Controls.Add(this.m_lblbytes);
            this.m_gpFrameSize.Controls.Add(this.m_txtBytes);
            this.m_gpFrameSize.Controls.Add(this.m_cbtype);
            this.m_gpFrameSize.Controls.Add(this.m_lblType);
            this.m_gpFrameSize.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpFrameSize.Location = new System.Drawing.Point(11, 7);
            this.m_gpFrameSize.Name = "m_gpFrameSize";
            this.m_gpFrameSize.Size = new System.Drawing.Size(473, 60);
            this.m_gpFrameSize.TabIndex = 76;
            this.m_gpFrameSize.TabStop = false;
            this.m_gpFrameSize.Text = "Frame Size";
            // 
            // m_lblsize
            // 
            this.m_lblsize.AvsRegistrationName = null;
            this.m_lblsize.BackColor = System.Drawing.Color.Transparent;
            this.m_lblsize.ControlIDString = "m_lblsize";
            this.m_lblsize.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblsize.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblsize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblsize.Location = new System.Drawing.Point(252, 24);
            this.m_lblsize.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblsize.Name = "m_lblsize";
            this.m_lblsize.Size = new System.Drawing.Size(52, 21);
            this.m_lblsize.TabIndex = 37;
            this.m_lblsize.Text = "Size";
            // 
            // m_lblbytes
            // 
            this.m_lblbytes.AvsRegistrationName = null;
            this.m_lblbytes.BackColor = System.Drawing.Color.Transparent;
            this.m_lblbytes.ControlIDString = "m_lblbytes";
            this.m_lblbytes.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblbytes.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblbytes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblbytes.Location = new System.Drawing.Point(420, 26);
            this.m_lblbytes.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblbytes.Name = "m_lblbytes";
            this.m_lblbytes.Size = new System.Drawing.Size(48, 21);
            this.m_lblbytes.TabIndex = 36;
            this.m_lblbytes.Text = "Bytes";
            // 
            // m_txtBytes
            // 
            this.m_txtBytes.AvsRegistrationName = null;
            this.m_txtBytes.ControlIDString = "m_txtBytes";
            this.m_txtBytes.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtBytes.Label = this.m_lblsize;
            this.m_txtBytes.Location = new System.Drawing.Point(311, 25);
            this.m_txtBytes.Name = "m_txtBytes";
            this.m_txtBytes.Size = new System.Drawing.Size(102, 22);
            this.m_txtBytes.TabIndex = 26;
            this.m_txtBytes.TextInputManager = null;
            // 
            // m_cbtype
            // 
            this.m_cbtype.AvsRegistrationName = null;
            this.m_cbtype.ControlIDString = "m_cbVoiceCodec";
            this.m_cbtype.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbtype.DropDownHeight = 243;
            this.m_cbtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbtype.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbtype.FormattingEnabled = true;
            this.m_cbtype.Label = this.m_lblType;
            this.m_cbtype.Location = new System.Drawing.Point(83, 24);
            this.m_cbtype.Name = "m_cbtype";
            this.m_cbtype.Size = new System.Drawing.Size(121, 23);
            this.m_cbtype.TabIndex = 24;
            this.m_cbtype.SelectionChangeCommitted += new System.EventHandler(this.m_cbtype_SelectionChangeCommitted);
            // 
            // m_lblType
            // 
            this.m_lblType.AvsRegistrationName = null;
            this.m_lblType.BackColor = System.Drawing.Color.Transparent;
            this.m_lblType.ControlIDString = "m_lblType";
            this.m_lblType.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblType.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblType.Location = new System.Drawing.Point(16, 26);
            this.m_lblType.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblType.Name = "m_lblType";
            this.m_lblType.Size = new System.Drawing.Size(60, 21);
            this.m_lblType.TabIndex = 18;
            this.m_lblType.Text = "Type";
            // 
            // FrameSizeConfigPopup
            // 
            this.Controls.Add(this.m_gpFrameSize);
            this.Name = "FrameSizeConfigPopup";
            this.Size = new System.Drawing.Size(494, 79);
            this.m_gpFrameSize.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
    ///<summary>
    /// Generic ListItem Event arguments
    ///</summary>
    ///<typeparam name="T">The type of item in the list</typeparam>
    public class GenericListItemEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Set only in the constructor and readonly afterwards, so handlers cannot replace the
        /// item.
        /// </summary>
        public readonly T Item;
        ///<summary>
        /// Initialise the event arguments with the given item
        ///</summary>
        ///<param name="item">The item carried by the event</param>
        public GenericListItemEventArgs(T item)
        {
            Item = item;
        }
    }
}
