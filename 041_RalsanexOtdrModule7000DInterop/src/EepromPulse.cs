namespace Ralsanex.Otdr.Module7000D.Interop
{
    /// <summary>
    /// One pulse of a laser; callers read it through the interface of their module version.
    /// The module's type library is not in the tree: only the members this assembly and its
    /// callers use are declared.
    /// </summary>
    public interface EepromPulse
    {
    }
}
