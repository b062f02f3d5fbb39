namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("AF6A853A-731A-5056-B6C9-411CA9F1F752"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IPointerAdjustmentInjection : IBaseObject
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        void SendPointerIncrement();
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        void SendPointerDecrement();
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        void SendNewPointerValue();
        int PointerIncrementCount { [System.Runtime.InteropServices.DispIdAttribute(28)] get; [System.Runtime.InteropServices.DispIdAttribute(28)] [param: System.Runtime.InteropServices.InAttribute()] set; }
        int PointerDecrementCount { [System.Runtime.InteropServices.DispIdAttribute(29)] get; [System.Runtime.InteropServices.DispIdAttribute(29)] [param: System.Runtime.InteropServices.InAttribute()] set; }
        int NewPointerValue { [System.Runtime.InteropServices.DispIdAttribute(30)] get; [System.Runtime.InteropServices.DispIdAttribute(30)] [param: System.Runtime.InteropServices.InAttribute()] set; }
        bool NewDataFlagStatus { [System.Runtime.InteropServices.DispIdAttribute(31)] get; [System.Runtime.InteropServices.DispIdAttribute(31)] [param: System.Runtime.InteropServices.InAttribute()] set; }
    }
}
