using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// A named command bound to key sequences, key codes or hot keys; Execute is raised when one of
    /// them is pressed.
    /// </summary>
    public interface IAccelerator
    {
        string Id { get; }
        string Description { get; }
        bool RunAsync { get; }
        bool Enabled { get; set; }
        bool Activated { get; set; }
        bool MainWindowOnly { get; }
        IHotKey[] HotKeys { get; }
        void BindToKeySequence(string keySequence);
        void BindToKeyCode(string keyCode);
        void BindToHotKey(int hotKeyId, string keys);
        void FireExecute(string keys);
        event EventHandler<AcceleratorEventArgs> Execute;
    }
}
