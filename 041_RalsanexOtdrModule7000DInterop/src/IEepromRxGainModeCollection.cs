namespace Ralsanex.Otdr.Module7000D.Interop
{
    /// <summary>
    /// The receiver gain modes of a pulse.
    /// The module's type library is not in the tree: only the members this assembly and its
    /// callers use are declared.
    /// </summary>
    public interface IEepromRxGainModeCollection
    {
        int Count { get; }

        /// <summary>A gain mode, read through IEepromRxGainMode3.</summary>
        object this[int Index] { get; }
    }
}
