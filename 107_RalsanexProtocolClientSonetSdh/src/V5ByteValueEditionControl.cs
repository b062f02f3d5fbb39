/*
 * A user control that shows the V5 byte as drop-down lists for bit 3, bit 4, bits 5 to 7 and bit
 * 8, with a fixed read-only box for bits 1 to 2. The IV5ByteValueEditionControlView members let a
 * caller fill each list, read and write each selection, and subscribe to selection changes that
 * pass straight through to the combo boxes. Each time the control gets a new parent or a window
 * handle, it looks up the parent chain for the nearest NavigableZone and hooks that zone's
 * navigation override, so Up and Down move focus between the combos in a fixed pattern. Dispose
 * removes that hook.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal class V5ByteValueEditionControl : EditionControl, IV5ByteValueEditionControlView
    {
        /// <summary>
        /// Nearest NavigableZone ancestor whose OverrideNavigationOperation this control is
        /// subscribed to. It is null when no ancestor is a NavigableZone, and then the custom
        /// Up/Down routing does not apply.
        /// </summary>
        private NavigableZone m_navigableZone;


        public V5ByteValueEditionControl()
        {
            // InitializeComponent has to run first because SetStrings writes to labels it creates.
            // SetStrings then replaces the designer label texts with the LanguageResources
            // strings.
            InitializeComponent();
            SetStrings();
        }

        /// <summary>
        /// Changes NextFocusedControl only when focus is on one of the four combos and the
        /// direction is Up or Down; in every other case the zone's own choice stands. Bits 3 and 4
        /// form one row and bits 5 to 7 and 8 another, and Down from bit 3 is the only step that
        /// leaves the top row.
        /// </summary>
        private void m_navigableZone_OverrideNavigationOperation(object sender, NavigationOperation navigationOperation)
        {
            // From bit 3, Up goes to bit 4 and Down goes to the signal-label combo.
            if (navigationOperation.CurrentFocusedControl == m_cbBit3)
            {
                switch (navigationOperation.NavigationDirection)
                {
                    case NavigationDirection.Up:
                        navigationOperation.NextFocusedControl = m_cbBit4;
                        break;

                    case NavigationDirection.Down:
                        navigationOperation.NextFocusedControl = m_cbBit5to7;
                        break;
                }
            }
            else if (navigationOperation.CurrentFocusedControl == m_cbBit4)
            {
                // From bit 4, both Up and Down go back to bit 3, so there is no direct path from
                // bit 4 to the lower row.
                switch (navigationOperation.NavigationDirection)
                {
                    case NavigationDirection.Up:
                        navigationOperation.NextFocusedControl = m_cbBit3;
                        break;

                    case NavigationDirection.Down:
                        navigationOperation.NextFocusedControl = m_cbBit3;
                        break;
                }
            }
            else if (navigationOperation.CurrentFocusedControl == m_cbBit5to7)
            {
                // From bits 5 to 7, both directions go to bit 8. The reverse case below sends bit
                // 8 back, so Up and Down swap between the two lower combos.
                switch (navigationOperation.NavigationDirection)
                {
                    case NavigationDirection.Up:
                        navigationOperation.NextFocusedControl = m_cbBit8;
                        break;

                    case NavigationDirection.Down:
                        navigationOperation.NextFocusedControl = m_cbBit8;
                        break;
                }
            }
            else if (navigationOperation.CurrentFocusedControl == m_cbBit8)
            {
                switch (navigationOperation.NavigationDirection)
                {
                    case NavigationDirection.Up:
                        navigationOperation.NextFocusedControl = m_cbBit5to7;
                        break;

                    case NavigationDirection.Down:
                        navigationOperation.NextFocusedControl = m_cbBit5to7;
                        break;
                }
            }
        }

        private void SetStrings()
        {
            m_lblBit1to2.Text = LanguageResources.VkbV5Bits1to2;
            m_lblBit3.Text = LanguageResources.VkbV5Bit3;
            m_lblBit4.Text = LanguageResources.VkbV5Bit4;
            m_lblBit5to7.Text = LanguageResources.VkbV5Bits5to7;
            m_lblBit8.Text = LanguageResources.VkbV5Bit8;
        }

        /// <summary>
        /// The null check covers the case where FindNavigableZone found no NavigableZone ancestor.
        /// </summary>
        private void RegisterToNavigationOverrideEvents()
        {
            if (m_navigableZone != null)
            {
                m_navigableZone.OverrideNavigationOperation += m_navigableZone_OverrideNavigationOperation;
            }
        }

        private void UnregisterFromNavigationOverrideEvents()
        {
            if (m_navigableZone != null)
            {
                m_navigableZone.OverrideNavigationOperation -= m_navigableZone_OverrideNavigationOperation;
            }
        }

        /// <summary>
        /// Starts at Parent, so the control itself is never matched, and returns the first
        /// NavigableZone found going upward, or null once the chain ends.
        /// </summary>
        private NavigableZone FindNavigableZone()
        {
            Control control = Parent;
            while (control != null)
            {
                if (control is NavigableZone)
                {
                    return control as NavigableZone;
                }
                control = control.Parent;
            }
            return null;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            // Unsubscribing from the previous zone before looking again keeps at most one
            // subscription. Without this step, a control moved to a new parent would still react
            // to the old zone, and a repeated call under the same zone would run the handler
            // twice.
            UnregisterFromNavigationOverrideEvents();
            m_navigableZone = FindNavigableZone();
            RegisterToNavigationOverrideEvents();
            base.OnParentChanged(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // Repeats the lookup here because the parent chain may have grown since the last
            // parent change. The unsubscribe first means this step adds no second subscription
            // when the zone has not changed.
            UnregisterFromNavigationOverrideEvents();
            m_navigableZone = FindNavigableZone();
            RegisterToNavigationOverrideEvents();
            base.OnHandleCreated(e);
        }

        #region Implementation of IV5ByteValueEditionControlView

        public override string TitleLabelText
        {
            get { return m_lblTitle.Text; }
            set { m_lblTitle.Text = value; }
        }

        /// <summary>
        /// Place le curseur de focus sur la région
        /// </summary>
        public override void SetFocus()
        {
            // Bit 3 is the entry point of the custom Up/Down routing.
            m_cbBit3.Focus();
        }

        /// <summary>
        /// String list of  V5 Byte Bit 3
        /// </summary>
        public List<string> Bit3StringList
        {
            // Replaces the whole item list with the given strings in order. A null list throws
            // when the foreach starts, after the old items have already been cleared.
            set
            {
                m_cbBit3.Items.Clear();
                foreach (string s in value)
                {
                    m_cbBit3.Items.Add(s);
                }
            }
        }

        /// <summary>
        /// String list of  V5 Byte Bit 4
        /// </summary>
        public List<string> Bit4StringList
        {
            set
            {
                m_cbBit4.Items.Clear();
                foreach (string s in value)
                {
                    m_cbBit4.Items.Add(s);
                }
            }
        }

        /// <summary>
        /// String list of  Signal Label
        /// </summary>
        public List<string> Bit5to7StringList
        {
            set
            {
                m_cbBit5to7.Items.Clear();
                foreach (string s in value)
                {
                    m_cbBit5to7.Items.Add(s);
                }
            }
        }

        /// <summary>
        /// String list of  V5 Byte Bit 8
        /// </summary>
        public List<string> Bit8StringList
        {
            set
            {
                m_cbBit8.Items.Clear();
                foreach (string s in value)
                {
                    m_cbBit8.Items.Add(s);
                }
            }
        }

        /// <summary>  
        /// Etat du V5 Byte Bit 3.  
        /// </summary>
        public bool Bit3
        {
            // Index 0 reads as false and any other index reads as true, including -1 when nothing
            // is selected. The setter only writes 0 or 1, so the list needs at least two items.
            // For example, setting true selects the second string.
            get { return m_cbBit3.SelectedIndex == 0 ? false : true; }
            set { m_cbBit3.SelectedIndex = value ? 1 : 0; }
        }

        /// <summary>  
        /// Etat du V5 Byte Bit 4.  
        /// </summary>
        public bool Bit4
        {
            get { return m_cbBit4.SelectedIndex == 0 ? false : true; }
            set { m_cbBit4.SelectedIndex = value ? 1 : 0; }
        }

        /// <summary>
        /// Le SelectedIndex du Signal Label
        /// </summary>
        public int Bit5to7SelectedIndex
        {
            // The index passes through unchanged in both directions, and -1 means no selection.
            // Unlike the bit properties, this one does not turn the index into a bool.
            get { return m_cbBit5to7.SelectedIndex; }
            set { m_cbBit5to7.SelectedIndex = value; }
        }

        /// <summary>
        /// Etat du V5 Byte Bit 8.  
        /// </summary>
        public bool Bit8
        {
            get { return m_cbBit8.SelectedIndex == 0 ? false : true; }
            set { m_cbBit8.SelectedIndex = value ? 1 : 0; }
        }

        /// <summary>
        /// Evènement émis quand le V5 Byte Bit 3 change
        /// </summary>
        public event EventHandler Bit3SelectedIndexChanged
        {
            // The add and remove accessors subscribe directly to the combo box event. Because of
            // this, handlers receive the combo box as the sender, not this control.
            add { this.m_cbBit3.SelectedIndexChanged += value; }
            remove { this.m_cbBit3.SelectedIndexChanged -= value; }
        }

        /// <summary>
        /// Evènement émis quand le V5 Byte Bit 4 change
        /// </summary>
        public event EventHandler Bit4SelectedIndexChanged
        {
            add { this.m_cbBit4.SelectedIndexChanged += value; }
            remove { this.m_cbBit4.SelectedIndexChanged -= value; }
        }

        /// <summary>
        /// Evènement émis quand le Signal Label change
        /// </summary>
        public event EventHandler Bit5to7SelectedIndexChanged
        {
            add { this.m_cbBit5to7.SelectedIndexChanged += value; }
            remove { this.m_cbBit5to7.SelectedIndexChanged -= value; }
        }

        /// <summary>
        /// Evènement émis quand le V5 Byte Bit 8 change
        /// </summary>
        public event EventHandler Bit8SelectedIndexChanged
        {
            add { this.m_cbBit8.SelectedIndexChanged += value; }
            remove { this.m_cbBit8.SelectedIndexChanged -= value; }
        }

        #endregion

        #region Composants générés par le Concepteur

        /// <summary>
        /// Stays null unless the designer adds components, which is why Dispose checks it before
        /// calling Dispose on it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The zone hook is removed only on an explicit dispose. Clearing the field afterwards
            // means a later parent or handle change made during teardown has no old zone left to
            // unsubscribe from.
            if (disposing)
            {
                UnregisterFromNavigationOverrideEvents();
                m_navigableZone = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblBit1to2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblBit3 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbBit3 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbBit4 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblBit4 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbBit5to7 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblBit5to7 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbBit8 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblBit8 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbBits1to2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.SuspendLayout();
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblTitle.AvsRegistrationName = null;
            this.m_lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_lblTitle.ForeColor = System.Drawing.Color.White;
            this.m_lblTitle.Location = new System.Drawing.Point(0, 0);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(332, 21);
            this.m_lblTitle.TabIndex = 1;
            this.m_lblTitle.Text = "V5 Byte";
            // 
            // m_lblBit1to2
            // 
            this.m_lblBit1to2.AvsRegistrationName = null;
            this.m_lblBit1to2.BackColor = System.Drawing.Color.Transparent;
            this.m_lblBit1to2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblBit1to2.ForeColor = System.Drawing.Color.White;
            this.m_lblBit1to2.Location = new System.Drawing.Point(12, 21);
            this.m_lblBit1to2.Name = "m_lblBit1to2";
            this.m_lblBit1to2.Size = new System.Drawing.Size(106, 21);
            this.m_lblBit1to2.TabIndex = 3;
            this.m_lblBit1to2.Text = "BIP-2 (Bits 1-2)";
            // 
            // m_lblBit3
            // 
            this.m_lblBit3.AvsRegistrationName = null;
            this.m_lblBit3.BackColor = System.Drawing.Color.Transparent;
            this.m_lblBit3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblBit3.ForeColor = System.Drawing.Color.White;
            this.m_lblBit3.Location = new System.Drawing.Point(128, 21);
            this.m_lblBit3.Name = "m_lblBit3";
            this.m_lblBit3.Size = new System.Drawing.Size(80, 21);
            this.m_lblBit3.TabIndex = 5;
            this.m_lblBit3.Text = "REI (Bit 3)";
            // 
            // m_cbBit3
            // 
            this.m_cbBit3.AvsRegistrationName = null;
            this.m_cbBit3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_cbBit3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbBit3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_cbBit3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbBit3.Items.AddRange(new object[] {
            "Synchronized – Traceability Unknown (STU) (0000)",
            "Stratum 1 Traceable (ST1) (0001)",
            "Reserved (0010)",
            "Reserved (0011)"});
            this.m_cbBit3.Location = new System.Drawing.Point(128, 45);
            this.m_cbBit3.Name = "m_cbBit3";
            this.m_cbBit3.Size = new System.Drawing.Size(80, 23);
            this.m_cbBit3.TabIndex = 6;
            // 
            // m_cbBit4
            // 
            this.m_cbBit4.AvsRegistrationName = null;
            this.m_cbBit4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_cbBit4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbBit4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_cbBit4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbBit4.Items.AddRange(new object[] {
            "Synchronized – Traceability Unknown (STU) (0000)",
            "Stratum 1 Traceable (ST1) (0001)",
            "Reserved (0010)",
            "Reserved (0011)"});
            this.m_cbBit4.Location = new System.Drawing.Point(218, 45);
            this.m_cbBit4.Name = "m_cbBit4";
            this.m_cbBit4.Size = new System.Drawing.Size(78, 23);
            this.m_cbBit4.TabIndex = 9;
            // 
            // m_lblBit4
            // 
            this.m_lblBit4.AvsRegistrationName = null;
            this.m_lblBit4.BackColor = System.Drawing.Color.Transparent;
            this.m_lblBit4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblBit4.ForeColor = System.Drawing.Color.White;
            this.m_lblBit4.Location = new System.Drawing.Point(218, 21);
            this.m_lblBit4.Name = "m_lblBit4";
            this.m_lblBit4.Size = new System.Drawing.Size(78, 21);
            this.m_lblBit4.TabIndex = 8;
            this.m_lblBit4.Text = "RFI (Bit 4)";
            // 
            // m_cbBit5to7
            // 
            this.m_cbBit5to7.AvsRegistrationName = null;
            this.m_cbBit5to7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_cbBit5to7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbBit5to7.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_cbBit5to7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbBit5to7.Items.AddRange(new object[] {
            "Synchronized – Traceability Unknown (STU) (0000)",
            "Stratum 1 Traceable (ST1) (0001)",
            "Reserved (0010)",
            "Reserved (0011)"});
            this.m_cbBit5to7.Location = new System.Drawing.Point(12, 104);
            this.m_cbBit5to7.Name = "m_cbBit5to7";
            this.m_cbBit5to7.Size = new System.Drawing.Size(344, 23);
            this.m_cbBit5to7.TabIndex = 11;
            // 
            // m_lblBit5to7
            // 
            this.m_lblBit5to7.AvsRegistrationName = null;
            this.m_lblBit5to7.BackColor = System.Drawing.Color.Transparent;
            this.m_lblBit5to7.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblBit5to7.ForeColor = System.Drawing.Color.White;
            this.m_lblBit5to7.Location = new System.Drawing.Point(12, 80);
            this.m_lblBit5to7.Name = "m_lblBit5to7";
            this.m_lblBit5to7.Size = new System.Drawing.Size(344, 21);
            this.m_lblBit5to7.TabIndex = 10;
            this.m_lblBit5to7.Text = "Signal Label (Bits 5-7)";
            // 
            // m_cbBit8
            // 
            this.m_cbBit8.AvsRegistrationName = null;
            this.m_cbBit8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_cbBit8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbBit8.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_cbBit8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbBit8.Items.AddRange(new object[] {
            "Synchronized – Traceability Unknown (STU) (0000)",
            "Stratum 1 Traceable (ST1) (0001)",
            "Reserved (0010)",
            "Reserved (0011)"});
            this.m_cbBit8.Location = new System.Drawing.Point(367, 104);
            this.m_cbBit8.Name = "m_cbBit8";
            this.m_cbBit8.Size = new System.Drawing.Size(74, 23);
            this.m_cbBit8.TabIndex = 13;
            // 
            // m_lblBit8
            // 
            this.m_lblBit8.AvsRegistrationName = null;
            this.m_lblBit8.BackColor = System.Drawing.Color.Transparent;
            this.m_lblBit8.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblBit8.ForeColor = System.Drawing.Color.White;
            this.m_lblBit8.Location = new System.Drawing.Point(367, 80);
            this.m_lblBit8.Name = "m_lblBit8";
            this.m_lblBit8.Size = new System.Drawing.Size(74, 21);
            this.m_lblBit8.TabIndex = 12;
            this.m_lblBit8.Text = "RDI (Bit 8)";
            // 
            // m_tbBits1to2
            // 
            this.m_tbBits1to2.AvsRegistrationName = null;
            this.m_tbBits1to2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_tbBits1to2.Enabled = false;
            this.m_tbBits1to2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_tbBits1to2.Location = new System.Drawing.Point(12, 45);
            this.m_tbBits1to2.Name = "m_tbBits1to2";
            this.m_tbBits1to2.ReadOnly = true;
            this.m_tbBits1to2.Size = new System.Drawing.Size(104, 22);
            this.m_tbBits1to2.TabIndex = 14;
            this.m_tbBits1to2.Text = "00";
            this.m_tbBits1to2.TextInputManager = null;
            // 
            // V5ByteValueEditionControl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.m_tbBits1to2);
            this.Controls.Add(this.m_cbBit8);
            this.Controls.Add(this.m_lblBit8);
            this.Controls.Add(this.m_cbBit5to7);
            this.Controls.Add(this.m_lblBit5to7);
            this.Controls.Add(this.m_cbBit4);
            this.Controls.Add(this.m_lblBit4);
            this.Controls.Add(this.m_cbBit3);
            this.Controls.Add(this.m_lblBit3);
            this.Controls.Add(this.m_lblBit1to2);
            this.Controls.Add(this.m_lblTitle);
            this.Name = "V5ByteValueEditionControl";
            this.Size = new System.Drawing.Size(452, 134);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblTitle;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblBit1to2;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblBit3;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbBit3;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbBit4;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblBit4;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbBit5to7;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblBit5to7;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbBit8;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblBit8;
        /// <summary>
        /// A disabled, read-only box that keeps its designer text "00". No view member reads or
        /// writes it.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbBits1to2;

        #endregion
    }
}
