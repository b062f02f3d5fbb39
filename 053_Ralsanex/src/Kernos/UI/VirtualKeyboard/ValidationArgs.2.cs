/*
 * Carries one entered value to a validation callback and the verdict back, which the callback
 * gives by setting IsValid and ErrorMessage.
 */
namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
    // arguments used to pass arguments to and from user code to be verified by it
    public class ValidationArgs
    {
        public ValidationArgs()
        {
            errorMessage = string.Empty;
            enteredValue = string.Empty;
        }

        private string errorMessage;
        private object enteredValue;
        /// <summary>
        /// IsValid starts true and the other fields start empty, so a callback that changes nothing
        /// accepts the value with no message.
        /// </summary>
        private bool isValid = true;

        #region Public Members
        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        public object EnteredValue
        {
            get { return enteredValue; }
            set { enteredValue = value; }
        }
        #endregion
    }
}
