/*
 * Edits a dotted AU number spread over up to five text boxes (AUG-64, AUG-16, AUG-4, AUG-1, AU-3),
 * showing only the trailing fields that the current AuNaming value asks for. Each naming change
 * first puts the movable controls back at their stored designer places. It then hides the leading
 * boxes, slides the rest right, rebuilds the field-index maps and builds a new
 * MultiTextBoxStringSplitterHelper over the shown boxes and the two spin buttons. Text and
 * selection go through that helper, and its key presses go on to the base class. Focus on a box is
 * reported as its index among the shown fields, posted through BeginInvoke.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using System;
    using System.Windows.Forms;

    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.Core;

    using VK = Ralsanex.Selnerix.UI.Framework.TextInput.VK;

    internal class AuNumberEditionControl : EditionControl, IAuNumberEditionControl
    {
        /// <summary>
        /// Carries the zero-based index of the focused box among the fields shown for the current
        /// naming, not a fixed box number; for example, under CBA the AUG-4 box reports 0.
        /// </summary>
        public event FieldFocusChangedEventHandler FieldFocusChanged;

        /// <summary>
        /// Null until the first layout, then replaced by a new instance on every layout, so its box
        /// list matches the shown fields.
        /// </summary>
        private MultiTextBoxStringSplitterHelper m_multiTextBoxStringSplitterHelper;

        private AuNaming m_auNaming;

        /// <summary>
        /// Maps each shown text box to its left-to-right index; boxes hidden by the current naming
        /// are not keys, so looking one up throws KeyNotFoundException.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<Control, int> m_controlToFieldIndex; 
            
        /// <summary>
        /// Holds the same boxes in the same order as m_controlToFieldIndex, so an index reported by
        /// FieldFocusChanged can be passed back to SetFieldValidState.
        /// </summary>
        private readonly System.Collections.Generic.List<Control> m_fields;

        /// <summary>
        /// Offsets of the four movable labels and four movable boxes from m_lblAug64 and m_tbAug64,
        /// which no layout moves; empty until the first layout other than EDCBA, then filled once
        /// and never cleared.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<Control, System.Drawing.Size> m_originalOffsets;

        public AuNumberEditionControl()
        {
            // Must run first, because every later step reads, moves or hooks the designer
            // controls.
            this.InitializeComponent();

            m_controlToFieldIndex = new System.Collections.Generic.Dictionary<Control, int>();

            m_fields = new System.Collections.Generic.List<Control>();

            m_originalOffsets = new System.Collections.Generic.Dictionary<Control, System.Drawing.Size>();
            
            this.SetStrings();

            // This first layout runs with m_auNaming still at the enum's default value and creates
            // the first helper from it.
            this.SetControlsPositionAndVisibility();

            // The five GotFocus handlers are attached once; each looks up its index when the event
            // fires, so they follow later naming changes without being attached again.
            m_tbAug64.GotFocus += this.m_tbAug64_GotFocus;
            m_tbAug16.GotFocus += this.m_tbAug16_GotFocus;
            m_tbAug4.GotFocus  += this.m_tbAug4_GotFocus;
            m_tbAug1.GotFocus  += this.m_tbAug1_GotFocus;
            m_tbAu3.GotFocus   += this.m_tbAu3_GotFocus;
        }

        private void OnFieldFocusChanged(int fieldIndex)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot leave a null to invoke.
            FieldFocusChangedEventHandler eventHandle = this.FieldFocusChanged;
            
            if (eventHandle != null)
            {
                // BeginInvoke posts the call to the control's message queue, so listeners run
                // after the GotFocus handling has returned; this needs the control's window handle
                // to exist.
                this.BeginInvoke((MethodInvoker)delegate() { eventHandle(fieldIndex); });
            }
        }

        public override string TitleLabelText
        {
            get
            {
                return m_lblTitle.Text;
            }

            set
            {
                m_lblTitle.Text = value;
            }
        }

        public override string Text 
        { 
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;

                m_multiTextBoxStringSplitterHelper.SetText(value, '.');
            }
        }

        public override void SetSelectionState(int selectionStart, int selectionLenght)
        {
            // The helper maps the whole-string selection positions onto the separate boxes.
            m_multiTextBoxStringSplitterHelper.SetSelection(selectionStart, selectionLenght);
        }

        public void SetFieldValidState(int fieldIndex, bool isValid)
        {
            // fieldIndex counts shown fields from the left, like FieldFocusChanged; an index
            // outside m_fields throws ArgumentOutOfRangeException. Salmon marks a field as
            // invalid, and the system window color marks it as valid.
            m_fields[fieldIndex].BackColor = isValid ? System.Drawing.SystemColors.Window : System.Drawing.Color.Salmon;
        }

        public AuNaming AuNamingToUse
        {
            get
            {
                return m_auNaming;
            }

            set
            {
                m_auNaming = value;

                // Lays the control out again on every set, even with an unchanged value, and
                // builds a new helper; the text is not split again here.
                this.SetControlsPositionAndVisibility();
            }
        }

        public override void SetFocus()
        {
            // Focuses the leftmost shown box; a value outside the five cases focuses nothing.
            switch (this.AuNamingToUse)
            {
                case AuNaming.EDCBA:
                {
                    m_tbAug64.Focus();

                    break;
                }

                case AuNaming.DCBA:
                {
                    m_tbAug16.Focus();

                    break;
                }

                case AuNaming.CBA:
                {
                    m_tbAug4.Focus();

                    break;
                }

                case AuNaming.BA:
                {
                    m_tbAug1.Focus();

                    break;
                }

                case AuNaming.A:
                {
                    m_tbAu3.Focus();

                    break;
                }
            }
        }

        private void SetControlsPositionAndVisibility()
        {
            if (m_multiTextBoxStringSplitterHelper != null)
            {
                // The handlers are detached before the reference is replaced, so this control
                // stops receiving key presses from the outgoing helper.
                m_multiTextBoxStringSplitterHelper.SpecialKeyPress -= this.MultiTextBoxStringSplitterHelperSpecialKeyPress;
                m_multiTextBoxStringSplitterHelper.NormalKeyPress  -= this.MultiTextBoxStringSplitterHelperNormalKeyPress;
            }

            // The places are taken before the first layout that moves a box, after any scaling of
            // the designer places; EDCBA moves none.
            if (m_originalOffsets.Count == 0 && this.AuNamingToUse != AuNaming.EDCBA)
            {
                // Only the first non-EDCBA layout measures, so a later naming change never records
                // positions that an earlier layout has already shifted.
                this.StoreOriginalOffsets();
            }

            // Without this reset, the chained moves below would start from the previous layout and
            // push the boxes further on each change; with an empty dictionary it does nothing.
            this.RestoreOriginalLocations();

            // A value outside the five cases keeps the previous helper and leaves only the
            // restored layout.
            switch (this.AuNamingToUse)
            {
                case AuNaming.EDCBA:
                {
                    m_multiTextBoxStringSplitterHelper = this.SetControlsPositionAndVisibilityEdcba();

                    break;
                }

                case AuNaming.DCBA:
                {
                    m_multiTextBoxStringSplitterHelper = this.SetControlsPositionAndVisibilityDcba();

                    break;
                }

                case AuNaming.CBA:
                {
                    m_multiTextBoxStringSplitterHelper = this.SetControlsPositionAndVisibilityCba();

                    break;
                }

                case AuNaming.BA:
                {
                    m_multiTextBoxStringSplitterHelper = this.SetControlsPositionAndVisibilityBa();

                    break;
                }

                case AuNaming.A:
                {
                    m_multiTextBoxStringSplitterHelper = this.SetControlsPositionAndVisibilityA();

                    break;
                }
            }

            if (m_multiTextBoxStringSplitterHelper != null)
            {
                // Only the helper just built, or the kept one, forwards SpecialKeyPress and
                // NormalKeyPress here.
                m_multiTextBoxStringSplitterHelper.SpecialKeyPress += this.MultiTextBoxStringSplitterHelperSpecialKeyPress;
                m_multiTextBoxStringSplitterHelper.NormalKeyPress  += this.MultiTextBoxStringSplitterHelperNormalKeyPress;
            }
        }

        /// <summary>
        /// Stores offsets rather than absolute points, so RestoreOriginalLocations rebuilds the row
        /// from wherever the two Aug64 anchors currently stand.
        /// </summary>
        private void StoreOriginalOffsets()
        {
            foreach (Control label in new Control[] { m_lblAug16, m_lblAug4, m_lblAug1, m_lblAu3 })
            {
                m_originalOffsets[label] = new System.Drawing.Size(label.Left - m_lblAug64.Left, label.Top - m_lblAug64.Top);
            }

            foreach (Control textBox in new Control[] { m_tbAug16, m_tbAug4, m_tbAug1, m_tbAu3 })
            {
                m_originalOffsets[textBox] = new System.Drawing.Size(textBox.Left - m_tbAug64.Left, textBox.Top - m_tbAug64.Top);
            }
        }

        private void RestoreOriginalLocations()
        {
            foreach (System.Collections.Generic.KeyValuePair<Control, System.Drawing.Size> pair in m_originalOffsets)
            {
                // Labels are told apart from boxes by type: XLabel keys are measured from
                // m_lblAug64 and every other key from m_tbAug64.
                pair.Key.Location = (pair.Key is XLabel ? m_lblAug64.Location : m_tbAug64.Location) + pair.Value;
            }
        }

        /// <summary>
        /// Shows all five fields and moves nothing, so index 0 is the AUG-64 box.
        /// </summary>
        private MultiTextBoxStringSplitterHelper SetControlsPositionAndVisibilityEdcba()
        {
            m_lblAug64.Visible = true;
            m_lblAug16.Visible = true;
            m_lblAug4.Visible  = true;
            m_lblAug1.Visible  = true;
            m_lblAu3.Visible   = true;

            m_tbAug64.Visible = true;
            m_tbAug16.Visible = true;
            m_tbAug4.Visible  = true;
            m_tbAug1.Visible  = true;
            m_tbAu3.Visible   = true;

            m_controlToFieldIndex.Clear();

            m_controlToFieldIndex.Add(m_tbAug64, 0);
            m_controlToFieldIndex.Add(m_tbAug16, 1);
            m_controlToFieldIndex.Add(m_tbAug4 , 2);
            m_controlToFieldIndex.Add(m_tbAug1 , 3);
            m_controlToFieldIndex.Add(m_tbAu3  , 4);

            m_fields.Clear();

            m_fields.Add(m_tbAug64);
            m_fields.Add(m_tbAug16);
            m_fields.Add(m_tbAug4);
            m_fields.Add(m_tbAug1);
            m_fields.Add(m_tbAu3);

            // The box array is in the same left-to-right order as m_fields, so the helper's field
            // order and the reported indices agree.
            return new MultiTextBoxStringSplitterHelper(new TextBox[] { m_tbAug64, m_tbAug16, m_tbAug4, m_tbAug1, m_tbAu3 }, m_btnSpinUp, m_btnSpinDown);
        }

        private MultiTextBoxStringSplitterHelper SetControlsPositionAndVisibilityDcba()
        {
            m_lblAug64.Visible = false;
            m_lblAug16.Visible = true;
            m_lblAug4.Visible  = true;
            m_lblAug1.Visible  = true;
            m_lblAu3.Visible   = true;

            m_tbAug64.Visible = false;
            m_tbAug16.Visible = true;
            m_tbAug4.Visible  = true;
            m_tbAug1.Visible  = true;
            m_tbAu3.Visible   = true;

            // move labels and text boxes to the right location
            m_lblAu3.Location  = m_lblAug1.Location;
            // The moves run from the rightmost control leftward, so each control reads its
            // neighbour's place before that neighbour moves; in the reverse order every control
            // would end up on the AUG-64 place.
            m_lblAug1.Location = m_lblAug4.Location;
            m_lblAug4.Location = m_lblAug16.Location;
            m_lblAug16.Location = m_lblAug64.Location; // not visible but still a locator for the up and down arrows

            m_tbAu3.Location  = m_tbAug1.Location;
            m_tbAug1.Location = m_tbAug4.Location;
            m_tbAug4.Location = m_tbAug16.Location;
            m_tbAug16.Location = m_tbAug64.Location; // not visible but still a locator for the up and down arrows

            // move labels and text boxes one text box width to the right
            m_lblAu3.Left  += m_tbAug64.Width;
            m_lblAug1.Left += m_tbAug64.Width;
            m_lblAug4.Left += m_tbAug64.Width;
            m_lblAug16.Left += m_tbAug64.Width;

            m_tbAu3.Left  += m_tbAug64.Width;
            // With the designer places, the shown boxes end at x 77, 158, 238 and 319: one slot to
            // the left plus the 36-pixel box width.
            m_tbAug1.Left += m_tbAug64.Width;
            m_tbAug4.Left += m_tbAug64.Width;
            m_tbAug16.Left += m_tbAug64.Width;

            m_controlToFieldIndex.Clear();

            // AUG-16 is now field 0, so every index is one lower than under EDCBA.
            m_controlToFieldIndex.Add(m_tbAug16, 0);
            m_controlToFieldIndex.Add(m_tbAug4 , 1);
            m_controlToFieldIndex.Add(m_tbAug1 , 2);
            m_controlToFieldIndex.Add(m_tbAu3  , 3);

            m_fields.Clear();

            m_fields.Add(m_tbAug16);
            m_fields.Add(m_tbAug4);
            m_fields.Add(m_tbAug1);
            m_fields.Add(m_tbAu3);

            return new MultiTextBoxStringSplitterHelper(new TextBox[] { m_tbAug16, m_tbAug4, m_tbAug1, m_tbAu3 }, m_btnSpinUp, m_btnSpinDown);
        }

        private MultiTextBoxStringSplitterHelper SetControlsPositionAndVisibilityCba()
        {
            m_lblAug64.Visible = false;
            m_lblAug16.Visible = false;
            m_lblAug4.Visible  = true;
            m_lblAug1.Visible  = true;
            m_lblAu3.Visible   = true;

            m_tbAug64.Visible = false;
            m_tbAug16.Visible = false;
            m_tbAug4.Visible  = true;
            m_tbAug1.Visible  = true;
            m_tbAu3.Visible   = true;

            // move labels and text boxes to the right location
            m_lblAu3.Location = m_lblAug4.Location;
            // Same right-to-left chain as DCBA, but each control moves two slots to the left.
            m_lblAug1.Location = m_lblAug16.Location;
            m_lblAug4.Location = m_lblAug64.Location; // not visible but still a locator for the up and down arrows

            m_tbAu3.Location = m_tbAug4.Location;
            m_tbAug1.Location = m_tbAug16.Location;
            m_tbAug4.Location = m_tbAug64.Location; // not visible but still a locator for the up and down arrows

            // move labels and text boxes two text box widths to the right
            m_lblAu3.Left  += m_tbAug64.Width * 2;
            m_lblAug1.Left += m_tbAug64.Width * 2;
            m_lblAug4.Left += m_tbAug64.Width * 2;

            m_tbAu3.Left += m_tbAug64.Width * 2;
            m_tbAug1.Left += m_tbAug64.Width * 2;
            // With the designer places, the boxes end at x 113 (41+72), 194 (122+72) and 274
            // (202+72).
            m_tbAug4.Left += m_tbAug64.Width * 2;

            m_controlToFieldIndex.Clear();

            m_controlToFieldIndex.Add(m_tbAug4, 0);
            m_controlToFieldIndex.Add(m_tbAug1, 1);
            m_controlToFieldIndex.Add(m_tbAu3, 2);

            m_fields.Clear();

            m_fields.Add(m_tbAug4);
            m_fields.Add(m_tbAug1);
            m_fields.Add(m_tbAu3);

            return new MultiTextBoxStringSplitterHelper(new TextBox[] { m_tbAug4, m_tbAug1, m_tbAu3 }, m_btnSpinUp, m_btnSpinDown);
        }

        private MultiTextBoxStringSplitterHelper SetControlsPositionAndVisibilityBa()
        {
            m_lblAug64.Visible = false;
            m_lblAug16.Visible = false;
            m_lblAug4.Visible  = false;
            m_lblAug1.Visible  = true;
            m_lblAu3.Visible   = true;

            m_tbAug64.Visible = false;
            m_tbAug16.Visible = false;
            m_tbAug4.Visible  = false;
            m_tbAug1.Visible = true;
            m_tbAu3.Visible = true;

            // move labels and text boxes to the right location
            m_lblAu3.Location = m_lblAug16.Location;
            // Each control moves three slots to the left, rightmost first.
            m_lblAug1.Location = m_lblAug64.Location; // not visible but still a locator for the up and down arrows

            m_tbAu3.Location = m_tbAug16.Location;
            m_tbAug1.Location = m_tbAug64.Location; // not visible but still a locator for the up and down arrows

            // move labels and text boxes three text box widths to the right
            m_lblAu3.Left  += m_tbAug64.Width * 3;
            m_lblAug1.Left += m_tbAug64.Width * 3;

            m_tbAu3.Left  += m_tbAug64.Width * 3;
            // With the designer places, AUG-1 ends at x 149 (41+108) and AU-3 at x 230 (122+108).
            m_tbAug1.Left += m_tbAug64.Width * 3;

            m_controlToFieldIndex.Clear();

            m_controlToFieldIndex.Add(m_tbAug1, 0);
            m_controlToFieldIndex.Add(m_tbAu3, 1);

            m_fields.Clear();

            m_fields.Add(m_tbAug1);
            m_fields.Add(m_tbAu3);

            return new MultiTextBoxStringSplitterHelper(new TextBox[] { m_tbAug1, m_tbAu3 }, m_btnSpinUp, m_btnSpinDown);
        }

        private MultiTextBoxStringSplitterHelper SetControlsPositionAndVisibilityA()
        {
            m_lblAug64.Visible = false;
            m_lblAug16.Visible = false;
            m_lblAug4.Visible = false;
            m_lblAug1.Visible = false;
            m_lblAu3.Visible = true;

            m_tbAug64.Visible = false;
            m_tbAug16.Visible = false;
            m_tbAug4.Visible = false;
            m_tbAug1.Visible = false;
            m_tbAu3.Visible = true;

            // move labels and text boxes to the right location
            m_lblAu3.Location = m_lblAug64.Location;
            // The single field takes the AUG-64 place and then moves four box widths to the right.
            m_tbAu3.Location = m_tbAug64.Location;

            // move labels and text boxes four text box widths to the right
            m_lblAu3.Left += m_tbAug64.Width * 4;
            // With the designer places, the AU-3 box ends at x 185 (41+144).
            m_tbAu3.Left += m_tbAug64.Width * 4;

            m_controlToFieldIndex.Clear();

            m_controlToFieldIndex.Add(m_tbAu3, 0);

            m_fields.Clear();

            m_fields.Add(m_tbAu3);            

            return new MultiTextBoxStringSplitterHelper(new TextBox[] { m_tbAu3 }, m_btnSpinUp, m_btnSpinDown);
        }

        /// <summary>
        /// Replaces the designer texts with strings from the language resources.
        /// </summary>
        private void SetStrings()
        {
            m_lblTitle.Text  = Properties.LanguageResources.VkbTitleAuNumber;
            m_lblAug64.Text  = Properties.LanguageResources.AUG64; 
            m_lblAug16.Text  = Properties.LanguageResources.AUG16;  
            m_lblAug4.Text   = Properties.LanguageResources.AUG4;   
            m_lblAug1.Text   = Properties.LanguageResources.AUG1;   
            m_lblAu3.Text    = Properties.LanguageResources.AU3;    
        }

        private void MultiTextBoxStringSplitterHelperSpecialKeyPress(Keys keyCode, int selectionStart, int selectionLenght)
        {
            // Passes the key and the selection positions reported by the helper to the base class
            // unchanged.
            this.OnEditionControlSpecialKeyPress(keyCode, selectionStart, selectionLenght);
        }

        private void MultiTextBoxStringSplitterHelperNormalKeyPress(char keyChar, int selectionStart, int selectionLenght)
        {
            this.OnEditionControlNormalKeyPress(keyChar, selectionStart, selectionLenght);
        }

        #region Text Box Control Events

        private void m_tbAu3_GotFocus(object sender, EventArgs e)
        {
            // The index is read at focus time: under A this box reports 0, and under EDCBA it
            // reports 4.
            this.OnFieldFocusChanged(m_controlToFieldIndex[m_tbAu3]);
        }

        private void m_tbAug1_GotFocus(object sender, EventArgs e)
        {
            this.OnFieldFocusChanged(m_controlToFieldIndex[m_tbAug1]);
        }

        private void m_tbAug4_GotFocus(object sender, EventArgs e)
        {
            this.OnFieldFocusChanged(m_controlToFieldIndex[m_tbAug4]);
        }

        private void m_tbAug16_GotFocus(object sender, EventArgs e)
        {
            this.OnFieldFocusChanged(m_controlToFieldIndex[m_tbAug16]);
        }

        private void m_tbAug64_GotFocus(object sender, EventArgs e)
        {
            this.OnFieldFocusChanged(m_controlToFieldIndex[m_tbAug64]);
        }

        #endregion Text Box Control Events

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Places five 36-pixel boxes on one row at x 41, 122, 202, 283 and 363, with labels above
        /// them and spin buttons above and below the AUG-64 box; StoreOriginalOffsets measures
        /// these places.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tbAug16 = new XTextBox();
            this.m_lblTitle = new XLabel();
            this.m_btnSpinUp = new KeypadButton();
            this.m_btnSpinDown = new KeypadButton();
            this.m_lblAug16 = new XLabel();
            this.m_lblAug4 = new XLabel();
            this.m_tbAug4 = new XTextBox();
            this.m_lblAug1 = new XLabel();
            this.m_tbAug1 = new XTextBox();
            this.m_lblAu3 = new XLabel();
            this.m_tbAu3 = new XTextBox();
            this.m_lblAug64 = new XLabel();
            this.m_tbAug64 = new XTextBox();
            this.SuspendLayout();
            // 
            // m_tbAug16
            // 
            this.m_tbAug16.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.m_tbAug16.AvsRegistrationName = null;
            this.m_tbAug16.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbAug16.Location = new System.Drawing.Point(122, 74);
            this.m_tbAug16.Name = "m_tbAug16";
            this.m_tbAug16.Size = new System.Drawing.Size(36, 23);
            this.m_tbAug16.TabIndex = 1;
            this.m_tbAug16.Text = "4";
            this.m_tbAug16.TextAlign = HorizontalAlignment.Center;
            this.m_tbAug16.TextInputManager = null;
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.AutoSize = true;
            this.m_lblTitle.AvsRegistrationName = null;
            this.m_lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTitle.ForeColor = System.Drawing.Color.White;
            this.m_lblTitle.Location = new System.Drawing.Point(3, 3);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(70, 13);
            this.m_lblTitle.TabIndex = 7;
            this.m_lblTitle.Text = "AU Number";
            // 
            // m_btnSpinUp
            // 
            this.m_btnSpinUp.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.m_btnSpinUp.AvsRegistrationName = null;
            this.m_btnSpinUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(64)))), ((int)(((byte)(96)))));
            this.m_btnSpinUp.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.m_btnSpinUp.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnSpinUp.Location = new System.Drawing.Point(41, 52);
            this.m_btnSpinUp.Name = "m_btnSpinUp";
            this.m_btnSpinUp.RepeatKeyboardClick = true;
            this.m_btnSpinUp.RepeatMouseClick = true;
            this.m_btnSpinUp.SendKeyCode = VK.VK_UP;
            this.m_btnSpinUp.SendKeyString = "";
            this.m_btnSpinUp.Size = new System.Drawing.Size(36, 21);
            this.m_btnSpinUp.TabIndex = 9;
            this.m_btnSpinUp.Text = "5";
            this.m_btnSpinUp.UseVisualStyleBackColor = false;
            // 
            // m_btnSpinDown
            // 
            this.m_btnSpinDown.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.m_btnSpinDown.AvsRegistrationName = null;
            this.m_btnSpinDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(64)))), ((int)(((byte)(96)))));
            this.m_btnSpinDown.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.m_btnSpinDown.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnSpinDown.Location = new System.Drawing.Point(41, 97);
            this.m_btnSpinDown.Name = "m_btnSpinDown";
            this.m_btnSpinDown.RepeatKeyboardClick = true;
            this.m_btnSpinDown.RepeatMouseClick = true;
            this.m_btnSpinDown.SendKeyCode = VK.VK_DOWN;
            this.m_btnSpinDown.SendKeyString = "";
            this.m_btnSpinDown.Size = new System.Drawing.Size(36, 21);
            this.m_btnSpinDown.TabIndex = 10;
            this.m_btnSpinDown.Text = "6";
            this.m_btnSpinDown.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_btnSpinDown.UseVisualStyleBackColor = false;
            // 
            // m_lblAug16
            // 
            this.m_lblAug16.AvsRegistrationName = null;
            this.m_lblAug16.BackColor = System.Drawing.Color.Transparent;
            this.m_lblAug16.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAug16.ForeColor = System.Drawing.Color.White;
            this.m_lblAug16.Location = new System.Drawing.Point(109, 28);
            this.m_lblAug16.Name = "m_lblAug16";
            this.m_lblAug16.Size = new System.Drawing.Size(60, 21);
            this.m_lblAug16.TabIndex = 11;
            this.m_lblAug16.Text = "AUG-16";
            this.m_lblAug16.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_lblAug4
            // 
            this.m_lblAug4.AvsRegistrationName = null;
            this.m_lblAug4.BackColor = System.Drawing.Color.Transparent;
            this.m_lblAug4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAug4.ForeColor = System.Drawing.Color.White;
            this.m_lblAug4.Location = new System.Drawing.Point(189, 28);
            this.m_lblAug4.Name = "m_lblAug4";
            this.m_lblAug4.Size = new System.Drawing.Size(60, 21);
            this.m_lblAug4.TabIndex = 15;
            this.m_lblAug4.Text = "AUG-4";
            this.m_lblAug4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tbAug4
            // 
            this.m_tbAug4.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.m_tbAug4.AvsRegistrationName = null;
            this.m_tbAug4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbAug4.Location = new System.Drawing.Point(202, 74);
            this.m_tbAug4.Name = "m_tbAug4";
            this.m_tbAug4.Size = new System.Drawing.Size(36, 23);
            this.m_tbAug4.TabIndex = 2;
            this.m_tbAug4.Text = "2";
            this.m_tbAug4.TextAlign = HorizontalAlignment.Center;
            this.m_tbAug4.TextInputManager = null;
            // 
            // m_lblAug1
            // 
            this.m_lblAug1.AvsRegistrationName = null;
            this.m_lblAug1.BackColor = System.Drawing.Color.Transparent;
            this.m_lblAug1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAug1.ForeColor = System.Drawing.Color.White;
            this.m_lblAug1.Location = new System.Drawing.Point(270, 28);
            this.m_lblAug1.Name = "m_lblAug1";
            this.m_lblAug1.Size = new System.Drawing.Size(60, 21);
            this.m_lblAug1.TabIndex = 17;
            this.m_lblAug1.Text = "AUG-1";
            this.m_lblAug1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tbAug1
            // 
            this.m_tbAug1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.m_tbAug1.AvsRegistrationName = null;
            this.m_tbAug1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbAug1.Location = new System.Drawing.Point(283, 74);
            this.m_tbAug1.Name = "m_tbAug1";
            this.m_tbAug1.Size = new System.Drawing.Size(36, 23);
            this.m_tbAug1.TabIndex = 3;
            this.m_tbAug1.Text = "1";
            this.m_tbAug1.TextAlign = HorizontalAlignment.Center;
            this.m_tbAug1.TextInputManager = null;
            // 
            // m_lblAu3
            // 
            this.m_lblAu3.AvsRegistrationName = null;
            this.m_lblAu3.BackColor = System.Drawing.Color.Transparent;
            this.m_lblAu3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAu3.ForeColor = System.Drawing.Color.White;
            this.m_lblAu3.Location = new System.Drawing.Point(350, 28);
            this.m_lblAu3.Name = "m_lblAu3";
            this.m_lblAu3.Size = new System.Drawing.Size(60, 21);
            this.m_lblAu3.TabIndex = 19;
            this.m_lblAu3.Text = "AU-3";
            this.m_lblAu3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tbAu3
            // 
            this.m_tbAu3.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.m_tbAu3.AvsRegistrationName = null;
            this.m_tbAu3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbAu3.Location = new System.Drawing.Point(363, 74);
            this.m_tbAu3.Name = "m_tbAu3";
            this.m_tbAu3.Size = new System.Drawing.Size(36, 23);
            this.m_tbAu3.TabIndex = 4;
            this.m_tbAu3.Text = "1";
            this.m_tbAu3.TextAlign = HorizontalAlignment.Center;
            this.m_tbAu3.TextInputManager = null;
            // 
            // m_lblAug64
            // 
            this.m_lblAug64.AvsRegistrationName = null;
            this.m_lblAug64.BackColor = System.Drawing.Color.Transparent;
            this.m_lblAug64.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAug64.ForeColor = System.Drawing.Color.White;
            this.m_lblAug64.Location = new System.Drawing.Point(28, 28);
            this.m_lblAug64.Name = "m_lblAug64";
            this.m_lblAug64.Size = new System.Drawing.Size(60, 21);
            this.m_lblAug64.TabIndex = 21;
            this.m_lblAug64.Text = "AUG-64";
            this.m_lblAug64.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tbAug64
            // 
            this.m_tbAug64.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.m_tbAug64.AvsRegistrationName = null;
            this.m_tbAug64.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbAug64.Location = new System.Drawing.Point(41, 74);
            this.m_tbAug64.Name = "m_tbAug64";
            this.m_tbAug64.Size = new System.Drawing.Size(36, 23);
            this.m_tbAug64.TabIndex = 0;
            this.m_tbAug64.Text = "4";
            this.m_tbAug64.TextAlign = HorizontalAlignment.Center;
            this.m_tbAug64.TextInputManager = null;
            // 
            // AuNumberEditionControl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.m_lblAug64);
            this.Controls.Add(this.m_tbAug64);
            this.Controls.Add(this.m_lblAu3);
            this.Controls.Add(this.m_tbAu3);
            this.Controls.Add(this.m_lblAug1);
            this.Controls.Add(this.m_tbAug1);
            this.Controls.Add(this.m_lblAug4);
            this.Controls.Add(this.m_tbAug4);
            this.Controls.Add(this.m_lblAug16);
            this.Controls.Add(this.m_btnSpinDown);
            this.Controls.Add(this.m_btnSpinUp);
            this.Controls.Add(this.m_lblTitle);
            this.Controls.Add(this.m_tbAug16);
            this.Name = "AuNumberEditionControl";
            this.Size = new System.Drawing.Size(440, 128);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private XTextBox   m_tbAug16;
        private XLabel     m_lblTitle;
        /// <summary>
        /// Designer settings make it send VK_UP; it is handed, with the down button, to every new
        /// helper, and no layout moves either button.
        /// </summary>
        private KeypadButton m_btnSpinUp;
        private KeypadButton m_btnSpinDown;
        private XLabel     m_lblAug16;
        private XLabel     m_lblAug4;
        private XTextBox   m_tbAug4;
        private XLabel     m_lblAug1;
        private XTextBox   m_tbAug1;
        private XLabel     m_lblAu3;
        private XTextBox   m_tbAu3;
        private XLabel     m_lblAug64;
        /// <summary>
        /// Never moved by any layout, so it and m_lblAug64 serve as the anchors for every stored
        /// offset.
        /// </summary>
        private XTextBox   m_tbAug64;
    }
}
