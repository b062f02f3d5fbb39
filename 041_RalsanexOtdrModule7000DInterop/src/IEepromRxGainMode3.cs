namespace Ralsanex.Otdr.Module7000D.Interop
{
    /// <summary>
    /// A receiver gain mode of a pulse.
    /// The module's type library is not in the tree: only the members this assembly and its
    /// callers use are declared.
    /// </summary>
    public interface IEepromRxGainMode3
    {
        EGainMode GainMode { get; }
    }
}
