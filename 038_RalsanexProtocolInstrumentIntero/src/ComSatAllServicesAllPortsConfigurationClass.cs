/*
 * A managed wrapper for a COM configuration class that holds indexed double step values. It has
 * calls to read, add, delete and edit those values, a count property, a restore call and one
 * settable int property. Reads, edits and deletes address an entry by int index, while
 * AddPreCirStep takes only a value. NumberOfPreCirSteps gives the count a caller needs before it
 * indexes. IBaseObjectEvents2 is the only base event interface listed, so ObjectChanged is exposed
 * and NotifyUpdate is not.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.InteropServices;
    
    
    [ComSourceInterfaces(typeof(ISatAllServicesAllPortsConfigurationEvents), typeof(IBaseObjectEvents2))]
    [Guid("0D0BA96B-70CA-4D53-9B69-FC9FAC93DF53")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public partial class ComSatAllServicesAllPortsConfigurationClass : ISatAllServicesAllPortsConfiguration, ComSatAllServicesAllPortsConfiguration, ISatAllServicesAllPortsConfigurationEvents_Event, IBaseObjectEvents2_Event {
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [DispId(1)]
        public virtual extern EObjectState GetObjectState();

        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// Returns the double at preCirStepIndex. This wrapper checks neither the index base nor
        /// the range; the COM object does.
        /// </summary>
        [DispId(53)]
        public virtual extern double GetPreCirStepValue([In()] int preCirStepIndex);
        
        /// <summary>
        /// Takes no index, so the COM object decides where the new value goes.
        /// </summary>
        [DispId(54)]
        public virtual extern void AddPreCirStep([In()] double preCirStepValue);
        
        /// <summary>
        /// After a delete, indexes and NumberOfPreCirSteps may differ from values read earlier, so
        /// read the count again before indexing further.
        /// </summary>
        [DispId(55)]
        public virtual extern void DeletePreCirStep([In()] int preCirStepIndex);
        
        /// <summary>
        /// Replaces the value at preCirStepIndex with preCirStepValue. Both are plain by-value
        /// arguments.
        /// </summary>
        [DispId(56)]
        public virtual extern void EditPreCirStep([In()] int preCirStepIndex, [In()] double preCirStepValue);
        
        /// <summary>
        /// Takes no arguments and returns nothing. Its effect shows only in later reads such as
        /// NumberOfPreCirSteps.
        /// </summary>
        [DispId(57)]
        public virtual extern void RestoreDefaultValues();
        [System.Runtime.InteropServices.DispId(58)]
        public virtual extern int NumberOfPreCirSteps { [System.Runtime.InteropServices.DispId(58)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The getter and setter share DispId 59, and the value crosses as a 32-bit int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(59)]
        public virtual extern int SingleServiceTestStepDuration { [System.Runtime.InteropServices.DispId(59)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(59)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
