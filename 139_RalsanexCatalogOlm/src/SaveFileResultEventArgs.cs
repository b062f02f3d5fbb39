/*
 * Event data reporting a save outcome as a success flag and an error message. Both properties stay
 * publicly settable after construction.
 */
using System;

namespace Ralsanex.Catalog.Olm
{
    public class SaveFileResultEventArgs : EventArgs
    {
        public SaveFileResultEventArgs(bool isSuccess, string errorMessage)
        {
            IsSuccess = isSuccess;
            ErrorMessage = errorMessage;
        }

        public bool IsSuccess { get; set; }

        public string ErrorMessage { get; set; }
    }
}
