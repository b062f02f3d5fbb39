/*
 * Declares a dispatch-only COM event interface for a module. A sink that implements it receives
 * each notification as an IDispatch call matched by DispId. DispIds 1 to 15 repeat
 * _IModule7000Events member for member, covering errors, initialization, connector checks,
 * acquisition, laser cooling, auto settings and live fiber detection. DispIds 1000 to 1009 add
 * events for connection, source mode, VflStopped and pipeline acquisition.
 */
namespace Ralsanex.Otdr.Instrument.Interop
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport]
    [Guid("B20C2E12-CCC5-4C53-8A01-23FF553BE8D5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    internal interface _IModule7000DEvents
    {
        
        /// <summary>
        /// Error carries its details as separate arguments: source, number, description, help file
        /// and context, the interface name, and additional information.
        /// </summary>
        [DispId(1)]
        void Error(
                    string AdditionalInfo, 
                    string Source, 
                    int Number, 
                    string Description, 
                    string HelpFile, 
                    int HelpContext, 
                    string Interface);
        
        [DispId(2)]
        void InitDone();
        
        [DispId(3)]
        void FirstConnectorCheckFailed();
        
        [DispId(4)]
        void FirstConnectorCheckPass();
        
        [DispId(5)]
        void AcquisitionStarted();
        
        [DispId(6)]
        void AcquisitionIsReady();
        
        [DispId(7)]
        void AcquisitionCompleted();
        
        [DispId(8)]
        void LaserCoolingStarted();
        
        [DispId(9)]
        void LaserCoolingCompleted();
        
        /// <summary>
        /// AutoSettingsWorkingAt reports a Range and Pulse pair, while AutoSettingsCompleted sends
        /// that pair plus an int Time.
        /// </summary>
        [DispId(10)]
        void AutoSettingsWorkingAt(double Range, double Pulse);
        
        [DispId(11)]
        void AutoSettingsCompleted(double Range, double Pulse, int Time);
        
        [DispId(12)]
        void AutoSettingsAborted();
        
        [DispId(13)]
        void LiveFiberDetected();
        
        [DispId(14)]
        void AutoSettingsStarted();
        
        [DispId(15)]
        void FirstConnectorCheckStarted();
        
        [DispId(1000)]
        void DisconnectedFromModule();
        
        [DispId(1001)]
        void ConnectedToModule();
        
        [DispId(1002)]
        void ModuleChanged();
        
        [DispId(1003)]
        void ModuleNotPresent();
        
        [DispId(1004)]
        void ConnectingToModule();
        
        [DispId(1005)]
        void SourceModeStopped();
        
        [DispId(1006)]
        void VflStopped();
        
        [DispId(1007)]
        void PipelineAcquisitionStarted();
        
        [DispId(1008)]
        void PipelineAcquisitionReady();
        
        /// <summary>
        /// Unlike the other pipeline events, this one carries a bool, aborted.
        /// </summary>
        [DispId(1009)]
        void PipelineAcquisitionStopped(bool aborted);
    }
}
