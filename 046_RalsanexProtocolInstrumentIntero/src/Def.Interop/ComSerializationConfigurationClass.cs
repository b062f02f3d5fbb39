namespace Ralsanex.Protocol.Instrument.Def.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Serialization configuration created by the client and handed to the instrument with each call.
    /// </summary>
    [ComImport, Guid("1DA08379-6D48-55AD-BFEA-3CC61D60E4B7"), ClassInterface(ClassInterfaceType.None)]
    public class ComSerializationConfigurationClass : IComSerializationConfiguration, ComSerializationConfiguration
    {
        public virtual extern bool IsStatesIncluded { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
