namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Sink class hidden from type-library browsers with no generated class interface; m_dwCookie
    /// is zero until a connection cookie is stored.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IRemoteLoopbackConfigEvents_SinkHelper : IRemoteLoopbackConfigEvents
    {
        public int m_dwCookie;

        internal IRemoteLoopbackConfigEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
