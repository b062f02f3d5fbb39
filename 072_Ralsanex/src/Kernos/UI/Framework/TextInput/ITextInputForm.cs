/*
 * Dialog contract a text input manager drives: shown modally over an owner, closed, raising
 * closing and help events, and exposing its edit control.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public interface ITextInputForm : IDisposable
    {
        DialogResult ShowDialog(IWin32Window owner);
        DialogResult DialogResult { get; }
        void Close();

        event CancelEventHandler Closing;
        event EventHandler HelpButtonPressed;

        void SetFocusOnEditionControl();
        bool Visible { get; }

        IEditionControl EditionControl { get; }
    }
}
