/*
 * Carries one entered value to an external validation callback and back again. The callback can
 * clear IsValid and supply ErrorMessage, and VirtualKeyboard then shows that message and keeps its
 * dialog open.
 */
namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
    public class ValidationArgs
    {
        /// <summary>
        /// Starts true, so a callback that changes nothing accepts the value.
        /// </summary>
        private bool isValid = true;
        private string errorMessage;
        private object enteredValue;

        public ValidationArgs ()
        {
            errorMessage = string.Empty;
            // An empty string rather than null until a value is assigned.
            enteredValue = string.Empty;
        }

        public bool IsValid
        {
            get
            {
                return isValid;
            }
            set
            {
                isValid = value;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
            set
            {
                errorMessage = value;
            }
        }

        public object EnteredValue
        {
            get
            {
                return enteredValue;
            }
            set
            {
                enteredValue = value;
            }
        }

    }

}
