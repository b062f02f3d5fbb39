namespace Ralsanex.Kernos.Plc.Plc.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ModuleBrokeringServiceClass. The service's interfaces are declared
    /// without members: the class holds them and nothing in the tree calls one. Their GUIDs are not
    /// in the tree.
    /// </summary>
    [CoClass(typeof(ModuleBrokeringServiceClass))]
    public interface ModuleBrokeringService : IModuleBrokeringService
    {
    }

    public interface IModuleBrokeringService
    {
    }

    public interface IModuleBrokeringServiceAdmin
    {
    }
}
