using System.Reflection;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// What the analyses write into the traces they change: the name and version of the analysing
    /// assembly, which a trace keeps in its software versions.
    /// </summary>
    internal static class TraceLayerForAnalysis
    {
        internal static AssemblyInformation GetAssemblyInformation(Assembly assembly)
        {
            return AssemblyInformation.GetAssemblyInformation(assembly);
        }
    }
}
