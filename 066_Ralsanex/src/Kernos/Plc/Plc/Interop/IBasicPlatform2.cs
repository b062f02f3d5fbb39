namespace Ralsanex.Kernos.Plc.Plc.Interop
{
    using System.Runtime.InteropServices;
    using Ralsanex.Selnerix.Plc.Plc.Interop;

    /// <summary>
    /// The platform controller's second interface, with the members PlcPlatformClass implements
    /// explicitly. Its GUID is not in the tree.
    /// </summary>
    public interface IBasicPlatform2
    {
        IModules Modules { [return: MarshalAs(UnmanagedType.Interface)] get; }

        IUnits Units { [return: MarshalAs(UnmanagedType.Interface)] get; }

        IUtilityApplications UtilityApplications { [return: MarshalAs(UnmanagedType.Interface)] get; }

        IApplicationFamilies AppFamilies { [return: MarshalAs(UnmanagedType.Interface)] get; }

        IIntegratedApplications IntegratedApplications { [return: MarshalAs(UnmanagedType.Interface)] get; }

        Ralsanex.Kernos.Plc.PlcConfiguration.Interop._IPLCConfig ConfigObject { [return: MarshalAs(UnmanagedType.Interface)] get; }

        string AppsExtraParams { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        IAppAgents RunningApplications { [return: MarshalAs(UnmanagedType.Interface)] get; }

        void Sleep();

        void WakeUp();

        Ralsanex.Kernos.Plc.PlcBattery.Interop.PowerInfo PowerInfo { [return: MarshalAs(UnmanagedType.Interface)] get; }

        bool Close();

        bool CloseRunningApplications();

        bool ShutDown();

        void Suspend();

        Ralsanex.Kernos.Plc.PlcDetect.Interop.Detect DetectionServices { [return: MarshalAs(UnmanagedType.Interface)] get; }

        Ralsanex.Kernos.Hardware.XVideo.Interop.XVideoCtr VideoServices { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [return: MarshalAs(UnmanagedType.Interface)]
        IGenericApplication NewGenericApplication([In, MarshalAs(UnmanagedType.BStr)] string bstrName, [In, MarshalAs(UnmanagedType.BStr)] string bstrCmdLine);
    }

    // The objects IBasicPlatform2 hands out of which nothing in the tree calls a member; their
    // GUIDs are not in the tree.

    public interface IApplicationFamilies
    {
    }

    public interface IAppAgents
    {
    }

    public interface IGenericApplication
    {
    }
}
