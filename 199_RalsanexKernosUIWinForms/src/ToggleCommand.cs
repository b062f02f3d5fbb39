/*
 * Adds an on/off state to a visible command: IsToggled raises IsToggledChanged only when the value
 * really changes, and ToggledText gives a second label that falls back to Text while unset.
 */
using System;
using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Kernos.UI.WinForms
{
    public class ToggleCommand : VisibleCommand, IToggleCommand
    {
        private bool isToggled;
        private string toggledText;

        public ToggleCommand(Action<object> action)
            : base(action)
        {
        }

        public event EventHandler IsToggledChanged;

        public bool IsToggled
        {
            get { return isToggled; }
            set {
                if (isToggled != value)
                {
                    isToggled = value;
                    // Copying the delegate first keeps a handler removed after the null check from
                    // causing a null call.
                    var handler = IsToggledChanged;
                    if (handler != null)
                        handler(this, EventArgs.Empty);
                }
            }
        }

        public string ToggledText
        {
            // Setting null restores the fallback to Text.
            get { return toggledText ?? Text; }
            set { toggledText = value; }
        }

        public void InvertToggleState()
        {
            IsToggled = (isToggled == false);
        }
    }
}
