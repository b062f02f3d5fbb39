/*
 * Declares a late-bound COM interface for the live-monitoring side of a link with the OTDR
 * program. Data such as traces, manifests, configurations and check results crosses it as byte
 * arrays, and raw acquisition samples cross as unsigned 16-bit arrays. Init takes the OTDR-side
 * interface. Acquisition, first connector check and auto settings each have a start method and a
 * property of matching name.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.ComponentModel;

namespace Ralsanex.Catalog.Otdr.Services
{

    /// <summary>
    /// Calls go through IDispatch by DispId, so each DispId must match the object on the other
    /// side; renumbering one breaks that call. EditorBrowsable Never hides the interface from
    /// IntelliSense.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [CLSCompliant(false)]
    public interface IComLinkOlm
    {
        [DispId(1)]
        Int32 Version { get; }

        [DispId(2)]
        void Init(IComLinkOtdr comLinkOtdr);

        [DispId(3)]
        void NotifyPropertyChanged(String propertyName);

        [DispId(4)]
        IComLinkOtdr ComLinkOtdr { get; }

        [DispId(5)]
        Int32 ProcessId { get; }
        
        [DispId(7)]
        void PreForegroundAction();
        
        [DispId(8)]
        Boolean Closing { get; }
        
        [DispId(9)]
        Byte[] CurrentOtdrTrace { get; }

        [DispId(10)]
        Byte[] OtdrModuleManifest { get; }
        
        [DispId(11)]
        Byte[] OtdrSettingsValidator { get; }
        
        /// <summary>
        /// The only member here that can be both read and written.
        /// </summary>
        [DispId(12)]
        Byte[] OtdrCurrentConfiguration { get; set; }
        
        [DispId(13)]
        void StartOtdrAcquisition();

        [DispId(14)]
        void StopOtdrAcquisition();

        [DispId(15)]
        Byte[] OtdrAcquisitionTrace { get; }
        
        [DispId(16)]
        UInt16[] OtdrAcquisitionRawSamples { get; }
        
        [DispId(17)]
        void StartOtdrFirstConnectorCheck();
        
        [DispId(18)]
        Byte[] OtdrLastFirstConnectorCheck { get; }
        
        [DispId(19)]
        void StartOtdrAutoSettings();
        
        [DispId(20)]
        Byte[] OtdrLastAutoSettings { get; }
        
        [DispId(21)]
        Byte[] OtdrLastTuningModule { get; }
        
        [DispId(22)]
        Int32 CurrentOtdrTraceVersion { get; }

        [DispId(23)]
        Boolean OlmRunning { get; }

        [DispId(24)]
        Byte[] OlmConfiguration { get; }

        /// <summary>
        /// Returns three values through out parameters (a position, a fiber-section flag and an
        /// index for events at the same position) instead of a single result.
        /// </summary>
        [DispId(25)]
        void OlmSelectedElement(out Double position, out Boolean fiberSection, out Int32 indexSamePosition);

        [DispId(26)]
        Boolean OlmAvailable { get; }
    }
}
