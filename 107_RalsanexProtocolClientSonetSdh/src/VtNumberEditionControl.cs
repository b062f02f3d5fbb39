/*
 * Edits a VT number as two text boxes, VTG and VT, with up and down spin buttons. The constructor
 * lays out the controls, puts in localized labels, and hands both boxes and both spin buttons to a
 * MultiTextBoxStringSplitterHelper. Key presses the helper reports go on to the base class's
 * edition-control handlers. Focus on a box is reported by field index: 0 for VTG, 1 for VT.
 * Setting Text splits the value across the boxes, and SetFieldValidState colours one box to show
 * whether it is valid.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    internal partial class VtNumberEditionControl : EditionControl, IVtNumberEditionControl
    {
        private readonly MultiTextBoxStringSplitterHelper m_multiTextBoxStringSplitterHelper;
        public event FieldFocusChangedEventHandler FieldFocusChanged;
        /// <summary>
        /// Both boxes in index order, so the indices passed to FieldFocusChanged and
        /// SetFieldValidState name the same box: 0 is VTG, 1 is VT.
        /// </summary>
        private readonly System.Collections.Generic.List<Control> m_fields;

        public VtNumberEditionControl()
        {

            InitializeComponent();

            // Must run after InitializeComponent, because it overwrites the designer's fixed label
            // texts with localized ones.
            SetStrings();

            // The order of this array sets the split order: the first part of the text goes to the
            // VTG box and the second part to the VT box.
            m_multiTextBoxStringSplitterHelper = new MultiTextBoxStringSplitterHelper(new TextBox[]{m_tbVtg, m_tbVt}, m_btnSpinUp, m_btnSpinDown);
            m_multiTextBoxStringSplitterHelper.SpecialKeyPress += MultiTextBoxStringSplitterHelperSpecialKeyPress;
            m_multiTextBoxStringSplitterHelper.NormalKeyPress += MultiTextBoxStringSplitterHelperNormalKeyPress;

            m_fields = new System.Collections.Generic.List<Control>();
            m_fields.Add(m_tbVtg);
            m_fields.Add(m_tbVt);


            m_tbVtg.GotFocus += m_tbVtg_GotFocus;
            m_tbVt.GotFocus += m_tbVt_GotFocus;
        }

        private void OnFieldFocusChanged(int fieldIndex)
        {
            if (FieldFocusChanged != null)
            {
                // The event is posted with BeginInvoke, so handlers run later on the UI thread,
                // after the GotFocus handling has returned.
                MethodInvoker invokeMeFieldFocusChanged = () => FieldFocusChanged.Invoke(fieldIndex);
                BeginInvoke(invokeMeFieldFocusChanged);
            }
        }

        private void SetStrings()
        {
            m_lblVtg.Text = LanguageResources.VTG;
            m_lblVt.Text = LanguageResources.VT;
            m_lblTitle.Text = LanguageResources.VkbTitleVtNumber;
        }

        /// <summary>
        /// Passes on the key and the selection that the helper reports, so the base class sees
        /// input from both boxes as input to one edition control.
        /// </summary>
        private void MultiTextBoxStringSplitterHelperSpecialKeyPress(Keys keyCode, int selectionStart, int selectionLenght)
        {
            OnEditionControlSpecialKeyPress(keyCode, selectionStart, selectionLenght);
        }

        private void MultiTextBoxStringSplitterHelperNormalKeyPress(char keyChar, int selectionStart, int selectionLenght)
        {
            OnEditionControlNormalKeyPress(keyChar, selectionStart, selectionLenght);
        }

        private void m_tbVtg_GotFocus(object sender, EventArgs e)
        {
            OnFieldFocusChanged(0);
        }

        private void m_tbVt_GotFocus(object sender, EventArgs e)
        {
            OnFieldFocusChanged(1);
        }

        /// <summary>
        /// Focus starts on the VTG box, which through its GotFocus handler also reports field 0.
        /// </summary>
        public override void SetFocus()
        {
            m_tbVtg.Focus();
        }

        public override String TitleLabelText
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

        public override String Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value; 
                // The base class keeps the whole string, while the helper cuts it at
                // VtNumber.SplitCharacterAsChar into the two boxes.
                m_multiTextBoxStringSplitterHelper.SetText(value, VtNumber.SplitCharacterAsChar);
            }
        }

        /// <summary>
        /// Method for setting the current selection.
        /// </summary>
        /// <param name="selectionStart">The start of the selection - 0 is at the beginning of the box</param>
        /// <param name="selectionLenght">The lenght of the selection - 0 is when a part of the field has been selected</param>
        public override void SetSelectionState(Int32 selectionStart, Int32 selectionLenght)
        {
            // The helper applies these offsets to the two boxes.
            m_multiTextBoxStringSplitterHelper.SetSelection(selectionStart, selectionLenght);
        }

        public void SetFieldValidState(Int32 fieldIndex, Boolean isValid)
        {
            // An invalid field turns salmon and a valid one goes back to the window colour. An
            // index other than 0 or 1 makes the List indexer throw ArgumentOutOfRangeException.
            m_fields[fieldIndex].BackColor = isValid ? SystemColors.Window : Color.Salmon;
        }
    }
}
