/*
 * Extends the interop open/save dialog so its file-name field is edited through the shared SuiBase
 * virtual keyboard, and adds a helper that makes FileName carry the extension of the selected
 * filter. The public properties only store keyboard settings. They take effect when the file-name
 * click handler copies them into a fresh VirtualKbdSettings, seeds it with the current
 * FileNameText and shows the keyboard over the dialog's window. The entered text is written back
 * unless the user cancelled. If SuiBase.Instance is null, the click does nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop;
using Ralsanex.Kernos.UI.VirtualKeyboard;
using System.Windows.Forms;
using System.IO;
using System.Drawing;


namespace Ralsanex.Protocol.Design.Sui
{
    public class PopupOpenSave : Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop.OpenSaveDlgClass
    {
        private bool m_validate = true;
        private KeyboardType m_KeyboardType = 0;
        private string m_editLabel = String.Empty;
        private string m_inputDialogTitle = String.Empty;
        private int m_maxCharCount = 256;
        private bool m_modalDialog = true;

        private const int MAX_PATH_LENGTH = 260;

        public PopupOpenSave()
        {

            // New dialogs default to opening a single file that must already exist; callers can
            // change both afterwards.
            this.FileMustExist = true;
            this.MultiSelect = false;
        }

        public bool Validate
        {

            set
            {
                m_validate = value;
            }
            get
            {

                return m_validate;
            }
        }

        //===============
        // Enum KeyboardType
        // This property indicates what type of keyboard to use
        //===============
        public KeyboardType KeyboardType
        {

            set
            {
                m_KeyboardType = value;
            }
            get
            {
                return m_KeyboardType;
            }
        }

        //===============
        // String EditLabel
        // This property controls what gets set in the label for Edit fields on the
        // virtual keyboard.
        //===============
        public string EditLabel
        {

            set
            {
                m_editLabel = value;
            }
            get
            {
                return m_editLabel;
            }
        }

        //===============
        // String InputDialogTitle
        // This property controls what gets set in the title for the virtual
        // keyboard's dialog title field.
        //===============
        public string InputDialogTitle
        {

            set
            {
                m_inputDialogTitle = value;
            }
            get
            {
                return m_inputDialogTitle;
            }
        }

        public int MaxCharCount
        {

            set
            {
                m_maxCharCount = value;
            }
            get
            {
                return m_maxCharCount;
            }
        }

        public bool ModalDialog
        {
            set
            {
                m_modalDialog = value;
            }
            get
            {
                return m_modalDialog;
            }
        }

        private void SuiOpenSaveDlg_FileNameTextClick()
        {
            SuiBase baseInstance = SuiBase.Instance;

            if (baseInstance != null)
            {
                Ralsanex.Kernos.Globalization.Translator transl = SuiBase.Instance.ProtocolTranslator;

                // A new settings object is built on every click, so property changes made between
                // clicks take effect the next time the keyboard opens.
                VirtualKbdSettings kbSettings = new VirtualKbdSettings();

                kbSettings.Validate = m_validate;
                kbSettings.KeyboardType = m_KeyboardType;
                kbSettings.EditLabel = m_editLabel;
                kbSettings.InputDialogTitle = m_inputDialogTitle;
                // Seeds the keyboard with the text already in the file-name field.
                kbSettings.OriginalValue = FileNameText;
                kbSettings.MaxCharCount = m_maxCharCount;
                kbSettings.ModalDialog = m_modalDialog;
                baseInstance.VirtualKeyboard.KeyboardSettings = kbSettings;

                baseInstance.VirtualKeyboard.DisplayKeyboard = true;
                baseInstance.VirtualKeyboard.Location = new Point(-1000, 0);
                // The keyboard is shared through SuiBase, so a validation source left by another
                // caller is cleared before it is shown.
                baseInstance.VirtualKeyboard.ExternalValidationSource = null;
                // hWnd is the dialog's window handle, wrapped as a Form so the keyboard is shown
                // over it.
                baseInstance.VirtualKeyboard.ShowKeyboard((Form)Form.FromHandle((IntPtr)hWnd));

                // On cancel, FileNameText keeps its previous value.
                if (!baseInstance.VirtualKeyboard.Cancelled)
                {
                    FileNameText = (string)baseInstance.VirtualKeyboard.EnteredValue;
                }
            }
        }

        private void validateFileExtension()
        {
            // With Filter "Text|*.txt|All|*.*" and FilterIndex 1, the selected pattern is "*.txt",
            // whose extension is ".txt".
            string extension = Path.GetExtension(getCurrentSelectExtension());
            string fileNameExt = Path.GetExtension(FileName);
            // Case is ignored, so "data.TXT" is kept as is, while "data" becomes "data.txt" and
            // "data.csv" becomes "data.csv.txt".
            if (fileNameExt.ToUpper(CultureInfo.InvariantCulture) != extension.ToUpper(CultureInfo.InvariantCulture))
            {
                FileName += extension;
            }
        }

        private string getCurrentSelectExtension()
        {
            string[] strArr = null;
            string filter = Filter;
            char[] splitter = { '|' };
            // Filter alternates description and pattern, so splitting on '|' puts the patterns at
            // odd indexes.
            strArr = filter.Split(splitter);
            ArrayList extensionList = new ArrayList();
            for (int i = 0; i < strArr.Length; i++)
			{
                if ((i % 2) == 1)
                {
                    extensionList.Add(strArr[i]);
                }
			}

            int currentIndex = FilterIndex;
            // FilterIndex is 1-based, so index 1 picks the first pattern. This needs FilterIndex
            // to be between 1 and the number of patterns.
            string currentSelection = (string) extensionList[currentIndex -1];

            return currentSelection;


        }
        private bool IsValidExtension(ref string extension)
        {
            if (extension.StartsWith("*"))
            {
                extension = extension.Remove(0, 1);
            }
            return extension.StartsWith(".") && 
                   extension.Length > 0 &&
                   extension.Length <= 4;
        }
    }
}
