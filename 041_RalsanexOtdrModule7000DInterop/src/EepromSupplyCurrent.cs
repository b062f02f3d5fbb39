namespace Ralsanex.Otdr.Module7000D.Interop
{
    /// <summary>
    /// The supply current drawn when the module's power is enabled.
    /// The module's type library is not in the tree: only the members this assembly and its
    /// callers use are declared.
    /// </summary>
    public interface EepromSupplyCurrent
    {
    }
}
