namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("D7433419-DFA6-4AD7-878E-DC536EC551A9"), CoClass(typeof(ComSdhBackgroundListClass))]
    public interface ComSdhBackgroundList : ISdhBackgroundList
    {
    }
}
