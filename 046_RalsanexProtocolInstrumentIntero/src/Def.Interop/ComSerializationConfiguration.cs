namespace Ralsanex.Protocol.Instrument.Def.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SerializationConfiguration.
    /// </summary>
    [ComImport, Guid("45CE110F-51FB-5F60-A394-CC40562D420F"), CoClass(typeof(ComSerializationConfigurationClass))]
    public interface ComSerializationConfiguration : IComSerializationConfiguration
    {
    }
}
