namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>Multiplex section error and alarm injection.</summary>
    [ComImport, Guid("4F95FF85-0C88-5708-8388-51D893509795"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IMultiplexSectionInjection : IBaseInjection
    {
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarmTypeList GetAvailableAlarmTypes();
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);
        [DispId(52)]
        EMultiplexSectionErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);
        [DispId(53)]
        void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] EMultiplexSectionErrorType errorType);
        [DispId(54)]
        EMultiplexSectionAlarmType AlarmType { get; [param: In] set; }
    }
}
