/*
 * Declares COM interop views of trace objects, a trace collection and a small record holding two
 * string identifiers and a port number, each bound to an interface identifier so that casting a
 * COM object to one of them performs a QueryInterface. Because each interface derives from
 * IUnknown only, every member occupies a vtable slot in declaration order. The three trace
 * versions therefore repeat the same leading members and append new ones at the end: ITrace5 adds
 * LiveFiberPower after ITrace4's list, and ITrace6 adds Permissions after that.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Otdr
{
    internal static partial class ConvertOtdrData
    {
        /// <summary>
        /// Each property takes two slots, getter then setter, so inserting, removing or reordering
        /// a line here shifts every later slot and silently calls the wrong native method.
        /// </summary>
        [ComImport, Guid("31546933-694D-43F4-AFAB-755D80EEE09E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ITrace4
        {
            IEventCollection EventTable { get; set; }
            double DisplayRange { get; set; }
            double InjectionLevel { get; set; }
            string Comment { get; set; }
            IJobInformation JobInformation { get; set; }
            /// <summary>
            /// DateTime marshals by default as an OLE Automation DATE, a day count held in a
            /// double, so the native side must use that form.
            /// </summary>
            DateTime Date { get; set; }
            IModuleInformation ModuleInformation { get; set; }
            IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get; set; }
            /// <summary>
            /// Left unattributed, an object property would pass as a VARIANT; here a raw interface
            /// pointer is exchanged and wrapped by the runtime, and In marks the setter value as
            /// passed into native code only.
            /// </summary>
            object MonitoringInformation { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
            object MonitoringThresholds { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
            ISoftwareContext SoftwareContext { get; set; }
            double RmsNoise { get; set; }
            double SpansLoss { get; set; }
            double SpansLength { get; set; }
            double TotalOrl { get; set; }
            double RbsInternalModuleFiber { get; set; }
            double FiberCInjectionLevelCorrection { get; set; }
            double ModuleTemperature { get; set; }
            double ApdTemperature { get; set; }
        }

        [Guid("C1549216-6EC0-44DD-951B-B54B33379FC8"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ITrace5
        {
            IEventCollection EventTable { get; set; }
            double DisplayRange { get; set; }
            double InjectionLevel { get; set; }
            string Comment { get; set; }
            IJobInformation JobInformation { get; set; }
            DateTime Date { get; set; }
            IModuleInformation ModuleInformation { get; set; }
            IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get; set; }
            object MonitoringInformation { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
            object MonitoringThresholds { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
            ISoftwareContext SoftwareContext { get; set; }
            double RmsNoise { get; set; }
            double SpansLoss { get; set; }
            double SpansLength { get; set; }
            double TotalOrl { get; set; }
            double RbsInternalModuleFiber { get; set; }
            double FiberCInjectionLevelCorrection { get; set; }
            double ModuleTemperature { get; set; }
            double ApdTemperature { get; set; }
            /// <summary>
            /// Appended after ApdTemperature so that every earlier slot lines up with ITrace4's
            /// layout.
            /// </summary>
            double LiveFiberPower { get; set; }
        }

        [Guid("5891BE07-FF58-489E-878C-CA4BDF0033F7"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ITrace6
        {
            IEventCollection EventTable { get; set; }
            double DisplayRange { get; set; }
            double InjectionLevel { get; set; }
            string Comment { get; set; }
            IJobInformation JobInformation { get; set; }
            DateTime Date { get; set; }
            IModuleInformation ModuleInformation { get; set; }
            IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get; set; }
            object MonitoringInformation { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
            object MonitoringThresholds { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
            ISoftwareContext SoftwareContext { get; set; }
            double RmsNoise { get; set; }
            double SpansLoss { get; set; }
            double SpansLength { get; set; }
            double TotalOrl { get; set; }
            double RbsInternalModuleFiber { get; set; }
            double FiberCInjectionLevelCorrection { get; set; }
            double ModuleTemperature { get; set; }
            double ApdTemperature { get; set; }
            double LiveFiberPower { get; set; }
            /// <summary>
            /// Sits in the last slot, after the layout ITrace5 shares.
            /// </summary>
            TracePermission Permissions { get; set; }
        }

        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, Guid("E95A76D2-E175-4B76-9075-D0BEDE4B467D")]
        internal interface ITraceCollection
        {
            /// <summary>
            /// The indexer's getter fills one slot ahead of _NewEnum and returns ITrace, so
            /// reaching newer members needs a cast to ITrace4, ITrace5 or ITrace6, which succeeds
            /// only if the object supports that interface identifier.
            /// </summary>
            ITrace this[int Index] { get; }
            /// <summary>
            /// Getter-only slot returning a bare IUnknown pointer for the native enumerator, which
            /// the runtime wraps as object.
            /// </summary>
            object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
            int Count { get; }

            /// <summary>
            /// These parameters are typed as ITrace, so a variable held as a version-specific view
            /// must be cast back to ITrace before it is passed.
            /// </summary>
            void Add([In] ConvertOtdrData.ITrace Trace);
            void RemoveAt([In] int Index);
            void Clear();
            ITrace FindTraceByWavelength([In] double Wavelength);
            ITrace FindMatchingTrace([In] ConvertOtdrData.ITrace Trace);
            ITrace FindNearestTrace([In] ConvertOtdrData.ITrace Trace);
        }

        [Guid("69DAB7D8-9955-4D4C-BA76-6461677C7FEB"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IVMobileData
        {
            /// <summary>
            /// Strings use default interface marshaling and cross the boundary as BSTRs.
            /// </summary>
            string Ipid1 { get; set; }
            string Ipid2 { get; set; }
            int PortNumber { get; set; }
        }
    }
}
