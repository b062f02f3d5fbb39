namespace Ralsanex.Kernos.Hardware.TypeDef.Interop
{
    /// <summary>
    /// A unit's or module's node in the hardware type library, which units and modules hand out as
    /// their BaseHardwareNode; nothing in the tree calls a member of it.
    /// </summary>
    public interface IHardwareNode
    {
    }
}
