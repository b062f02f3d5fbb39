namespace Ralsanex.Protocol.Instrument.Def.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Whether the data states travel with the serialized objects.
    /// </summary>
    [ComImport, Guid("45CE110F-51FB-5F60-A394-CC40562D420F")]
    public interface IComSerializationConfiguration
    {
        bool IsStatesIncluded { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
