/*
 * Lets the user edit the G1 byte through three drop-down lists: bits 1–4, bits 5–7 and bit 8.
 * Callers fill each list with a StringList setter. They read or set the choice by index, with bit
 * 8 handled as a bool, and listen to the forwarded SelectedIndexChanged events. Whenever the
 * parent or handle changes, the control finds its nearest NavigableZone ancestor and hooks that
 * zone's navigation override, so Up and Down cycle through the three lists.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal class G1ByteValueEditionControl : EditionControl, IG1ByteValueEditionControlView
    {
        /// <summary>
        /// Zone whose OverrideNavigationOperation event this control is subscribed to; null while
        /// no NavigableZone ancestor exists.
        /// </summary>
        private NavigableZone m_navigableZone = null;
        private System.ComponentModel.IContainer components;       
        private XLabel m_lblTitle;
        private XLabel m_lblBit1to4;
        private XLabel m_lblBit5to7;
        private XTouchComboBox m_cbBit1to4;
        private XTouchComboBox m_cbBit5to7;
        private XTouchComboBox m_cbBit8;
        private XLabel m_lblBit8;

        public G1ByteValueEditionControl()
        {
            // InitializeComponent has to run first, because SetStrings writes to labels it
            // creates.
            InitializeComponent();
            SetStrings();
        }

        #region OverrideNavigationControl
        /// <summary>
        /// Down moves from bits 1–4 to 5–7 to 8 and back to 1–4, and Up goes the reverse way. Left,
        /// Right and focus outside the three lists are left untouched here.
        /// </summary>
        private void m_navigableZone_OverrideNavigationOperation(object sender, NavigationOperation navigationOperation)
        {
            if (navigationOperation.CurrentFocusedControl == m_cbBit1to4)
            {
                switch (navigationOperation.NavigationDirection)
                {
                    case NavigationDirection.Down:
                        navigationOperation.NextFocusedControl = m_cbBit5to7;
                        break;
                    case NavigationDirection.Up:
                        navigationOperation.NextFocusedControl = m_cbBit8;
                        break;
                }
            }
            else if (navigationOperation.CurrentFocusedControl == m_cbBit5to7)
            {
                switch (navigationOperation.NavigationDirection)
                {
                    case NavigationDirection.Down:
                        navigationOperation.NextFocusedControl = m_cbBit8;
                        break;
                    case NavigationDirection.Up:
                        navigationOperation.NextFocusedControl = m_cbBit1to4;
                        break;
                }
            }
            else if (navigationOperation.CurrentFocusedControl == m_cbBit8)
            {
                switch (navigationOperation.NavigationDirection)
                {
                    case NavigationDirection.Down:
                        navigationOperation.NextFocusedControl = m_cbBit1to4;
                        break;
                    case NavigationDirection.Up:
                        navigationOperation.NextFocusedControl = m_cbBit5to7;
                        break;
                }
            }
        }
        #endregion OverrideNavigationControl

        #region Constructor Helper Methods
        /// <summary>
        /// Overwrites the designer texts of the three bit labels; the title is set separately
        /// through TitleLabelText.
        /// </summary>
        private void SetStrings()
        {
            m_lblBit1to4.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.VkbG1ByteBits1to4;
            m_lblBit5to7.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.VkbG1ByteBits5to7;
            m_lblBit8.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.VkbG1ByteBit8;
        }
        #endregion Constructor Helper Methods

        #region Implementation
        private void RegisterToNavigationOverrideEvents()
        {
            if (m_navigableZone != null)
            { m_navigableZone.OverrideNavigationOperation += new NavigationOperationEventHandler(m_navigableZone_OverrideNavigationOperation); }
        }

        private void UnregisterFromNavigationOverrideEvents()
        {
            // Removing a newly built delegate works because delegates compare equal by target and
            // method, so this detaches the one added at registration.
            if (m_navigableZone != null)
            { m_navigableZone.OverrideNavigationOperation -= new NavigationOperationEventHandler(m_navigableZone_OverrideNavigationOperation); }
        }

        /// <summary>
        /// Returns the nearest NavigableZone ancestor, or null when the parent chain ends without
        /// one or there is no parent.
        /// </summary>
        private NavigableZone FindNavigableZone()
        {
            Control ctrl = Parent;
            while(ctrl != null)
            {
                if (ctrl is NavigableZone)
                { return ctrl as NavigableZone; }
                ctrl = ctrl.Parent;
            }

            return null;
        }
        #endregion Implementation

        #region Overrides
        protected override void OnParentChanged(EventArgs e)
        {
            // Detaches from the old zone before the lookup, so a moved control stops steering its
            // former zone and the handler is never subscribed twice.
            UnregisterFromNavigationOverrideEvents();
            m_navigableZone = FindNavigableZone();
            RegisterToNavigationOverrideEvents();

            base.OnParentChanged(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // Unregistering first keeps this from adding a second subscription when
            // OnParentChanged already registered with the same zone.
            UnregisterFromNavigationOverrideEvents();
            m_navigableZone = FindNavigableZone();
            RegisterToNavigationOverrideEvents();
            
            base.OnHandleCreated(e);
        }
        #endregion

        #region IEditionControlView
        public override string TitleLabelText
        {
            get { return m_lblTitle.Text; }
            set { m_lblTitle.Text = value; }
        }

        public override void SetFocus()
        {
            m_cbBit1to4.Focus();
        }
        #endregion IEditionControlView

        #region IG1ByteValueEditionControlView Interface
        public List<string> Bit1to4StringList
        {
            set
            {
                // Each setter clears the box and then adds the strings in order, so item i is
                // value[i].
                this.m_cbBit1to4.Items.Clear();

                foreach (string item in value)
                {
                    this.m_cbBit1to4.Items.Add(item);
                }
            }
        }

        public List<string> Bit5to7StringList
        {
            set
            {
                this.m_cbBit5to7.Items.Clear();

                foreach (string item in value)
                {
                    this.m_cbBit5to7.Items.Add(item);
                }
            }
        }

        public List<string> Bit8StringList
        {
            set
            {
                this.m_cbBit8.Items.Clear();

                foreach (string item in value)
                {
                    this.m_cbBit8.Items.Add(item);
                }
            }
        }

        public int Bit1to4SelectedIndex
        {
            get { return m_cbBit1to4.SelectedIndex; }
            set { m_cbBit1to4.SelectedIndex = value; }
        }

        public int Bit5to7SelectedIndex
        {
            get { return m_cbBit5to7.SelectedIndex; }
            set { m_cbBit5to7.SelectedIndex = value; }
        }

        public bool Bit8
        {
            // Index 0 reads false; any other index, including -1 for no selection, reads true.
            // Setting writes index 0 or 1, so the bit 8 list must hold its false item first and
            // its true item second.
            get { return (m_cbBit8.SelectedIndex == 0 ? false : true ); }
            set { m_cbBit8.SelectedIndex = ( value == false ? 0 : 1 ); }
        }
        #endregion IG1ByteValueEditionControlView Interface

        #region Events
        public event EventHandler Bit1to4SelectedIndexChanged
        {
            // Handlers are attached straight to the combo box's own SelectedIndexChanged.
            add { this.m_cbBit1to4.SelectedIndexChanged += value; }
            remove { this.m_cbBit1to4.SelectedIndexChanged -= value; }
        }

        public event EventHandler Bit5to7SelectedIndexChanged
        {
            add { this.m_cbBit5to7.SelectedIndexChanged += value; }
            remove { this.m_cbBit5to7.SelectedIndexChanged -= value; }
        }

        public event EventHandler Bit8SelectedIndexChanged
        {
            add { this.m_cbBit8.SelectedIndexChanged += value; }
            remove { this.m_cbBit8.SelectedIndexChanged -= value; }
        }
        #endregion Events
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooking here keeps the zone's event from calling into this disposed control.
                UnregisterFromNavigationOverrideEvents();
                m_navigableZone = null;
            }
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// SetStrings later overwrites the three bit label texts, and the StringList setters clear
        /// the items added here.
        /// </summary>
        private void InitializeComponent() 
        {
            m_lblTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblBit1to4 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblBit5to7 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_cbBit1to4 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            m_cbBit5to7 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            m_cbBit8 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            m_lblBit8 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            SuspendLayout();
            // 
            // m_lblTitle
            // 
            m_lblTitle.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            m_lblTitle.AvsRegistrationName = null;
            m_lblTitle.BackColor = System.Drawing.Color.Transparent;
            m_lblTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_lblTitle.ForeColor = System.Drawing.Color.White;
            m_lblTitle.Location = new System.Drawing.Point(0, 0);
            m_lblTitle.Name = "m_lblTitle";
            m_lblTitle.Size = new System.Drawing.Size(295, 21);
            m_lblTitle.TabIndex = 1;
            m_lblTitle.Text = "G1 Byte";
            // 
            // m_lblBit1to4
            // 
            m_lblBit1to4.AvsRegistrationName = null;
            m_lblBit1to4.BackColor = System.Drawing.Color.Transparent;
            m_lblBit1to4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_lblBit1to4.ForeColor = System.Drawing.Color.White;
            m_lblBit1to4.Location = new System.Drawing.Point(12, 21);
            m_lblBit1to4.Name = "m_lblBit1to4";
            m_lblBit1to4.Size = new System.Drawing.Size(100, 21);
            m_lblBit1to4.TabIndex = 3;
            m_lblBit1to4.Text = "REI (Bits 1-4)";
            // 
            // m_lblBit5to7
            // 
            m_lblBit5to7.AvsRegistrationName = null;
            m_lblBit5to7.BackColor = System.Drawing.Color.Transparent;
            m_lblBit5to7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_lblBit5to7.ForeColor = System.Drawing.Color.White;
            m_lblBit5to7.Location = new System.Drawing.Point(122, 21);
            m_lblBit5to7.Name = "m_lblBit5to7";
            m_lblBit5to7.Size = new System.Drawing.Size(146, 21);
            m_lblBit5to7.TabIndex = 5;
            m_lblBit5to7.Text = "RDI/ERDI (Bits 5-7)";
            // 
            // m_cbBit1to4
            // 
            m_cbBit1to4.AvsRegistrationName = null;
            m_cbBit1to4.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbBit1to4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_cbBit1to4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_cbBit1to4.Items.AddRange(new object[] {
            "0000"});
            m_cbBit1to4.Location = new System.Drawing.Point(15, 45);
            m_cbBit1to4.Name = "m_cbBit1to4";
            m_cbBit1to4.Size = new System.Drawing.Size(97, 23);
            m_cbBit1to4.TabIndex = 4;
            // 
            // m_cbBit5to7
            // 
            m_cbBit5to7.AvsRegistrationName = null;
            m_cbBit5to7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_cbBit5to7.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbBit5to7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_cbBit5to7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_cbBit5to7.Items.AddRange(new object[] {
            "Synchronized – Traceability Unknown (STU) (0000)",
            "Stratum 1 Traceable (ST1) (0001)",
            "Reserved (0010)",
            "Reserved (0011)"});
            m_cbBit5to7.Location = new System.Drawing.Point(122, 45);
            m_cbBit5to7.Name = "m_cbBit5to7";
            m_cbBit5to7.Size = new System.Drawing.Size(146, 23);
            m_cbBit5to7.TabIndex = 6;
            // 
            // m_cbBit8
            // 
            m_cbBit8.AvsRegistrationName = null;
            m_cbBit8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_cbBit8.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbBit8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_cbBit8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_cbBit8.Items.AddRange(new object[] {
            "Synchronized – Traceability Unknown (STU) (0000)",
            "Stratum 1 Traceable (ST1) (0001)",
            "Reserved (0010)",
            "Reserved (0011)"});
            m_cbBit8.Location = new System.Drawing.Point(278, 45);
            m_cbBit8.Name = "m_cbBit8";
            m_cbBit8.Size = new System.Drawing.Size(123, 23);
            m_cbBit8.TabIndex = 9;
            // 
            // m_lblBit8
            // 
            m_lblBit8.AvsRegistrationName = null;
            m_lblBit8.BackColor = System.Drawing.Color.Transparent;
            m_lblBit8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_lblBit8.ForeColor = System.Drawing.Color.White;
            m_lblBit8.Location = new System.Drawing.Point(278, 21);
            m_lblBit8.Name = "m_lblBit8";
            m_lblBit8.Size = new System.Drawing.Size(123, 21);
            m_lblBit8.TabIndex = 8;
            m_lblBit8.Text = "Undefined (Bit 8)";
            // 
            // G1ByteValueEditionControl
            // 
            BackColor = System.Drawing.Color.Black;
            Controls.Add(m_cbBit8);
            Controls.Add(m_lblBit8);
            Controls.Add(m_cbBit5to7);
            Controls.Add(m_lblBit5to7);
            Controls.Add(m_cbBit1to4);
            Controls.Add(m_lblBit1to4);
            Controls.Add(m_lblTitle);
            Name = "G1ByteValueEditionControl";
            Size = new System.Drawing.Size(415, 78);
            ResumeLayout(false);
        }
        #endregion
    }
}
