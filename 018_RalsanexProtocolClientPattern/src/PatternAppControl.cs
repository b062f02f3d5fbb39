/*
 * Lays out a row of pattern-selection controls (a combo box, a text box for a user pattern value,
 * an Invert check box and an optional Rx Live check box) and hands them to the application
 * framework as view items. The constructor builds the controls and loads localized captions.
 * OnWrapControlsInViewItems wraps the controls, and OnUnwrapControlsFromViewItems drops the
 * wrappers again. UpdateControlLayout places the controls from left to right and runs on load and
 * whenever one of the three Show flags changes. The four view-item properties return the wrappers,
 * so they hold null until wrapping and again after unwrapping.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

using AppFramework = Ralsanex.Protocol.Application.FrameworkTypes;
using ProtocolApp  = Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class PatternAppControl : ProtocolApp.ApplicationControl, IPatternView, AppFramework.IApplicationViewContent
    {
        private AppFramework.IBooleanViewItem m_invertViewItem;
        /// <summary>
        /// Created only when ShowLiveTraffic is true at wrap time, so otherwise it stays null;
        /// turning ShowLiveTraffic on later does not create it.
        /// </summary>
        private AppFramework.IBooleanViewItem m_liveTrafficViewItem;

        private AppFramework.ITextViewItem m_userPatternValueViewItem;

        private AppFramework.IListViewItem m_patternListViewItem;

        /// <summary>
        /// The three Show flags start false, so until they are set, the first layout pass hides the
        /// group box, the name label and the Rx Live check box.
        /// </summary>
        private bool m_showLiveTraffic;

        private bool m_showGroupBox;
        private Boolean m_showControlLabel;

        public PatternAppControl()
            : base()
        {
            // InitializeComponent must run first because LoadStrings writes to the controls it
            // creates; in the other order those fields are still null and LoadStrings throws
            // NullReferenceException.
            InitializeComponent();
            LoadStrings();
        }

        protected override void OnWrapControlsInViewItems(ProtocolApp.IApplicationUIFactory applicationUIFactory)
        {
            m_invertViewItem = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkInvert);

            if (ShowLiveTraffic)
            {
                m_liveTrafficViewItem = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkRxLive);
            }

            m_userPatternValueViewItem = applicationUIFactory.CreateXTextViewItem(m_txtUserPatternValue);

            m_patternListViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbxPattern);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // Drops every wrapper, including the live-traffic one even when it was never created;
            // afterwards the public view-item properties return null.
            m_invertViewItem = null;
            m_liveTrafficViewItem = null;

            m_userPatternValueViewItem = null;

            m_patternListViewItem = null;
        }

        /// <summary>
        /// Replaces the designer's fixed captions with resource strings; the pattern name label is
        /// not set here and is changed only through PatternNameLabelText.
        /// </summary>
        private void LoadStrings()
        {
            m_chkRxLive.Text = Properties.LanguageResources.RxLive;                                 // Rx Live
            m_chkInvert.Text = Properties.LanguageResources.Invert;                                 // Invert
            m_grbPattern.Text = Properties.LanguageResources.Pattern;                               // Pattern
        }

        /// <summary>
        /// Places the visible controls in one row, moving x right by each control's width plus a
        /// 5-pixel gap while y stays fixed. Example with no group box and no label: the combo box
        /// lands at (5, 5), its width 121 moves x to 131 for the text box, width 129 moves x to 265
        /// for Invert, and Invert's 62 moves x to 332 for Rx Live. A visible 75-wide label at (5,
        /// 5) shifts the combo box to x = 85.
        /// </summary>
        private void UpdateControlLayout()
        {
			// Gap between the controls
            int sep = 5;

			// X and Y positions of the next control
            int x = sep;
            int y = sep;

            m_grbPattern.Visible = ShowGroupBox;

            // With the group box shown, the row starts inside its display rectangle, offset by its
            // padding; the 5-pixel gap is added horizontally only.
            if (ShowGroupBox)
            {
                x = m_grbPattern.DisplayRectangle.Left + m_grbPattern.Padding.Left + sep;
                y = m_grbPattern.DisplayRectangle.Top + m_grbPattern.Padding.Top;
            }

            m_lblPatternName.Visible = ShowControlLabel;

            if (ShowControlLabel)
            {
                m_lblPatternName.Location = new Point(x, y);
                x += m_lblPatternName.Width + sep;
            }

            m_cbxPattern.Location = new Point(x, y);
            x += m_cbxPattern.Width + sep;

            m_txtUserPatternValue.Location = new Point(x, y);
            x += m_txtUserPatternValue.Width + sep;

            // Invert is placed on every pass and is never hidden here.
            m_chkInvert.Location = new Point(x, y);
            x += m_chkInvert.Width + sep;

            m_chkRxLive.Visible = ShowLiveTraffic;

            if (ShowLiveTraffic)
            {
                m_chkRxLive.Location = new Point(x, y);
                x += m_chkRxLive.Width + sep;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Layout runs before base.OnLoad, so the controls are already positioned and shown or
            // hidden by the time the Load event is raised.
            UpdateControlLayout();

            base.OnLoad(e);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
        }

        public bool ShowLiveTraffic
        {
            get
            {
                return m_showLiveTraffic;
            }
            set
            {
                // The layout is recomputed only when the value actually changes; ShowGroupBox and
                // ShowControlLabel follow the same pattern.
                if (m_showLiveTraffic != value)
                {
                    m_showLiveTraffic = value;
                    UpdateControlLayout();
                }
            }
        }

        public bool ShowGroupBox
        {
            get
            {
                return m_showGroupBox;
            }
            set
            {
                if (m_showGroupBox != value)
                {
                    m_showGroupBox = value;
                    UpdateControlLayout();
                }
            }
        }

        public Boolean ShowControlLabel
        {
            get
            {
                return m_showControlLabel;
            }
            set
            {
                if (m_showControlLabel != value)
                {
                    m_showControlLabel = value;
                    UpdateControlLayout();
                }
            }
        }

        /// <summary>
        /// Reads and writes the label text directly, so it works before wrapping and whatever the
        /// value of ShowControlLabel.
        /// </summary>
        public string PatternNameLabelText
        {
            get
            {
                return m_lblPatternName.Text;
            }
            set
            {
                m_lblPatternName.Text = value;
            }
        }

        /// <summary>
        /// Returns null when Rx Live was not wrapped or after unwrapping.
        /// </summary>
        public AppFramework.IBooleanViewItem LiveTraffic
        {
            get
            {
                return m_liveTrafficViewItem;
            }
        }

        public AppFramework.IBooleanViewItem Invert
        {
            get
            {
                return m_invertViewItem;
            }
        }

        public AppFramework.ITextViewItem UserPatternValue
        {
            get
            {
                return m_userPatternValueViewItem;
            }
        }

        public AppFramework.IListViewItem PatternList
        {
            get
            {
                return m_patternListViewItem;
            }
        }

        #region Windows Form Designer stuff

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_grbPattern;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_chkRxLive;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_chkInvert;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtUserPatternValue;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbxPattern;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblPatternName;

        /// <summary>
        /// Designer-generated setup. The locations set here are replaced by UpdateControlLayout at
        /// load, and the group box and check box captions are replaced by LoadStrings in the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_grbPattern = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_chkRxLive = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_chkInvert = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_txtUserPatternValue = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_cbxPattern = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblPatternName = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.SuspendLayout();
            // 
            // m_grbPattern
            // 
            this.m_grbPattern.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_grbPattern.AvsRegistrationName = "m_grbPattern";
            this.m_grbPattern.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_grbPattern.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_grbPattern.Location = new System.Drawing.Point(3, 3);
            this.m_grbPattern.Name = "m_grbPattern";
            this.m_grbPattern.Size = new System.Drawing.Size(523, 48);
            this.m_grbPattern.TabIndex = 1;
            this.m_grbPattern.TabStop = false;
            this.m_grbPattern.Text = "Pattern";
            // 
            // m_chkRxLive
            // 
            this.m_chkRxLive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_chkRxLive.AvsRegistrationName = "m_chkRxLive";
            this.m_chkRxLive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkRxLive.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_chkRxLive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkRxLive.Location = new System.Drawing.Point(454, 21);
            this.m_chkRxLive.Name = "m_chkRxLive";
            this.m_chkRxLive.PaintSelection = false;
            this.m_chkRxLive.Size = new System.Drawing.Size(65, 24);
            this.m_chkRxLive.TabIndex = 3;
            this.m_chkRxLive.Text = "RX Live";
            this.m_chkRxLive.UseVisualStyleBackColor = true;
            // 
            // m_chkInvert
            // 
            this.m_chkInvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_chkInvert.AvsRegistrationName = "m_chkInvert";
            this.m_chkInvert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkInvert.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_chkInvert.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkInvert.Location = new System.Drawing.Point(386, 21);
            this.m_chkInvert.Name = "m_chkInvert";
            this.m_chkInvert.PaintSelection = false;
            this.m_chkInvert.Size = new System.Drawing.Size(62, 23);
            this.m_chkInvert.TabIndex = 2;
            this.m_chkInvert.Text = "Invert";
            this.m_chkInvert.UseVisualStyleBackColor = true;
            // 
            // m_txtUserPatternValue
            // 
            this.m_txtUserPatternValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtUserPatternValue.AvsRegistrationName = "m_txtUserPatternValue";
            this.m_txtUserPatternValue.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtUserPatternValue.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtUserPatternValue.Location = new System.Drawing.Point(251, 21);
            this.m_txtUserPatternValue.Name = "m_txtUserPatternValue";
            this.m_txtUserPatternValue.Size = new System.Drawing.Size(129, 22);
            this.m_txtUserPatternValue.TabIndex = 1;
            this.m_txtUserPatternValue.Text = "00 11 00 10";
            this.m_txtUserPatternValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtUserPatternValue.TextInputManager = null;
            // 
            // m_cbxPattern
            // 
            this.m_cbxPattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbxPattern.AvsRegistrationName = "m_cbxPattern";
            this.m_cbxPattern.BackColor = System.Drawing.SystemColors.Window;
            this.m_cbxPattern.DropDownHeight = 243;
            this.m_cbxPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxPattern.DropDownWidth = 175;
            this.m_cbxPattern.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbxPattern.FormattingEnabled = true;
            this.m_cbxPattern.Items.AddRange(new object[] {
            "User Defined"});
            this.m_cbxPattern.Location = new System.Drawing.Point(124, 21);
            this.m_cbxPattern.Name = "m_cbxPattern";
            this.m_cbxPattern.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbxPattern.ReadOnly = false;
            this.m_cbxPattern.SelectedIndexNoEvent = 0;
            this.m_cbxPattern.Size = new System.Drawing.Size(121, 23);
            this.m_cbxPattern.TabIndex = 0;
            // 
            // m_lblPatternName
            // 
            this.m_lblPatternName.AvsRegistrationName = null;
            this.m_lblPatternName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPatternName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPatternName.Location = new System.Drawing.Point(9, 23);
            this.m_lblPatternName.Name = "m_lblPatternName";
            this.m_lblPatternName.Size = new System.Drawing.Size(75, 18);
            this.m_lblPatternName.TabIndex = 4;
            this.m_lblPatternName.Text = "*Tx Pattern";
            this.m_lblPatternName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PatternAppControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_lblPatternName);
            this.Controls.Add(this.m_chkRxLive);
            this.Controls.Add(this.m_chkInvert);
            this.Controls.Add(this.m_txtUserPatternValue);
            this.Controls.Add(this.m_cbxPattern);
            this.Controls.Add(this.m_grbPattern);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Name = "PatternAppControl";
            this.Size = new System.Drawing.Size(531, 51);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
