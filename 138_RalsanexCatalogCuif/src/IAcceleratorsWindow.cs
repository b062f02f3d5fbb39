namespace Ralsanex.Catalog.Cuif
{
    using System;

    /// <summary>
    /// A window that hands its key strokes and registered hot keys to the accelerators service.
    /// </summary>
    public interface IAcceleratorsWindow
    {
        /// <summary>Raised with the window's KeyEventArgs when a key is released.</summary>
        event EventHandler KeyUp;

        /// <summary>Raised with the identifier of a registered hot key that was pressed.</summary>
        event Action<int> HotKeyPressed;
    }
}
