using System;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// A control that the keypad puts into edit mode; it raises EndEditMode when the edition ends.
    /// </summary>
    public interface IEditableControl
    {
        /// <summary>
        /// Returns true when the edition waits for the key release (EnterEditModeOnKeyUp).
        /// </summary>
        bool EnterEditModeOnKeyDown();

        bool EnterEditModeOnKeyUp();

        void CancelEdition();

        void SetEditionObserver(IEditionObserver editionObserver);

        event EventHandler EndEditMode;
    }
}
