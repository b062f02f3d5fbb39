namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("E6520FC9-C6F4-56D1-847F-B46B241137DA"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IGfpChannelOhInjection : IBaseObject
    {
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMinValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMaxValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        int Pti { [global::System.Runtime.InteropServices.DispIdAttribute(25)] get; [global::System.Runtime.InteropServices.DispIdAttribute(25)] [param: global::System.Runtime.InteropServices.InAttribute()] set; }
        int Pfi { [global::System.Runtime.InteropServices.DispIdAttribute(26)] get; [global::System.Runtime.InteropServices.DispIdAttribute(26)] [param: global::System.Runtime.InteropServices.InAttribute()] set; }
        int Exi { [global::System.Runtime.InteropServices.DispIdAttribute(27)] get; [global::System.Runtime.InteropServices.DispIdAttribute(27)] [param: global::System.Runtime.InteropServices.InAttribute()] set; }
        int Upi { [global::System.Runtime.InteropServices.DispIdAttribute(28)] get; [global::System.Runtime.InteropServices.DispIdAttribute(28)] [param: global::System.Runtime.InteropServices.InAttribute()] set; }
        int Cid { [global::System.Runtime.InteropServices.DispIdAttribute(29)] get; [global::System.Runtime.InteropServices.DispIdAttribute(29)] [param: global::System.Runtime.InteropServices.InAttribute()] set; }
        int Spare { [global::System.Runtime.InteropServices.DispIdAttribute(30)] get; [global::System.Runtime.InteropServices.DispIdAttribute(30)] [param: global::System.Runtime.InteropServices.InAttribute()] set; }
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        void RestoreToConfiguredOh();
    }
}
