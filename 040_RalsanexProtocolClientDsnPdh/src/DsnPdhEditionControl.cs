/*
 * Edits a multi-part DSn/PDH tributary number in one to three text boxes, with the count picked by
 * the mapping type. Setting DsnPdhMappingToUse drives everything: it re-lays the boxes and labels,
 * rebuilds the MultiTextBoxStringSplitterHelper that splits the text between the boxes and spins
 * values, and refreshes the captions. Key presses from the helper are relayed to the
 * EditionControl base, and a box gaining focus raises FieldFocusChanged with its left-to-right
 * index. The mapping must be set before Text, selection, focus or validity calls, because the
 * helper and field lists are filled only by the layout step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    internal partial class DsnPdhEditionControl : EditionControl, IDsnPdhEditionControl
    {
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

        /// <summary>
        /// The getter returns the base text unchanged; the setter stores it and also has the
        /// current helper split it on '.' into the visible boxes.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // m_multiTextBoxStringSplitterHelper is null until a supported mapping has been
                // assigned.
                m_multiTextBoxStringSplitterHelper.SetText(value, '.');
            }
        }

        /// <summary>
        /// Selection is handed to the helper, which works across all of the visible boxes.
        /// </summary>
        public override void SetSelectionState(int selectionStart, int selectionLenght)
        {
            m_multiTextBoxStringSplitterHelper.SetSelection(selectionStart, selectionLenght);
        }

        private FieldFocusChangedEventHandler m_fieldFocusChanged;

        /// <summary>
        /// Replaced on every mapping change; it is the only source of the key press events this
        /// control relays.
        /// </summary>
        private MultiTextBoxStringSplitterHelper m_multiTextBoxStringSplitterHelper;

        private DsnPdhMapping m_dsnPdhMapping;

        /// <summary>
        /// Maps each text box in the current layout to its 0-based position in m_fields. It is
        /// rebuilt by each layout method, so hidden boxes have no entry.
        /// </summary>
        private readonly Dictionary<Control, int> m_controlToFieldIndex;

        /// <summary>
        /// The visible text boxes in left-to-right order. It is indexed by SetFieldValidState, and
        /// SetFocus uses element 0.
        /// </summary>
        private readonly List<Control> m_fields;

        /// <summary>
        /// The designer location of slot 3, read before any layout can move m_lblField3.
        /// </summary>
        private readonly Point m_lblField3Slot;

        private readonly Point m_tbField3Slot;

        public event FieldFocusChangedEventHandler FieldFocusChanged
        {
            add
            {
                m_fieldFocusChanged += value;
            }
            remove
            {
                m_fieldFocusChanged -= value;
            }
        }

        /// <summary>
        /// The slot locations are captured straight after InitializeComponent, before any layout
        /// has moved a control. SetStrings runs here while the mapping still holds the enum's
        /// default value.
        /// </summary>
        public DsnPdhEditionControl()
        {
            InitializeComponent();
            m_lblField3Slot = m_lblField3.Location;
            m_tbField3Slot = m_tbField3.Location;
            m_controlToFieldIndex = new Dictionary<Control, int>();
            m_fields = new List<Control>();
            SetStrings();
            m_tbField1.GotFocus += Field1GotFocus;
            m_tbField2.GotFocus += Field2GotFocus;
            m_tbField3.GotFocus += Field3GotFocus;
            m_tbField4.GotFocus += Field4GotFocus;
            m_tbField5.GotFocus += Field5GotFocus;
        }

        /// <summary>
        /// fieldIndex is the position in m_fields, not the box number in the control's name.
        /// </summary>
        private void OnFieldFocusChanged(int fieldIndex)
        {
            if (m_fieldFocusChanged != null)
            {
                // BeginInvoke posts the call to the UI message loop, so subscribers run after the
                // GotFocus handling has finished rather than inside it.
                BeginInvoke((MethodInvoker) (() => m_fieldFocusChanged(fieldIndex)));
            }
        }

        public override void SetFocus()
        {
            // This assumes a mapping has already filled m_fields, and it focuses the leftmost
            // visible box.
            m_fields[0].Focus();
        }

        private void SetControlsPositionAndVisibility()
        {
            // The old helper is detached first, so a replaced helper no longer forwards key
            // presses to this control.
            if (m_multiTextBoxStringSplitterHelper != null)
            {
                m_multiTextBoxStringSplitterHelper.SpecialKeyPress -= MultiTextBoxStringSplitterHelperSpecialKeyPress;
                m_multiTextBoxStringSplitterHelper.NormalKeyPress -= MultiTextBoxStringSplitterHelperNormalKeyPress;
            }
            // The count of boxes follows the number of tributary levels below the top one. A
            // mapping not listed here leaves the previous helper assigned, and it is re-attached
            // below.
            switch (DsnPdhMappingToUse)
            {
                case DsnPdhMapping.E4E3:
                case DsnPdhMapping.E3E2:
                case DsnPdhMapping.E2E1:
                    m_multiTextBoxStringSplitterHelper = SetControlsPositionAndVisibility1Field();
                    break;
                case DsnPdhMapping.E4E3E2:
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    m_multiTextBoxStringSplitterHelper = SetControlsPositionAndVisibility2Fields();
                    break;
                case DsnPdhMapping.E4E3E2E1:
                    m_multiTextBoxStringSplitterHelper = SetControlsPositionAndVisibility3Fields();
                    break;
                case DsnPdhMapping.None:
                case DsnPdhMapping.E4:
                case DsnPdhMapping.E3:
                case DsnPdhMapping.E2:
                case DsnPdhMapping.E1:
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds1:
                    // Single-level mappings and None have no editable parts. The
                    // ApplicationException is passed to Guard.Throw.
                    Guard.Throw(new ApplicationException("Mapping not supported by the virtual keyboard"));
                    break;
            }
            if (m_multiTextBoxStringSplitterHelper != null)
            {
                m_multiTextBoxStringSplitterHelper.SpecialKeyPress += MultiTextBoxStringSplitterHelperSpecialKeyPress;
                m_multiTextBoxStringSplitterHelper.NormalKeyPress += MultiTextBoxStringSplitterHelperNormalKeyPress;
            }
        }

        /// <summary>
        /// Only box 5 is shown, at slot 1 pushed right by four box widths. With the designer width
        /// of 36, the box lands at x = 41 + 144 = 185 and its label at x = 28 + 144 = 172.
        /// </summary>
        private MultiTextBoxStringSplitterHelper SetControlsPositionAndVisibility1Field()
        {
            m_lblField1.Visible = false;
            m_lblField2.Visible = false;
            m_lblField3.Visible = false;
            m_lblField4.Visible = false;
            m_lblField5.Visible = true;
            m_tbField1.Visible = false;
            m_tbField2.Visible = false;
            m_tbField3.Visible = false;
            m_tbField4.Visible = false;
            m_tbField5.Visible = true;
            m_lblField5.Location = m_lblField1.Location;
            m_tbField5.Location = m_tbField1.Location;
            m_lblField5.Left += m_tbField1.Width*4;
            m_tbField5.Left += m_tbField1.Width * 4;
            m_controlToFieldIndex.Clear();
            m_controlToFieldIndex.Add(m_tbField5, 0);
            m_fields.Clear();
            m_fields.Add(m_tbField5);
            return new MultiTextBoxStringSplitterHelper(new TextBox[] { m_tbField5 }, m_btnSpinUp, m_btnSpinDown);
        }

        /// <summary>
        /// Boxes 4 and 5 take slots 1 and 2 and are shifted by three widths. With a width of 36
        /// that gives boxes at x = 149 and 230 and labels at x = 136 and 217, which keeps the group
        /// roughly centred.
        /// </summary>
        private MultiTextBoxStringSplitterHelper SetControlsPositionAndVisibility2Fields()
        {
            m_lblField1.Visible = false;
            m_lblField2.Visible = false;
            m_lblField3.Visible = false;
            m_lblField4.Visible = true;
            m_lblField5.Visible = true;
            m_tbField1.Visible = false;
            m_tbField2.Visible = false;
            m_tbField3.Visible = false;
            m_tbField4.Visible = true;
            m_tbField5.Visible = true;
            // Slots 1 and 2 are never moved by any layout, so their current locations serve as
            // fixed references.
            m_lblField5.Location = m_lblField2.Location;
            m_lblField4.Location = m_lblField1.Location;
            m_tbField5.Location = m_tbField2.Location;
            m_tbField4.Location = m_tbField1.Location;
            m_lblField5.Left += m_tbField1.Width*3;
            m_lblField4.Left += m_tbField1.Width*3;
            m_tbField5.Left += m_tbField1.Width*3;
            m_tbField4.Left += m_tbField1.Width*3;
            m_controlToFieldIndex.Clear();
            m_controlToFieldIndex.Add(m_tbField4, 0);
            m_controlToFieldIndex.Add(m_tbField5, 1);
            m_fields.Clear();
            m_fields.Add(m_tbField4);
            m_fields.Add(m_tbField5);
            return new MultiTextBoxStringSplitterHelper(new TextBox[] { m_tbField4, m_tbField5 }, m_btnSpinUp, m_btnSpinDown);
        }

        /// <summary>
        /// Boxes 3, 4 and 5 fill slots 1 to 3, shifted by two widths. The boxes end up at x = 113,
        /// 194 and 274.
        /// </summary>
        private MultiTextBoxStringSplitterHelper SetControlsPositionAndVisibility3Fields()
        {
            m_lblField1.Visible = false;
            m_lblField2.Visible = false;
            m_lblField3.Visible = true;
            m_lblField4.Visible = true;
            m_lblField5.Visible = true;
            m_tbField1.Visible = false;
            m_tbField2.Visible = false;
            m_tbField3.Visible = true;
            m_tbField4.Visible = true;
            m_tbField5.Visible = true;
            // Box 5 takes slot 3's original location, saved at construction, because box 3 itself
            // is moved to slot 1 below.
            m_lblField5.Location = m_lblField3Slot;
            m_lblField4.Location = m_lblField2.Location;
            m_lblField3.Location = m_lblField1.Location;
            // The same applies to the text boxes, using the saved slot 3 location.
            m_tbField5.Location = m_tbField3Slot;
            m_tbField4.Location = m_tbField2.Location;
            m_tbField3.Location = m_tbField1.Location;
            // The offset is based on m_tbField1.Width, which is never changed here, so repeated
            // calls shift by the same amount. The start points are slot locations that no layout
            // moves.
            m_lblField5.Left += m_tbField1.Width * 2;
            m_lblField4.Left += m_tbField1.Width * 2;
            m_lblField3.Left += m_tbField1.Width * 2;
            m_tbField5.Left += m_tbField1.Width * 2;
            m_tbField4.Left += m_tbField1.Width * 2;
            m_tbField3.Left += m_tbField1.Width * 2;
            m_controlToFieldIndex.Clear();
            m_controlToFieldIndex.Add(m_tbField3, 0);
            m_controlToFieldIndex.Add(m_tbField4, 1);
            m_controlToFieldIndex.Add(m_tbField5, 2);
            m_fields.Clear();
            m_fields.Add(m_tbField3);
            m_fields.Add(m_tbField4);
            m_fields.Add(m_tbField5);
            return new MultiTextBoxStringSplitterHelper(new TextBox[] { m_tbField3, m_tbField4, m_tbField5 }, m_btnSpinUp, m_btnSpinDown);
        }

        /// <summary>
        /// The getter is private, so other code can only set the mapping.
        /// </summary>
        public DsnPdhMapping DsnPdhMappingToUse
        {
            private get
            {
                return m_dsnPdhMapping;
            }
            set
            {
                // The layout runs before SetStrings. Both switch on the stored value, so it must
                // be assigned first.
                m_dsnPdhMapping = value;
                SetControlsPositionAndVisibility();
                SetStrings();
            }
        }

        /// <summary>
        /// Captions go on the labels that the matching layout shows: label 5 alone, labels 4 and 5,
        /// or labels 3, 4 and 5. The rightmost label holds the lowest level.
        /// </summary>
        private void SetStrings()
        {
            m_lblTitle.Text = LanguageResources.VkbTitleDsnPdh;
            switch (DsnPdhMappingToUse)
            {
                case DsnPdhMapping.E4E3:
                    m_lblField5.Text = LanguageResources.E3Caption;
                    break;
                case DsnPdhMapping.E3E2:
                    m_lblField5.Text = LanguageResources.E2Caption;
                    break;
                case DsnPdhMapping.E2E1:
                    m_lblField5.Text = LanguageResources.E1Caption;
                    break;
                case DsnPdhMapping.E4E3E2:
                    m_lblField4.Text = LanguageResources.E3Caption;
                    m_lblField5.Text = LanguageResources.E2Caption;
                    break;
                case DsnPdhMapping.E3E2E1:
                    m_lblField4.Text = LanguageResources.E2Caption;
                    m_lblField5.Text = LanguageResources.E1Caption;
                    break;
                case DsnPdhMapping.Ds3Ds1:
                    m_lblField4.Text = LanguageResources.Ds2Caption;
                    m_lblField5.Text = LanguageResources.Ds1Caption;
                    break;
                case DsnPdhMapping.Ds3E1:
                    m_lblField4.Text = LanguageResources.Ds2Caption;
                    m_lblField5.Text = LanguageResources.E1Caption;
                    break;
                case DsnPdhMapping.E4E3E2E1:
                    m_lblField3.Text = LanguageResources.E3Caption;
                    m_lblField4.Text = LanguageResources.E2Caption;
                    m_lblField5.Text = LanguageResources.E1Caption;
                    break;
                case DsnPdhMapping.None:
                case DsnPdhMapping.E4:
                case DsnPdhMapping.E3:
                case DsnPdhMapping.E2:
                case DsnPdhMapping.E1:
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds1:
                    // Unsupported mappings change no field caption, and only the title is
                    // refreshed.
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// These two handlers relay helper key events to the base class, passing the selection
        /// across all boxes unchanged.
        /// </summary>
        private void MultiTextBoxStringSplitterHelperSpecialKeyPress(Keys keyCode, int selectionStart, int selectionLenght)
        {
            OnEditionControlSpecialKeyPress(keyCode, selectionStart, selectionLenght);
        }

        private void MultiTextBoxStringSplitterHelperNormalKeyPress(char keyChar, int selectionStart, int selectionLenght)
        {
            OnEditionControlNormalKeyPress(keyChar, selectionStart, selectionLenght);
        }

        /// <summary>
        /// fieldIndex must be below the current field count, which is 1, 2 or 3. Salmon marks an
        /// invalid part, and Window restores the normal background.
        /// </summary>
        public void SetFieldValidState(int fieldIndex, bool isValid)
        {
            m_fields[fieldIndex].BackColor = isValid ? SystemColors.Window : Color.Salmon;
        }

        /// <summary>
        /// The index comes from the current layout, so m_tbField5 reports 0 with one field, 1 with
        /// two fields and 2 with three.
        /// </summary>
        private void Field5GotFocus(object sender, EventArgs e)
        {
            OnFieldFocusChanged(m_controlToFieldIndex[m_tbField5]);
        }

        private void Field4GotFocus(object sender, EventArgs e)
        {
            OnFieldFocusChanged(m_controlToFieldIndex[m_tbField4]);
        }

        private void Field3GotFocus(object sender, EventArgs e)
        {
            OnFieldFocusChanged(m_controlToFieldIndex[m_tbField3]);
        }

        private void Field2GotFocus(object sender, EventArgs e)
        {
            OnFieldFocusChanged(m_controlToFieldIndex[m_tbField2]);
        }

        private void Field1GotFocus(object sender, EventArgs e)
        {
            OnFieldFocusChanged(m_controlToFieldIndex[m_tbField1]);
        }
    }
}
