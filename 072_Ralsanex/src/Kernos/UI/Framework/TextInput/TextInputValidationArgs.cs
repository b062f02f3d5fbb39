using System;
using System.ComponentModel;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    /// <summary>
    /// This class represents the object used to determine if the text information entered by the user is valid
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class TextInputValidationArgs
    {
        #region Members

        /// <summary>
        /// The text to validate
        /// </summary>
        private readonly string m_enteredValue = null;

        /// <summary>
        /// Indicates if the entered value is valid
        /// </summary>
        private bool m_isValid = false;
        #endregion

        #region Constructors
        /// <summary>
        /// This constructor is used to create a TextInputValidationObject when we have a String to validate
        /// ie, used for TextBox entry
        /// </summary>
        /// <popups>every method that has this object as an argument</popups>
        /// <param name="enteredValue">The entered value</param>
        public TextInputValidationArgs(String enteredValue)
        {
            // Stored as given, without trimming or a null check. EnteredValue returns exactly this
            // text and it cannot be changed afterwards.
            m_enteredValue = enteredValue;
        }
        #endregion

        #region Properties
        /// <summary>
        /// This property is used to get the value the user has entered
        /// </summary>
        /// <popups>every method that takes this object as an argument</popups>
        public string EnteredValue
        {
            get
            {
                return m_enteredValue;
            }
        }

        /// <summary>
        /// This property indicates whether the entered value is valid or not
        /// </summary>
        /// <popups>every method that has this object as an argument</popups>
        public bool IsValid
        {
            // Starts false, so a validation handler must set it to true explicitly. Leaving it
            // untouched reports the input as invalid.
            get
            {
                return m_isValid;
            }
            set
            {
                m_isValid = value;
            }
        }
        #endregion
    }
}
