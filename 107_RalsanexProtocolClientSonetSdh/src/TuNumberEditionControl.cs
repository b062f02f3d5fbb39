/*
 * Edits a TU number as separate TUG-3, TUG-2 and TU text boxes, with shared spin-up and spin-down
 * buttons. The layout depends on TuNamingToUse: KLM shows all three boxes, while LM hides the
 * TUG-3 column and moves the other two left to close the gap. Each layout change rebuilds the
 * field list, the control-to-index map and a MultiTextBoxStringSplitterHelper over the visible
 * boxes. Key presses reported by the helper are forwarded to the EditionControl base, and focus on
 * a box raises FieldFocusChanged with that box's current index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;


namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal partial class TuNumberEditionControl : EditionControl, ITuNumberEditionControl
    {
        /// <summary>
        /// Holds each visible text box's position in the current field order. It is rebuilt on
        /// every layout change, so TUG-2 is index 0 under LM and index 1 under KLM.
        /// </summary>
        private readonly Dictionary<System.Windows.Forms.Control, int> m_controlToFieldIndex;
        private TuNaming m_tuNaming;
        /// <summary>
        /// Holds the visible text boxes in display order. SetFieldValidState indexes into this
        /// list.
        /// </summary>
        private readonly List<Control> m_fields;
        /// <summary>
        /// Replaced on every layout change. The old helper's events are detached before a new one
        /// is assigned.
        /// </summary>
        private MultiTextBoxStringSplitterHelper m_multiTextBoxStringSplitterHelper;
        /// <summary>
        /// Stays true while the TUG-2 and TU columns are moved left. This keeps repeated LM layouts
        /// from shifting them again.
        /// </summary>
        private bool m_isShiftedForLm;

        public TuNumberEditionControl()
        {
            InitializeComponent();

            // Both collections must exist before SetControlsPositionAndVisibility runs, because it
            // clears and refills them.
            m_fields = new List<Control>();
            m_controlToFieldIndex = new Dictionary<System.Windows.Forms.Control, int>();

            SetStrings();

            SetControlsPositionAndVisibility();

            // Each handler looks up its box's index when the event fires, so it follows whichever
            // layout is current.
            m_tbTug3.GotFocus += m_tbTug3_GotFocus;
            m_tbTug2.GotFocus += m_tbTug2_GotFocus;
            m_tbTu.GotFocus += m_tbTu_GotFocus;
        }

        private void SetStrings()
        {
            m_lblTug3.Text = Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.VkbTug3;
            m_lblTug2.Text = Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.VkbTug2;
            m_lblTu.Text = Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.VkbTu;
        }

        public event FieldFocusChangedEventHandler FieldFocusChanged;
        /// <summary>
        /// BeginInvoke queues the delegate on the control's thread. Subscribers therefore run after
        /// the GotFocus handler has returned, not inside it.
        /// </summary>
        private void OnFieldFocusChanged(int fieldIndex)
        {
            if(FieldFocusChanged != null)
            {
                MethodInvoker methodInvoker = delegate
                {
                    FieldFocusChanged(fieldIndex);
                };

                BeginInvoke(methodInvoker);
            }
        }

        private void SetControlsPositionAndVisibility()
        {
            // Detaching first means a helper that is kept and re-subscribed below is never wired
            // twice. It also stops a replaced helper from forwarding keys.
            if(m_multiTextBoxStringSplitterHelper != null)
            {
                m_multiTextBoxStringSplitterHelper.SpecialKeyPress -= MultiTextBoxStringSplitterHelperSpecialKeyPress;
                m_multiTextBoxStringSplitterHelper.NormalKeyPress -= MultiTextBoxStringSplitterHelperNormalKeyPress;
            }

            // For any naming other than KLM or LM, the previous helper is kept unchanged.
            switch(TuNamingToUse)
            {
                case TuNaming.KLM:
                    m_multiTextBoxStringSplitterHelper = SetControlsPositionAndVisibilityKlm();
                    break;

                case TuNaming.LM:
                    m_multiTextBoxStringSplitterHelper = SetControlsPositionAndVisibilityLm();
                    break;
            }

            if(m_multiTextBoxStringSplitterHelper != null)
            {
                m_multiTextBoxStringSplitterHelper.SpecialKeyPress += MultiTextBoxStringSplitterHelperSpecialKeyPress;
                m_multiTextBoxStringSplitterHelper.NormalKeyPress += MultiTextBoxStringSplitterHelperNormalKeyPress;
            }
        }

        /// <summary>
        /// Reaches its result in three steps: it hides TUG-3, shifts the remaining columns, and
        /// maps TUG-2 to index 0 and TU to index 1.
        /// </summary>
        private MultiTextBoxStringSplitterHelper SetControlsPositionAndVisibilityLm()
        {
            m_lblTug3.Visible = false;
            m_lblTug2.Visible = true;
            m_lblTu.Visible = true;

            m_tbTug3.Visible = false;
            m_tbTug2.Visible = true;
            m_tbTu.Visible = true;

            // Shifting left by one field width closes the gap left by the hidden TUG-3 column. The
            // shift is applied only once and is undone when the naming returns to KLM.
            if(!m_isShiftedForLm)
            {
                // With the designer width of 36, the TU label moves from 224 to 188 and the TU box
                // from 237 to 201. The TUG-2 label moves from 144 to 108.
                m_lblTu.Left -= m_tbTug3.Width;
                m_lblTug2.Left -= m_tbTug3.Width;

                m_tbTu.Left -= m_tbTug3.Width;
                m_tbTug2.Left -= m_tbTug3.Width;
                m_isShiftedForLm = true;
            }

            m_controlToFieldIndex.Clear();
            m_controlToFieldIndex.Add(m_tbTug2, 0);
            m_controlToFieldIndex.Add(m_tbTu, 1);

            m_fields.Clear();
            m_fields.Add(m_tbTug2);
            m_fields.Add(m_tbTu);

            // The helper treats only these two boxes as the fields, in this order, and drives them
            // with the shared spin buttons.
            return new MultiTextBoxStringSplitterHelper(new System.Windows.Forms.TextBox[] { m_tbTug2, m_tbTu }, m_btnSpinUp, m_btnSpinDown);
        }

        private MultiTextBoxStringSplitterHelper SetControlsPositionAndVisibilityKlm()
        {
            m_lblTug3.Visible = true;
            m_lblTug2.Visible = true;
            m_lblTu.Visible = true;

            m_tbTug3.Visible = true;
            m_tbTug2.Visible = true;
            m_tbTu.Visible = true;

            // Undoes the LM shift by the same width. For example, the TUG-2 box returns from 121
            // to 157.
            if(m_isShiftedForLm)
            {
                m_lblTu.Left += m_tbTug3.Width;
                m_lblTug2.Left += m_tbTug3.Width;

                m_tbTu.Left += m_tbTug3.Width;
                m_tbTug2.Left += m_tbTug3.Width;
                m_isShiftedForLm = false;
            }

            m_controlToFieldIndex.Clear();
            m_controlToFieldIndex.Add(m_tbTug3, 0);
            m_controlToFieldIndex.Add(m_tbTug2, 1);
            m_controlToFieldIndex.Add(m_tbTu, 2);

            m_fields.Clear();
            m_fields.Add(m_tbTug3);
            m_fields.Add(m_tbTug2);
            m_fields.Add(m_tbTu);

            // Three fields in TUG-3, TUG-2, TU order, matching the indices above.
            return new MultiTextBoxStringSplitterHelper(new System.Windows.Forms.TextBox[] { m_tbTug3, m_tbTug2, m_tbTu }, m_btnSpinUp, m_btnSpinDown);
        }

        /// <summary>
        /// Passes the key and selection values through unchanged to the base class.
        /// </summary>
        private void MultiTextBoxStringSplitterHelperSpecialKeyPress(System.Windows.Forms.Keys keyCode, int selectionStart, int selectionLenght)
        {
            OnEditionControlSpecialKeyPress(keyCode, selectionStart, selectionLenght);
        }

        private void MultiTextBoxStringSplitterHelperNormalKeyPress(char keyChar, int selectionStart, int selectionLenght)
        {
            OnEditionControlNormalKeyPress(keyChar, selectionStart, selectionLenght);
        }

        private void m_tbTu_GotFocus(object sender, EventArgs e)
        {
            OnFieldFocusChanged(m_controlToFieldIndex[m_tbTu]);
        }

        private void m_tbTug2_GotFocus(object sender, EventArgs e)
        {
            OnFieldFocusChanged(m_controlToFieldIndex[m_tbTug2]);
        }

        private void m_tbTug3_GotFocus(object sender, EventArgs e)
        {
            OnFieldFocusChanged(m_controlToFieldIndex[m_tbTug3]);
        }

        /// <summary>
        /// Focuses the first visible field of the current layout.
        /// </summary>
        public override void SetFocus()
        {
            switch(TuNamingToUse)
            {
                case TuNaming.KLM:
                    m_tbTug3.Focus();
                    break;

                case TuNaming.LM:
                    m_tbTug2.Focus();
                    break;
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

        /// <summary>
        /// The getter returns the full string kept by the base class.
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

                // The helper receives the whole string with '.' as the separator for distributing
                // it over the visible boxes.
                m_multiTextBoxStringSplitterHelper.SetText(value, '.');
            }
        }

        /// <summary>
        /// Selection positions are handed to the helper, which applies them across the boxes.
        /// </summary>
        public override void SetSelectionState(int selectionStart, int selectionLenght)
        {
            m_multiTextBoxStringSplitterHelper.SetSelection(selectionStart, selectionLenght);
        }

        /// <summary>
        /// The index follows the current layout order. An index past the visible field count throws
        /// ArgumentOutOfRangeException. Invalid fields turn Salmon, and valid ones return to the
        /// system window color.
        /// </summary>
        public void SetFieldValidState(int fieldIndex, bool isValid)
        {
            m_fields[fieldIndex].BackColor = isValid ? System.Drawing.SystemColors.Window : System.Drawing.Color.Salmon;
        }

        public TuNaming TuNamingToUse
        {
            get { return m_tuNaming; }
            // Every assignment rebuilds the layout, even if the value is unchanged. The shift flag
            // keeps repeated LM assignments from moving the columns further.
            set
            {
                m_tuNaming = value;
                SetControlsPositionAndVisibility();
            }
        }
    }
}
