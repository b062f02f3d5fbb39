using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls.BaseControls
{
    /// <summary>
    /// FileName Extension Textbox
    /// </summary>
    public class FileNameTextBox : UserControl
    {
        /// <summary>
        /// position of the cursor in the textbox
        /// </summary>
        private int cursorposition;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileNameTextBox" /> class.
        /// </summary>
        public FileNameTextBox()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the file name textbox's content
        /// </summary>
        public string FileNameValue
        {
            get
            {
                return this.txtFileName.Text;
            }

            set
            {
                // Setting the value raises TextChanged, so CheckText also cleans assigned text
                // whenever the clipboard holds text.
                this.txtFileName.Text = value;
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the txtFileName control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void txtFileName_TextChanged(object sender, EventArgs e)
        {
            this.CheckText();
        }

        /// <summary>
        /// Handles the KeyDown event of the txtFileName control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void txtFileName_KeyDown(object sender, KeyEventArgs e)
        {
            // Caret position before the key takes effect. SetCursorInTextBox places the caret
            // relative to it after a change.
            this.cursorposition = this.txtFileName.SelectionStart;
        }

        /// <summary>
        /// Handles the KeyPress event of the txtFileName control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void txtFileName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A regex character class. Only the nine listed characters are blocked, while
            // Backspace and other control keys do not match and pass through.
            string invalidchars = @"[/\\"":*?<>|]";
            if (Regex.IsMatch(new string(new char[] { e.KeyChar }), invalidchars))
            {
                // The key press is discarded before it reaches the text.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the txtFileName control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void txtFileName_MouseDown(object sender, MouseEventArgs e)
        {
            // Also recorded on mouse down, so a paste chosen with the mouse has a start position
            // too.
            this.cursorposition = this.txtFileName.SelectionStart;
        }

        /// <summary>
        /// Checks the text.
        /// </summary>
        private void CheckText()
        {
            // IsTextPasted only checks that the clipboard holds text, so the box text is also
            // checked for invalid characters before it is cleaned and the caret is placed.
            if (IsTextPasted() && this.txtFileName.Text.IndexOfAny(@"/\"":*?<>|".ToCharArray()) >= 0)
            {
                char[] invalidcharacters = @"/\\"":*?<>|".ToCharArray();

                // Assigning Text moves the caret to the start and raises TextChanged again when
                // the text changes. That second pass finds nothing left to remove.
                this.txtFileName.Text = this.RemoveInvalidCharactersFromString(this.txtFileName.Text, invalidcharacters);
                // The clipboard text is cleaned the same way so it can be found in the cleaned box
                // text.
                var clipString = this.RemoveInvalidCharactersFromString(Clipboard.GetText(), invalidcharacters);

                this.SetCursorInTextBox(clipString);
            }
        }

        /// <summary>
        /// Checks if text is pasted
        /// </summary>
        /// <returns>Retrun True if text is pasted</returns>
        private bool IsTextPasted()
        {
            // Mono hands back no data object for an empty clipboard.
            return Clipboard.GetDataObject()?.GetDataPresent(DataFormats.Text) == true && Clipboard.ContainsText();
        }

        /// <summary>
        /// Removes the invalid characters from string.
        /// </summary>
        /// <param name="originalString">The original string.</param>
        /// <param name="invalidChar">The invalid character.</param>
        /// <returns>String after removing invalid characters</returns>
        private string RemoveInvalidCharactersFromString(string originalString, char[] invalidChar)
        {
            StringBuilder sb = new StringBuilder(originalString);
            char[] chars = originalString.ToCharArray();

            // Loops over the original string. Replace drops every copy of a character at once, so
            // removals never shift the index; for example "a:b*c:" gives "abc".
            for (int i = 0; i < originalString.Length; i++)
            {
                //// Check if chars contains invalid characters
                if (this.CharExistsInArray(chars[i], invalidChar))
                {
                    //// Replace with Empty
                    sb.Replace(chars[i].ToString(), string.Empty);
                }
            }

            //// Return Data
            return sb.ToString();
        }

        /// <summary>
        /// Checks whether characters exists in given array.
        /// </summary>
        /// <param name="stringToSearch">The string to search.</param>
        /// <param name="sourceArray">The source array.</param>
        /// <returns>Returns True if invalid characters exists</returns>
        private bool CharExistsInArray(char stringToSearch, char[] sourceArray)
        {
            Predicate<char> matchingscopes = delegate(char targetToMatch)
            {
                return targetToMatch == stringToSearch;
            };

            return Array.Exists(sourceArray, matchingscopes);
        }

        /// <summary>
        /// Sets the cursor.
        /// </summary>
        /// <param name="clipString">The clip string.</param>
        private void SetCursorInTextBox(string clipString)
        {
            // string.ToString with a format provider returns the same string, so both lookups use
            // the cleaned clipboard text.
            int indexofcliptext = this.txtFileName.Text.IndexOf(clipString.ToString(CultureInfo.InvariantCulture));

            if (this.txtFileName.Text.Contains(clipString.ToString(CultureInfo.CurrentCulture)))
            {
                // An empty clip string is found at index 0 and leaves the caret at the recorded
                // position.
                if (indexofcliptext >= 0)
                {
                    // Example: box "ab", caret 2, paste "cd" gives text "abcd" at index 2. Since 2
                    // < 4, the caret goes to 4.
                    if (this.cursorposition < indexofcliptext + clipString.Length)
                    {
                        this.txtFileName.SelectionStart = indexofcliptext + clipString.Length;
                    }
                    else
                    {
                        // When the caret was past the first match of the clip text, it moves on by
                        // the clip length from the recorded position.
                        this.txtFileName.SelectionStart = this.cursorposition + clipString.Length;
                    }
                }
            }
            else
            {
                // When the clip text is absent from the box, the caret moves one past the recorded
                // position, for example from 3 to 4.
                this.txtFileName.SelectionStart = this.cursorposition + 1;
            }
        }

        #region Window Generated Code

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl" /> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // txtFileName
            //
            this.txtFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFileName.Location = new System.Drawing.Point(0, 0);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(150, 20);
            this.txtFileName.TabIndex = 0;
            this.txtFileName.TextChanged += new EventHandler(this.txtFileName_TextChanged);
            this.txtFileName.KeyDown += new KeyEventHandler(this.txtFileName_KeyDown);
            this.txtFileName.MouseDown += new MouseEventHandler(this.txtFileName_MouseDown);
            this.txtFileName.KeyPress += new KeyPressEventHandler(this.txtFileName_KeyPress);
            //
            // me
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtFileName);
            this.Name = "FileNameTextBox";
            this.Size = new System.Drawing.Size(150, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Window Generated Code

        #region Field Definitions

        /// <summary>
        /// Textbox where file name is written
        /// </summary>
        private System.Windows.Forms.TextBox txtFileName;

        /// <summary>
        /// Container
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion Field Definitions
    }
}
