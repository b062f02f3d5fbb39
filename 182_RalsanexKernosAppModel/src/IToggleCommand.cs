using System;

namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// A command with an on/off state and a text of its own for the toggled state.
    /// </summary>
    public interface IToggleCommand
    {
        event EventHandler IsToggledChanged;

        bool IsToggled { get; set; }

        string ToggledText { get; set; }

        void InvertToggleState();
    }
}
