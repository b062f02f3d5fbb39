/*
 * A WinForms user control that shows a group box of pointer-adjustment inputs: a step section with
 * increment and decrement values and buttons, and a jump section with a new pointer value, a new
 * data flag and an inject button. It presents these controls through
 * IPointerAdjustControlTxManualView. The constructor creates the controls, then replaces the
 * designer's placeholder text with localized strings. When the base class calls
 * OnWrapControlsInViewItems, the supplied factory wraps each input control in a view item
 * property. OnUnwrapControlsFromViewItems clears those properties, so they are null before
 * wrapping and after unwrapping.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;


namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class PointerAdjustControlTxManualAppControl : ApplicationControl, IPointerAdjustControlTxManualView
    {
        #region Constructor
        public PointerAdjustControlTxManualAppControl()
        {
            // This must run before LoadStrings, which writes to the controls created here; in the
            // reverse order those fields would still be null.
            InitializeComponent();

            LoadStrings();
        }
        #endregion

        #region Protected methods
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Each view item wraps exactly one designer control. The factory method sets the item
            // type: text boxes become text items, buttons become button items, and the check box
            // becomes a boolean item.
            CurrentPointerValueViewItem     = applicationUIFactory.CreateXTextViewItem(m_tbCurrentPointerValue);
            StepValueDecrementViewItem      = applicationUIFactory.CreateXTextViewItem(m_tbStepValueDecrement);
            StepValueIncrementViewItem      = applicationUIFactory.CreateXTextViewItem(m_tbStepValueIncrement);
            JumpPointerValueViewItem        = applicationUIFactory.CreateXTextViewItem(m_tbJumpPointerValue);
            JumpApplyViewItem               = applicationUIFactory.CreateXButtonButtonViewItem(m_btnJumpApply);
            StepDecrementViewItem           = applicationUIFactory.CreateXButtonButtonViewItem(m_btnStepDecrement);
            StepIncrementViewItem           = applicationUIFactory.CreateXButtonButtonViewItem(m_btnStepIncrement);
            JumpNewDataFlagViewItem         = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkJumpNewDataFlag);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // Nulling every property drops the references to the wrappers, so the interface
            // reports no view items once unwrapped.
            CurrentPointerValueViewItem     = null;
            StepValueDecrementViewItem      = null;
            StepValueIncrementViewItem      = null;
            JumpPointerValueViewItem        = null;
            JumpApplyViewItem               = null;
            StepDecrementViewItem           = null;
            StepIncrementViewItem           = null;
            JumpNewDataFlagViewItem         = null;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Overwrites the English designer text with resource strings. The group box caption is not
        /// set here; it comes only from the Title setter.
        /// </summary>
        private void LoadStrings()
        {
            m_lblStepValue.Text             = LanguageResources.PtrAdjTxManualStepValue;
            m_lblCurrentPointerValue.Text   = LanguageResources.PtrAdjTxManualPointervalue;
            m_lblJumpPointerValue.Text      = LanguageResources.PtrAdjTxManualNewPointer;

            m_sepStep.Text                  = LanguageResources.PtrAdjTxManualStep;
            m_sepJump.Text                  = LanguageResources.PtrAdjTxManualJump;

            m_btnJumpApply.Text             = LanguageResources.PtrAdjTxManualInject;
            m_btnStepIncrement.Text         = LanguageResources.PtrAdjIncrement;
            m_btnStepDecrement.Text         = LanguageResources.PtrAdjDecrement;

            m_chkJumpNewDataFlag.Text       = LanguageResources.PtrAdjTxManualNewDataFlag;
        }
        #endregion

        #region IPointerAdjustControlTxManualView implementation
        #region View Items
        /// <summary>
        /// This property is write-only. The caption keeps the designer default until the property
        /// is first assigned.
        /// </summary>
        public string Title
        {
            set { m_gbTxManual.Text = value; }
        }

        public ITextViewItem CurrentPointerValueViewItem
        {
            get;
            private set;
        }
        /// <summary>
        /// Decrement and increment each have their own step value text box, placed beside the
        /// button it belongs to.
        /// </summary>
        public ITextViewItem StepValueDecrementViewItem
        {
            get;
            private set;
        }

        public ITextViewItem StepValueIncrementViewItem
        {
            get;
            private set;
        }

        public ITextViewItem JumpPointerValueViewItem
        {
            get;
            private set;
        }

        public IButtonViewItem JumpApplyViewItem
        {
            get;
            private set;
        }

        public IButtonViewItem StepDecrementViewItem
        {
            get;
            private set;
        }

        public IButtonViewItem StepIncrementViewItem
        {
            get;
            private set;
        }

        public IBooleanViewItem JumpNewDataFlagViewItem
        {
            get;
            private set;
        }
        #endregion
        #endregion

        /// <summary>
        /// The designer container is disposed only when called through Dispose(), not during
        /// finalization. The base call then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated component initializer
        /// <summary>
        /// Layout is suspended while positions, sizes and tab order are set, and resumed at the end
        /// so the layout pass runs once.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbTxManual = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_lblCurrentPointerValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_chkJumpNewDataFlag = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_tbCurrentPointerValue = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblJumpPointerValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbJumpPointerValue = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_btnJumpApply = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_sepJump = new Ralsanex.Kernos.UI.Controls.Win.XSeparator();
            this.m_sepStep = new Ralsanex.Kernos.UI.Controls.Win.XSeparator();
            this.m_btnStepDecrement = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblStepValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbStepValueDecrement = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbStepValueIncrement = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_btnStepIncrement = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_gbTxManual.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbTxManual
            // 
            this.m_gbTxManual.AvsRegistrationName = null;
            this.m_gbTxManual.Controls.Add(this.m_lblCurrentPointerValue);
            this.m_gbTxManual.Controls.Add(this.m_chkJumpNewDataFlag);
            this.m_gbTxManual.Controls.Add(this.m_tbCurrentPointerValue);
            this.m_gbTxManual.Controls.Add(this.m_lblJumpPointerValue);
            this.m_gbTxManual.Controls.Add(this.m_tbJumpPointerValue);
            this.m_gbTxManual.Controls.Add(this.m_btnJumpApply);
            this.m_gbTxManual.Controls.Add(this.m_sepJump);
            this.m_gbTxManual.Controls.Add(this.m_sepStep);
            this.m_gbTxManual.Controls.Add(this.m_btnStepDecrement);
            this.m_gbTxManual.Controls.Add(this.m_lblStepValue);
            this.m_gbTxManual.Controls.Add(this.m_tbStepValueDecrement);
            this.m_gbTxManual.Controls.Add(this.m_tbStepValueIncrement);
            this.m_gbTxManual.Controls.Add(this.m_btnStepIncrement);
            this.m_gbTxManual.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbTxManual.Location = new System.Drawing.Point(3, 3);
            this.m_gbTxManual.Name = "m_gbTxManual";
            this.m_gbTxManual.Size = new System.Drawing.Size(321, 194);
            this.m_gbTxManual.TabIndex = 36;
            this.m_gbTxManual.TabStop = false;
            this.m_gbTxManual.Text = "STS-1 [1,1]";
            // 
            // m_lblCurrentPointerValue
            // 
            this.m_lblCurrentPointerValue.AvsRegistrationName = null;
            this.m_lblCurrentPointerValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblCurrentPointerValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblCurrentPointerValue.Location = new System.Drawing.Point(222, 98);
            this.m_lblCurrentPointerValue.Name = "m_lblCurrentPointerValue";
            this.m_lblCurrentPointerValue.Size = new System.Drawing.Size(89, 18);
            this.m_lblCurrentPointerValue.TabIndex = 62;
            this.m_lblCurrentPointerValue.Text = "Pointer Value";
            // 
            // m_chkJumpNewDataFlag
            // 
            this.m_chkJumpNewDataFlag.AvsRegistrationName = null;
            this.m_chkJumpNewDataFlag.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkJumpNewDataFlag.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkJumpNewDataFlag.Location = new System.Drawing.Point(205, 150);
            this.m_chkJumpNewDataFlag.Name = "m_chkJumpNewDataFlag";
            this.m_chkJumpNewDataFlag.PaintSelection = false;
            this.m_chkJumpNewDataFlag.Size = new System.Drawing.Size(110, 36);
            this.m_chkJumpNewDataFlag.TabIndex = 60;
            this.m_chkJumpNewDataFlag.Text = "New data flag";
            this.m_chkJumpNewDataFlag.UseVisualStyleBackColor = true;
            // 
            // m_tbCurrentPointerValue
            // 
            this.m_tbCurrentPointerValue.AvsRegistrationName = null;
            this.m_tbCurrentPointerValue.Location = new System.Drawing.Point(225, 118);
            this.m_tbCurrentPointerValue.Name = "m_tbCurrentPointerValue";
            this.m_tbCurrentPointerValue.Size = new System.Drawing.Size(68, 22);
            this.m_tbCurrentPointerValue.TabIndex = 61;
            this.m_tbCurrentPointerValue.TextInputManager = null;
            // 
            // m_lblJumpPointerValue
            // 
            this.m_lblJumpPointerValue.AvsRegistrationName = null;
            this.m_lblJumpPointerValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblJumpPointerValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblJumpPointerValue.Location = new System.Drawing.Point(19, 140);
            this.m_lblJumpPointerValue.Name = "m_lblJumpPointerValue";
            this.m_lblJumpPointerValue.Size = new System.Drawing.Size(79, 18);
            this.m_lblJumpPointerValue.TabIndex = 58;
            this.m_lblJumpPointerValue.Text = "New Pointer";
            // 
            // m_tbJumpPointerValue
            // 
            this.m_tbJumpPointerValue.AvsRegistrationName = null;
            this.m_tbJumpPointerValue.Location = new System.Drawing.Point(22, 160);
            this.m_tbJumpPointerValue.Name = "m_tbJumpPointerValue";
            this.m_tbJumpPointerValue.Size = new System.Drawing.Size(68, 22);
            this.m_tbJumpPointerValue.TabIndex = 57;
            this.m_tbJumpPointerValue.TextInputManager = null;
            // 
            // m_btnJumpApply
            // 
            this.m_btnJumpApply.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnJumpApply.AnimationFrameDuration = 100;
            this.m_btnJumpApply.AnimationOnClick = false;
            this.m_btnJumpApply.AvsRegistrationName = null;
            this.m_btnJumpApply.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnJumpApply.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnJumpApply.Location = new System.Drawing.Point(102, 154);
            this.m_btnJumpApply.Name = "m_btnJumpApply";
            this.m_btnJumpApply.NumberOfAnimationFrames = 10;
            this.m_btnJumpApply.RepeatKeyboardClick = false;
            this.m_btnJumpApply.RepeatMouseClick = false;
            this.m_btnJumpApply.Size = new System.Drawing.Size(94, 32);
            this.m_btnJumpApply.TabIndex = 59;
            this.m_btnJumpApply.Text = "Inject";
            this.m_btnJumpApply.UseVisualStyleBackColor = true;
            // 
            // m_sepJump
            // 
            this.m_sepJump.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_sepJump.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(93)))), ((int)(((byte)(173)))));
            this.m_sepJump.Location = new System.Drawing.Point(10, 122);
            this.m_sepJump.Name = "m_sepJump";
            this.m_sepJump.Size = new System.Drawing.Size(198, 18);
            this.m_sepJump.TabIndex = 56;
            this.m_sepJump.Text = "Jump";
            this.m_sepJump.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_sepStep
            // 
            this.m_sepStep.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_sepStep.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(93)))), ((int)(((byte)(173)))));
            this.m_sepStep.Location = new System.Drawing.Point(10, 17);
            this.m_sepStep.Name = "m_sepStep";
            this.m_sepStep.Size = new System.Drawing.Size(198, 17);
            this.m_sepStep.TabIndex = 55;
            this.m_sepStep.Text = "Step";
            this.m_sepStep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_btnStepDecrement
            // 
            this.m_btnStepDecrement.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnStepDecrement.AnimationFrameDuration = 100;
            this.m_btnStepDecrement.AnimationOnClick = false;
            this.m_btnStepDecrement.AvsRegistrationName = null;
            this.m_btnStepDecrement.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnStepDecrement.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnStepDecrement.Location = new System.Drawing.Point(103, 86);
            this.m_btnStepDecrement.Name = "m_btnStepDecrement";
            this.m_btnStepDecrement.NumberOfAnimationFrames = 10;
            this.m_btnStepDecrement.RepeatKeyboardClick = false;
            this.m_btnStepDecrement.RepeatMouseClick = false;
            this.m_btnStepDecrement.Size = new System.Drawing.Size(94, 32);
            this.m_btnStepDecrement.TabIndex = 52;
            this.m_btnStepDecrement.Text = "Decrement";
            this.m_btnStepDecrement.UseVisualStyleBackColor = true;
            // 
            // m_lblStepValue
            // 
            this.m_lblStepValue.AvsRegistrationName = null;
            this.m_lblStepValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblStepValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblStepValue.Location = new System.Drawing.Point(22, 34);
            this.m_lblStepValue.Name = "m_lblStepValue";
            this.m_lblStepValue.Size = new System.Drawing.Size(73, 18);
            this.m_lblStepValue.TabIndex = 2;
            this.m_lblStepValue.Text = "Value";
            // 
            // m_tbStepValueDecrement
            // 
            this.m_tbStepValueDecrement.AvsRegistrationName = null;
            this.m_tbStepValueDecrement.Location = new System.Drawing.Point(22, 91);
            this.m_tbStepValueDecrement.Name = "m_tbStepValueDecrement";
            this.m_tbStepValueDecrement.Size = new System.Drawing.Size(68, 22);
            this.m_tbStepValueDecrement.TabIndex = 1;
            this.m_tbStepValueDecrement.TextInputManager = null;
            // 
            // m_tbStepValueIncrement
            // 
            this.m_tbStepValueIncrement.AvsRegistrationName = null;
            this.m_tbStepValueIncrement.Location = new System.Drawing.Point(22, 54);
            this.m_tbStepValueIncrement.Name = "m_tbStepValueIncrement";
            this.m_tbStepValueIncrement.Size = new System.Drawing.Size(68, 22);
            this.m_tbStepValueIncrement.TabIndex = 0;
            this.m_tbStepValueIncrement.TextInputManager = null;
            // 
            // m_btnStepIncrement
            // 
            this.m_btnStepIncrement.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnStepIncrement.AnimationFrameDuration = 100;
            this.m_btnStepIncrement.AnimationOnClick = false;
            this.m_btnStepIncrement.AvsRegistrationName = null;
            this.m_btnStepIncrement.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnStepIncrement.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnStepIncrement.Location = new System.Drawing.Point(103, 49);
            this.m_btnStepIncrement.Name = "m_btnStepIncrement";
            this.m_btnStepIncrement.NumberOfAnimationFrames = 10;
            this.m_btnStepIncrement.RepeatKeyboardClick = false;
            this.m_btnStepIncrement.RepeatMouseClick = false;
            this.m_btnStepIncrement.Size = new System.Drawing.Size(94, 32);
            this.m_btnStepIncrement.TabIndex = 51;
            this.m_btnStepIncrement.Text = "Increment";
            this.m_btnStepIncrement.UseVisualStyleBackColor = true;
            // 
            // PointerAdjustControlTxManualAppControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gbTxManual);
            this.Name = "PointerAdjustControlTxManualAppControl";
            this.Size = new System.Drawing.Size(328, 199);
            this.m_gbTxManual.ResumeLayout(false);
            this.m_gbTxManual.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// InitializeComponent never assigns this field, so the null check in Dispose is required.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private XGroupBox m_gbTxManual;
        private XLabel m_lblCurrentPointerValue;
        private XCheckBox m_chkJumpNewDataFlag;
        private XTextBox m_tbCurrentPointerValue;
        private XLabel m_lblJumpPointerValue;
        private XTextBox m_tbJumpPointerValue;
        private XButton m_btnJumpApply;
        private Ralsanex.Kernos.UI.Controls.Win.XSeparator m_sepJump;
        private Ralsanex.Kernos.UI.Controls.Win.XSeparator m_sepStep;
        private XButton m_btnStepDecrement;
        private XLabel m_lblStepValue;
        private XTextBox m_tbStepValueDecrement;
        private XTextBox m_tbStepValueIncrement;
        private XButton m_btnStepIncrement;
        #endregion
    }
}
