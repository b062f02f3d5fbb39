/*
 * Declares a dispatch-only COM event interface whose fifteen notifications, DispIds 1 to 15, cover
 * errors, initialization, first-connector checks, acquisition, laser cooling, auto settings and
 * live fiber detection. A sink that implements it is called through IDispatch, so each handler is
 * found by DispId, not by name or order. The same DispIds carry the same events in
 * _IModule7000DEvents.
 */
namespace Ralsanex.Otdr.Instrument.Interop
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport]
    [Guid("1DBDF6D0-B81F-4FC9-928C-6D78FDCBFB62")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    internal interface _IModule7000Events
    {
        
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
        
        [DispId(10)]
        void AutoSettingsWorkingAt(double Range, double Pulse);
        
        /// <summary>
        /// AutoSettingsCompleted sends the final Range and Pulse plus an int Time, while
        /// AutoSettingsWorkingAt sends only the pair.
        /// </summary>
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
    }
}
