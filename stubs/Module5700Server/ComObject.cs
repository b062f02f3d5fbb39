// Stand-in for the CD/PMD (5700) module controller (see ModuleController.cs): the base of the objects the controller
// hands out (calibration, acquisitions, traces). They are COM objects of the server, which their holder releases
// (Marshal.FinalReleaseComObject); here they are managed classes derived from this COM class, which the ole32
// stand-in creates as an object holding no interface. Their state is reached through their own members only (Mono
// serves no field of such an object to another one). Mono warns once ("cant resolve internal call ...
// ComObject::.ctor") when it compiles ServerObject's constructor, and goes on.
using System.Runtime.InteropServices;

namespace Module5700Server
{
    [ComImport, Guid("0B7A63D2-5E1B-4C55-9A39-57000000B0FF"), ClassInterface(ClassInterfaceType.None)]
    public class ComObject
    {
    }

    /// <summary>The one constructor that calls the COM class's.</summary>
    public abstract class ServerObject : ComObject
    {
        protected ServerObject()
        {
        }
    }
}
