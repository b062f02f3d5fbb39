/*
 * Shows the received WIS path signal label and the J0 and J1 trace values in three read-only text
 * boxes inside one group box. OnInitializeView fetches the WisPageModel and a padding setting.
 * After events are registered, each ModelChanged notification runs SetWisControls, which copies
 * each element's display state to its box and turns the Base64 trace values into T50 display text.
 * LoadStrings takes the captions from the same model, so the model must be loaded before the
 * event, string and update methods run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Wis.Presentation;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Wis
{
    /// <summary>
    /// Page kept out of the designer toolbox by ToolboxItem(false); its boxes are filled from the
    /// WIS page model.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class WisTraceLabelPage : Ralsanex.Protocol.Design.UI.ProtocolPage
    {
        public const int DisplayNullChar = 0x2400;
        public const int ActualSpaceChar = 0x0020;
      
        /// <summary>
        /// Set in OnInitializeView; the event, string and update methods use it with no null check,
        /// so they depend on that call happening first.
        /// </summary>
        private WisPageModel m_wisPageModel;

        /// <summary>
        /// Holds the setting read under the name Wis_Padding in OnInitializeView.
        /// </summary>
        private Ralsanex.Protocol.Design.Presentation.CF.SuiSetting<Int32> m_paddingValue;

        public WisTraceLabelPage()
            : base()
        {
            // Creates and lays out the group box, labels and text boxes; in the code here, the
            // value boxes only get text once ModelChanged fires.
            InitializeComponent();
        }

        #region Automation Registration
        /// <summary>
        /// Registers only the three value boxes before the base registration runs; the caption
        /// labels and group box are not added here.
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            base.RegisterControl(m_txtPathSignalLabel);
            base.RegisterControl(m_txtJ0Trace);
            base.RegisterControl(m_txtJ1Trace);

            base.RegisterControlsForAutomation();
        }
        #endregion

        #region Event Registration
        protected override void RegisterForEvents()
        {
            // Every model change triggers a full refresh of the three boxes through
            // UpdateWisControls.
            m_wisPageModel.ModelChanged += new EventHandler(m_wisPageModel_ModelChanged);
        }

        protected override void UnregisterForEvents()
        {
            // A new delegate instance still detaches the earlier subscription, because delegate
            // equality compares the target object and method.
            m_wisPageModel.ModelChanged -= new EventHandler(m_wisPageModel_ModelChanged);
        }
        #endregion

        #region Event handler
        private void m_wisPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateWisControls();
        }
        #endregion

        #region Support Methods
        private void UpdateWisControls()
        {
            SetWisControls();
        }

        /// <summary>
        /// Works per element: copy the model's display state, then set the text. Each trace box is
        /// set a second time at the end to the text formatted by TraceFormatInfo in 16-byte mode,
        /// so that formatted text is what stays shown.
        /// </summary>
        private void SetWisControls()
        {
            // PathSignal Label
            m_txtPathSignalLabel.DisplayState = m_wisPageModel.ReceivedPathSignalLabel.DisplayState;
            // The label value is converted to a string and passed to the model's string loader,
            // which returns the text shown.
            m_txtPathSignalLabel.Text = m_wisPageModel.StringLoader.GetPathSignalLabel(m_wisPageModel.ReceivedPathSignalLabel.Value.ToString());

            // J0 Trace
            m_txtJ0Trace.DisplayState = m_wisPageModel.ReceivedJ0Trace.DisplayState;
            m_txtJ0Trace.Text = ConvertTraceValueToText(m_wisPageModel.ReceivedJ0Trace.Value);
                        
            // J1 Trace

            m_txtJ1Trace.DisplayState = m_wisPageModel.ReceivedJ1Trace.DisplayState;
            // The J0 and J1 boxes use the RalsanexT50 font, so the text is converted with
            // T50CharacterConverter before display.
            m_txtJ1Trace.Text = ConvertTraceValueToText(m_wisPageModel.ReceivedJ1Trace.Value);

            // Get Bytes from Base64 encoding
                        byte[] JTrace1531Bytes = Convert.FromBase64String(m_wisPageModel.ReceivedJ0Trace.Value);

                        // Convert bytes to ASCII encoded string
                        string sJTrace1531 = System.Text.Encoding.ASCII.GetString(JTrace1531Bytes, 0, JTrace1531Bytes.Length);
            
                        // Convert trace to Ralsanex T50 font style

                        string strTraceValueT50 = T50CharacterConverter.GetDisplayStringFromActual(sJTrace1531);

            
                        // Format Trace Value disply based on settings
                        string tempTraceValue = string.Format(new TraceFormatInfo(TraceFormatInfo.TraceFormat.TraceFormat16Bytes), "{0}", strTraceValueT50);

            
                        // Show final trace value
                        m_txtJ0Trace.Text = tempTraceValue;

            // Get Bytes from Base64 encoding
                        byte[] ustaJTrace1531Bytes = Convert.FromBase64String(m_wisPageModel.ReceivedJ1Trace.Value);

                        // Convert bytes to ASCII encoded string
                        string ustsJTrace1532 = System.Text.Encoding.ASCII.GetString(ustaJTrace1531Bytes, 0, ustaJTrace1531Bytes.Length);
            
                        // Convert trace to Ralsanex T50 font style

                        string strTraceValueT50New = T50CharacterConverter.GetDisplayStringFromActual(ustsJTrace1532);

            
                        // Format Trace Value disply based on settings
                        string tempTraceValueNew = string.Format(new TraceFormatInfo(TraceFormatInfo.TraceFormat.TraceFormat16Bytes), "{0}", strTraceValueT50New);

            
                        // Show final trace value
                        m_txtJ1Trace.Text = tempTraceValueNew;
        }
        #endregion

        #region Utility Methods
        /// <summary>
        /// Decodes Base64 to bytes, reads them as ASCII and maps the result to T50 display
        /// characters. For example, "SGk=" gives bytes 0x48 0x69, the ASCII text "Hi", then its T50
        /// form. Empty input yields an empty string, a null or malformed value makes
        /// Convert.FromBase64String throw, and ASCII decoding turns bytes above 0x7F into '?'.
        /// </summary>
        private string ConvertTraceValueToText(string traceValue)
        {
            string stringTraceValue = string.Empty;
            byte[] ustaJHTrace1531Bytes = Convert.FromBase64String(traceValue);
            stringTraceValue = T50CharacterConverter.GetDisplayStringFromActual(System.Text.Encoding.ASCII.GetString(ustaJHTrace1531Bytes));
            
            return stringTraceValue;
        }
        #endregion

        #region String Dictionary Implementation
        protected override void LoadStrings()
        {
            // The path signal caption comes from PathSignalLabel, while its value comes from
            // ReceivedPathSignalLabel.
            m_txtPathSignalLabel.LabelText = m_wisPageModel.PathSignalLabel.Label;
            m_txtJ0Trace.LabelText = m_wisPageModel.ReceivedJ0Trace.Label;
            m_txtJ1Trace.LabelText = m_wisPageModel.ReceivedJ1Trace.Label;

            // Replaces the designer's default group title with the text from the string loader.
            m_gbWisTracesLabel.Text = m_wisPageModel.StringLoader.WISTraceLabel;
        }
        #endregion

        #region Initialization & Load view/model
        protected override void OnInitializeView()
        {
            base.OnInitializeView();

            // Asks the page model provider for the WisPageModel instance with index 1.
            PageModelID id = new PageModelID(typeof(Ralsanex.Protocol.Wis.Presentation.WisPageModel),1);

            m_wisPageModel = (WisPageModel)this.PageModelProvider.GetPageModel(id);

            // The cast throws InvalidCastException if the returned setting is not a
            // SuiSetting<int>.
            m_paddingValue = (SuiSetting<int>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("Wis_Padding");
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only during explicit disposal and only when it
            // exists, then lets the base dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbWisTracesLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_txtPathSignalLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblPathSignalLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtJ1Trace = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblJ1Trace = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtJ0Trace = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblJ0Trace = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();

            this.m_gbWisTracesLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbWisTracesLabel
            // 
            this.m_gbWisTracesLabel.AvsRegistrationName = null;
            this.m_gbWisTracesLabel.ControlIDString = "WISTraceLabel";
            this.m_gbWisTracesLabel.Controls.Add(this.m_txtPathSignalLabel);
            this.m_gbWisTracesLabel.Controls.Add(this.m_txtJ1Trace);
            this.m_gbWisTracesLabel.Controls.Add(this.m_txtJ0Trace);
            this.m_gbWisTracesLabel.Controls.Add(this.m_lblPathSignalLabel);
            this.m_gbWisTracesLabel.Controls.Add(this.m_lblJ1Trace);
            this.m_gbWisTracesLabel.Controls.Add(this.m_lblJ0Trace);
            this.m_gbWisTracesLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbWisTracesLabel.Location = new System.Drawing.Point(5, 5);
            this.m_gbWisTracesLabel.Name = "m_gbWisTracesLabel";
            this.m_gbWisTracesLabel.Size = new System.Drawing.Size(496, 121);
            this.m_gbWisTracesLabel.TabIndex = 301;
            this.m_gbWisTracesLabel.TabStop = false;
            this.m_gbWisTracesLabel.Text = "WIS Traces/Label";
            // 
            // m_txtPathSignalLabel
            // 
            this.m_txtPathSignalLabel.AvsRegistrationName = null;
            this.m_txtPathSignalLabel.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtPathSignalLabel.ControlIDString = "PathSignal";
            this.m_txtPathSignalLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPathSignalLabel.Label = this.m_lblPathSignalLabel;
            this.m_txtPathSignalLabel.Location = new System.Drawing.Point(147, 90);
            this.m_txtPathSignalLabel.Name = "m_txtPathSignalLabel";
            this.m_txtPathSignalLabel.ReadOnly = true;
            this.m_txtPathSignalLabel.Size = new System.Drawing.Size(340, 22);
            this.m_txtPathSignalLabel.TabIndex = 306;
            this.m_txtPathSignalLabel.TabStop = false;
            this.m_txtPathSignalLabel.TextInputManager = null;
            // 
            // m_lblPathSignalLabel
            // 
            this.m_lblPathSignalLabel.AvsRegistrationName = null;
            this.m_lblPathSignalLabel.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblPathSignalLabel.ControlIDString = "PathSignalLabel";
            this.m_lblPathSignalLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblPathSignalLabel.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblPathSignalLabel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblPathSignalLabel.Location = new System.Drawing.Point(10, 91);
            this.m_lblPathSignalLabel.Name = "m_lblPathSignalLabel";
            this.m_lblPathSignalLabel.Size = new System.Drawing.Size(139, 21);
            this.m_lblPathSignalLabel.TabIndex = 303;
            // 
            // m_txtJ1Trace
            // 
            this.m_txtJ1Trace.AvsRegistrationName = null;
            this.m_txtJ1Trace.Font = new System.Drawing.Font("RalsanexT50", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtJ1Trace.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtJ1Trace.ControlIDString = "J1Trace";
            this.m_txtJ1Trace.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtJ1Trace.Label = this.m_lblJ1Trace;
            this.m_txtJ1Trace.Location = new System.Drawing.Point(147, 49);
            this.m_txtJ1Trace.Name = "m_txtJ1Trace";
            this.m_txtJ1Trace.ReadOnly = true;
            this.m_txtJ1Trace.Size = new System.Drawing.Size(340, 22);
            this.m_txtJ1Trace.TabIndex = 305;
            this.m_txtJ1Trace.TabStop = false;
            this.m_txtJ1Trace.TextInputManager = null;
            // 
            // m_lblJ1Trace
            // 
            this.m_lblJ1Trace.AvsRegistrationName = null;
            this.m_lblJ1Trace.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblJ1Trace.ControlIDString = "J1TraceLabel";
            this.m_lblJ1Trace.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblJ1Trace.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblJ1Trace.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblJ1Trace.Location = new System.Drawing.Point(10, 50);
            this.m_lblJ1Trace.Name = "m_lblJ1Trace";
            this.m_lblJ1Trace.Size = new System.Drawing.Size(82, 21);
            this.m_lblJ1Trace.TabIndex = 302;
            // 
            // m_txtJ0Trace
            // 
            this.m_txtJ0Trace.AvsRegistrationName = null;
            this.m_txtJ0Trace.Font = new System.Drawing.Font("RalsanexT50", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtJ0Trace.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtJ0Trace.ControlIDString = "J0Trace";
            this.m_txtJ0Trace.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtJ0Trace.Label = this.m_lblJ0Trace;
            this.m_txtJ0Trace.Location = new System.Drawing.Point(147, 19);
            this.m_txtJ0Trace.Name = "m_txtJ0Trace";
            this.m_txtJ0Trace.ReadOnly = true;
            this.m_txtJ0Trace.Size = new System.Drawing.Size(340, 22);
            this.m_txtJ0Trace.TabIndex = 304;
            this.m_txtJ0Trace.TabStop = false;
            this.m_txtJ0Trace.TextInputManager = null;
            // 
            // m_lblJ0Trace
            // 
            this.m_lblJ0Trace.AvsRegistrationName = null;
            this.m_lblJ0Trace.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblJ0Trace.ControlIDString = "J0TraceLabel";
            this.m_lblJ0Trace.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblJ0Trace.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblJ0Trace.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblJ0Trace.Location = new System.Drawing.Point(10, 18);
            this.m_lblJ0Trace.Name = "m_lblJ0Trace";
            this.m_lblJ0Trace.Size = new System.Drawing.Size(82, 21);
            this.m_lblJ0Trace.TabIndex = 301;
            // 
            // WisTraceLabelPage
            // 
            this.Controls.Add(this.m_gbWisTracesLabel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "WisTraceLabelPage";
            this.Size = new System.Drawing.Size(616, 360);
            this.m_gbWisTracesLabel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbWisTracesLabel;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtPathSignalLabel;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblPathSignalLabel;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtJ1Trace;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblJ1Trace;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtJ0Trace;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblJ0Trace;

    }
}
