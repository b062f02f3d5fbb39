namespace Ralsanex.Otdr.Module7000D.Interop
{
    /// <summary>
    /// One APD of the receiver section.
    /// The module's type library is not in the tree: only the members this assembly and its
    /// callers use are declared.
    /// </summary>
    public interface IEepromApd
    {
    }
}
