// Stand-in for DevComponents DotNetBar (not served): event handlers and arguments of its items and bars.
using System;
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);
    public delegate void BarStateChangedEventHandler(object sender, BarStateChangedEventArgs e);
    public delegate void DockTabClosingEventHandler(object sender, DockTabClosingEventArgs e);
    public delegate void BarClosingEventHandler(object sender, BarClosingEventArgs e);

    /// <summary>A check box item's state change: the action that made it.</summary>
    public partial class CheckBoxChangeEventArgs : EventArgs
    {
        public CheckBoxChangeEventArgs(eEventSource source) { EventSource = source; }
        public eEventSource EventSource { get; }
        public bool Cancel { get; set; }
    }
    public enum eEventSource { Code, Mouse, Keyboard }

    public partial class BarStateChangedEventArgs : EventArgs
    {
        public BarStateChangedEventArgs(eBarState state) { BarState = state; }
        public eBarState BarState { get; }
    }
    public partial class DockTabClosingEventArgs : CancelEventArgs
    {
        public DockTabClosingEventArgs(DockContainerItem item) { DockContainerItem = item; }
        public DockContainerItem DockContainerItem { get; }
        public bool RemoveDockTab { get; set; }
    }
    public partial class DockTabChangeEventArgs : EventArgs
    {
        public DockTabChangeEventArgs(BaseItem oldTab, BaseItem newTab) { OldTab = oldTab; NewTab = newTab; }
        public BaseItem OldTab { get; }
        public BaseItem NewTab { get; }
    }
    public partial class BarClosingEventArgs : CancelEventArgs { }
    public partial class PopupOpenEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }
}
